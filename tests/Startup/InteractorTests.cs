/*
 * Builds an Interactor the way program start joins it, then checks the licence and update paths.
 * Each test instance gets its own software name, so the settings, licence folders and files of
 * different tests do not collide. Without a licence file, and with a file whose profile is
 * refused, the program stays the demo version. The update check reports that no newer version
 * exists.
 */
using System;
using System.IO;
using TaldeVan.Provider;
using Telvibex.Common.App.Interaction;
using Telvibex.Common.App.Interaction.Provider;
using Telvibex.Common.App.Settings;
using Xunit;

namespace TaldeVan.Tests.Startup
{
    /// <summary>
    /// The interactor as Main joins it, with the services stand-in behind it.
    /// </summary>
    public class InteractorTests
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so the name can serve as a folder
        /// and file name.
        /// </summary>
        readonly string _softwareName = "TaldeVanTest" + Guid.NewGuid().ToString("N");

        Interactor CreateInteractor(SoftwareVersionProvider softwareVersionProvider)
        {
            // The version provider passed in is the one each test later asks for FullVersion, and
            // the updates provider shares the same software name.
            return new Interactor(_softwareName, new Version(1, 0), null, "http://localhost:5000/",
                new ServiceConnectionWatchProvider(30), softwareVersionProvider, new UpdatesProvider(_softwareName));
        }

        [Fact]
        public void WithoutLicenceFileTheProgramIsTheDemoVersion()
        {
            var softwareVersionProvider = new SoftwareVersionProvider(_softwareName);
            using (var interactor = CreateInteractor(softwareVersionProvider))
            {
                interactor.Start(out var licenseProvider);
                // Before the pre-check the existence of the licence file is still undetermined
                // (null); after it, the answer is false.
                Assert.Null(licenseProvider.IsLicenseFileExists());

                licenseProvider.LicenseFilePreCheck();

                Assert.False(licenseProvider.IsLicenseFileExists());
                Assert.False(softwareVersionProvider.FullVersion);
            }
        }

        [Fact]
        public void ALicenceFileTheServicesRefuse_LeavesTheDemoVersion()
        {
            // The file holds the profile stored in the settings, so the check goes on to the services.
            const string profil = "kein gültiges Profil";
            UserSettingsProvider.SetMinimumDefaultSettings();
            UserSettingsProvider.Init(Path.GetTempPath(), _softwareName, false);
            // The stored profile equals the file content written below, so the check gets past the
            // file and reaches the services.
            UserSettingsProvider.SetValue<string>(UserSettingsProvider.KEY_APPUSERSETTINGS, profil);
            var telvibex = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Telvibex");
            // If the Telvibex folder already existed, only this test's subfolder is removed
            // afterwards; otherwise the whole folder created here is removed.
            var created = Directory.Exists(telvibex) ? Path.Combine(telvibex, _softwareName) : telvibex;
            Directory.CreateDirectory(Path.Combine(telvibex, _softwareName));
            File.WriteAllText(Path.Combine(telvibex, _softwareName, _softwareName + ".lic"), profil);
            var softwareVersionProvider = new SoftwareVersionProvider(_softwareName);
            try
            {
                using (var interactor = CreateInteractor(softwareVersionProvider))
                {
                    interactor.Start(out var licenseProvider);
                    string failedInfo = null;
                    // The handler is attached after Start but before the pre-check, so the refusal
                    // message is caught.
                    licenseProvider.OnLicenseCheckFailed += m => failedInfo = m;

                    licenseProvider.LicenseFilePreCheck();

                    Assert.False(licenseProvider.IsLicenseFileExists());
                    // Only the services' refusal gives a reason.
                    Assert.NotNull(failedInfo);
                    Assert.False(softwareVersionProvider.FullVersion);
                }
            }
            finally
            {
                Directory.Delete(created, true);
                // Clears the stored profile so later tests using the settings do not inherit it.
                UserSettingsProvider.SetValue<string>(UserSettingsProvider.KEY_APPUSERSETTINGS, null);
            }
        }

        [Fact]
        public void UpdateCheckFindsNoNewerVersion()
        {
            using (var interactor = CreateInteractor(new SoftwareVersionProvider(_softwareName)))
            {
                Assert.Equal(InteractorAppIndepend.EReturn.NoUpdate, interactor.CheckSoftwareUpdateAvailability());
            }
        }
    }
}
