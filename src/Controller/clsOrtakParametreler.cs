/*
 * Holds the program's shared settings as plain auto-properties. Each property carries
 * System.ComponentModel Category, DisplayName and Description attributes, so a property grid can
 * group, label and explain it without using the long property names. The properties have no logic
 * of their own; reading, storing and applying them is left to callers. Init puts every property
 * into a known starting state, so a caller that wants the defaults instead of the language's null
 * strings and false flags must call it after construction.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;


namespace QuasaLix.Controller
{
    /// <summary>
    /// There is no constructor logic. A new instance has null in every string property and false in
    /// every flag until Init runs or a caller assigns values.
    /// </summary>
    public class clsOrtakParametreler
    {
        #region MidaVik Sistem Parametreleri

        /// <summary>
        /// This property and the next two share one Category string, so a property grid shows the
        /// user name, password and firm number under a single heading.
        /// </summary>
        [CategoryAttribute("MidaVik Sistem Parametreleri")]
        [DisplayName("MidaVik Kullanıcı Adı")]
        [DescriptionAttribute("MidaVik Kullanıcı Adı")]
        public string MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Adi { get; set; }

        [CategoryAttribute("MidaVik Sistem Parametreleri")]
        [DisplayName("MidaVik Kullanıcı Parola")]
        [DescriptionAttribute("MidaVik Kullanıcı Parola")]
        public string MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Parola { get; set; }

        /// <summary>
        /// The firm number is kept as a string rather than a numeric type, so it is edited as free
        /// text, and Init leaves it empty.
        /// </summary>
        [CategoryAttribute("MidaVik Sistem Parametreleri")]
        [DisplayName("MidaVik Firma Numarası")]
        [DescriptionAttribute("MidaVik Firma Numarası")]
        public string MidaVik_Sistem_Parametreleri_MidaVik_Firm_No { get; set; }


        #endregion

        #region Program Parametreleri

        [CategoryAttribute("Program Parametreleri")]
        [DisplayName("İrsaliyelerde Toplam Tutar Görünsün")]
        [DescriptionAttribute("İrsaliyelerde Toplam Tutar Görünsün.")]
        public bool Program_Parametreleri_Irsaliyelerde_Toplam_Tutar_Gorunsun { get; set; }

        /// <summary>
        /// This is free text; nothing in this class limits it to a fixed set of choices. Init
        /// starts it as "Barkod".
        /// </summary>
        [CategoryAttribute("Program Parametreleri")]
        [DisplayName("Barkod Okutulduğunda Odaklanacak Yer")]
        [DescriptionAttribute("Barkod Okutulduğunda Odaklanacak Yer")]
        public string Program_Parametreleri_Barkod_Okutuldugunda_Odaklanacak_Yer { get; set; }

        /// <summary>
        /// This is also unrestricted text, and Init starts it as "El Terminali".
        /// </summary>
        [CategoryAttribute("Program Parametreleri")]
        [DisplayName("Program Kullanım Şekli")]
        [DescriptionAttribute("Program Kullanım Şekli")]
        public string Program_Parametreleri_Program_Kullanim_Sekli { get; set; }

        /// <summary>
        /// An empty string, the Init default, is the unfilled state that the description's
        /// condition "Dolu ise" refers to.
        /// </summary>
        [CategoryAttribute("Program Parametreleri")]
        [DisplayName("Birimli Barkod Tablosu")]
        [DescriptionAttribute("Dolu ise Birimli Barkod bilgisi bu tablodan alınır. Birimli barkod ile ürün seçilir. Tabloda LOGICALREF (Okutulacak barkod) ve LABEL (Birimli barkod) kolonları olmalıdır. LABEL alanı ile Birimli Barkod bilgisi eşleştirilir.")]
        public string Program_Parametreleri_Birimli_Barkod_Tablosu { get; set; }

        /// <summary>
        /// This is a plain switch with no checks tied to the barcode table setting; Init turns it
        /// off.
        /// </summary>
        [CategoryAttribute("Program Parametreleri")]
        [DisplayName("Lot kodu kullanılsın")]
        [DescriptionAttribute("Malzeme kodu yerine lot kodu ile işlem yapılması sağlanır.")]
        public bool Program_Parametreleri_Lot_Kodu_Kullanilsin { get; set; }

        #endregion

        #region Satış Modülü Parametreleri

        /// <summary>
        /// This holds only the filter text; how the pattern is applied to the account list is up to
        /// the code that reads it. Init leaves it empty.
        /// </summary>
        [CategoryAttribute("Satış Modülü Parametreleri")]
        [DisplayName("Cari Hesap Kodu Filtresi")]
        [DescriptionAttribute("Satış İşlemlerinde Cari Hesap Listesine Filtre Koyar. Örnek Kullanım : 120%")]
        public string Satis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi { get; set; }

        /// <summary>
        /// This is the order-shipping counterpart of the next flag. Init gives the two different
        /// defaults: false here and true for the waybill screen.
        /// </summary>
        [CategoryAttribute("Satış Modülü Parametreleri")]
        [DisplayName("Sipariş sevkederken her farklı barkod yeni satır açsın")]
        [DescriptionAttribute("Sipariş sevkederken okutulan her farklı barkod için yeni satır oluşturur. Barkodları irsaliye satırlarında Hareket Özel Kod 2 alanına yazarak tekrar okunmaması sağlanır.")]
        public bool Satis_Modulu_Parametreleri_SiparisSevk_Barkodlar_Satir_Olustursun { get; set; }

        [CategoryAttribute("Satış Modülü Parametreleri")]
        [DisplayName("İrsaliye ekranında her farklı barkod yeni satır açsın")]
        [DescriptionAttribute("İrsaliye ekranında okutulan her farklı barkod için yeni satır oluşturur. Barkodları irsaliye satırlarında Hareket Özel Kod 2 alanına yazarak tekrar okunmaması sağlanır.")]
        public bool Satis_Modulu_Parametreleri_Irsaliye_Barkodlar_Satir_Olustursun { get; set; }

        /// <summary>
        /// Its Category string differs from the one used by the other sales properties in this
        /// region. A property grid therefore lists it under its own "Satış Modülü Numaralama
        /// Şablonu" heading.
        /// </summary>
        [CategoryAttribute("Satış Modülü Numaralama Şablonu")]
        [DisplayName("Otomatik Numaralama Kriteri")]
        [DescriptionAttribute("Satış irsaliyelerinde otomatik olarak numaralama olsun veya kendimiz belirleyelim.")]
        public bool Satis_Modulu_Numaralama_Sablonu_Otomatik_Numara { get; set; }

        #endregion

        #region Satınalma Modülü Parametreleri

        /// <summary>
        /// This is the purchasing counterpart of the sales account filter. The two are independent,
        /// and both start empty after Init.
        /// </summary>
        [CategoryAttribute("Satınalma Modülü Parametreleri")]
        [DisplayName("Cari Hesap Kodu Filtresi")]
        [DescriptionAttribute("Satınalma İşlemlerinde Cari Hesap Listesine Filtre Koyar. Örnek Kullanım : 320%")]
        public string Satinalma_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi { get; set; }

        #endregion

        #region Sipariş Parametreleri

        /// <summary>
        /// This flag and the next are independent of each other, and Init turns both off.
        /// </summary>
        [CategoryAttribute("Sipariş Parametreleri")]
        [DisplayName("Satış İşleminde Açık Siparişler Kapatılsın")]
        [DescriptionAttribute("Fifo Mantığına Göre Açık Satış Siparişleri Kapatılır.")]
        public bool Siparis_Parametreleri_Satis_Isleminde_Acik_Siparisler_Kapatilsin { get; set; }

        [CategoryAttribute("Sipariş Parametreleri")]
        [DisplayName("İki Gün Öncesindeki Siparişler Otomotik Kapatılacak.")]
        [DescriptionAttribute("İki Gün Öncesinden Bekleyen Açık Sipariş Varsa Hepsini Kapatır.")]
        public bool Siparis_Parametreleri_Iki_Gun_Oncesindeki_Siparisler_Otomotik_Kapatilacak { get; set; }

        #endregion

        #region Yetkilendirme Parametreleri

        /// <summary>
        /// All eight permission flags share one category. Init enables every one of them, so each
        /// operation stays allowed unless a caller sets its flag to false.
        /// </summary>
        [CategoryAttribute("Yetkilendirme Parametreleri")]
        [DisplayName("Alış İrsaliye İşlemini Kullanabilir")]
        [DescriptionAttribute("Alış İrsaliye İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Alis_Irsaliye_Islemini_Kullanabilir { get; set; }

        [CategoryAttribute("Yetkilendirme Parametreleri")]
        [DisplayName("Satış İrsaliye İşlemini Kullanabilir")]
        [DescriptionAttribute("Satış İrsaliye İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Satis_Irsaliye_Islemini_Kullanabilir { get; set; }

        [CategoryAttribute("Yetkilendirme Parametreleri")]
        [DisplayName("Alış İade Ürün İşlemini Kullanabilir")]
        [DescriptionAttribute("Alış İade Ürün İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Alis_Iade_Urun_Islemini_Kullanabilir { get; set; }

        [CategoryAttribute("Yetkilendirme Parametreleri")]
        [DisplayName("Satış İade Ürün İşlemini Kullanabilir")]
        [DescriptionAttribute("Satış İade Ürün İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Satis_Iade_Urun_Islemini_Kullanabilir { get; set; }

        [CategoryAttribute("Yetkilendirme Parametreleri")]
        [DisplayName("Ürün Sayım İşlemini Kullanabilir")]
        [DescriptionAttribute("Ürün Sayım İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Urun_Sayim_Islemini_Kullanabilir { get; set; }

        [CategoryAttribute("Yetkilendirme Parametreleri")]
        [DisplayName("Depolar Arası Sevk İşlemini Kullanabilir")]
        [DescriptionAttribute("Depolar Arası Sevk İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Depolar_Arasi_Sevk_Islemini_Kullanabilir { get; set; }

        [CategoryAttribute("Yetkilendirme Parametreleri")]
        [DisplayName("Alım Siparişi İşlemini Kullanabilir")]
        [DescriptionAttribute("Alım Siparişi İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Alim_Siparisi_Kullanabilir { get; set; }

        [CategoryAttribute("Yetkilendirme Parametreleri")]
        [DisplayName("Satış Siparişi İşlemini Kullanabilir")]
        [DescriptionAttribute("Satış Siparişi İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Satis_Siparisi_Kullanabilir { get; set; }

        #endregion

        #region Sayım Parametreleri

        /// <summary>
        /// Its Category string is not the region's name, so this single property gets a heading of
        /// its own in a property grid.
        /// </summary>
        [CategoryAttribute("Sayım malzeme fişleri ÖzelKodu Öndeğeri")]
        [DisplayName("Sayım malzeme fişleri ÖzelKodu Öndeğeri Parametresi")]
        [DescriptionAttribute("Sayım sonucu oluşan malzeme fişlerinin özel kodu bu değere göre oluşuyor.Örn: ONAYLANMADI")]
        public string Sayim_Malzeme_Fisleri_OzelKodu_OnDegeri { get; set; }

        #endregion





        /// <summary>
        /// Overwrites every property with its default and keeps no earlier value, so calling it
        /// after settings have been assigned discards them. Afterwards every string holds empty or
        /// fixed text and never null. For example, Program_Parametreleri_Birimli_Barkod_Tablosu
        /// becomes "" and Program_Parametreleri_Program_Kullanim_Sekli becomes "El Terminali".
        /// </summary>
        public void Init()
        {
            // The credentials and the firm number start as empty strings rather than null.
            MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Adi = "";
            MidaVik_Sistem_Parametreleri_MidaVik_Kullanici_Parola = "";
            MidaVik_Sistem_Parametreleri_MidaVik_Firm_No = "";

            Program_Parametreleri_Irsaliyelerde_Toplam_Tutar_Gorunsun = false;
            // Only these two strings get non-empty defaults; all other string properties start
            // empty.
            Program_Parametreleri_Barkod_Okutuldugunda_Odaklanacak_Yer = "Barkod";
            Program_Parametreleri_Program_Kullanim_Sekli = "El Terminali";
            Program_Parametreleri_Birimli_Barkod_Tablosu = "";
            Program_Parametreleri_Lot_Kodu_Kullanilsin = false;

            Satis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi = "";
            Satis_Modulu_Parametreleri_SiparisSevk_Barkodlar_Satir_Olustursun = false;
            // This is the only sales flag that starts true. Each distinct barcode on the waybill
            // screen opens its own line by default, while the order-shipping flag above starts
            // false.
            Satis_Modulu_Parametreleri_Irsaliye_Barkodlar_Satir_Olustursun = true;
            Satis_Modulu_Numaralama_Sablonu_Otomatik_Numara = false;

            Satinalma_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi = "";

            Siparis_Parametreleri_Satis_Isleminde_Acik_Siparisler_Kapatilsin = false;
            Siparis_Parametreleri_Iki_Gun_Oncesindeki_Siparisler_Otomotik_Kapatilacak = false;

            // The permissions are assigned in a different order from their declarations. Each
            // assignment stands alone, so the order has no effect.
            Yetkilendirme_Parametreleri_Alis_Iade_Urun_Islemini_Kullanabilir = true;
            Yetkilendirme_Parametreleri_Alis_Irsaliye_Islemini_Kullanabilir = true;
            Yetkilendirme_Parametreleri_Depolar_Arasi_Sevk_Islemini_Kullanabilir = true;
            Yetkilendirme_Parametreleri_Satis_Iade_Urun_Islemini_Kullanabilir = true;
            Yetkilendirme_Parametreleri_Satis_Irsaliye_Islemini_Kullanabilir = true;
            Yetkilendirme_Parametreleri_Urun_Sayim_Islemini_Kullanabilir = true;
            Yetkilendirme_Parametreleri_Alim_Siparisi_Kullanabilir = true;
            Yetkilendirme_Parametreleri_Satis_Siparisi_Kullanabilir = true;

            // The count-slip special code starts empty, like the other free-text settings.
            Sayim_Malzeme_Fisleri_OzelKodu_OnDegeri = "";
        }

    }

}
