/*
 * Keeps one process-wide list of keyed user settings in memory and stores it as an AES-encrypted
 * JSON file. The calls have to come in this order: SetMinimumDefaultSettings builds the default
 * list, then Init resolves the logger, adds any software-specific defaults, loads the file, fills
 * in missing keys and can save the result. After that, GetValue and SetValue read and change
 * entries, and Save writes them back to disk. Most failures are logged and come back as null
 * instead of being thrown. One entry holds a second encrypted JSON document, which
 * GetAppUserSettings and UserIsTelvibexDeveloper decode.
 */
using Telvibex.Common.App.Dto;
using Telvibex.Common.Cryptography;
using Telvibex.Datamodel.CustomerRelation;
using Telvibex.Datamodel.CustomerRelation.SoftwareNutzung;
using Telvibex.LoggingService;
using Telvibex.PrismServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Telvibex.Common.App.Settings
{
    public abstract class UserSettingsProvider
    {
        /// <summary>
        /// Key strings are written to the settings file and matched with exact, case-sensitive
        /// equality. If a value here is changed, entries stored under the old string can no longer
        /// be reached, and Init adds a fresh default under the new string.
        /// </summary>
        public const string KEY_APPUSERSETTINGS = "AppUserSettings";
        public const string KEY_CHART_MAX_CONDITIONING_TEMP = "Chart.Konditionierung.MaxContioning.Temperatur";
        public const string KEY_FOLDER_EIGENE_DATEN = "Folder.OwnData";
        public const string KEY_FOLDER_EIGENE_KUNSTSTOFFE = "Folder.EigeneKunststoffe";
        public const string KEY_FOLDER_OWN_POLYMERS_CONDITIONING = "Folder.EigeneKunststoffe.Konditionierung";
        public const string KEY_FOLDER_PROJECT_FILES = "Folder.ProjectFile";
        public const string KEY_FOLDER_AWBS_FILE = "Folder.Data.AWBs";
        public const string KEY_GEOMETRYHEIGHT = "GeometryHeight";
        public const string KEY_HANDELSPRODUKTE_HINWEIS_WURDE_GEZEIGT = "Hinweis.Handelsprodukte.WurdeGezeigt";
        public const string KEY_HARDWAREINFO = "HardwareInfo";
        public const string KEY_LANGUAGE = "Language";
        public const string KEY_LASTCALCULATIONFILEPATHES = "LastCalculationFilePathes";
        public const string KEY_LOGGING_RESULTSRESET_BEFORE = "Logging.ResetResultsBefore";
        public const string KEY_TALDEVAN_NORM = "TaldeVan.Norm";
        public const string KEY_RUNDUNGFORMKONTURKOSTEN = "RundungFormkonturkosten";
        public const string KEY_RUNDUNGSTUECKZAHLWKZABSCHREIBUNG = "RundungStueckzahlWkzAbschreibung";
        public const string KEY_RUNDUNGVERSCHLEISSSTANDZAHL = "RundungVerschleissStandzahl";
        public const string KEY_RUNDUNGWKZKOSTEN = "RundungWerkzeugkosten";
        public const string KEY_SHOWPARTIALRESULTS = "ShowPartialResults";
        public const string KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG = "TempErhoehungBeiLebensdauerHalbierung";

        public const string KEY_WEZ_ALUSPEZIAL = "Wärmeeindringzahl.AluSpezialLegierungen";
        public const string KEY_WEZ_CHROMSTAEHLE = "Wärmeeindringzahl.Chromstähle";
        public const string KEY_WEZ_HARTNICKEL = "Wärmeeindringzahl.Hartnickel";
        public const string KEY_WEZ_NEWERKSTOFFE = "Wärmeeindringzahl.NEWerkstoffe";
        public const string KEY_WEZ_UEBLICHEKONTURSTAEHLE = "Wärmeeindringzahl.ÜblicheKonturstähle";

        /// <summary>
        /// Stays null until SetMinimumDefaultSettings runs. Both Init, which adds to this list, and
        /// GetDefaults throw on null, and Init does not catch that exception.
        /// </summary>
        static List<UserSetting> defaultSettings;
        /// <summary>
        /// Set by Init to folder, a fixed subfolder, softwareName and AppSettings.config. Save and
        /// Load depend on it, so calling either before Init fails, the error is logged and nothing
        /// is written or read.
        /// </summary>
        static string filePath;
        /// <summary>
        /// Shared by Save, Load and the parsing of the AppUserSettings entry, so the file and that
        /// entry use the same JSON format.
        /// </summary>
        static JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings()
        {
            Formatting = Formatting.Indented,
            PreserveReferencesHandling = PreserveReferencesHandling.None,
            TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
            TypeNameHandling = TypeNameHandling.None,
        };

        /// <summary>
        /// May stay null when no logging service can be resolved; every log call uses ?. for that
        /// reason.
        /// </summary>
        static ILoggingService loggingService;

        /// <summary>
        /// Holds the live settings that every getter, SetValue and Save use. Init only appends to
        /// it and never clears it, so a second Init call adds the file's entries again.
        /// </summary>
        static List<UserSetting> userSettingsItems = new List<UserSetting>();

        /// <summary>
        /// Returns null in four cases: the entry is missing or empty, the decrypted text is blank
        /// after trimming, the text is shorter than two characters (Substring throws and the catch
        /// handles it), or the JSON fails to parse.
        /// </summary>
        public static AppUserSettings GetAppUserSettings()
        {
            try
            {
                string encryptedAppUserSettings = UserSettingsProvider.GetValue(KEY_APPUSERSETTINGS);

                if (encryptedAppUserSettings == null)
                {
                    loggingService?.WarnFormat(typeof(UserSettingsProvider), $"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}: appUserSettings is null");
                    return null;
                }

                string decryptContent = StringEncryptor.Instance.DecryptStringFromString_Aes(encryptedAppUserSettings);

                // Drops the final two characters of the decrypted text before parsing. A decrypted
                // length of exactly 2 therefore leaves an empty string, which the next check turns
                // into null.
                decryptContent = decryptContent?.Substring(0, decryptContent.Length - 2);

                if (string.IsNullOrWhiteSpace(decryptContent))
                {
                    loggingService?.WarnFormat(typeof(UserSettingsProvider), $"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}: decryptContent is IsNullOrWhiteSpace");
                    return null;
                }

                return JsonConvert.DeserializeObject<AppUserSettings>(decryptContent, jsonSerializerSettings);
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), $"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Returns the stored entry still encrypted.
        /// </summary>
        public static string GetAppUserSettingsAsString()
        {
            try
            {
                string encryptedAppUserSettings = UserSettingsProvider.GetValue(KEY_APPUSERSETTINGS);
                return encryptedAppUserSettings;
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), $"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Returns a new array, but the UserSetting objects in it are the same instances that Init
        /// may have put into the live list.
        /// </summary>
        public static UserSetting[] GetDefaults()
        {
            return defaultSettings.ToArray();
        }

        public static string GetLanguage()
        {
            return UserSettingsProvider.GetValue(KEY_LANGUAGE);
        }

        /// <summary>
        /// Casts the result to string. For an entry whose Type is bool or int, the boxed value
        /// fails that cast, and the method returns null.
        /// </summary>
        public static string GetValue(string key)
        {
            try
            {
                return (string)GetValue<string>(key);
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), $"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}: {ex.Message}");

                return null;
            }
        }

        /// <summary>
        /// T is ignored. The conversion follows each entry's own Type, so GetValue&lt;int&gt; on a
        /// bool entry holding "true" returns the boxed value true. SingleOrDefault throws when a
        /// key appears twice, and that case also ends in null.
        /// </summary>
        public static object GetValue<T>(string key, List<UserSetting> userSettings = null)
        {
            try
            {
                if (userSettings == null)
                {
                    userSettings = userSettingsItems;
                }

                var item = userSettings.SingleOrDefault(m => m.Key == key);

                // A missing entry and a null or blank value both give null here, not a typed
                // default.
                if (string.IsNullOrWhiteSpace(item?.Value))
                {
                    return null;
                }

                if (item.Type == typeof(string))
                {
                    return item.Value;
                }

                if (item.Type == typeof(bool))
                {
                    // Convert.ToBoolean accepts "true" and "false" in any letter case, such as the
                    // "True" that SetValue<bool> writes. Any other text throws, the catch logs it
                    // and the method returns null.
                    return Convert.ToBoolean(item.Value);
                }

                if (item.Type == typeof(int))
                {
                    return Convert.ToInt32(item.Value);
                }

                // Types other than string, bool and int always come back as null.
                return null;
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), $"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}: {ex.Message}");

                return null;
            }
        }

        public static void Init(string folder, string softwareName, bool saveIt = true, params UserSetting[] softwareSpecificUserSettings)
        {
            try
            {
                loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            }
            catch (Exception)
            {
                loggingService = null;
            }

            // With params, a call that passes no extra settings supplies an empty array, not null.
            // The null checks only matter when null is passed explicitly.
            if (softwareSpecificUserSettings != null)
            {
                foreach (var item in softwareSpecificUserSettings)
                {
                    // The software-specific entries join the defaults here, so the later merge
                    // with defaultSettings already includes them.
                    defaultSettings.Add(item);
                }
            }

            try
            {
                filePath = Path.Combine(folder, "Telvibex");
                filePath = Path.Combine(filePath, softwareName);
                filePath = Path.Combine(filePath, "AppSettings.config");

                // Load returns null both when the file is missing and when it can't be read,
                // decrypted or parsed. In both cases the code goes down the first-start path,
                // which with saveIt set writes defaults over an unreadable file.
                var loadedUserSettings = Load();

                if (loadedUserSettings == null)
                {
                    if (softwareSpecificUserSettings != null)
                    {
                        // On first start the software-specific entries go in first. The merge
                        // after them then skips those keys and adds only the minimum defaults.
                        userSettingsItems.AddRange(softwareSpecificUserSettings);
                        UserSettingsProvider.AddNewItemsIfDosntExists(defaultSettings?.ToArray());

                        if (saveIt)
                        {
                            Save();
                        }
                    }
                    return;
                }

                // Values loaded from the file take priority; the merges below only add keys the
                // file lacks.
                userSettingsItems.AddRange(loadedUserSettings);

                UserSettingsProvider.AddNewItemsIfDosntExists(defaultSettings?.ToArray());
                UserSettingsProvider.AddNewItemsIfDosntExists(softwareSpecificUserSettings);

                if (saveIt)
                {
                    Save();
                }
            }
            catch (Exception exp)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), $"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}: {exp.Message}");
            }
        }

        /// <summary>
        /// Does nothing while the list is empty, so Init's first-start path with null extra
        /// settings writes no file.
        /// </summary>
        public static void Save()
        {
            try
            {
                if (userSettingsItems == null || !userSettingsItems.Any()) return;

                var content = JsonConvert.SerializeObject(userSettingsItems, jsonSerializerSettings);

                // String verschlüsseln
                content = StringEncryptor.Instance.EncryptStringToString_Aes(content);

                // The folder "Telvibex\<softwareName>" does not exist before the first start.
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                System.IO.File.WriteAllText(filePath, content);
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), $"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}: {ex.Message}");
            }
        }

        /// <summary>
        /// Replaces the default list rather than adding to it. Calling this after Init drops the
        /// software-specific defaults that Init added.
        /// </summary>
        public static void SetMinimumDefaultSettings()
        {
            defaultSettings = new List<UserSetting>()
            {
                new UserSetting(){Key = KEY_LANGUAGE, Type=typeof(string), Value=null},
                new UserSetting(){Key = KEY_HARDWAREINFO, Type=typeof(string), Value=null},
                new UserSetting(){Key = KEY_APPUSERSETTINGS, Type=typeof(string), Value=null},
                new UserSetting(){Key = KEY_HANDELSPRODUKTE_HINWEIS_WURDE_GEZEIGT, Type=typeof(bool), Value="false"},
            };
        }

        /// <summary>
        /// Changes only the in-memory entry and does not save; Save has to be called to persist the
        /// change. An unknown key is silently ignored. The branch is chosen by T, not by the
        /// entry's stored Type.
        /// </summary>
        public static void SetValue<T>(string key, object value)
        {
            try
            {
                var item = userSettingsItems.SingleOrDefault(m => m.Key == key);

                if (item == null) return;

                DateTime now = DateTime.Now;

                if (typeof(T) == typeof(string))
                {
                    item.Value = value?.ToString();
                    item.Updated = now;
                }
                if (typeof(T) == typeof(bool))
                {
                    // A null value throws here. The exception is logged and the entry stays
                    // unchanged.
                    item.Value = value.ToString();
                    item.Updated = now;
                }
                if (typeof(T) == typeof(int))
                {
                    // Unboxing to int throws when value is not a boxed int, for example a long,
                    // and the entry then stays unchanged.
                    item.Value = ((int)value).ToString();
                    item.Updated = now;
                }
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), $"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}: {ex.Message}");
            }
        }

        /// <summary>
        /// Returns null when the settings entry can't be decrypted, is blank or fails to parse.
        /// Returns false when the parsed data lacks SoftwareNutzung or holds a different user type,
        /// and true only on an exact match.
        /// </summary>
        public static bool? UserIsTelvibexDeveloper()
        {
            try
            {
                var encryptedAppUserSettings = UserSettingsProvider.GetValue(UserSettingsProvider.KEY_APPUSERSETTINGS);
                var decryptContent = StringEncryptor.Instance.DecryptStringFromString_Aes(encryptedAppUserSettings);
                if (string.IsNullOrWhiteSpace(decryptContent)) return null;

                decryptContent = decryptContent.Substring(0, decryptContent.Length - 2);

                var appUserSettings = JsonConvert.DeserializeObject<AppUserSettings>(decryptContent, jsonSerializerSettings);
                return appUserSettings?.SoftwareNutzung?.TypeOfUser == ETypeOfUser.TelvibexDeveloper;
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), $"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Matches entries by key, so values already in the list are never overwritten. Each
        /// missing default is added as the same object, not a copy.
        /// </summary>
        static void AddNewItemsIfDosntExists(UserSetting[] defaults)
        {
            try
            {
                if (defaults == null || !defaults.Any()) return;

                defaults.ToList().ForEach(defaultItem =>
                {
                    var userSettingsItem = userSettingsItems.SingleOrDefault(m => m.Key == defaultItem.Key);
                    if (userSettingsItem == null)
                    {
                        // Dann neuer Eintrag
                        userSettingsItems.Add(defaultItem);
                    }
                });
            }
            catch (Exception exc)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), $"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}: {exc.Message}");
            }
        }

        /// <summary>
        /// Returns whatever the JSON contains, including duplicate keys. Later SingleOrDefault
        /// lookups throw on duplicates, and those callers return null.
        /// </summary>
        static List<UserSetting> Load()
        {
            try
            {
                if (!System.IO.File.Exists(filePath)) return null;

                var encryptedContent = System.IO.File.ReadAllText(filePath);
                var content = StringEncryptor.Instance.DecryptStringFromString_Aes(encryptedContent);

                return JsonConvert.DeserializeObject<List<UserSetting>>(content, jsonSerializerSettings);
            }
            catch (Exception exp)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), $"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}: {exp.Message}");
                return null;
            }
        }
    }
}
