/*
 * Encrypts and decrypts strings with a key that Init stores, using AES in CBC mode or TripleDES.
 * Ciphertext is carried either as lowercase hex text (BytesToBcdString / BcdStringToBytes) or as a
 * string made with Encoding.Default. Init must run first: the stored-key AES methods throw
 * "Initialzing failed" without it, and the TripleDES methods throw ArgumentNullException. AES
 * output is a fresh IV followed by the ciphertext, and the AES decryptors split that prefix off
 * again. Two static helpers build and verify a one-byte additive checksum written as two uppercase
 * hex digits at the end of a string.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Telvibex.Common.Cryptography
{
    public class StringEncryptor
    {
        /// <summary>
        /// Created on the first read of Instance. The private constructor makes Instance the only
        /// way to get an object, so every caller shares the key set by Init.
        /// </summary>
        private static StringEncryptor _myInstance;
        /// <summary>
        /// Optional sink; when set, every AES operation reports its key and block size in bits.
        /// </summary>
        public static Action<string> OnLogging { get; set; }
        private StringEncryptor() { }
        public static StringEncryptor Instance
        {
            get
            {
                if (_myInstance == null)
                {
                    _myInstance = new StringEncryptor();
                }
                return _myInstance;
            }
        }

        /// <summary>
        /// Returns true when the last two characters equal the uppercase hex sum of all earlier
        /// characters' ASCII codes. For example, "A41" sums 'A' (0x41) and matches "41", but "a41"
        /// fails. A two-character string checks against a sum of zero, so only "00" passes.
        /// </summary>
        public static bool CheckEasyCheckSum(string dataWithCheckSumHexByte)
        {
            if (string.IsNullOrEmpty(dataWithCheckSumHexByte) || dataWithCheckSumHexByte.Length < 2)
                return false;

            byte[] chSumData = Encoding.ASCII.GetBytes(dataWithCheckSumHexByte);
            // The last two characters are the checksum itself, so they are left out of the sum.
            int dataLen = chSumData.Length - 2;
            byte checkSum = 0;
            for (int x = 0; x < dataLen; x++)
            {
                // Byte addition wraps modulo 256 in the default unchecked context, so the sum
                // stays one byte.
                checkSum += chSumData[x];
            }
            checkSum &= 0xFF;

            // The comparison is case-sensitive, and "X2" yields uppercase, so a lowercase suffix
            // such as "0a" never matches.
            if (checkSum.ToString("X2") == dataWithCheckSumHexByte.Substring(dataWithCheckSumHexByte.Length - 2))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sums the whole string the same way and returns the raw byte; format it with "X2" and
        /// append it to get a string CheckEasyCheckSum accepts. For example, "AB" gives
        /// 0x41+0x42=0x83, so "AB83" passes.
        /// </summary>
        public static byte CreateEasyCheckSumByte(string data)
        {
            byte[] chSumData = Encoding.ASCII.GetBytes(data);
            byte checkSum = 0;
            for (int x = 0; x < chSumData.Length; x++)
            {
                checkSum += chSumData[x];
            }
            checkSum &= 0xFF;

            return checkSum;
        }
        /// <summary>
        /// Set only by Init; used as the AES key and as the TripleDES key, with its first 8 bytes
        /// serving as the TripleDES IV.
        /// </summary>
        private byte[] _joijuWfdupw;

        /// <summary>
        /// Parses each two-character pair as a base-16 byte; a trailing odd character is dropped by
        /// the integer division. For example, "0aff1" gives {0x0A, 0xFF}, and "" gives an empty
        /// array. Null input or a non-hex pair returns null.
        /// </summary>
        public byte[] BcdStringToBytes(string bcdString)
        {
            try
            {
                int numChars = bcdString.Length / 2;
                byte[] bytes = new byte[numChars];
                for (int i = 0; i < numChars; i++)
                {
                    bytes[i] = Convert.ToByte(bcdString.Substring(i * 2, 2), 16);
                }

                return bytes;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes each byte as two lowercase hex digits, so the output is twice the byte count and
        /// parses back through BcdStringToBytes.
        /// </summary>
        public string BytesToBcdString(byte[] bytes)
        {
            string bcd = string.Empty;
            foreach (var theByte in bytes)
            {
                bcd += string.Format("{0:x2}", theByte);
            }

            return bcd;
        }

        /// <summary>
        /// Returns null for malformed hex, and also for any decryption failure, because
        /// DecryptStringFromBytes_Aes catches those; a missing Init still throws.
        /// </summary>
        public string DecryptBcdStringToString_Aes(string bcdString)
        {
            byte[] bytes = BcdStringToBytes(bcdString);
            if (bytes == null)
            {
                return null;
            }
            return DecryptStringFromBytes_Aes(bytes);
        }

        /// <summary>
        /// Null or empty input yields an empty string. Input that parses to no bytes, such as a
        /// single character, throws, and decryption errors are not caught here.
        /// </summary>
        public string DecryptStringFromBcdString_Des(string bcdText)
        {
            if (string.IsNullOrEmpty(bcdText))
            {
                return string.Empty;
            }

            byte[] buffer = BcdStringToBytes(bcdText);

            if (buffer is null || buffer.Length == 0)
            {
                throw new ArgumentNullException("cipherText");
            }
            if (_joijuWfdupw == null || _joijuWfdupw.Length == 0)
            {
                throw new ArgumentNullException(nameof(_joijuWfdupw));
            }
            string result;
            using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
            {
                tdes.Key = _joijuWfdupw;
                // TripleDES uses a 64-bit block, so the IV is 8 bytes;
                // EncryptStringToBcdString_Des derives it identically, which is what lets the two
                // round-trip.
                tdes.IV = _joijuWfdupw.Take(8).ToArray();
                ICryptoTransform decrypto = tdes.CreateDecryptor(tdes.Key, tdes.IV);

                using (MemoryStream memoryStream = new MemoryStream(buffer))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decrypto, CryptoStreamMode.Read))
                    {
                        using (StreamReader streamReader = new StreamReader(cryptoStream))
                        {
                            // StreamReader defaults to UTF-8, matching the StreamWriter default
                            // used when encrypting.
                            result = streamReader.ReadToEnd();
                        }
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Expects one IV block (16 bytes for AES) followed by ciphertext, as
        /// EncryptStringToBytes_Aes produces. The Init check sits outside the try, so it throws. A
        /// wrong key, bad padding, null input or input shorter than the IV returns null.
        /// </summary>
        public string DecryptStringFromBytes_Aes(byte[] cipherTextCombined)
        {
            if (_joijuWfdupw == null)
            {
                throw new Exception("Initialzing failed");
            }

            try
            {
                string plaintext;
                // Used only in the log message.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod()?.Name;

                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.Key = _joijuWfdupw;

                    OnLogging?.Invoke($"{methodName}: KeySize = {aesAlg.KeySize}; BlockSize = {aesAlg.BlockSize}");

                    //Extrac the first 16 bytes which is the IV.
                    byte[] vector = new byte[(aesAlg.BlockSize / 8)];
                    // For a 48-byte input, the first 16 bytes become the IV and the remaining 32
                    // become the ciphertext.
                    byte[] buffer = new byte[cipherTextCombined.Length - vector.Length];
                    Array.Copy(cipherTextCombined, vector, vector.Length);
                    Array.Copy(cipherTextCombined, vector.Length, buffer, 0, buffer.Length);

                    aesAlg.IV = vector;
                    // Mode must be set before CreateDecryptor for it to take effect.
                    aesAlg.Mode = CipherMode.CBC;
                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                    using (MemoryStream msDecrypt = new MemoryStream(buffer))
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            {
                                plaintext = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }

                return plaintext;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same as the overload above, but uses the caller's key and leaves the stored key
        /// untouched.
        /// </summary>
        public string DecryptStringFromBytes_Aes(byte[] cipherTextCombined, byte[] key)
        {
            if (key == null)
            {
                throw new Exception("Initialzing failed");
            }

            try
            {
                string plaintext;
                string methodName = System.Reflection.MethodBase.GetCurrentMethod()?.Name;

                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.Key = key;

                    OnLogging?.Invoke($"{methodName}: KeySize = {aesAlg.KeySize}; BlockSize = {aesAlg.BlockSize}");

                    //Extrac the first 16 bytes which is the IV.
                    byte[] vector = new byte[(aesAlg.BlockSize / 8)];
                    byte[] buffer = new byte[cipherTextCombined.Length - vector.Length];
                    Array.Copy(cipherTextCombined, vector, vector.Length);
                    Array.Copy(cipherTextCombined, vector.Length, buffer, 0, buffer.Length);

                    aesAlg.IV = vector;
                    aesAlg.Mode = CipherMode.CBC;
                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                    using (MemoryStream msDecrypt = new MemoryStream(buffer))
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            {
                                plaintext = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }

                return plaintext;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reverses EncryptStringToString_Aes by turning the string back into bytes with the same
        /// Encoding.Default. Because the call sits inside this try, even the missing-Init exception
        /// becomes null here.
        /// </summary>
        public string DecryptStringFromString_Aes(string cipherTextCombined)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(cipherTextCombined))
                {
                    return null;
                }

                var buffer = Encoding.Default.GetBytes(cipherTextCombined);

                return DecryptStringFromBytes_Aes(buffer);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Like the overload above with an explicit key; a null key's exception is also turned into
        /// null.
        /// </summary>
        public string DecryptStringFromString_Aes(string cipherTextCombined, byte[] key)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(cipherTextCombined))
                {
                    return null;
                }

                var buffer = Encoding.Default.GetBytes(cipherTextCombined);

                return DecryptStringFromBytes_Aes(buffer, key);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Produces IV plus ciphertext as hex, which DecryptBcdStringToString_Aes reverses.
        /// Exceptions, including a missing Init, propagate to the caller.
        /// </summary>
        public string EncryptStringToBcdString_Aes(string plainText)
        {
            var buffer = EncryptStringToBytes_Aes(plainText);

            return BytesToBcdString(buffer);
        }

        /// <summary>
        /// Null or empty input yields an empty string; otherwise the result is hex text that
        /// DecryptStringFromBcdString_Des reverses.
        /// </summary>
        public string EncryptStringToBcdString_Des(string plainText)
        {
            if (plainText == null || plainText.Length <= 0)
            {
                return string.Empty;
            }
            if (_joijuWfdupw == null || _joijuWfdupw.Length == 0)
            {
                throw new ArgumentNullException(nameof(_joijuWfdupw));
            }
            byte[] encrypted;
            using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
            {
                tdes.Key = _joijuWfdupw;
                tdes.IV = _joijuWfdupw.Take(8).ToArray();
                ICryptoTransform encrypto = tdes.CreateEncryptor(tdes.Key, tdes.IV);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encrypto, CryptoStreamMode.Write))
                    {
                        using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                        {
                            streamWriter.Write(plainText);
                        }

                        // Read only after the StreamWriter is disposed. That disposal closes the
                        // CryptoStream and flushes the final padded block. ToArray still works on
                        // a closed MemoryStream.
                        encrypted = memoryStream.ToArray();
                    }
                }
            }

            return BytesToBcdString(encrypted);
        }

        /// <summary>
        /// Each call generates a random IV, so the same text encrypts differently every time. For
        /// example, "hello" (5 UTF-8 bytes) pads to one 16-byte block, giving 32 bytes in total.
        /// </summary>
        public byte[] EncryptStringToBytes_Aes(string plainText)
        {
            if (_joijuWfdupw == null)
            {
                throw new Exception("Initialzing failed");
            }

            byte[] encryptedBytes;
            byte[] vector;


            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = _joijuWfdupw;
                string methodName = System.Reflection.MethodBase.GetCurrentMethod()?.Name;
                OnLogging?.Invoke($"{methodName}: KeySize = {aesAlg.KeySize}; BlockSize = {aesAlg.BlockSize}");
                // The IV is kept so it can be prepended, since the decryptors read it from the
                // first block.
                aesAlg.GenerateIV();
                vector = aesAlg.IV;
                aesAlg.Mode = CipherMode.CBC;
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);


                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                        // Taken after the writer's disposal, for the same final-block reason as in
                        // the TripleDES encryptor.
                        encryptedBytes = msEncrypt.ToArray();
                    }
                }
            }

            // Lays out the result as [IV | ciphertext], the layout DecryptStringFromBytes_Aes
            // splits.
            byte[] combinedData = new byte[vector.Length + encryptedBytes.Length];
            Array.Copy(vector, 0, combinedData, 0, vector.Length);
            Array.Copy(encryptedBytes, 0, combinedData, vector.Length, encryptedBytes.Length);

            return combinedData;
        }

        /// <summary>
        /// Maps the encrypted bytes to a string with Encoding.Default; DecryptStringFromString_Aes
        /// applies the inverse mapping.
        /// </summary>
        public string EncryptStringToString_Aes(string plainText)
        {
            var buffer = EncryptStringToBytes_Aes(plainText);

            return Encoding.Default.GetString(buffer);
        }

        /// <summary>
        /// Stores the caller's array reference, without copying it, as the key for every user of
        /// Instance. Passing null makes later key-dependent calls throw.
        /// </summary>
        public void Init(byte[] getJoijuWfdupw)
        {
            _joijuWfdupw = getJoijuWfdupw;
        }


    }
}
