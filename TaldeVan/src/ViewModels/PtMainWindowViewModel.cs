/*
 * Main-window view model whose title fills the localized Title format with the entry assembly's
 * version; MainWindow creates it with the saved language.
 */
using System.Reflection;
using Telvibex.Common.App.UI.ViewModels;

namespace TaldeVan.ViewModels
{
    public class PtMainWindowViewModel : AppMainWindowBaseViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PtMainWindowViewModel(string language) : base(language)
        {
        }

        /// <summary>
        /// AppTitle
        /// </summary>
        public string AppTitle
        {
            // With no entry assembly the version is null, and String.Format inserts an empty
            // string.
            get => string.Format(Language.Properties.Resources.Title, 
                Assembly.GetEntryAssembly()?.GetName().Version); 
        }
    }
}
