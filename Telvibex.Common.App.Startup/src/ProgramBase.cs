using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows;
using Prism.Events;
using Telvibex.Common.App.Interaction;
using Telvibex.Common.App.Interaction.Provider;
using Telvibex.Common.App.Interfaces;
using Telvibex.Common.App.Settings;
using Telvibex.Common.App.UI;
using Telvibex.Common.App.UI.Views;
using Telvibex.Common.Wpf;
using Telvibex.LoggingService;
using Telvibex.PrismEvents;
using Telvibex.PrismServices;

namespace Telvibex.Common.App.Startup
{
    /// <summary>
    /// What a program's Main shares with the other programs of the maker: single instance, updates,
    /// licence, server connection, language and the main window's actions.
    /// </summary>
    public class ProgramBase
    {
        #region fields

        protected static ILoggingService loggingService;
        protected static IEventAggregator eventAggregator;
        protected static InteractorAppIndepend interactorAppIndepend;
        protected static IInteractorUi interactorUi;

        /// <summary>
        /// Closes the main window without asking.
        /// </summary>
        protected static bool ForceClosing;

        private static Mutex _singleInstanceMutex;
        private static UpdatesProvider _updatesProvider;
        private static LicenseProvider _licenseProvider;

        #endregion

        #region methods

        /// <summary>
        /// The first instance holds the named mutex until it ends; a further one tells the user and
        /// returns true.
        /// </summary>
        protected static bool IfAnotherInstanceIsRunning(string mutexName, string softwareName)
        {
            _singleInstanceMutex = new Mutex(true, mutexName, out bool createdNew);
            if (!createdNew)
            {
                MessageBox.Show(UiHelper.Text("Das Programm wird bereits ausgeführt.", "The program is already running."), softwareName);
            }
            return !createdNew;
        }

        protected static void Shutdown()
        {
            Application.Current?.Shutdown();
        }

        protected static void RegisterForUpdatesProviderActions(UpdatesProvider updatesProvider, Action<bool> onAction)
        {
            _updatesProvider = updatesProvider;
            updatesProvider.OnDownloadFinished += onAction;
        }

        /// <summary>
        /// The SQLite provider used here (the Devart stand-in over System.Data.SQLite) needs no licence
        /// key and no set-up; this is only logged.
        /// </summary>
        protected static void CommonDevartInitialisation(ILoggingService loggingService)
        {
            loggingService?.InfoFormat(typeof(ProgramBase), "{0}: nothing to set up", MethodBase.GetCurrentMethod()?.Name);
        }

        /// <summary>
        /// With a newer version the user may download it; the download's end then continues the
        /// start through the updates provider's action. Otherwise initialization runs at once.
        /// </summary>
        protected static void StartDownloadIfNecessary(string softwareName, InteractorAppIndepend.EReturn softwareUpdateAvailability,
            SplashScreen splashScreen, Action initialization)
        {
            if (softwareUpdateAvailability == InteractorAppIndepend.EReturn.UpdateAvailable && AskForDownload(softwareName))
            {
                _updatesProvider.StartDownload(true);
                return;
            }
            initialization();
        }

        /// <summary>
        /// Shows when the program was built, to the maker's developers only.
        /// </summary>
        protected static void ShowBuildTimestampMessageBox()
        {
            if (UserSettingsProvider.UserIsTelvibexDeveloper() == true)
            {
                var entryAssembly = Assembly.GetEntryAssembly();
                MessageBox.Show("Build: " + File.GetLastWriteTime(entryAssembly.Location), entryAssembly.GetName().Name);
            }
        }

        protected static void RegisterForBaseMainWindowUiActions(IInteractorUi ui, Action<string> onLanguageChanged,
            Action<string> onAppUserSettingsChanged)
        {
            var viewModel = ((AppMainWindowBase)ui).AppMainWindowBaseViewModel;
            viewModel.OnLanguageChanged += language => ChangeLanguage(language, onLanguageChanged);
            viewModel.OnAppUserSettingsChanged += onAppUserSettingsChanged;
        }

        protected static void RegisterForLicenseProviderActions(IInteractorUi ui, LicenseProvider licenseProvider, string softwareName)
        {
            _licenseProvider = licenseProvider;
            licenseProvider.OnLicenseCheckFailed += failedInfo => MessageBox.Show((Window)ui,
                UiHelper.Text("Die Lizenz ist nicht gültig, das Programm läuft als DEMO-Version. ",
                    "The licence is not valid, the program runs as the DEMO version. ") + failedInfo, softwareName);
        }

        /// <summary>
        /// The producer products (Handelsprodukte) part of the program holds no data of its own to load;
        /// this is only logged.
        /// </summary>
        protected static void InitializationOfProducerProductHandling(string language, bool byApplicationStart)
        {
            loggingService?.InfoFormat(typeof(ProgramBase), "{0}: {1}, {2}", MethodBase.GetCurrentMethod()?.Name, language, byApplicationStart);
        }

        /// <summary>
        /// Asks the services whether they can be reached and shows the result in the main window; the
        /// connection window only if they cannot.
        /// </summary>
        protected static void CheckServiceConnection(Action<IWebProxy> showConnectionWindow)
        {
            var proxySettings = interactorAppIndepend.GetSavedProxySettingsIfExists();
            interactorAppIndepend.CheckServiceConnection(proxySettings, out bool connected);
            interactorUi.UpdateServiceConnection(connected);
            if (!connected)
            {
                showConnectionWindow(proxySettings);
            }
        }

        /// <summary>
        /// Closing asks the user unless ForceClosing is set; the closed window ends the program.
        /// </summary>
        protected static void RegisterForCloseAndClosing(AppMainWindowBase window)
        {
            window.Closing += (sender, e) => e.Cancel = !ForceClosing
                && MessageBox.Show(window, UiHelper.Text("Soll das Programm beendet werden?", "Do you want to exit the program?"),
                    window.Title, MessageBoxButton.YesNo) != MessageBoxResult.Yes;
            window.Closed += delegate { Shutdown(); };
        }

        protected static void RegisterForAppIndependMainViewActions(MainViewBase mainView, Window mainWindow, string softwareName,
            string language, Action<string> onLanguageChanged)
        {
            mainView.OnLanguageSelected += delegate
            {
                var selectedLanguage = AppStartUp.SelectLanguage(mainWindow, softwareName);
                if (selectedLanguage != null)
                {
                    ChangeLanguage(selectedLanguage, onLanguageChanged);
                }
            };
            mainView.OnServerConnection += delegate { CheckServiceConnection(interactorUi.ShowConnectionWindow); };
            mainView.OnLizenzReset += delegate
            {
                _licenseProvider.ResetLicense();
                PublishLicenseChecked_AfterHandelsprodukteLoaded();
            };
            mainView.OnLizenzAktivieren += delegate
            {
                if (!_licenseProvider.ActivateLicense(out string appUserSettings))
                {
                    MessageBox.Show(mainWindow, UiHelper.Text("Die Lizenz wurde nicht aktiviert.", "The licence was not activated."), softwareName);
                    return;
                }
                ((AppMainWindowBase)mainWindow).AppMainWindowBaseViewModel.AppUserSettingsChanged(appUserSettings);
                _licenseProvider.LicenseFilePreCheck();
                PublishLicenseChecked_AfterHandelsprodukteLoaded();
            };
            mainView.OnCheckForUpdate += delegate
            {
                if (interactorAppIndepend.CheckSoftwareUpdateAvailability() != InteractorAppIndepend.EReturn.UpdateAvailable)
                {
                    MessageBox.Show(mainWindow, UiHelper.Text("Es gibt keine neuere Version.", "There is no newer version."), softwareName);
                }
                else if (AskForDownload(softwareName))
                {
                    _updatesProvider.StartDownload(false);
                }
            };
            mainView.OnStartTheBrowserDocuHomePage += delegate { StartTheBrowser("Docu"); };
            mainView.OnStartTheBrowserRootHomePage += delegate { StartTheBrowser("Root"); };
            mainView.OnStartTheBrowserRegistrationHomePage += delegate { StartTheBrowser("Registration"); };
        }

        /// <summary>
        /// Tells all parts the result of the licence check: full or demo version and the software's name.
        /// </summary>
        protected static void PublishLicenseChecked_AfterHandelsprodukteLoaded()
        {
            var softwareVersionProvider = PrismServiceManager.Instance.Resolve<ISoftwareVersionProviderBase>();
            eventAggregator.GetEvent<LicenseCheckedEvent>().Publish(new LicenseCheckedPayload
            {
                FullVersion = softwareVersionProvider.FullVersion,
                SoftwareName = softwareVersionProvider.SoftwareName
            });
        }

        private static bool AskForDownload(string softwareName)
        {
            return MessageBox.Show(UiHelper.Text("Eine neuere Version ist verfügbar. Soll sie heruntergeladen werden?",
                "A newer version is available. Do you want to download it?"), softwareName, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Stores the language through onLanguageChanged, switches the user interface to it and
        /// publishes LanguageChangedEvent.
        /// </summary>
        private static void ChangeLanguage(string language, Action<string> onLanguageChanged)
        {
            onLanguageChanged(language);
            AppStartUp.SetUiCulture(language);
            BusyIndicator.Language = language;
            eventAggregator.GetEvent<LanguageChangedEvent>().Publish(language);
        }

        private static void StartTheBrowser(string homePage)
        {
            Process.Start(BaseAppConfiguration.Instance.GetHomePageUrl(homePage));
        }

        #endregion
    }
}
