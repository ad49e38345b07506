using System;
using System.IO;

namespace Telvibex.Common.App.Interaction.Provider
{
    /// <summary>
    /// The licence file of the software: its check, its activation through the services and its
    /// reset. Without a valid licence file the software runs as the demo version.
    /// </summary>
    public class LicenseProvider
    {
        private readonly InteractorAppIndepend _interactor;
        private readonly string _licenseFilePath;
        private bool? _licenseValid;

        internal LicenseProvider(InteractorAppIndepend interactor, string licenseFilePath)
        {
            _interactor = interactor;
            _licenseFilePath = licenseFilePath;
        }

        /// <summary>
        /// Raised when a licence file is there but fails the check, with the reason if one is known.
        /// </summary>
        public event Action<string> OnLicenseCheckFailed;

        /// <summary>
        /// Whether a licence file is there and passed LicenseFilePreCheck; null before the check.
        /// </summary>
        public bool? IsLicenseFileExists()
        {
            return _licenseValid;
        }

        /// <summary>
        /// Checks the licence file against the stored settings and sets the software version to full
        /// or demo accordingly.
        /// </summary>
        public void LicenseFilePreCheck()
        {
            _licenseValid = false;
            if (File.Exists(_licenseFilePath))
            {
                _licenseValid = _interactor.CheckAgainstPropertiesSettings(File.ReadAllText(_licenseFilePath), out string failedInfo) == true;
                if (_licenseValid == false)
                {
                    OnLicenseCheckFailed?.Invoke(failedInfo);
                }
            }
            _interactor.SoftwareVersionProvider.FullVersion = _licenseValid.Value;
        }

        /// <summary>
        /// Asks the services to activate the licence; on success the profile they hand back is
        /// written as the licence file and returned, to be stored as the user's settings.
        /// </summary>
        public bool ActivateLicense(out string encryptedAppUserSettings)
        {
            if (!_interactor.Services.ActivateLicense(_interactor.SoftwareName, _interactor.Version, out encryptedAppUserSettings))
            {
                return false;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(_licenseFilePath));
            File.WriteAllText(_licenseFilePath, encryptedAppUserSettings);
            return true;
        }

        /// <summary>
        /// Deletes the licence file and checks again, so the software runs as the demo version.
        /// </summary>
        public void ResetLicense()
        {
            File.Delete(_licenseFilePath);
            LicenseFilePreCheck();
        }
    }
}
