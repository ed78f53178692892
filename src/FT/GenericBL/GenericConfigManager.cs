using System;
using System.Configuration;

namespace FT.GenericBL
{
    /// <summary>
    /// The settings of Web.config.
    /// </summary>
    public static class GenericConfigManager
    {
        /// <summary>Whether a logged exception carries its stack trace.</summary>
        public static readonly bool EXCEPTION_STACKTRACE_STATUS = Convert.ToBoolean(ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"]);
    }
}
