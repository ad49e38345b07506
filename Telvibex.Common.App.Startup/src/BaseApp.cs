using System;
using System.IO;
using System.Reflection;
using System.Windows;
using Telvibex.LoggingService;

namespace Telvibex.Common.App.Startup
{
    public class BaseApp : Application
    {
        /// <summary>
        /// The HTML help file beside the program: Help\&lt;softwareName&gt;_&lt;two-letter language&gt;.html,
        /// e.g. Help\TaldeVan_de.html; a missing file is logged.
        /// </summary>
        public static string GetlocalHelpFilePath(ILoggingService loggingService, string softwareName, string language)
        {
            var helpFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help",
                softwareName + "_" + language.Substring(0, 2).ToLower() + ".html");
            if (!File.Exists(helpFilePath))
            {
                loggingService?.WarnFormat(typeof(BaseApp), "{0}: {1} not found", MethodBase.GetCurrentMethod()?.Name, helpFilePath);
            }
            return helpFilePath;
        }
    }
}
