/*
 * Sunucu starts the stubs' SqlServer program once for the test collection and deletes its folder
 * when the collection ends. Temel gives each test its own current folder and database on that
 * server, and supplies helpers that write Settings.cfg, build a connected clsMain, run
 * parameterised SQL, open frmOrtakParametreler, find its row editors, press keys and answer
 * message boxes. Tests run one at a time because they change the process-wide current folder and
 * share one server process.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using NaraMaxx_Lib.Controller;
using NaraMaxx_Lib.Utils;
using QuasaLix.Controller;
using QuasaLix.View;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuasaLix.Tests
{
    /// <summary>
    /// The SQL Server stand-in, started once for the run on a free loopback port, with its data in
    /// a temporary folder.
    /// </summary>
    public sealed class Sunucu : IDisposable
    {
        public const string Kullanici = "sa";
        public const string Parola = "Quasa.123";

        public readonly string Klasor = Path.Combine(Path.GetTempPath(), "quasalix-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        private readonly Process process;

        public Sunucu()
        {
            // Port 0 lets the system pick a free port; the listener is then stopped so that the
            // server process can bind that port itself.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            // Goes up four levels from the test output folder to the repository root and into the
            // SqlServer build of the same configuration: for .../tests/bin/Debug/net10.0 the
            // configuration folder is Debug.
            string dll = Path.Combine(bin, "..", "..", "..", "..", "stubs", "SqlServer", "bin", Path.GetFileName(Path.GetDirectoryName(bin)), "net10.0", "SqlServer.dll");
            // Arguments go in the order the server's Main reads them: port, data folder, user and
            // password; the data folder is Klasor/veri, next to the test folders.
            process = Process.Start(new ProcessStartInfo("dotnet", string.Format("\"{0}\" {1} \"{2}\" {3} {4}", dll, Port, Path.Combine(Klasor, "veri"), Kullanici, Parola))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the server prints its first line, which it writes only after its
            // listener has started, so the first connection doesn't race the startup.
            process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // Waiting for the exit lets the server release its SQLite files before
            // Directory.Delete removes the whole folder, including every test's folder.
            process.Kill();
            process.WaitForExit();
            Directory.Delete(Klasor, true);
        }
    }

    [CollectionDefinition("Sunucu")]
    public class SunucuKoleksiyonu : ICollectionFixture<Sunucu>
    {
    }

    /// <summary>
    /// Each test works in a folder of its own, the current folder, with a database of its own.
    /// </summary>
    [Collection("Sunucu")]
    public abstract class Temel : IDisposable
    {
        protected readonly Sunucu sunucu;
        /// <summary>
        /// The leading letter makes the name start with a letter even when the GUID starts with a
        /// digit; the same name is used for the database and the test's folder.
        /// </summary>
        protected readonly string strDbName = "T" + Guid.NewGuid().ToString("N");
        private readonly string eskiKlasor = Environment.CurrentDirectory;

        protected Temel(Sunucu sunucu)
        {
            this.sunucu = sunucu;
            // Settings.cfg and Lisans.lic are read relative to the current folder, so each test's
            // files stay apart.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(sunucu.Klasor, strDbName)).FullName;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = eskiKlasor;
        }

        protected string strServerName
        {
            get { return "127.0.0.1," + sunucu.Port; }
        }

        protected void AyarYaz()
        {
            // Writes the keys that LodSettings reads from [Database]; call this before Hazirla,
            // which reads the file from the current folder.
            File.WriteAllText("Settings.cfg", "[Database]\nServerName = " + strServerName + "\nDBName = " + strDbName + "\nUserName = " + Sunucu.Kullanici + "\nPassword = " + Sunucu.Parola + "\n");
        }

        /// <summary>
        /// The steps of clsMain.Init behind the licence, in Init's order, on the real classes.
        /// </summary>
        protected static clsMain Hazirla()
        {
            clsMain cMain = new clsMain();
            cMain.clsSettings = new clsSettings();
            Assert.Equal("", cMain.clsSettings.LodSettings());
            cMain.ServerName = cMain.clsSettings.ServerName;
            cMain.DbName = cMain.clsSettings.DBName;
            cMain.cSettings = new cSettings();
            cMain.cParams = new clsParams();
            cMain.cDatabase = new clsDataBase();
            Assert.Equal("", cMain.cDatabase.Connect(cMain.clsSettings.ServerName, cMain.clsSettings.DBName, cMain.clsSettings.UserName, cMain.clsSettings.Password, clsDataBase.ConnectionType.CUSTOM_QUERY, "NARAMAXX"));
            Assert.True(cMain.TablolariOlustur());
            cMain.cOrtakParams = new clsOrtakParametreler();
            cMain.cOrtakParams.Init();
            // OrtakYetkiYukle is private and is called by reflection, so renaming it fails here
            // only at run time, with a null reference from GetMethod.
            typeof(clsMain).GetMethod("OrtakYetkiYukle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cMain, null);
            cMain.clsTables = cMain.cSettings.clsTables;
            // The firm number is left-padded to three characters, e.g. "1" becomes "001"; a longer
            // value is kept as it is.
            cMain.clsTables = new clsTables(cMain.cOrtakParams.MidaVik_Sistem_Parametreleri_MidaVik_Firm_No.PadLeft(3, '0'));
            cMain.GetSqlConnection = cMain.cDatabase.ConnectionString;
            cMain.cSettings.AppName = cMain.AppName;
            string hata = "";
            // Init fails while AppName is empty, which is why AppName is copied in just before
            // this call.
            Assert.True(cMain.cSettings.Init("", ref hata));
            return cMain;
        }

        /// <summary>
        /// Runs a statement with its values as parameters: @p0, @p1, ...
        /// </summary>
        protected static void Calistir(clsMain cMain, string strSorgu, params object[] degerler)
        {
            // Each call opens its own connection from the saved string; with values, SqlClient
            // sends the command as sp_executesql, and without values as a plain batch.
            using (SqlConnection connection = new SqlConnection(cMain.GetSqlConnection))
            using (SqlCommand command = new SqlCommand(strSorgu, connection))
            {
                for (int i = 0; i < degerler.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, degerler[i]);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        protected static void ParametreYaz(clsMain cMain, int modul, int id, object deger)
        {
            Calistir(cMain, "INSERT INTO N_ETU_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,@p0,@p1,@p2)", modul, id, deger);
        }

        /// <summary>
        /// Creates the ERP's N_USERS table with the given users and opens the screen on cMain.
        /// </summary>
        protected static frmOrtakParametreler Ac(clsMain cMain, params string[] kullanicilar)
        {
            // The count arrives as text, so the table is created only on the first call for this
            // database; later calls only add users.
            if (cMain.cDatabase.ExecuteDataCell("SELECT COUNT(*) FROM sys.objects WHERE name = 'N_USERS'") == "0")
                Calistir(cMain, "CREATE TABLE N_USERS (USERNAME nvarchar(50))");
            foreach (string kullanici in kullanicilar)
                Calistir(cMain, "INSERT INTO N_USERS (USERNAME) VALUES (@p0)", kullanici);
            frmOrtakParametreler frm = new frmOrtakParametreler(cMain);
            frm.Show();
            // Lets queued window messages run before the test looks at the form.
            Application.DoEvents();
            return frm;
        }

        /// <summary>
        /// The editor of the property's row on the screen.
        /// </summary>
        protected static T Editor<T>(Form frm, string strOzellik) where T : Control
        {
            // A property X gives the control named rowX; Single throws if there is no such control
            // or there are several.
            return (T)frm.Controls.Find("row" + strOzellik, true).Single();
        }

        protected static void Tus(Form frm, Keys tus)
        {
            // OnKeyDown is protected, so it is invoked by reflection; this runs the form's KeyDown
            // handling without a real key press, and child controls don't receive it.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { new KeyEventArgs(tus) });
        }

        /// <summary>
        /// Runs eylem and answers the message box it shows with cevap. Returns the box's caption
        /// and text as "caption|text", or null when no box was shown.
        /// </summary>
        protected static string Mesaj(DialogResult cevap, Action eylem)
        {
            string mesaj = null;
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while the message
            // box's modal loop pumps messages.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only a MessageBox implemented as a form whose type is named MessageBoxForm
                    // is found; a box shown any other way leaves mesaj null.
                    foreach (Form kutu in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        mesaj = kutu.Text + "|" + kutu.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kutu);
                        // Setting DialogResult closes the modal box, which lets eylem return.
                        kutu.DialogResult = cevap;
                    }
                };
                timer.Start();
                eylem();
            }
            // If several boxes appeared, only the last one's caption and text are kept.
            return mesaj;
        }
    }
}
