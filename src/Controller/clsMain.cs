/*
 * Runs application startup and then holds the objects it builds. Init creates the config file and
 * the rolling Serilog log, loads settings and the licence, connects to the database, makes sure
 * N_ETU_PARAMS exists, and copies the shared parameters from that table into cOrtakParams, showing
 * each stage on a label the caller passes in. The order matters: OrtakYetkiYukle needs cDatabase
 * and cSettings, and clsTables needs the firm number that OrtakYetkiYukle loads. A failure inside
 * Init ends in a message box and a false return, not a thrown exception.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NaraMaxx_Lib.Controller;
using NaraMaxx_Lib.Utils;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using SharpConfig;

namespace QuasaLix.Controller
{
    /// <summary>
    /// Exposes the startup objects as public fields, so other code reads the connection, settings
    /// and shared parameters from here; these fields stay null until Init has reached the step that
    /// sets them.
    /// </summary>
    public class clsMain
    {

        #region Global Variables
        /// <summary>
        /// Copied into cSettings.AppName just before cSettings.Init runs at the end of startup.
        /// </summary>
        public string AppName = "MidaVik_ETU";
        public string AppVersion = "";
        /// <summary>
        /// Assigned from cDatabase.ConnectionString only after the shared parameters and clsTables
        /// are built, so a failure earlier in Init leaves it null.
        /// </summary>
        public string GetSqlConnection { get; set; }

        public clsDataBase cDatabase;
        public clsParams cParams;
        /// <summary>
        /// A different object from the clsSettings field below: this one supplies DBName and
        /// DBServerName for queries and the accessors, while clsSettings supplies the connection
        /// credentials and the licence.
        /// </summary>
        public cSettings cSettings;
        public clsSettings clsSettings;
        public clsTables clsTables;

        /// <summary>
        /// Filled by OrtakYetkiYukle; a parameter with no row in N_ETU_PARAMS keeps whatever
        /// cOrtakParams.Init left in it.
        /// </summary>
        public clsOrtakParametreler cOrtakParams;

        public string FirmNo { get; set; }

        /// <summary>
        /// Init fills ServerName and DbName from clsSettings, but strServerName and strDbName later
        /// replace them with the values held by cSettings.
        /// </summary>
        public string ServerName { get; set; }
        public string DbName { get; set; }
        public string UserName { get; set; }

        #endregion

        /// <summary>
        /// Holds the script that TablolariOlustur sends; it starts null, and += on a null string
        /// yields just the appended text.
        /// </summary>
        private string strSorgu;

        #region Init

        /// <summary>
        /// Runs the startup stages in order and returns true only if every stage succeeds;
        /// Application.DoEvents after each status text lets the label repaint, because the work
        /// runs on the UI thread.
        /// </summary>
        public bool Init(Label lblBilgi)
        {
            bool blnReturn = false;
            // The loaders and Connect report errors as returned text rather than exceptions; an
            // empty string means success, and the last value is shown as the detail in the failure
            // message.
            string hata = "";
            try
            {

                lblBilgi.Text = "Loglama Kütüphanesi başlatılıyor...";

                // The relative name resolves against the current working directory, not
                // Application.StartupPath; on first run a file is written whose "Debug Config"
                // section sets MinDebugLevel to Error.
                if (!File.Exists("App.cfg"))
                {
                    Configuration config = new Configuration();
                    config["Debug Config"]["MinDebugLevel"].SetValue(LogEventLevel.Error);
                    config.Save("App.cfg");
                }
                else
                {
                    Configuration.LoadFromFile("App.cfg");
                }


                // The rolling-file sink needs the folder to exist; a creation failure is rethrown
                // with the folder path, and the outer catch shows only that outer message.
                if (!Directory.Exists(Application.StartupPath + "\\Logs"))
                {
                    try
                    {
                        Directory.CreateDirectory(Application.StartupPath + "\\Logs");
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(String.Format("{0} klasörü oluşturulamadı!", Application.StartupPath + "\\Logs"), ex);
                    }
                }

                // The {Date} token makes the sink start a new file each day, named like
                // NRMXXLog_<machine>_<user>_<yyyyMMdd>.txt. The sink accepts Verbose, but
                // MinimumLevel Debug filters first, so Verbose events are dropped.
                Log.Logger = new LoggerConfiguration()
                    .Enrich.WithProcessId()
                    .Enrich.WithProperty("UserName", WindowsIdentity.GetCurrent().Name)
                    .WriteTo.RollingFile(Application.StartupPath + @"\Logs\NRMXXLog_" + Environment.MachineName + "_" + Environment.UserName + "_{Date}.txt",LogEventLevel.Verbose, "{Timestamp:yyyy-MM-dd HH:mm:ss.fff} [{Level}] ({UserName})({ProcessId}) {Message}{NewLine}{Exception}")
                    .MinimumLevel.Is(LogEventLevel.Debug)
                    .CreateLogger();

                Log.Information("Application started at {Now}", DateTime.Now);

                lblBilgi.Text = "Ayarlar Okunuyor...";
                Application.DoEvents();
                clsSettings = new clsSettings();
                hata = clsSettings.LodSettings();

                // A non-empty error text becomes an exception with a short caption, so the outer
                // catch shows that caption plus hata as the detail; the same pattern is repeated
                // for the licence, the connection and cSettings.Init.
                if (hata != "")
                {
                    throw new Exception("Ayar Hatası!");
                }

                // Copied only after LodSettings succeeds, so these properties stay unset when
                // settings fail.
                ServerName = clsSettings.ServerName;
                DbName = clsSettings.DBName;

                lblBilgi.Text = "Lisans Okunuyor...";
                System.Windows.Forms.Application.DoEvents();
                hata = clsSettings.LoadLisans();

                if (hata != "")
                {
                    throw new Exception("Lisans Hatası!");
                }

                lblBilgi.Text = "Sistem Ayarları Okunuyor...";
                System.Windows.Forms.Application.DoEvents();
                cSettings = new cSettings();

                lblBilgi.Text = "Sistem Parametreleri Okunuyor...";
                System.Windows.Forms.Application.DoEvents();
                cParams = new clsParams();

                lblBilgi.Text = "Sunucu Bağlantısı Yapılıyor...";
                System.Windows.Forms.Application.DoEvents();
                cDatabase = new clsDataBase();

                // The credentials all come from clsSettings, the object loaded first, not from
                // cSettings.
                hata = cDatabase.Connect(clsSettings.ServerName, clsSettings.DBName, clsSettings.UserName, clsSettings.Password, clsDataBase.ConnectionType.CUSTOM_QUERY, "NARAMAXX");
                if (hata != "")
                {
                    throw new Exception("Sunucu Hatası!");
                }

                lblBilgi.Text = "Tablolar Kontrol Ediliyor...";
                Application.DoEvents();
                // The table must exist before OrtakYetkiYukle queries it, and it can only be
                // created after the connection succeeds. TablolariOlustur has already shown its
                // error, so a failure ends Init here without a second message.
                if (!TablolariOlustur())
                {
                    return false;
                }

                lblBilgi.Text = "Yekiler Yükleniyor...";
                Application.DoEvents();

                // Init runs before OrtakYetkiYukle, so the database values overwrite only the
                // parameters that have a row; the rest keep what Init set.
                cOrtakParams = new clsOrtakParametreler();
                cOrtakParams.Init();
                OrtakYetkiYukle();

                clsTables = cSettings.clsTables;
                // Built from the firm number just loaded, left-padded with zeros to three
                // characters: "5" becomes "005", "12" becomes "012", and "1234" stays unchanged.
                clsTables = new clsTables(cOrtakParams.MidaVik_Sistem_Parametreleri_MidaVik_Firm_No.PadLeft(3, '0'));
                GetSqlConnection = cDatabase.ConnectionString;

                cSettings.AppName = AppName;
                // Runs last, after AppName is set; an error comes back through the ref argument
                // and, if non-empty, aborts Init.
                cSettings.Init("", ref hata);
                if (hata != "")
                {
                    throw new Exception("Sistem Ayarları Hatası!");
                }
                blnReturn = true;
            }
            catch (Exception ex)
            {
                blnReturn = false;
                // For a loader failure hata holds that loader's text; for other exceptions it
                // holds whatever the last step left in it, often empty.
                MessageBox.Show(ex.Message + "\nDetay : " + hata, "Giriş Başarısız!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return blnReturn;
        }
        #endregion

        #region DbName

        /// <summary>
        /// Reads cSettings each call and caches the value in DbName; calling it before Init creates
        /// cSettings throws NullReferenceException.
        /// </summary>
        public string strDbName()
        {
            DbName = cSettings.DBName;
            return DbName;
        }


        #endregion


        #region ServerName

        /// <summary>
        /// Same pattern as strDbName, using DBServerName; it also needs cSettings to exist.
        /// </summary>
        public string strServerName()
        {

            ServerName = cSettings.DBServerName;

            return ServerName;
        }
        #endregion

        #region Version

        public string GetVersion()
        {

            return Assembly.GetExecutingAssembly().GetName().Version.Major.ToString("00") +
                   Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString("00") +
                   Assembly.GetExecutingAssembly().GetName().Version.Build.ToString("00") +
                   Assembly.GetExecutingAssembly().GetName().Version.Revision.ToString("00");
        }

        #endregion

        #region Ortak Parametreler Yüklemesi

        /// <summary>
        /// Reads each value by its (PARAM_MODUL, PARAM_ID) pair from the USER_REF = -1 rows, in the
        /// database named by cSettings.DBName. A null result leaves the field unchanged, but an
        /// empty string is still assigned. For flag fields, Convert.ToBoolean accepts only "true"
        /// or "false" in any letter case; other text, including an empty string, throws
        /// FormatException, and the exception reaches Init's catch.
        /// </summary>
        private void OrtakYetkiYukle()
        {
            string strTemp = "";
            // Module 1 holds the user name, the password and the firm number that clsTables needs
            // later.
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 1 AND PARAM_ID=1");
            if (strTemp != null)
                cOrtakParams.MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Adi = strTemp;
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 1 AND PARAM_ID=2");
            // The password is stored encrypted and is passed through clsSettings.Decrypt before it
            // is kept.
            if (strTemp != null)
                cOrtakParams.MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Parola = clsSettings.Decrypt(strTemp);
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 1 AND PARAM_ID=3");
            if (strTemp != null)
                cOrtakParams.MidaVik_Sistem_Parametreleri_MidaVik_Firm_No = strTemp;

            // Module 2 mixes flags, parsed with Convert.ToBoolean, with text values kept as they
            // are.
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=1");
            if (strTemp != null)
                cOrtakParams.Program_Parametreleri_Irsaliyelerde_Toplam_Tutar_Gorunsun = Convert.ToBoolean(strTemp);
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=2");
            if (strTemp != null)
                cOrtakParams.Program_Parametreleri_Barkod_Okutuldugunda_Odaklanacak_Yer = strTemp;
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=3");
            if (strTemp != null)
                cOrtakParams.Program_Parametreleri_Program_Kullanim_Sekli = strTemp;
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=4");
            if (strTemp != null)
                cOrtakParams.Program_Parametreleri_Birimli_Barkod_Tablosu = strTemp;
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=5");
            if (strTemp != null)
                cOrtakParams.Program_Parametreleri_Lot_Kodu_Kullanilsin = Convert.ToBoolean(strTemp);

            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 3 AND PARAM_ID=1");
            if (strTemp != null)
                cOrtakParams.Satis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi = strTemp;
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 3 AND PARAM_ID=2");
            if (strTemp != null)
                cOrtakParams.Satis_Modulu_Parametreleri_SiparisSevk_Barkodlar_Satir_Olustursun = Convert.ToBoolean(strTemp);
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 3 AND PARAM_ID=3");
            if (strTemp != null)
                cOrtakParams.Satis_Modulu_Parametreleri_Irsaliye_Barkodlar_Satir_Olustursun = Convert.ToBoolean(strTemp);

            // Module 8 is read here, among the sales values, rather than in numeric order.
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 8 AND PARAM_ID=1");
            if (strTemp != null)
                cOrtakParams.Satis_Modulu_Numaralama_Sablonu_Otomatik_Numara = Convert.ToBoolean(strTemp);

            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 4 AND PARAM_ID=1");
            if (strTemp != null)
                cOrtakParams.Satinalma_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi = strTemp;

            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 5 AND PARAM_ID=1");
            if (strTemp != null)
                cOrtakParams.Siparis_Parametreleri_Satis_Isleminde_Acik_Siparisler_Kapatilsin = Convert.ToBoolean(strTemp);
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 5 AND PARAM_ID=2");
            if (strTemp != null)
                cOrtakParams.Siparis_Parametreleri_Iki_Gun_Oncesindeki_Siparisler_Otomotik_Kapatilacak = Convert.ToBoolean(strTemp);

            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=1");
            if (strTemp != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Alis_Irsaliye_Islemini_Kullanabilir = Convert.ToBoolean(strTemp);
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=2");
            if (strTemp != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Satis_Irsaliye_Islemini_Kullanabilir = Convert.ToBoolean(strTemp);
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=3");
            if (strTemp != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Alis_Iade_Urun_Islemini_Kullanabilir = Convert.ToBoolean(strTemp);
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=4");
            if (strTemp != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Satis_Iade_Urun_Islemini_Kullanabilir = Convert.ToBoolean(strTemp);
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=5");
            if (strTemp != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Urun_Sayim_Islemini_Kullanabilir = Convert.ToBoolean(strTemp);
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=6");
            if (strTemp != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Depolar_Arasi_Sevk_Islemini_Kullanabilir = Convert.ToBoolean(strTemp);
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=7");
            if (strTemp != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Alim_Siparisi_Kullanabilir = Convert.ToBoolean(strTemp);
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=8");
            if (strTemp != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Satis_Siparisi_Kullanabilir = Convert.ToBoolean(strTemp);

            // Module 7 holds a single text value that is kept as it is.
            strTemp = cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cSettings.DBName + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 7 AND PARAM_ID=1");
            if (strTemp != null)
                cOrtakParams.Sayim_Malzeme_Fisleri_OzelKodu_OnDegeri = strTemp;
        }

        #endregion

        #region Tabloların Oluşturulması

        /// <summary>
        /// Creates N_ETU_PARAMS only when sys.objects has no object of that name, so later startups
        /// keep the existing table and its rows. The check matches the name alone, for any object
        /// type and schema. Only REFERANSID is required, as an identity primary key; every other
        /// column allows NULL.
        /// </summary>
        public bool TablolariOlustur()
        {
            bool blnReturn = false;
            try
            {

                strSorgu += "IF((SELECT COUNT(*) FROM sys.objects WHERE name = 'N_ETU_PARAMS')=0) \n" +
                            " BEGIN \n" +
                            "  CREATE TABLE [dbo].[N_ETU_PARAMS](\n" +
                            "     [REFERANSID] [int] IDENTITY(1,1) NOT NULL,\n" +
                            "     [USER_REF] [int] NULL,\n" +
                            "     [PARAM_MODUL] [int] NULL,\n" +
                            "     [PARAM_ID] [int] NULL,\n" +
                            "     [PARAM_VALUE] [nvarchar](max) NULL,\n" +
                            "  CONSTRAINT [PK_N_ETU_PARAMS] PRIMARY KEY CLUSTERED \n" +
                            " (\n" +
                            "     [REFERANSID] ASC\n" +
                            " ))\n" +
                            " END\n";

                // The script is sent in one call; any exception is shown here and turned into
                // false, and Init relies on this message instead of showing its own.
                cDatabase.ExecuteResult(strSorgu);
                blnReturn = true;
            }
            catch (Exception ex)
            {
                blnReturn = false;
                DevExpress.XtraEditors.XtraMessageBox.Show("Tablolar Oluşturulurken Hata Oluştu. Detay:" + ex.Message, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return blnReturn;
        }

        #endregion

        /// <summary>
        /// Unlike the N_ETU_PARAMS queries, this one has no database prefix, so N_USERS is looked
        /// up in the connection's current database.
        /// </summary>
        public DataTable GetCapiUserList()
        {
            return cDatabase.ExecuteDataTable("SELECT USERNAME FROM N_USERS");
        }
    }
}
