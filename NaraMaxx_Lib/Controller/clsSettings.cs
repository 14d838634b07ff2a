/*
 * Reads database settings from Settings.cfg and checks Lisans.lic against this machine's name;
 * both are relative paths and so resolve against the current folder. LodSettings fills the four
 * connection properties through SharpConfig. LoadLisans uses Decrypt, and Decrypt uses the same
 * key as Encrypt, so a valid licence is the Base64 text of Encrypt(Environment.MachineName).
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using SharpConfig;

namespace NaraMaxx_Lib.Controller
{
    public class clsSettings
    {
        public const string SettingsFile = "Settings.cfg";
        public const string LisansFile = "Lisans.lic";

        public string ServerName { get; set; }
        public string DBName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        #region Ayarlar

        /// <summary>
        /// Reads the [Database] section of Settings.cfg in the current folder. Returns "" on
        /// success, else the error text.
        /// </summary>
        public string LodSettings()
        {
            if (!File.Exists(SettingsFile))
                return SettingsFile + " dosyası bulunamadı!";

            Section section = Configuration.LoadFromFile(SettingsFile)["Database"];
            ServerName = section["ServerName"].StringValue;
            DBName = section["DBName"].StringValue;
            UserName = section["UserName"].StringValue;
            Password = section["Password"].StringValue;

            // Only an empty ServerName or DBName is an error; UserName and Password may be empty
            // and are passed on as they are.
            if (ServerName == "")
                return "Sunucu adı (ServerName) boş olamaz!";
            if (DBName == "")
                return "Veritabanı adı (DBName) boş olamaz!";
            return "";
        }

        #endregion

        #region Lisans

        /// <summary>
        /// The licence file beside Settings.cfg holds this machine's name, encrypted. Returns ""
        /// only when it decrypts to Environment.MachineName, else the error text.
        /// </summary>
        public string LoadLisans()
        {
            if (!File.Exists(LisansFile))
                return LisansFile + " dosyası bulunamadı!";
            try
            {
                // Trim drops a trailing newline before Base64 decoding; the comparison with the
                // machine name is ordinal and case-sensitive.
                if (Decrypt(File.ReadAllText(LisansFile).Trim()) == Environment.MachineName)
                    return "";
            }
            catch (Exception)
            {
                return LisansFile + " dosyası geçersiz!";
            }
            return "Lisans bu bilgisayar (" + Environment.MachineName + ") için geçerli değil!";
        }

        #endregion

        #region Şifreleme

        private static SymmetricAlgorithm Anahtar()
        {
            Aes aes = Aes.Create();
            // A fixed password, salt and 1000 iterations make every call, in any process, derive
            // the same key and IV, so Decrypt can read what Encrypt wrote elsewhere.
            Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes("NaraMaxx", Encoding.UTF8.GetBytes("NaraMaxx_Lib"), 1000);
            // Key and IV are consecutive bytes of one derivation stream, the first 32 bytes and
            // then the next 16; swapping these two calls changes both.
            aes.Key = derive.GetBytes(32);
            aes.IV = derive.GetBytes(16);
            return aes;
        }

        public string Encrypt(string strText)
        {
            byte[] data = Encoding.UTF8.GetBytes(strText);
            // Aes.Create defaults to CBC with PKCS7 padding, so the output is rounded up to a
            // 16-byte block: a 10-byte name gives 16 bytes, which is 24 Base64 characters.
            using (SymmetricAlgorithm aes = Anahtar())
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
        }

        public string Decrypt(string strText)
        {
            byte[] data = Convert.FromBase64String(strText);
            using (SymmetricAlgorithm aes = Anahtar())
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
        }

        #endregion
    }
}
