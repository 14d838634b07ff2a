/*
 * End-to-end tests that run the program's startup, license check, parameter loading and the
 * shared-parameters form against the SQL Server fixture passed to Temel. Each test first writes
 * settings with AyarYaz and gets a prepared clsMain from Hazirla. It then seeds rows with
 * ParametreYaz or edits them through the grid's editors, and checks both the screen and the
 * N_ETU_PARAMS table. Mesaj runs an action, answers the message box it raises with the given
 * DialogResult, and returns that box's text as "caption|message".
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using QuasaLix.Controller;
using QuasaLix.View;
using Serilog;
using Xunit;

namespace QuasaLix.Tests
{
    /// <summary>
    /// One test for each thing the program does.
    /// </summary>
    public class IsTestleri : Temel
    {
        /// <summary>
        /// Receives the shared server fixture and hands it to Temel.
        /// </summary>
        public IsTestleri(Sunucu sunucu) : base(sunucu)
        {
        }

        [Fact]
        public void Baslangic_AyarlaraVeLisansaKadarGiderVeOradaDurur()
        {
            Label lblBilgi = new Label();
            bool blnSonuc = true;
            Assert.Equal("Giriş Başarısız!!!|Ayar Hatası!\nDetay : Settings.cfg dosyası bulunamadı!", Mesaj(DialogResult.OK, () => blnSonuc = new clsMain().Init(lblBilgi)));
            Assert.False(blnSonuc);
            Assert.Equal("Ayarlar Okunuyor...", lblBilgi.Text);
            Assert.Equal("[Debug Config]\nMinDebugLevel = Error", File.ReadAllText("App.cfg").Replace("\r", "").Trim());
            // CloseAndFlush makes Serilog write out buffered events and let go of the log file
            // before the test reads it.
            Log.CloseAndFlush();
            // The log file name joins machine name, user name and today's date as yyyyMMdd. For
            // example, PC1 and ali give NRMXXLog_PC1_ali_<date>.txt under the Logs folder.
            string strLog = Path.Combine(Application.StartupPath, "Logs", "NRMXXLog_" + Environment.MachineName + "_" + Environment.UserName + "_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            Assert.Contains("Application started at", File.ReadAllText(strLog));

            AyarYaz();
            clsMain cMain = new clsMain();
            DialogResult sonuc = DialogResult.None;
            string strMesaj = Mesaj(DialogResult.OK, () => sonuc = new frmSplash(cMain).ShowDialog());
            // The splash run logged too, so flush again before the next test touches the log.
            Log.CloseAndFlush();
            Assert.Equal(DialogResult.Cancel, sonuc);
            Assert.StartsWith("Giriş Başarısız!!!|Lisans Hatası!\nDetay : Lisans.lic", strMesaj);
            Assert.Equal(strDbName, cMain.DbName);
            // DbName is already read from settings, but cDatabase stays null, which shows the
            // license failure comes before connecting.
            Assert.Null(cMain.cDatabase);
        }

        [Fact]
        public void LisansArkasi_TabloyuBirKezOlustururVeKayitliParametreleriYukler()
        {
            AyarYaz();
            clsMain cMain = Hazirla();
            Assert.Equal("1", cMain.cDatabase.ExecuteDataCell("SELECT COUNT(*) FROM sys.objects WHERE name = 'N_ETU_PARAMS'"));
            Assert.Equal("El Terminali", cMain.cOrtakParams.Program_Parametreleri_Program_Kullanim_Sekli);
            // With no saved firm number, the default is "000".
            Assert.Equal("000", cMain.clsTables.FirmNo);

            ParametreYaz(cMain, 1, 1, "ali");
            // The password is stored encrypted, and the apostrophe checks that quoting survives
            // the round trip.
            ParametreYaz(cMain, 1, 2, cMain.clsSettings.Encrypt("giz'li"));
            ParametreYaz(cMain, 1, 3, "7");
            ParametreYaz(cMain, 6, 8, "False");
            ParametreYaz(cMain, 7, 1, "ONAYLANMADI");
            ParametreYaz(cMain, 8, 1, "True");

            clsMain cIkinci = Hazirla();
            // Still six rows: preparing a second clsMain neither recreates the table nor writes
            // defaults.
            Assert.Equal("6", cIkinci.cDatabase.ExecuteDataCell("SELECT COUNT(*) FROM " + strDbName + "..N_ETU_PARAMS"));
            Assert.Equal("ali", cIkinci.cOrtakParams.MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Adi);
            Assert.Equal("giz'li", cIkinci.cOrtakParams.MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Parola);
            Assert.False(cIkinci.cOrtakParams.Yetkilendirme_Parametreleri_Satis_Siparisi_Kullanabilir);
            Assert.Equal("ONAYLANMADI", cIkinci.cOrtakParams.Sayim_Malzeme_Fisleri_OzelKodu_OnDegeri);
            Assert.True(cIkinci.cOrtakParams.Satis_Modulu_Numaralama_Sablonu_Otomatik_Numara);
            // The saved "7" is padded to three digits, giving "007".
            Assert.Equal("007", cIkinci.clsTables.FirmNo);
            Assert.Contains(strServerName, cIkinci.GetSqlConnection);
        }

        [Fact]
        public void EkranAcilir_SatirlarEditorleriyleVeDegerleriyleGorunur()
        {
            AyarYaz();
            clsMain cMain = Hazirla();
            ParametreYaz(cMain, 1, 1, "ayşe");
            ParametreYaz(cMain, 3, 1, "120%");
            frmOrtakParametreler frm = Ac(cMain, "ali", "ayşe");

            PropertyGridControl pgc = (PropertyGridControl)frm.Controls["pgcOrtakParameters"];
            // Rows holds only category rows, so the parameter rows are counted through their
            // ChildRows.
            Assert.Equal(typeof(clsOrtakParametreler).GetProperties().Length, pgc.Rows.Sum(r => r.ChildRows.Count));
            // The category key is "category" plus the category text with spaces turned into
            // underscores. The row key is "row" plus the property name.
            Assert.Equal("Cari Hesap Kodu Filtresi", pgc.Rows["categorySatış_Modülü_Parametreleri"].ChildRows["rowSatis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi"].Properties.Caption);

            ComboBox lue = Editor<ComboBox>(frm, "MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Adi");
            // The user names given to Ac become the combo's items, in order.
            Assert.Equal(new[] { "ali", "ayşe" }, lue.Items.Cast<string>());
            Assert.Equal("ayşe", lue.SelectedItem);
            Assert.Equal('*', Editor<TextBox>(frm, "MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Parola").PasswordChar);
            ComboBox cmbBarkod = Editor<ComboBox>(frm, "Program_Parametreleri_Barkod_Okutuldugunda_Odaklanacak_Yer");
            Assert.Equal(new[] { "Barkod", "Miktar" }, cmbBarkod.Items.Cast<string>());
            // DropDownList allows only the listed values to be picked.
            Assert.Equal(ComboBoxStyle.DropDownList, cmbBarkod.DropDownStyle);
            Assert.Equal("Barkod", cmbBarkod.SelectedItem);
            Assert.Equal(new[] { "El Terminali", "Masaüstü" }, Editor<ComboBox>(frm, "Program_Parametreleri_Program_Kullanim_Sekli").Items.Cast<string>());
            Assert.True(Editor<CheckBox>(frm, "Satis_Modulu_Parametreleri_Irsaliye_Barkodlar_Satir_Olustursun").Checked);
            TextBox txtFiltre = Editor<TextBox>(frm, "Satis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi");
            Assert.Equal("120%", txtFiltre.Text);

            // Focusing an editor raises Enter, which sets FocusedRow and raises FocusedRowChanged.
            // The description control then shows that property's Description.
            txtFiltre.Focus();
            // DoEvents processes pending window messages so the focus change is handled before the
            // label is read.
            Application.DoEvents();
            Assert.Equal("Satış İşlemlerinde Cari Hesap Listesine Filtre Koyar. Örnek Kullanım : 120%", frm.Controls["PropertyDescriptionControl2"].Text);
            frm.Close();
        }

        [Fact]
        public void Kaydet_HerAnahtaraBirSatirYazarVeGeriOkunur()
        {
            AyarYaz();
            clsMain cMain = Hazirla();
            frmOrtakParametreler frm = Ac(cMain, "ali", "veli");
            Editor<ComboBox>(frm, "MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Adi").SelectedItem = "veli";
            // The apostrophes in these values check that quoting survives the save.
            Editor<TextBox>(frm, "MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Parola").Text = "p'ss";
            Editor<TextBox>(frm, "Satinalma_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi").Text = "O'Brien%";
            Editor<ComboBox>(frm, "Program_Parametreleri_Program_Kullanim_Sekli").SelectedItem = "Masaüstü";
            Editor<CheckBox>(frm, "Program_Parametreleri_Lot_Kodu_Kullanilsin").Checked = true;
            Editor<TextBox>(frm, "Sayim_Malzeme_Fisleri_OzelKodu_OnDegeri").Text = "ONAYLANMADI";
            Editor<CheckBox>(frm, "Satis_Modulu_Numaralama_Sablonu_Otomatik_Numara").Checked = true;

            // F2 saves, shows the confirmation and disposes the form.
            Assert.Equal("Tamam|Kaydedildi.", Mesaj(DialogResult.OK, () => Tus(frm, Keys.F2)));
            Assert.True(frm.IsDisposed);
            string strParola = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM N_ETU_PARAMS WHERE PARAM_MODUL = 1 AND PARAM_ID = 2");
            Assert.NotEqual("p'ss", strParola);
            Assert.Equal("p'ss", cMain.clsSettings.Decrypt(strParola));

            frm = Ac(cMain);
            Assert.Equal("veli", Editor<ComboBox>(frm, "MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Adi").SelectedItem);
            Assert.Equal("O'Brien%", Editor<TextBox>(frm, "Satinalma_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi").Text);
            Assert.Equal("Masaüstü", Editor<ComboBox>(frm, "Program_Parametreleri_Program_Kullanim_Sekli").SelectedItem);
            Assert.True(Editor<CheckBox>(frm, "Program_Parametreleri_Lot_Kodu_Kullanilsin").Checked);
            // The Save button takes the same path as F2.
            Assert.Equal("Tamam|Kaydedildi.", Mesaj(DialogResult.OK, () => ((Button)frm.Controls.Find("btnSave", true)[0]).PerformClick()));
            // Every row is saved with USER_REF -1, and there is one distinct (PARAM_MODUL,
            // PARAM_ID) pair per property. The next count shows no duplicates are left after
            // saving twice.
            Assert.Equal(typeof(clsOrtakParametreler).GetProperties().Length.ToString(), cMain.cDatabase.ExecuteDataCell("SELECT COUNT(*) FROM (SELECT DISTINCT PARAM_MODUL, PARAM_ID FROM N_ETU_PARAMS WHERE USER_REF = -1)"));
            Assert.Equal(typeof(clsOrtakParametreler).GetProperties().Length.ToString(), cMain.cDatabase.ExecuteDataCell("SELECT COUNT(*) FROM N_ETU_PARAMS"));

            clsOrtakParametreler cYuklenen = Hazirla().cOrtakParams;
            Assert.Equal("veli", cYuklenen.MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Adi);
            Assert.Equal("p'ss", cYuklenen.MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Parola);
            Assert.Equal("ONAYLANMADI", cYuklenen.Sayim_Malzeme_Fisleri_OzelKodu_OnDegeri);
            Assert.True(cYuklenen.Satis_Modulu_Numaralama_Sablonu_Otomatik_Numara);
        }

        [Fact]
        public void Vazgec_OnaylanmadanKapatmazVeHicbirSeyYazmaz()
        {
            AyarYaz();
            clsMain cMain = Hazirla();
            frmOrtakParametreler frm = Ac(cMain);
            Editor<TextBox>(frm, "Satis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi").Text = "120%";

            // Answering No keeps the form open with the edit unsaved.
            Assert.Equal("Vazgeç|Yaptığınız Değişiklikler İptal Edilecektir.\nOnaylıyormusunuz?", Mesaj(DialogResult.No, () => Tus(frm, Keys.F3)));
            Assert.True(frm.Visible);
            // Only the presence of the Yes dialog is checked here, not its text.
            Assert.NotNull(Mesaj(DialogResult.Yes, () => ((Button)frm.Controls.Find("btnClose", true)[0]).PerformClick()));
            Assert.True(frm.IsDisposed);
            Assert.Equal("0", cMain.cDatabase.ExecuteDataCell("SELECT COUNT(*) FROM N_ETU_PARAMS"));
        }

        [Fact]
        public void DigerEkranlarinCagrilari()
        {
            AyarYaz();
            clsMain cMain = Hazirla();
            Ac(cMain, "ali", "veli").Close();
            Assert.Equal("01000000", cMain.GetVersion());
            Assert.Equal(strDbName, cMain.strDbName());
            Assert.Equal(strServerName, cMain.strServerName());
            Assert.Equal(new[] { "ali", "veli" }, cMain.GetCapiUserList().Rows.Cast<System.Data.DataRow>().Select(r => (string)r["USERNAME"]));
        }
    }
}
