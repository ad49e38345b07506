using System;
using Telvibex.Common.App.Interaction;
using Telvibex.Common.App.Interaction.Provider;
using Xunit;

namespace TaldeVan.Tests.Startup
{
    /// <summary>
    /// The interactor as Main joins it, with the services stand-in behind it.
    /// </summary>
    public class InteractorTests
    {
        class SoftwareVersionProvider : SoftwareVersionProviderBase
        {
            public SoftwareVersionProvider(string softwareName) : base(false, softwareName)
            {
            }
        }

        readonly string _softwareName = "TaldeVanTest" + Guid.NewGuid().ToString("N");

        InteractorAppIndepend CreateInteractor(SoftwareVersionProvider softwareVersionProvider)
        {
            return new InteractorAppIndepend(_softwareName, new Version(1, 0), null, "http://localhost:5000/",
                new ServiceConnectionWatchProvider(30), softwareVersionProvider, new UpdatesProvider(_softwareName));
        }

        [Fact]
        public void WithoutLicenceFileTheProgramIsTheDemoVersion()
        {
            var softwareVersionProvider = new SoftwareVersionProvider(_softwareName);
            using (var interactor = CreateInteractor(softwareVersionProvider))
            {
                interactor.Start(out var licenseProvider);
                Assert.Null(licenseProvider.IsLicenseFileExists());

                licenseProvider.LicenseFilePreCheck();

                Assert.False(licenseProvider.IsLicenseFileExists());
                Assert.False(softwareVersionProvider.FullVersion);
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
