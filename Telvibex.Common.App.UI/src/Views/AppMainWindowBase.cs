using System;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using Prism.Events;
using Telvibex.Common.App.Interfaces;
using Telvibex.Common.App.UI.ViewModels;
using Telvibex.PrismEvents;
using Telvibex.PrismServices;

namespace Telvibex.Common.App.UI.Views
{
    /// <summary>
    /// Base of the main window: help keys, title from the view model's AppTitle, the language and the
    /// state of the server connection.
    /// </summary>
    public class AppMainWindowBase : Window, IInteractorUi
    {
        private readonly Key[] _helpKeys;

        public AppMainWindowBase(Key[] helpKeys)
        {
            _helpKeys = helpKeys;
            EventAggregator = PrismServiceManager.Instance.Resolve<IEventAggregator>();
            SetBinding(TitleProperty, new Binding("AppTitle"));
        }

        public event Action<Key> OnHelpKeyPressed;

        public AppMainWindowBaseViewModel AppMainWindowBaseViewModel { get; set; }

        protected IEventAggregator EventAggregator { get; }

        /// <summary>
        /// The window and its view model follow each language change; the window's Language sets the
        /// formatting of values in the views.
        /// </summary>
        protected void RegisterForBaseViewModelActions(AppMainWindowBaseViewModel viewModel)
        {
            Language = XmlLanguage.GetLanguage(viewModel.CurrentLanguage);
            EventAggregator.GetEvent<LanguageChangedEvent>().Subscribe(language =>
            {
                Language = XmlLanguage.GetLanguage(language);
                viewModel.CurrentLanguage = language;
            });
        }

        /// <summary>
        /// May be called from any thread.
        /// </summary>
        public void UpdateServiceConnection(bool connected)
        {
            Dispatcher.Invoke(() => AppMainWindowBaseViewModel.ServiceConnected = connected);
        }

        public void ShowConnectionWindow(IWebProxy proxySettings)
        {
            MessageBox.Show(this, AppMainWindowBaseViewModel.ServiceConnected
                    ? UiHelper.Text("Die Verbindung zum Server besteht.", "The server is connected.")
                    : UiHelper.Text("Keine Verbindung zum Server.", "No connection to the server."),
                Title);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (_helpKeys.Contains(e.Key))
            {
                OnHelpKeyPressed?.Invoke(e.Key);
            }
        }
    }
}
