/*
 * Keeps one process-wide help file path and hands that file to Process.Start when help is asked
 * for.
 */
using System.Diagnostics;
using System.IO;

namespace Telvibex.Common.Wpf.Applications.Provider
{
    /// <summary>
    /// Opens the program's HTML help file in the browser.
    /// </summary>
    public class HtmlHelpProvider
    {
        private static readonly HtmlHelpProvider _instance = new HtmlHelpProvider();

        private HtmlHelpProvider()
        {
        }

        public static HtmlHelpProvider Instance
        {
            get { return _instance; }
        }

        public string HelpFilePath { get; set; }

        public void ShowHelp()
        {
            // File.Exists is false for a null or missing path, so nothing opens until HelpFilePath
            // names an existing file.
            if (File.Exists(HelpFilePath))
            {
                Process.Start(HelpFilePath);
            }
        }
    }
}
