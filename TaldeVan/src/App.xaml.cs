/*
 * Starts the desktop application. Main first stops if another instance with the same identifier is
 * running. Otherwise it shows a splash screen and runs the Prism bootstrapper, which registers the
 * data, demo-version and software-version providers. It then sets the toolkit keys, string
 * encryption, user settings, language, help path and the Interactor, and runs the WPF App with
 * MainWindow. Most further setup is deferred: MainWindow's Loaded handler gives
 * StartDownloadIfNecessary a continuation that calls InitializationAfterMainWindowLoaded, and the
 * updates-provider callback can call it too. State reaches that later code through the static
 * logging, interactor and UI fields assigned in Main, so they must be set before any handler
 * fires.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Telvibex.Common;
using Telvibex.Common.App.Dto;
using Telvibex.Common.App.Interaction;
using Telvibex.Common.App.Interaction.Provider;
using Telvibex.Common.App.Interfaces;
using Telvibex.Common.App.Settings;
using Telvibex.Common.App.Startup;
using Telvibex.Common.Cryptography;
using Telvibex.Common.Wpf;
using Telvibex.Common.Wpf.Applications.Provider;
using Telvibex.LoggingService;
using Telvibex.PrismServices;
using Prism.Events;
using Prism.Ioc;
using TaldeVan.Ui;
using TaldeVan.Ui.ViewModels;
using TaldeVan.Views;
using Xceed.Wpf.Toolkit;
using BusyIndicator = Telvibex.Common.Wpf.BusyIndicator;

namespace TaldeVan
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : BaseApp
    {
    }

    /// <summary>
    /// Prism bootstrapper that keeps the software name for building the version provider; Main runs
    /// it before resolving any service.
    /// </summary>
    public class Bootstrapper : Telvibex.Common.Wpf.Applications.BaseBootstrapper
    {
        private readonly string _softwareName;

        public Bootstrapper(string softwareName)
        {
            _softwareName = softwareName;
        }

        /// <summary>
        /// Creates the shell or main window of the application.
        /// </summary>
        /// <returns>The shell of the application.</returns>
        protected override DependencyObject CreateShell()
        {
            // No shell is created here; Main constructs MainWindow itself and hands it to App.Run.
            return null;
        }

        /// <summary>
        /// Registers the types to be used by Prism
        /// </summary>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Base registrations run first, then each provider instance is added to the shared
            // PrismServiceManager so Main and later code can resolve it.
            base.RegisterTypes(containerRegistry);

            var dataServiceBaseData = new DataService.Net48.Net48DataServiceBaseDataPt();
            PrismServiceManager.Instance.RegisterInstance(dataServiceBaseData);

            var demoVersionProvider = new Shared.Ui.Provider.DinIso20457DemoVersionProvider();
            PrismServiceManager.Instance.RegisterInstance(demoVersionProvider);

            var producerProductDemoVersionProvider = new Telvibex.ProducerProducts.Wpf.Provider.ProducerProductsDemoVersionProvider();
            PrismServiceManager.Instance.RegisterInstance(producerProductDemoVersionProvider);
            
            var softwareVersionProvider = new Provider.SoftwareVersionProvider(_softwareName);
            // The explicit type argument registers this instance under
            // ISoftwareVersionProviderBase, which is the type Main resolves to pass into the
            // Interactor.
            PrismServiceManager.Instance.RegisterInstance<ISoftwareVersionProviderBase>(softwareVersionProvider);
        }
    }

    public class Program : ProgramBase
    {
        [STAThread]
        [SuppressMessage("ReSharper", "SuggestBaseTypeForParameter")]
        public static void Main(string[] args)
        {
            App myApp = null;
            var softwareName = "TaldeVan";
            string settingsLanguage = null;
            ServiceConnectionWatchProvider serviceConnectionWatchProvider;
            InteractorAppIndepend.EReturn softwareUpdateAvailability;

            SplashScreen splashScreen = null;
            try
            {
                // A running instance with this identifier ends Main at once, before the splash
                // screen, bootstrapper or settings exist.
                if (IfAnotherInstanceIsRunning("Telvibex.GbR.Berlin.Wpf.Application.TaldeVan", softwareName))
                {
                    return;
                }

                // Create the SplashScreen.  The image must be set as a resource with Build Action of SplashScreen.
                splashScreen = new SplashScreen("SplashScreen.png");

                // Show the splashscreen
                splashScreen.Show(true);

                var bootstrapper = new Bootstrapper(softwareName);
                // Run must finish before any PrismServiceManager.Resolve call below, since the
                // registrations happen inside it.
                bootstrapper.Run();

                // The same wrapper value becomes both the helper key and the toolkit Licenser key.
                var toolKitKey = FnWrapper.GetTfg6778912();
                KeysHelper.WpfToolKitKey = toolKitKey;
                Licenser.LicenseKey = toolKitKey;

                var encryptShared = FnWrapper.GetJoijuWfdupw();
                StringEncryptor.Instance.Init(encryptShared);

                // Minimum defaults are set before Init. Init receives the common application data
                // folder, the software name and one extra string setting that gives the norm key
                // the value ISO20457.
                UserSettingsProvider.SetMinimumDefaultSettings();
                UserSettingsProvider.Init(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    softwareName, true,
                    new UserSetting
                    {
                        Key = UserSettingsProvider.KEY_TALDEVAN_NORM,
                        Type = typeof(string),
                        Value = "ISO20457"
                    });

                // The logging service exists only from here on; an exception thrown earlier
                // reaches the catch with loggingService still null and is not logged.
                loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
                loggingService.InfoFormat(typeof(Program), "{0} {1}", MethodBase.GetCurrentMethod()?.Name,
                    "Bootstrapping OK");
                eventAggregator = PrismServiceManager.Instance.Resolve<IEventAggregator>();

                // Language
                AppStartUp.SelectLanguageIfNecessary(null,
                    UserSettingsProvider.GetValue(UserSettingsProvider.KEY_LANGUAGE),
                    softwareName, true, language =>
                    {
                        // A language chosen at startup is stored and saved immediately, so the
                        // KEY_LANGUAGE reads below already see it.
                        UserSettingsProvider.SetValue<string>(UserSettingsProvider.KEY_LANGUAGE, language);
                        UserSettingsProvider.Save();
                    });

                // HTML help file
                var localHelpFilePath = BaseApp.GetlocalHelpFilePath(
                    loggingService,
                    softwareName,
                    UserSettingsProvider.GetValue(UserSettingsProvider.KEY_LANGUAGE));
                // The help path depends on the language, so it is computed after language
                // selection.
                HtmlHelpProvider.Instance.HelpFilePath = localHelpFilePath;

                var drowSsap = FnWrapper.GetBlaXy54689z();
                serviceConnectionWatchProvider = new ServiceConnectionWatchProvider(30);
                var demoVersionProvider = PrismServiceManager.Instance.Resolve<ISoftwareVersionProviderBase>();
                var updatesProvider = new UpdatesProvider(softwareName);
                interactorAppIndepend = new Interactor(softwareName,
                    Assembly.GetEntryAssembly()?.GetName().Version,
                    drowSsap,
                    BaseAppConfiguration.Instance.GetNewTelvibexServicesBaseUrl(),
                    serviceConnectionWatchProvider,
                    demoVersionProvider,
                    updatesProvider);

                // Read once and captured by the initialisation callbacks; later language changes
                // update the stored setting but not this local.
                settingsLanguage = UserSettingsProvider.GetValue(UserSettingsProvider.KEY_LANGUAGE);

                // WPF
                myApp = new App();
                // Any exception left unhandled on the UI dispatcher is logged, and then the
                // application is ended through ForceClosing and Shutdown rather than continuing.
                myApp.DispatcherUnhandledException += delegate(object sender, DispatcherUnhandledExceptionEventArgs eventArgs)
                {
                    AppStartUp.LogTheUnhandledException(loggingService, eventArgs);
                    ForceClosing = true;
                    Shutdown();
                };
                myApp.Exit += delegate(object sender, ExitEventArgs eventArgs)
                {
                    interactorAppIndepend.Dispose();
                    interactorAppIndepend.TryToTransferTheLogLines();
                };
                
                // Register for Updates Provider actions
                RegisterForUpdatesProviderActions(updatesProvider, byApplicationStart =>
                {
                    // Only a callback with byApplicationStart true re-shows the splash screen and
                    // runs the deferred initialisation; false is ignored here.
                    if (byApplicationStart)
                    {
                        splashScreen.Show(true);
                        InitializationAfterMainWindowLoaded(myApp, softwareName, settingsLanguage, serviceConnectionWatchProvider);
                    }
                });

                CommonDevartInitialisation(loggingService);

                BusyIndicator.Language = settingsLanguage;
                // The update check runs before the window exists; its result is captured for the
                // Loaded handler.
                softwareUpdateAvailability = interactorAppIndepend.CheckSoftwareUpdateAvailability();

                //MainWindow
                interactorUi = new MainWindow(new[]
                {
                    Key.F1
                });

                // Main Window Loaded
                ((MainWindow) interactorUi).Loaded +=
                    delegate
                    {
                        // Deferred initialisation is handed to StartDownloadIfNecessary as a
                        // continuation, so it runs only if and when that method invokes it.
                        StartDownloadIfNecessary(softwareName, softwareUpdateAvailability, splashScreen, () => 
                        {
                          InitializationAfterMainWindowLoaded(myApp, softwareName, settingsLanguage, serviceConnectionWatchProvider);
                        });

                        ShowBuildTimestampMessageBox();
                    };
                // Application.Current is the App created above, so both assignments set the same
                // property; ViewsInitialization later reads Application.Current.MainWindow.
                myApp.MainWindow = interactorUi as MainWindow;
                Application.Current.MainWindow = interactorUi as MainWindow;
                {
                    splashScreen.Close(TimeSpan.FromSeconds(1));
                }
                // Run blocks until the application exits; the Exit handler then disposes the
                // interactor.
                myApp.Run(interactorUi as MainWindow);
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(Program),
                    MethodBase.GetCurrentMethod()?.Name + ": " + ex.Message);
            }
            finally
            {
                // Closing again in finally covers the paths where an exception skipped the earlier
                // Close.
                splashScreen?.Close(TimeSpan.FromSeconds(1));
            }
        }

        /// <summary>
        /// Points the AppDomain DataDirectory at a per-application folder. Returns 0 on success, or
        /// -1 after logging the exception instead of rethrowing it.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMethodReturnValue.Local")]
        private static int SetDataDirectoryFolder()
        {
            try
            {
                loggingService?.InfoFormat(typeof(Program), "{0}: entry",
                    MethodBase.GetCurrentMethod()?.Name);

                var appDataFolderString = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // This uses string concatenation rather than Path.Combine, so the result is the
                // common data folder followed by exactly the separators written here; nameof
                // supplies the text TaldeVan.
                var specificFolder = appDataFolderString + @"\Telvibex\" + nameof(TaldeVan);
                // DataDirectory is the value ADO.NET substitutes for |DataDirectory| in connection
                // strings, so this must run before any such connection opens.
                AppDomain.CurrentDomain.SetData("DataDirectory", specificFolder);

                loggingService?.InfoFormat(typeof(Program), "{0}: exit",
                    MethodBase.GetCurrentMethod()?.Name);
                return 0;
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(Program),
                    MethodBase.GetCurrentMethod()?.Name + ": " + ex.Message);
                return -1;
            }
        }

        private static void InitializationAfterMainWindowLoaded(App myApp, string softwareName,
           string settingsLanguage, ServiceConnectionWatchProvider serviceConnectionWatchProvider)
        {
            var dispatcher = Application.Current.Dispatcher;
            // This method is called from the updates-provider callback or the download
            // continuation, possibly off the UI thread. In that case it re-enters itself
            // synchronously through Dispatcher.Invoke with the same arguments and returns.
            if (!dispatcher.CheckAccess())
            {
                dispatcher.Invoke(new Action<App, string, string, ServiceConnectionWatchProvider>(InitializationAfterMainWindowLoaded), 
                    myApp, softwareName, settingsLanguage, serviceConnectionWatchProvider);
                return;
            }

            BusyIndicator busyIndicator = null;
            try
            {
                // The busy indicator is closed in finally, even when a step below throws and the
                // remaining steps are skipped.
                busyIndicator = BusyIndicator.Start();
                SetDataDirectoryFolder();

                RegisterForHelpHotkeyActions((MainWindow) interactorUi);

                //RegisterFor AppMainWindowBase actions
                RegisterForBaseMainWindowUiActions(
                    interactorUi,
                    language =>
                    {
                        UserSettingsProvider.SetValue<string>(UserSettingsProvider.KEY_LANGUAGE, language);
                        UserSettingsProvider.Save();
                    },
                    appUserSettings =>
                    {
                        // The stored AppUserSettings string is what
                        // Interactor.CheckAgainstPropertiesSettings later compares against.
                        UserSettingsProvider.SetValue<string>("AppUserSettings", appUserSettings);
                        UserSettingsProvider.Save();
                    });

                // Register for ConnectionWatchProvider actions
                serviceConnectionWatchProvider.OnConnectionHaveToCheck += delegate
                {
                    // Each connection check uses the saved proxy settings, if any, and pushes the
                    // result to the main window.
                    var proxySettings = interactorAppIndepend.GetSavedProxySettingsIfExists();
                    interactorAppIndepend.CheckServiceConnection(proxySettings, out bool connected);
                    interactorUi.UpdateServiceConnection(connected);
                };

                // LicenceProvider
                interactorAppIndepend.Start(out var licenceProvider);
                // The license provider comes out of Interactor.Start and is reused for the
                // pre-check and the view initialisation below.
                RegisterForLicenseProviderActions(interactorUi, licenceProvider, softwareName);

                // GUIManager
                var guiManager = GuiManagerDinIso.Instance;
                // Takes the first two characters in lower case, e.g. en-US becomes en; a null or
                // one-character language throws here and ends in the catch.
                guiManager.CurrentLanguage = settingsLanguage.Substring(0, 2).ToLower();
                guiManager.Init();
                
                InitializationOfProducerProductHandling(settingsLanguage, true);

                BusyIndicator.Language = settingsLanguage;
                CheckServiceConnection(proxySettings =>
                {
                    // ServiceConnection from the MainWindow
                    interactorUi.ShowConnectionWindow(proxySettings);
                });

                licenceProvider.LicenseFilePreCheck();
                
                RegisterForCloseAndClosing((MainWindow) interactorUi);
                // Creates the main view and initialises it with the license-file state; it relies
                // on interactorUi being the MainWindow built in Main.
                ViewsInitialization(softwareName, licenceProvider, settingsLanguage);

                //App
                myApp.SessionEnding +=
                    delegate { interactorAppIndepend.Dispose(); };

                PublishLicenseChecked_AfterHandelsprodukteLoaded();
            }
            catch (Exception ex)
            {
                // Failures are only logged; the steps after the failing one do not run.
                loggingService?.ErrorFormat(typeof(Program),
                    MethodBase.GetCurrentMethod()?.Name + ": " + ex.Message);
            }
            finally
            {
                busyIndicator?.Close();
            }
        }

        private static void RegisterForHelpHotkeyActions(MainWindow ui)
        {
            // OnPreviewKeyDown
            ui.OnHelpKeyPressed += delegate(Key key)
            {
                // key: F1 (help)
                if (key == Key.F1)
                {
                    // Only F1 opens the help file; other keys reaching this handler are ignored.
                    HtmlHelpProvider.Instance.ShowHelp();
                }
            };
        }

        private static void ViewsInitialization(string softwareName, LicenseProvider licenseProvider,
            string settingsLanguage)
        {
            // CreateContent must run before Init because Init sets the view's DataContext; a null
            // result from IsLicenseFileExists counts as not activated.
            RegisterForAppIndependMainViewActions(
                ((MainWindow)interactorUi)?.CreateContent(), Application.Current.MainWindow,                
                softwareName,
                settingsLanguage,
                language =>
                {
                    UserSettingsProvider.SetValue<string>(UserSettingsProvider.KEY_LANGUAGE, language);
                    UserSettingsProvider.Save();
                });

            ((MainWindow) interactorUi)?.Init(licenseProvider.IsLicenseFileExists() ?? false);
        }
    }
}
