using System;
using System.Diagnostics;
using System.IO;
using Telvibex.Services;

namespace Telvibex.Common.App.Interaction.Provider
{
    /// <summary>
    /// Asks the update server for the newest version and downloads its setup. The interactor hands
    /// it the services it talks to.
    /// </summary>
    public class UpdatesProvider
    {
        private readonly string _softwareName;

        public UpdatesProvider(string softwareName)
        {
            _softwareName = softwareName;
        }

        /// <summary>
        /// Raised when a download is over, with whether it was started at the program's start.
        /// </summary>
        public event Action<bool> OnDownloadFinished;

        internal TelvibexServicesClient Services { get; set; }

        internal bool IsNewerVersionAvailable(Version currentVersion)
        {
            var newestVersion = Services.GetNewestVersion(_softwareName);
            return newestVersion != null && newestVersion > currentVersion;
        }

        /// <summary>
        /// Starts the downloaded setup, if the server handed one out.
        /// </summary>
        public void StartDownload(bool byApplicationStart)
        {
            var setup = Services.DownloadSetup(_softwareName);
            if (setup != null)
            {
                var setupPath = Path.Combine(Path.GetTempPath(), _softwareName + "Setup.exe");
                File.WriteAllBytes(setupPath, setup);
                Process.Start(setupPath);
            }
            OnDownloadFinished?.Invoke(byApplicationStart);
        }
    }
}
