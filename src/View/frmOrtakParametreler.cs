/*
 * Edits the shared parameters stored in the N_ETU_PARAMS table, in rows where USER_REF is -1,
 * through a property grid. On load the form fills the user-name lookup and then reads each
 * parameter, keyed by PARAM_MODUL and PARAM_ID, into the cOrtakParams object that the grid
 * displays. The grid edits that object in memory only. Saving writes every property back as a
 * delete-then-insert pair with the same keys. Cancelling closes the form without writing anything.
 * F2 and F3 trigger the two buttons from anywhere on the form.
 */
#region

using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QuasaLix.Controller;

#endregion

namespace QuasaLix.View
{
    public partial class frmOrtakParametreler : XtraForm
    {
        /// <summary>
        /// Supplies everything the form uses outside itself: the database connection, the database
        /// name used as a prefix in every statement, the Encrypt/Decrypt pair for the password, and
        /// the user list for the lookup.
        /// </summary>
        public clsMain cMain;

        /// <summary>
        /// The single object bound to the grid, which holds the values between loading and saving.
        /// It is readonly, so the grid and both SQL methods always work on the same instance.
        /// </summary>
        private readonly clsOrtakParametreler cOrtakParams;

        /// <summary>
        /// Nothing is read from the database here; that waits for the Load event, so cMain must
        /// already be able to reach the database by the time the form is shown.
        /// </summary>
        public frmOrtakParametreler(clsMain newMain)
        {
            InitializeComponent();
            cMain = newMain;

            // Init runs before any database value is read. Its values therefore remain for any
            // parameter whose row is missing, because the loader skips assignment when the query
            // returns null.
            cOrtakParams = new clsOrtakParametreler();
            cOrtakParams.Init();
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling each apostrophe, so a value
        /// like O'Brien becomes O''Brien and the INSERT literal stays closed. A null argument is
        /// returned as null rather than throwing.
        /// </summary>
        private static string SqlDegeri(string strDeger)
        {
            return strDeger == null ? null : strDeger.Replace("'", "''");
        }

        /// <summary>
        /// Reads each parameter with its own single-cell query and then binds the filled object to
        /// the grid. The (PARAM_MODUL, PARAM_ID) pairs here must match the pairs written in
        /// OrtakYetkiKaydet one for one, or a value would be saved under one key and read from
        /// another.
        /// </summary>
        private void OrtakYetkiYukle()
        {
            // The same variable is reused for every query, so each null check applies only to the
            // query just above it.
            string strParamValue = "";

            // The two dots in the table name are SQL Server's three-part naming with the schema
            // left out, so the table is taken from the database named by strDbName rather than
            // from the connection's current database.
            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 1 AND PARAM_ID=1");
            // A null result means no stored row for this key. The property then keeps its Init
            // value, so a parameter that has never been saved still shows something usable.
            if(strParamValue != null)
                cOrtakParams.MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Adi = strParamValue;

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 1 AND PARAM_ID=2");
            // The stored value is the encrypted text written by OrtakYetkiKaydet, so it is
            // decrypted before the grid sees it. The grid then masks it with the password editor
            // assigned below.
            if (strParamValue != null)
                cOrtakParams.MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Parola = cMain.clsSettings.Decrypt(strParamValue);

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 1 AND PARAM_ID=3");
            if (strParamValue != null)
                cOrtakParams.MidaVik_Sistem_Parametreleri_MidaVik_Firm_No = strParamValue;

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=1");
            // Booleans are stored as the text produced by bool.ToString, "True" or "False".
            // Convert.ToBoolean parses those back regardless of case, but any other non-null text
            // throws a FormatException and stops the rest of the load.
            if (strParamValue != null)
                cOrtakParams.Program_Parametreleri_Irsaliyelerde_Toplam_Tutar_Gorunsun = Convert.ToBoolean(strParamValue);

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=2");
            if (strParamValue != null)
                cOrtakParams.Program_Parametreleri_Barkod_Okutuldugunda_Odaklanacak_Yer = strParamValue;

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=3");
            if (strParamValue != null)
                cOrtakParams.Program_Parametreleri_Program_Kullanim_Sekli = strParamValue;

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=4");
            if (strParamValue != null)
                cOrtakParams.Program_Parametreleri_Birimli_Barkod_Tablosu = strParamValue;

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=5");
            if (strParamValue != null)
                cOrtakParams.Program_Parametreleri_Lot_Kodu_Kullanilsin = Convert.ToBoolean(strParamValue);


            // Module 3 holds the sales settings: a customer-account code filter as text and two
            // flags.
            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 3 AND PARAM_ID=1");
            if (strParamValue != null)
                cOrtakParams.Satis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi = strParamValue;

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 3 AND PARAM_ID=2");
            if (strParamValue != null)
                cOrtakParams.Satis_Modulu_Parametreleri_SiparisSevk_Barkodlar_Satir_Olustursun = Convert.ToBoolean(strParamValue);

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 3 AND PARAM_ID=3");
            if (strParamValue != null)
                cOrtakParams.Satis_Modulu_Parametreleri_Irsaliye_Barkodlar_Satir_Olustursun = Convert.ToBoolean(strParamValue);


            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 4 AND PARAM_ID=1");
            if (strParamValue != null)
                cOrtakParams.Satinalma_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi = strParamValue;



            // Module 5 holds two order-closing flags. Module 4 above has only a purchasing account
            // filter.
            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 5 AND PARAM_ID=1");
            if (strParamValue != null)
                cOrtakParams.Siparis_Parametreleri_Satis_Isleminde_Acik_Siparisler_Kapatilsin = Convert.ToBoolean(strParamValue);

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 5 AND PARAM_ID=2");
            if (strParamValue != null)
                cOrtakParams.Siparis_Parametreleri_Iki_Gun_Oncesindeki_Siparisler_Otomotik_Kapatilacak = Convert.ToBoolean(strParamValue);


        
            // Module 6 holds eight permission flags, IDs 1 to 8, each parsed the same way as the
            // other booleans.
            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=1");
            if (strParamValue != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Alis_Irsaliye_Islemini_Kullanabilir = Convert.ToBoolean(strParamValue);

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=2");
            if (strParamValue != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Satis_Irsaliye_Islemini_Kullanabilir = Convert.ToBoolean(strParamValue);

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=3");
            if (strParamValue != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Alis_Iade_Urun_Islemini_Kullanabilir = Convert.ToBoolean(strParamValue);

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=4");
            if (strParamValue != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Satis_Iade_Urun_Islemini_Kullanabilir = Convert.ToBoolean(strParamValue);

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=5");
            if (strParamValue != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Urun_Sayim_Islemini_Kullanabilir = Convert.ToBoolean(strParamValue);

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=6");
            if (strParamValue != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Depolar_Arasi_Sevk_Islemini_Kullanabilir = Convert.ToBoolean(strParamValue);

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=7");
            if (strParamValue != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Alim_Siparisi_Kullanabilir = Convert.ToBoolean(strParamValue);

            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=8");
            if (strParamValue != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Satis_Siparisi_Kullanabilir = Convert.ToBoolean(strParamValue);


            // Module 7 has a single text value, a default special code, copied as is.
            strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 7 AND PARAM_ID=1");
            if (strParamValue != null)
                cOrtakParams.Sayim_Malzeme_Fisleri_OzelKodu_OnDegeri = strParamValue;
           
          // Module 8, ID 1, is the last key read. Any new parameter needs a matching read here and
          // a matching write in OrtakYetkiKaydet.
          strParamValue = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 8 AND PARAM_ID=1");
            if (strParamValue != null)
                cOrtakParams.Satis_Modulu_Numaralama_Sablonu_Otomatik_Numara = Convert.ToBoolean(strParamValue);


            // The rows are sorted alphabetically, so their on-screen order comes from the property
            // names and not from the order in which they are loaded here.
            pgcOrtakParameters.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.Alphabetical; 
            pgcOrtakParameters.Refresh();
            pgcOrtakParameters.RetrieveFields();
            // The object is assigned only after all values are set, so the grid's first display
            // already shows the database values.
            pgcOrtakParameters.SelectedObject = cOrtakParams; 

            // Custom editors can be attached only after the grid has built rows for cOrtakParams.
            // The string keys must match the category and row names the grid produced for those
            // properties. The user-name row gets the lookup filled in the Load handler, and the
            // password row gets the masked text editor.
            pgcOrtakParameters.Rows["categoryMidaVik_Sistem_Parametreleri"].ChildRows["rowMidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Adi"].Properties.RowEdit = lueKullaniciAdi; 
            pgcOrtakParameters.Rows["categoryMidaVik_Sistem_Parametreleri"].ChildRows["rowMidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Parola"].Properties.RowEdit = tePassword;  

            // Both combos come from the designer with their text editing disabled. The user can
            // only pick one of the listed items: Barkod or Miktar for focus, El Terminali or
            // Masaüstü for usage.
            pgcOrtakParameters.Rows["categoryProgram_Parametreleri"].ChildRows["rowProgram_Parametreleri_Barkod_Okutuldugunda_Odaklanacak_Yer"].Properties.RowEdit = cmbBarkodOdaklanma;
            pgcOrtakParameters.Rows["categoryProgram_Parametreleri"].ChildRows["rowProgram_Parametreleri_Program_Kullanim_Sekli"].Properties.RowEdit = cmbKullanimSekli;
        }

        /// <summary>
        /// Writes every property of cOrtakParams back under the keys OrtakYetkiYukle reads. Each
        /// key gets a DELETE followed by an INSERT, so at most one row per key is left after
        /// saving, even if duplicates existed before. Each statement is sent separately through
        /// ExecuteResult.
        /// </summary>
        private void OrtakYetkiKaydet()
        {


            // The delete runs first, so the insert that follows replaces the value instead of
            // adding a second row with the same key.
            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 1 AND PARAM_ID = 1 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,1,1,'" + SqlDegeri(cOrtakParams.MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Adi.ToString()) + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 1 AND PARAM_ID = 2 AND USER_REF = -1");
            // The password is encrypted first and the cipher text is then escaped, so the loader
            // gets the stored text back unescaped and only has to decrypt it.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,1,2,'" + SqlDegeri(cMain.clsSettings.Encrypt(cOrtakParams.MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Parola.ToString())) + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 1 AND PARAM_ID = 3 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,1,3,'" + SqlDegeri(cOrtakParams.MidaVik_Sistem_Parametreleri_MidaVik_Firm_No.ToString()) + "')");


            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 2 AND PARAM_ID = 1 AND USER_REF = -1");
            // Boolean values go through ToString, giving "True" or "False", with no escaping
            // because neither contains an apostrophe. This is the exact text Convert.ToBoolean
            // accepts on the next load.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,2,1,'" + cOrtakParams.Program_Parametreleri_Irsaliyelerde_Toplam_Tutar_Gorunsun.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 2 AND PARAM_ID = 2 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,2,2,'" + SqlDegeri(cOrtakParams.Program_Parametreleri_Barkod_Okutuldugunda_Odaklanacak_Yer.ToString()) + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 2 AND PARAM_ID = 3 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,2,3,'" + SqlDegeri(cOrtakParams.Program_Parametreleri_Program_Kullanim_Sekli.ToString()) + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 2 AND PARAM_ID = 4 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,2,4,'" + SqlDegeri(cOrtakParams.Program_Parametreleri_Birimli_Barkod_Tablosu.ToString()) + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 2 AND PARAM_ID = 5 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,2,5,'" + cOrtakParams.Program_Parametreleri_Lot_Kodu_Kullanilsin.ToString() + "')");



            // Free-text values such as the account filters pass through SqlDegeri, because the
            // user can type an apostrophe into them.
            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 3 AND PARAM_ID = 1 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,3,1,'" + SqlDegeri(cOrtakParams.Satis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi.ToString()) + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 3 AND PARAM_ID = 2 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,3,2,'" + cOrtakParams.Satis_Modulu_Parametreleri_SiparisSevk_Barkodlar_Satir_Olustursun.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 3 AND PARAM_ID = 3 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,3,3,'" + cOrtakParams.Satis_Modulu_Parametreleri_Irsaliye_Barkodlar_Satir_Olustursun.ToString() + "')");


            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 4 AND PARAM_ID = 1 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,4,1,'" + SqlDegeri(cOrtakParams.Satinalma_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi.ToString()) + "')");


            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 5 AND PARAM_ID = 1 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,5,1,'" + cOrtakParams.Siparis_Parametreleri_Satis_Isleminde_Acik_Siparisler_Kapatilsin.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 5 AND PARAM_ID = 2 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,5,2,'" + cOrtakParams.Siparis_Parametreleri_Iki_Gun_Oncesindeki_Siparisler_Otomotik_Kapatilacak.ToString() + "')");




            // The eight permission flags are written in ID order 1 to 8, mirroring the reads in
            // OrtakYetkiYukle.
            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 1 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,1,'" + cOrtakParams.Yetkilendirme_Parametreleri_Alis_Irsaliye_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 2 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,2,'" + cOrtakParams.Yetkilendirme_Parametreleri_Satis_Irsaliye_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 3 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,3,'" + cOrtakParams.Yetkilendirme_Parametreleri_Alis_Iade_Urun_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 4 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,4,'" + cOrtakParams.Yetkilendirme_Parametreleri_Satis_Iade_Urun_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 5 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,5,'" + cOrtakParams.Yetkilendirme_Parametreleri_Urun_Sayim_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 6 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,6,'" + cOrtakParams.Yetkilendirme_Parametreleri_Depolar_Arasi_Sevk_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 7 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,7,'" + cOrtakParams.Yetkilendirme_Parametreleri_Alim_Siparisi_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 8 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,8,'" + cOrtakParams.Yetkilendirme_Parametreleri_Satis_Siparisi_Kullanabilir.ToString() + "')");




            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 7 AND PARAM_ID = 1 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,7,1,'" + SqlDegeri(cOrtakParams.Sayim_Malzeme_Fisleri_OzelKodu_OnDegeri.ToString()) + "')");
          
          
          // This is the final pair. The method returns with no result value of its own, so
          // btnSave_Click reports success once the calls return.
          cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.strDbName() + "..N_ETU_PARAMS WHERE PARAM_MODUL = 8 AND PARAM_ID = 1 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.strDbName() + "..N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,8,1,'" + cOrtakParams.Satis_Modulu_Numaralama_Sablonu_Otomatik_Numara.ToString() + "')");
        }

        /// <summary>
        /// The lookup is bound before the parameters are loaded, so the stored user name already
        /// has a matching entry when the grid displays that row.
        /// </summary>
        private void frmOrtakParametreler_Load(object sender, EventArgs e)
        {
            // ValueMember and DisplayMember are both USERNAME, which matches the single column set
            // up in the designer. The grid therefore stores and shows the same user name text that
            // is saved under module 1, ID 1.
            lueKullaniciAdi.DataSource = cMain.GetCapiUserList();
            lueKullaniciAdi.ValueMember = "USERNAME";
            lueKullaniciAdi.DisplayMember = "USERNAME";

            OrtakYetkiYukle();
        }

        /// <summary>
        /// Bound to btnSave in the designer and also reached through F2 via PerformClick.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // All values are written before the confirmation message appears. Closing afterwards
            // drops the form's in-memory copy, because the database now holds the values.
            OrtakYetkiKaydet();
            MessageBox.Show("Kaydedildi.","Tamam",MessageBoxButtons.OK,MessageBoxIcon.Information);
            Close();
        }

        /// <summary>
        /// Edits live only in cOrtakParams until saved, so closing here discards them. Answering No
        /// leaves the form open with the edits intact.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Yaptığınız Değişiklikler İptal Edilecektir.\nOnaylıyormusunuz?", "Vazgeç", MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                Close();
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees these keys even while a grid editor
        /// has focus. PerformClick routes them through the same Click handlers, including the
        /// confirmation for F3.
        /// </summary>
        private void frmOrtakParametreler_KeyDown(object sender, KeyEventArgs e)
        {
            //kaydet
            if (e.KeyCode==Keys.F2)
                btnSave.PerformClick();
            //vazgeç
            if (e.KeyCode == Keys.F3)
                btnClose.PerformClick();            
            
        }

        
    }
}
