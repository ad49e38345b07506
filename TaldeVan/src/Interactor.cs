/*
 * Adds a local gate in front of the inherited settings check: the stored AppUserSettings value
 * must equal the given encrypted file string before the base class decides.
 */
using System;
using Telvibex.Common.App.Interaction;
using Telvibex.Common.App.Interaction.Provider;
using Telvibex.Common.App.Interfaces;
using Telvibex.Common.App.Settings;

namespace TaldeVan
{
    public class Interactor : InteractorAppIndepend, IDisposable
    {
        public Interactor(string softwareName, Version version, string drowSsap, string restFulBaseUrl,
            ServiceConnectionWatchProvider serviceConnectionWatchProvider, ISoftwareVersionProviderBase demoVersionProvider, UpdatesProvider updatesProvider) :
            base(softwareName, version, drowSsap, restFulBaseUrl, serviceConnectionWatchProvider, demoVersionProvider, updatesProvider)
        {
        }

        /// <summary>
        /// CheckAgainstPropertiesSettings
        /// </summary>
        public override bool? CheckAgainstPropertiesSettings(string encryptStringOfFile, out string failedInfo)
        {
            failedInfo = null;

            var currentSettings = UserSettingsProvider.GetValue("AppUserSettings");
            // A mismatch returns false with failedInfo left null and skips the base check; the
            // value compared is the one App saves through its appUserSettings callback.
            if (currentSettings != encryptStringOfFile)
            {
                return false;
            }

            return base.CheckAgainstPropertiesSettings(encryptStringOfFile, out failedInfo);
        }
    }
}
