namespace NaraMaxx_Lib.Controller
{
    /// <summary>
    /// The system settings, built after clsSettings has read Settings.cfg.
    /// </summary>
    public class cSettings
    {
        public string DBServerName { get; set; }
        public string DBName { get; set; }
        public string AppName { get; set; }

        public clsTables clsTables;

        public cSettings()
        {
            clsSettings settings = new clsSettings();
            settings.LodSettings();
            DBServerName = settings.ServerName;
            DBName = settings.DBName;
        }

        /// <summary>
        /// Needs AppName, which the caller sets first. Returns false with the reason in hata.
        /// </summary>
        public bool Init(string strParametre, ref string hata)
        {
            if (string.IsNullOrEmpty(AppName))
            {
                hata = "Uygulama adı (AppName) belirtilmemiş!";
                return false;
            }
            return true;
        }
    }
}
