/*
 * Code-behind for the application shell. The constructor logs any exception thrown while building
 * the XAML instead of rethrowing it, and the two click handlers switch MainTabControl to its first
 * or second tab.
 */
using System.Windows;
using System.Windows.Controls;
using Telvibex.Common.App.UI.Views;
using Telvibex.MVVM;
using Telvibex.LoggingService;
using Telvibex.PrismEvents;
using Telvibex.PrismServices;
using TaldeVan.Ui.ViewModels.Tabs;

namespace TaldeVan.Ui.Views
{
    public partial class MainView : MainViewBase
    {

        #region constructors

        public MainView()
        {
            try
            {
                InitializeComponent();
            }
            catch (System.Exception e)
            {
                // The view is still constructed, possibly only partly built, and only the message
                // is logged.
                PrismServiceManager.Instance.Resolve<ILoggingService>().Error(GetType(), "MainView: " + e.Message);
            }
        }

        #endregion
        #region methods

        #region Events

        private void ShowDinIso_OnClick(object sender, RoutedEventArgs e)
        {
            MainTabControl.SelectedIndex = 0;
        }

        private void ShowHandelsprodukte_OnClick(object sender, RoutedEventArgs e)
        {
            MainTabControl.SelectedIndex = 1;
        }

        #endregion

        #endregion

    }
}
