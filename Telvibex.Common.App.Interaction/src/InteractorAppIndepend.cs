using System;
using System.Globalization;
using System.IO;
using System.Net;
using Telvibex.Common.App.Interaction.Provider;
using Telvibex.Common.App.Interfaces;
using Telvibex.LoggingService;
using Telvibex.PrismServices;
using Telvibex.Services;

namespace Telvibex.Common.App.Interaction
{
    /// <summary>
    /// The application's dealings with the maker's services that do not depend on the application:
    /// licence, updates, server connection and log transfer.
    /// </summary>
    public class InteractorAppIndepend : IDisposable
    {
        private readonly ServiceConnectionWatchProvider _serviceConnectionWatchProvider;
        private readonly UpdatesProvider _updatesProvider;

        public InteractorAppIndepend(string softwareName, Version version, string drowSsap, string restFulBaseUrl,
            ServiceConnectionWatchProvider serviceConnectionWatchProvider, ISoftwareVersionProviderBase demoVersionProvider, UpdatesProvider updatesProvider)
        {
            SoftwareName = softwareName;
            Version = version;
            SoftwareVersionProvider = demoVersionProvider;
            _serviceConnectionWatchProvider = serviceConnectionWatchProvider;
            _updatesProvider = updatesProvider;
            Services = new TelvibexServicesClient(restFulBaseUrl, drowSsap);
            _updatesProvider.Services = Services;
        }

        public enum EReturn
        {
            NoUpdate,
            UpdateAvailable,
        }

        internal TelvibexServicesClient Services { get; }

        internal string SoftwareName { get; }

        internal ISoftwareVersionProviderBase SoftwareVersionProvider { get; }

        internal Version Version { get; }

        /// <summary>
        /// Checks the content of the licence file; the maker's services have to confirm it.
        /// </summary>
        public virtual bool? CheckAgainstPropertiesSettings(string encryptStringOfFile, out string failedInfo)
        {
            failedInfo = null;
            if (Services.ConfirmLicense(SoftwareName, encryptStringOfFile))
            {
                return true;
            }
            failedInfo = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de"
                ? "Die Lizenz wurde vom Server nicht bestätigt."
                : "The licence was not confirmed by the server.";
            return false;
        }

        public EReturn CheckSoftwareUpdateAvailability()
        {
            return _updatesProvider.IsNewerVersionAvailable(Version) ? EReturn.UpdateAvailable : EReturn.NoUpdate;
        }

        public void CheckServiceConnection(IWebProxy proxySettings, out bool connected)
        {
            connected = Services.IsConnected(proxySettings);
        }

        /// <summary>
        /// The proxy configured for the program (App.config or the system's settings), if any.
        /// </summary>
        public IWebProxy GetSavedProxySettingsIfExists()
        {
            return WebRequest.DefaultWebProxy;
        }

        /// <summary>
        /// Makes the licence provider (in the program's data folder) and starts watching the server
        /// connection.
        /// </summary>
        public void Start(out LicenseProvider licenseProvider)
        {
            var dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Telvibex", SoftwareName);
            licenseProvider = new LicenseProvider(this, Path.Combine(dataFolder, SoftwareName + ".lic"));
            _serviceConnectionWatchProvider.Start();
        }

        /// <summary>
        /// Hands the lines of the program's log file to the services; works after Dispose as well.
        /// </summary>
        public void TryToTransferTheLogLines()
        {
            try
            {
                var logFilePath = (PrismServiceManager.Instance.Resolve<ILoggingService>() as FileLoggingService)?.FilePath;
                if (File.Exists(logFilePath))
                {
                    Services.TransferLogLines(SoftwareName, File.ReadAllLines(logFilePath));
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            _serviceConnectionWatchProvider.Dispose();
        }
    }
}
