/*
 * Narrow tests for the rules the end-to-end tests depend on. They cover clsSettings encryption,
 * validation of the settings and license files, connection errors and null handling in
 * clsDataBase, and the error path of TablolariOlustur. Failures come back as message strings or
 * false, except a malformed command, which throws.
 */
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using NaraMaxx_Lib.Controller;
using NaraMaxx_Lib.Utils;
using QuasaLix.Controller;
using Xunit;

namespace QuasaLix.Tests
{
    /// <summary>
    /// The rules, branches and error paths that those tests rest on.
    /// </summary>
    public class KuralTestleri : Temel
    {
        public KuralTestleri(Sunucu sunucu) : base(sunucu)
        {
        }

        [Fact]
        public void Sifreleme_YazilaniGeriOkur()
        {
            clsSettings settings = new clsSettings();
            Assert.NotEqual("O'Brien", settings.Encrypt("O'Brien"));
            Assert.Equal("O'Brien", settings.Decrypt(settings.Encrypt("O'Brien")));
            Assert.Equal("", settings.Decrypt(settings.Encrypt("")));
        }

        [Fact]
        public void Ayarlar_EksikDosyaVeBosAlanlarHataMetniVerir()
        {
            clsSettings settings = new clsSettings();
            Assert.Equal("Settings.cfg dosyası bulunamadı!", settings.LodSettings());
            // DBName is set here, so the ServerName check is the one that fails.
            File.WriteAllText("Settings.cfg", "[Database]\nServerName =\nDBName = X\n");
            Assert.Equal("Sunucu adı (ServerName) boş olamaz!", settings.LodSettings());
            File.WriteAllText("Settings.cfg", "[Database]\nServerName = S\n");
            Assert.Equal("Veritabanı adı (DBName) boş olamaz!", settings.LodSettings());
        }

        [Fact]
        public void Lisans_DosyaYoksaVeyaLisansDegilseReddedilir()
        {
            clsSettings settings = new clsSettings();
            Assert.Equal("Lisans.lic dosyası bulunamadı!", settings.LoadLisans());
            File.WriteAllText("Lisans.lic", "lisans değil");
            Assert.Equal("Lisans.lic dosyası geçersiz!", settings.LoadLisans());
            File.WriteAllText("Lisans.lic", "QUJDREVGR0hJSktMTU5PUA==");
            Assert.NotEqual("", settings.LoadLisans());
        }

        [Fact]
        public void Baglanti_YanlisParolaSunucununMesajiniVerir()
        {
            // A wrong password returns the server's login-failure text rather than throwing.
            Assert.Contains("Login failed for user 'sa'.", new clsDataBase().Connect(strServerName, strDbName, Sunucu.Kullanici, "yanlış", clsDataBase.ConnectionType.CUSTOM_QUERY, "NARAMAXX"));
        }

        [Fact]
        public void VeriTabani_SatirYoksaVeNullIseNullVerir_HataliKomutFirlatir()
        {
            AyarYaz();
            clsMain cMain = Hazirla();
            Assert.Null(cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM N_ETU_PARAMS WHERE PARAM_MODUL = 1"));
            ParametreYaz(cMain, 1, 1, System.DBNull.Value);
            Assert.Null(cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM N_ETU_PARAMS WHERE PARAM_MODUL = 1"));
            Assert.Throws<SqlException>(() => cMain.cDatabase.ExecuteResult("SELEC PARAM_VALUE FROM N_ETU_PARAMS"));
            Assert.Equal("1", cMain.cDatabase.ExecuteDataCell("SELECT COUNT(*) FROM N_ETU_PARAMS"));
        }

        [Fact]
        public void Tablolar_HataOlursaMesajVerirVeFalseDoner()
        {
            // A clsDataBase that was never connected makes table creation fail. TablolariOlustur
            // catches the error, shows it under the "Hata" caption and returns false.
            clsMain cMain = new clsMain { cDatabase = new clsDataBase() };
            bool blnSonuc = true;
            Assert.StartsWith("Hata|Tablolar Oluşturulurken Hata Oluştu. Detay:", Mesaj(DialogResult.OK, () => blnSonuc = cMain.TablolariOlustur()));
            Assert.False(blnSonuc);
        }
    }
}
