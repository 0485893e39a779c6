/*
 * Defines an exception type whose constructors simply forward to Exception's matching
 * constructors.
 */
using System;

namespace CrystalReportsTool.Classes
{
    public class CrystalReportsException :Exception
    {
        public CrystalReportsException()
            : base()
        { }

        public CrystalReportsException(string message)
            : base(message)
        { }

        /// <summary>
        /// Wraps a lower-level exception, keeping it as InnerException.
        /// </summary>
        public CrystalReportsException(string message, Exception innerException)
            :base(message,innerException)
        { }
    }
}
