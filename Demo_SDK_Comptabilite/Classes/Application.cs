/*
 * Serializable holder pairing a display name with an executable path; SettingsForm lists these and
 * saves the chosen Executable.
 */
using System;

namespace Demo_SDK_Comptabilite.Classes
{
    [Serializable]
    public class Application
    {
        #region Fields
        private string name;
        private string executable;
        #endregion

        public Application() { }

        #region Properties
        public string Name { get => name; set => name = value; }
        public string Executable { get => executable; set => executable = value; }
        #endregion
    }
}
