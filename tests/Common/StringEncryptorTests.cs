/*
 * Exercises the shared string encryptor with the key the program makes for itself. AES goes to
 * cipher text and to lower-case hex text, TripleDES goes to hex text, and a one-byte check sum is
 * tested, along with what happens without a key. xUnit builds the class anew for each test, so the
 * constructor sets the key again after WithoutKey_EncryptingThrows has cleared it.
 */
using System;
using Telvibex.Common;
using Telvibex.Common.Cryptography;
using Xunit;

namespace TaldeVan.Tests.Common
{
    public class StringEncryptorTests
    {
        /// <summary>
        /// The en dash, ß and ≤ make the round trips prove that non-ASCII characters survive
        /// encryption and decryption.
        /// </summary>
        const string Text = "Toleranzgruppe TG5 – Maß ≤ 30 mm";

        public StringEncryptorTests()
        {
            // The key the program makes for itself.
            StringEncryptor.Instance.Init(FnWrapper.GetJoijuWfdupw());
        }

        [Fact]
        public void Aes_RoundTripsThroughStringAndBcdText()
        {
            var encryptor = StringEncryptor.Instance;

            var cipher = encryptor.EncryptStringToString_Aes(Text);
            var bcd = encryptor.EncryptStringToBcdString_Aes(Text);

            Assert.NotEqual(Text, cipher);
            Assert.Equal(Text, encryptor.DecryptStringFromString_Aes(cipher));
            Assert.Matches("^[0-9a-f]+$", bcd);
            Assert.Equal(Text, encryptor.DecryptBcdStringToString_Aes(bcd));
            // Text that is not hex decrypts to null rather than throwing.
            Assert.Null(encryptor.DecryptBcdStringToString_Aes("zz"));
        }

        [Fact]
        public void Des_RoundTripsThroughBcdText()
        {
            var bcd = StringEncryptor.Instance.EncryptStringToBcdString_Des(Text);

            Assert.Equal(Text, StringEncryptor.Instance.DecryptStringFromBcdString_Des(bcd));
            // Null cipher text decrypts to an empty string, not to null.
            Assert.Equal(string.Empty, StringEncryptor.Instance.DecryptStringFromBcdString_Des(null));
        }

        [Fact]
        public void EasyCheckSum_AcceptsItsOwnSumOnly()
        {
            var data = "K-10042";
            // The sum byte is appended as two upper-case hex digits, the form CheckEasyCheckSum
            // accepts.
            var withSum = data + StringEncryptor.CreateEasyCheckSumByte(data).ToString("X2");

            Assert.True(StringEncryptor.CheckEasyCheckSum(withSum));
            // The sum of "K-10042" attached to "K-10043" must fail, and a one-character text is
            // rejected as well.
            Assert.False(StringEncryptor.CheckEasyCheckSum("K-10043" + withSum.Substring(data.Length)));
            Assert.False(StringEncryptor.CheckEasyCheckSum("A"));
        }

        [Fact]
        public void WithoutKey_EncryptingThrows()
        {
            // With the key cleared, AES fails with a plain Exception while TripleDES fails with
            // ArgumentNullException, so callers see two different exception types.
            StringEncryptor.Instance.Init(null);

            Assert.Throws<Exception>(() => StringEncryptor.Instance.EncryptStringToString_Aes(Text));
            Assert.Throws<ArgumentNullException>(() => StringEncryptor.Instance.EncryptStringToBcdString_Des(Text));
        }
    }
}
