using System.Collections.Generic;
using System.Globalization;
using System.Windows;

namespace Telvibex.Common.App.UI
{
    public static class UiHelper
    {
        /// <summary>
        /// The languages to choose from: the value stored in the setting "Language" and its name.
        /// </summary>
        public static readonly List<KeyValuePair<string, string>> Languages = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("de-DE", "Deutsch"),
            new KeyValuePair<string, string>("en-US", "English"),
        };

        /// <summary>
        /// Merges the resources of the application's main window (the first window made) into the
        /// given dictionary.
        /// </summary>
        public static void MergeWithMainWindowResourceDictionary(ResourceDictionary resources)
        {
            resources.MergedDictionaries.Add(Application.Current.MainWindow.Resources);
        }

        /// <summary>
        /// The German text in a German user interface, else the English one.
        /// </summary>
        public static string Text(string german, string english)
        {
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de" ? german : english;
        }
    }
}
