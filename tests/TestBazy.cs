using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KatalogElektronika.Tests
{
    /// <summary>
    /// Each test starts from a database made from the shipped schema in the program's folder, as
    /// the program makes it, and settings whose home folder is a new temporary folder.
    /// </summary>
    public abstract class TestBazy : IDisposable
    {
        protected string katalog = Path.Combine(Path.GetTempPath(), "ke" + Guid.NewGuid().ToString("N"));
        protected Konfiguracja konf = new Konfiguracja();

        protected TestBazy()
        {
            Directory.CreateDirectory(katalog);
            File.Delete(Application.StartupPath + "/kebaza.sdf");
            File.Delete(konf.ConfigFile);
            Form1.utworzBaze();
            konf.wczytajKonfiguracje();
            konf.katalogDOMOWY = katalog;
            konf.kopiaDNI = "7";
            konf.zapiszKonfiguracje();
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            Directory.Delete(katalog, true);
        }

        protected object Wartosc(string sql, params object[] parametry)
        {
            SqlCeConnection conn = konf.polaczBaza();
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            for (int i = 0; i < parametry.Length; i++) cmd.Parameters.Add(new SqlCeParameter("@p" + i, parametry[i]));
            object wynik = cmd.ExecuteScalar();
            conn.Close();
            return wynik;
        }

        protected void Dodaj(string tabela, string kolumny, params object[] wartosci)
        {
            Wartosc("INSERT INTO " + tabela + " (" + kolumny + ") VALUES (" + string.Join(",", wartosci.Select((w, i) => "@p" + i)) + ")", wartosci);
        }

        /// <summary>
        /// Answers the next modal window (a dialog or a message box): fills it, then, unless that
        /// closed it, clicks the button with the given text, as a user would.
        /// </summary>
        protected static Timer Odpowiedz(string przycisk, Action<Form> wypelnij = null)
        {
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                Form okno = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (okno == null) return;
                t.Dispose();
                if (wypelnij != null) wypelnij(okno);
                if (okno.DialogResult == DialogResult.None) Kontrolka<Button>(okno, przycisk).PerformClick();
            };
            t.Start();
            return t;
        }

        protected static T Kontrolka<T>(Control c, string tekst) where T : Control
        {
            foreach (Control d in c.Controls)
            {
                T t = d as T != null && (tekst == null || d.Text == tekst) ? (T)d : Kontrolka<T>(d, tekst);
                if (t != null) return t;
            }
            return null;
        }

        /// <summary>
        /// Opens the zero-stock report as the main window's menu does.
        /// </summary>
        protected static raportStanZerowy Raport()
        {
            raportStanZerowy raport = new raportStanZerowy(new Form1());
            raport.Show();
            return raport;
        }

        protected static ToolStripMenuItem Menu(Form f, params string[] sciezka)
        {
            ToolStripItemCollection pozycje = f.MainMenuStrip.Items;
            ToolStripMenuItem m = null;
            foreach (string s in sciezka)
            {
                m = pozycje.OfType<ToolStripMenuItem>().Single(p => p.Text == s);
                pozycje = m.DropDownItems;
            }
            return m;
        }
    }
}
