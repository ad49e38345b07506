using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Telvibex.Common.App.UI;
using Telvibex.LoggingService;

namespace Telvibex.Common.App.Startup
{
    public static class AppStartUp
    {
        /// <summary>
        /// Lets the user choose the language if none is stored yet and hands the choice on; German
        /// if the dialog is closed without a choice. With setUiCulture the user interface then
        /// follows the language.
        /// </summary>
        public static void SelectLanguageIfNecessary(Window owner, string language, string softwareName, bool setUiCulture,
            Action<string> onLanguageSelected)
        {
            if (string.IsNullOrWhiteSpace(language))
            {
                language = SelectLanguage(owner, softwareName) ?? UiHelper.Languages[0].Key;
                onLanguageSelected(language);
            }
            if (setUiCulture)
            {
                SetUiCulture(language);
            }
        }

        public static void LogTheUnhandledException(ILoggingService loggingService, DispatcherUnhandledExceptionEventArgs e)
        {
            loggingService?.ErrorFormat(typeof(AppStartUp), "{0}: {1}", MethodBase.GetCurrentMethod()?.Name, e.Exception);
            // Handled, so the program can end in order after it.
            e.Handled = true;
        }

        /// <summary>
        /// A dialog with a button for each language; null if it is closed without a choice.
        /// </summary>
        internal static string SelectLanguage(Window owner, string softwareName)
        {
            string selected = null;
            var window = new Window
            {
                Title = softwareName,
                Owner = owner,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = owner == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner
            };
            var panel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(10) };
            foreach (var language in UiHelper.Languages)
            {
                var button = new Button { Content = language.Value, Margin = new Thickness(5), Padding = new Thickness(10, 3, 10, 3) };
                button.Click += delegate
                {
                    selected = language.Key;
                    window.Close();
                };
                panel.Children.Add(button);
            }
            window.Content = panel;
            window.ShowDialog();
            return selected;
        }

        /// <summary>
        /// Texts follow the UI culture of the current thread and of threads made later.
        /// </summary>
        internal static void SetUiCulture(string language)
        {
            var culture = CultureInfo.GetCultureInfo(language);
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }
    }
}
