/*
 * Classes that XmlSerializer maps XML onto: a root holding application groups, each with a type
 * attribute and a list of applications.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Demo_SDK_Comptabilite.Classes
{
    [Serializable]
    public class ApplicationGroups
    {
        private List<ApplicationGroup> applicationGroupList;

        public ApplicationGroups() { }

        /// <summary>
        /// Groups appear as repeated ApplicationGroup elements directly under the root, not inside
        /// a wrapping element.
        /// </summary>
        [XmlElement("ApplicationGroup")]
        public List<ApplicationGroup> ApplicationGroup { get => applicationGroupList; set => applicationGroupList = value; }
    }

    [Serializable]
    public class ApplicationGroup
    {
        #region Fields
        private string type;
        private List<Application> applications;
        #endregion

        public ApplicationGroup() { }

        #region Properties
        /// <summary>
        /// Stored as an attribute of the group element.
        /// </summary>
        [XmlAttribute]
        public string Type { get => type; set => type = value; }
        public List<Application> Applications { get => applications; set => applications = value; }

        #endregion
    }
}
