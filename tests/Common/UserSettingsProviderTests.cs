/*
 * Runs the user settings provider against a settings folder in a new temp directory. Each test
 * gets a fresh random 24-byte key and a file logger there. Start acts like a new program start: it
 * empties the provider's static list through reflection, sets the minimum defaults and calls Init,
 * which writes SettingsFile. The tests check four things: the file holds the settings only
 * encrypted, values saved before another start come back, unknown keys are dropped, and a missing
 * folder is created. A profile stored encrypted under the profile key is also read back and tells
 * whether the user is a developer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Telvibex.Common.App.Dto;
using Telvibex.Common.App.Settings;
using Telvibex.Common.Cryptography;
using Telvibex.Datamodel.CustomerRelation;
using Telvibex.Datamodel.CustomerRelation.SoftwareNutzung;
using Telvibex.LoggingService;
using Telvibex.PrismServices;
using Xunit;

namespace TaldeVan.Tests.Common
{
    public class UserSettingsProviderTests : IDisposable
    {
        const string SoftwareName = "TaldeVan";
        /// <summary>
        /// A new folder per test instance, so tests never share a settings file; Dispose deletes it
        /// with everything in it.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly string _logFile;

        public UserSettingsProviderTests()
        {
            // Set on the shared encryptor before Start, because the written file is decrypted with
            // this same instance in the assertions.
            StringEncryptor.Instance.Init(CreateKey());
            _logFile = Path.Combine(_folder, "test.log");
            // The log goes into the test folder, so Dispose removes it with the settings.
            PrismServiceManager.Instance.RegisterInstance<ILoggingService>(new FileLoggingService(_logFile));
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        internal static byte[] CreateKey()
        {
            using (var rng = RandomNumberGenerator.Create())
            {
                // 24 bytes, the key size the encryptor uses for both AES and TripleDES.
                var key = new byte[24];
                rng.GetBytes(key);
                return key;
            }
        }

        string SettingsFile => Path.Combine(_folder, "Telvibex", SoftwareName, "AppSettings.config");

        // What a new start of the program does: empty settings in memory, then Init.
        void Start(bool createFolder = true)
        {
            // The list is static, so without clearing it a second Start would still hold the
            // values set before Save and could not show that they were read from the file.
            var items = (List<UserSetting>)typeof(UserSettingsProvider)
                .GetField("userSettingsItems", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            items.Clear();
            if (createFolder)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            }
            UserSettingsProvider.SetMinimumDefaultSettings();
            UserSettingsProvider.Init(_folder, SoftwareName, true,
                new UserSetting { Key = UserSettingsProvider.KEY_TALDEVAN_NORM, Type = typeof(int), Value = "0" });
        }

        [Fact]
        public void Init_WritesTheSettingsEncrypted_AndAFreshStartReadsTheSavedValuesBack()
        {
            Start();

            var content = File.ReadAllText(SettingsFile);
            // The language key is absent from the raw text, while the decrypted text holds the
            // norm key, so Init writes the whole list encrypted.
            Assert.DoesNotContain(UserSettingsProvider.KEY_LANGUAGE, content);
            Assert.Contains(UserSettingsProvider.KEY_TALDEVAN_NORM, StringEncryptor.Instance.DecryptStringFromString_Aes(content));

            UserSettingsProvider.SetValue<string>(UserSettingsProvider.KEY_LANGUAGE, "en");
            UserSettingsProvider.SetValue<bool>(UserSettingsProvider.KEY_HANDELSPRODUKTE_HINWEIS_WURDE_GEZEIGT, true);
            UserSettingsProvider.SetValue<int>(UserSettingsProvider.KEY_TALDEVAN_NORM, 1);
            // Save must come before the next Start, which clears the list and reads only what the
            // file holds.
            UserSettingsProvider.Save();
            Start();

            Assert.Equal("en", UserSettingsProvider.GetLanguage());
            Assert.Equal(true, UserSettingsProvider.GetValue<bool>(UserSettingsProvider.KEY_HANDELSPRODUKTE_HINWEIS_WURDE_GEZEIGT));
            Assert.Equal(1, UserSettingsProvider.GetValue<int>(UserSettingsProvider.KEY_TALDEVAN_NORM));
            // The string reader only casts, so a typed entry reads as null through it.
            Assert.Null(UserSettingsProvider.GetValue(UserSettingsProvider.KEY_TALDEVAN_NORM));
        }

        [Fact]
        public void UnknownKeys_AreNeitherReadNorWritten()
        {
            Start();

            // A key with no default entry is ignored: it can't be read back and isn't added to the
            // defaults.
            UserSettingsProvider.SetValue<string>("Unknown.Key", "x");

            Assert.Null(UserSettingsProvider.GetValue("Unknown.Key"));
            Assert.DoesNotContain(UserSettingsProvider.GetDefaults(), m => m.Key == "Unknown.Key");
        }

        [Fact]
        public void WithoutItsFolder_TheFirstStartMakesIt_AndSavesTheSettings()
        {
            // Without the folder, Init itself creates it and writes the encrypted file.
            Start(createFolder: false);

            Assert.Contains(UserSettingsProvider.KEY_TALDEVAN_NORM, StringEncryptor.Instance.DecryptStringFromString_Aes(File.ReadAllText(SettingsFile)));
        }

        [Theory]
        [InlineData(ETypeOfUser.TelvibexDeveloper, true)]
        [InlineData(ETypeOfUser.Kunde, false)]
        public void AStoredProfile_IsReadBack_AndTellsWhetherTheUserIsADeveloper(ETypeOfUser typeOfUser, bool developer)
        {
            Start();
            // A fresh start holds no profile, and the developer check then gives null rather than
            // false.
            Assert.Null(UserSettingsProvider.GetAppUserSettings());
            Assert.Null(UserSettingsProvider.UserIsTelvibexDeveloper());

            // The readers drop the last two characters of the decrypted profile.
            var json = JsonConvert.SerializeObject(new AppUserSettings { SoftwareNutzung = new SoftwareNutzungsDaten { TypeOfUser = typeOfUser } });
            UserSettingsProvider.SetValue<string>(UserSettingsProvider.KEY_APPUSERSETTINGS,
                StringEncryptor.Instance.EncryptStringToString_Aes(json + "\r\n"));

            // The developer user type gives true and the customer type false, as the inline data
            // pairs them.
            Assert.Equal(typeOfUser, UserSettingsProvider.GetAppUserSettings().SoftwareNutzung.TypeOfUser);
            Assert.Equal(developer, UserSettingsProvider.UserIsTelvibexDeveloper());
        }
    }
}
