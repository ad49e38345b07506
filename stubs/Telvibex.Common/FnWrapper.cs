// Stand-in for the maker's hidden key getters (Telvibex.Common.FnWrapper), which are not part of
// the source. It holds no key and decodes nothing. The settings file needs a real AES key: one is
// made at random on first use and kept in the program's data folder. Each other getter returns
// null, since nothing here checks its value: the database cipher password and the cipher licence
// key go to the Devart.Data.SQLite stand-in, whose database is not encrypted; the toolkit key to
// the Xceed stand-in; the services password to the services stand-in.
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace Telvibex.Common
{
    public static class FnWrapper
    {
        public static string GetT56ffgHm()
        {
            return null;
        }

        public static string GetAXsdfrTTz7()
        {
            return null;
        }

        public static string GetTfg6778912()
        {
            return null;
        }

        public static string GetBlaXy54689z()
        {
            return null;
        }

        /// <summary>
        /// The key of the settings file, kept in %ProgramData%\Telvibex\&lt;program&gt;: 24 bytes, since
        /// StringEncryptor uses it both for AES (192 bit) and for TripleDES, which takes 16 or 24.
        /// </summary>
        public static byte[] GetJoijuWfdupw()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Telvibex", Assembly.GetEntryAssembly()?.GetName().Name ?? "Telvibex");
            string keyFile = Path.Combine(folder, "AppSettings.key");
            if (!File.Exists(keyFile))
            {
                var key = new byte[24];
                using (var random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(key);
                }
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(keyFile, key);
            }
            return File.ReadAllBytes(keyFile);
        }
    }
}
