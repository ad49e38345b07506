/*
 * Hosts the main window. The constructor builds a PtMainWindowViewModel from the saved language,
 * binds it as DataContext and subscribes to zoom events, while CreateContent places a new MainView
 * in the content presenter. Init must follow CreateContent, because it gives that view the shared
 * TaldeVanMainViewModel as DataContext. Status bar events flow outward: a language change goes to
 * the window view model and a scale change to the main view model, while the view's scaling flag
 * flows back into the status bar.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telvibex.Common.App.Settings;
using Telvibex.Common.App.UI;
using Telvibex.Common.App.UI.ViewModels;
using Telvibex.Common.App.UI.Views;
using Telvibex.PrismEvents;
using Prism.Events;
using TaldeVan.Ui.ViewModels;
using TaldeVan.Ui.Views;
using TaldeVan.ViewModels;

namespace TaldeVan.Views
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : AppMainWindowBase
    {
        //Fields
        private MainView _view;

        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindow(Key[] helpKeys) : base(helpKeys)
        {
            InitializeComponent();
            UiHelper.MergeWithMainWindowResourceDictionary(Application.Current.Resources);

            AppMainWindowBaseViewModel = new PtMainWindowViewModel(UserSettingsProvider.GetValue(UserSettingsProvider.KEY_LANGUAGE));
            RegisterForBaseViewModelActions(AppMainWindowBaseViewModel);
            DataContext = AppMainWindowBaseViewModel;

            EventAggregator.GetEvent<ZoomChangedEvent>().Subscribe(OnZoomChangedEvent);
        }

        public MainView CreateContent()
        {
            _view = new MainView();
            RegisterForCommonUiActions(_view);
            ContentPresenter.Content = _view;
            return _view;
        }

        public void Init(bool licenseActivated)
        {
            TaldeVanMainViewModel.Instance.Init(licenseActivated);
            _view.DataContext = TaldeVanMainViewModel.Instance;
            // Starts the status bar at scale 1 once the view is bound.
            StatusBarView.ScaleFactor = 1;
        }

        private void OnZoomChangedEvent(PayloadZoomChanged payload)
        {
            // Only a payload asking for a 100 percent reset sets the status bar scale back to 1;
            // other payloads, including null, leave it unchanged.
            if (payload?.ResetTo100Percent == true)
            {
                StatusBarView.ScaleFactor = 1;
            }
        }

        /// <summary>
        /// RegisterForCommonUiActions
        /// </summary>
        private void RegisterForCommonUiActions(MainView view)
        {
            // OnScaling
            view.OnScalingPossible += delegate(bool possible)
            {
                StatusBarView.ScalingPossible = possible;
            };
        }

        private void StatusBarView_OnLanguageChanged(object sender, RoutedEventArgs e)
        {
            // The cast assumes the status bar raises RoutedPropertyChangedEventArgs<string>; any
            // other argument type throws InvalidCastException.
            AppMainWindowBaseViewModel?.LanguageChanged(((RoutedPropertyChangedEventArgs<string>) e).NewValue);
        }

        private void StatusBarView_OnScaleFactorChanged(object sender, RoutedEventArgs e)
        {
            // This uses the same cast pattern with double; the new factor goes straight to the
            // shared main view model's Scale.
            var factor = ((RoutedPropertyChangedEventArgs<double>) e).NewValue;
            TaldeVanMainViewModel.Instance.Scale = factor;
        }
    }
}
