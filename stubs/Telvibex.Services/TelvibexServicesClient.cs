// Stand-in for the maker's online services (licence activation and confirmation, update server,
// server-connection check, log transfer), which are not available. It makes no network call: it
// has no connection, refuses every licence, knows of no newer version, hands out no setup and takes
// no log lines. The address (from the program's configuration) and the password it is given are
// not used.
using System;
using System.Net;

namespace Telvibex.Services
{
    public class TelvibexServicesClient
    {
        public TelvibexServicesClient(string baseUrl, string drowSsap)
        {
        }

        public bool IsConnected(IWebProxy proxy)
        {
            return false;
        }

        /// <summary>
        /// On success the services hand back the user's encrypted profile, which is also the content
        /// of the licence file.
        /// </summary>
        public bool ActivateLicense(string softwareName, Version version, out string encryptedAppUserSettings)
        {
            encryptedAppUserSettings = null;
            return false;
        }

        public bool ConfirmLicense(string softwareName, string encryptedAppUserSettings)
        {
            return false;
        }

        /// <summary>
        /// Null: no release of the software is known.
        /// </summary>
        public Version GetNewestVersion(string softwareName)
        {
            return null;
        }

        public byte[] DownloadSetup(string softwareName)
        {
            return null;
        }

        public bool TransferLogLines(string softwareName, string[] logLines)
        {
            return false;
        }
    }
}
