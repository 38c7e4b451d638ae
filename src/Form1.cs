using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace KatalogElektronika
{
    /// <summary>
    /// Okno główne programu.
    /// </summary>
    public partial class Form1 : Form
    {
        Konfiguracja konf = new Konfiguracja();

        public Form1()
        {
            InitializeComponent();
        }

        #region Metody

        /// <summary>
        /// Start programu: baza, konfiguracja, aktualizacja bazy i automatyczna kopia bazy.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            utworzBaze();
            konf.wczytajKonfiguracje();
            konf.aktualizujBaze();
            if (Convert.ToBoolean(konf.kopiaBAZY)) konf.KopiaBazy(true);
        }

        /// <summary>
        /// Tworzy bazę kebaza.sdf ze schematu kebaza.sql, gdy jej brak (nowa baza nie ma tabel).
        /// </summary>
        public static void utworzBaze()
        {
            Konfiguracja konf = new Konfiguracja();
            SqlCeConnection conn = konf.polaczBaza();
            if ((int)new SqlCeCommand("SELECT count(*) FROM INFORMATION_SCHEMA.TABLES", conn).ExecuteScalar() == 0)
                new SqlCeCommand(File.ReadAllText(Application.StartupPath + "\\kebaza.sql"), conn).ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// Blokuje lub odblokowuje okno główne.
        /// </summary>
        /// <param name="stan">True - okno dostępne</param>
        public void oknoGlowne(bool stan)
        {
            this.Enabled = stan;
        }

        private void importElementyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new importBazy("Elementy").Show();
        }

        private void importProjektyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new importBazy("Projekty").Show();
        }

        private void importElementyProjektowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new importBazy("ElementyProjektow").Show();
        }

        private void raportStanZerowyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Okno główne jest zablokowane do zamknięcia raportu.
            oknoGlowne(false);
            new raportStanZerowy(this).Show();
        }

        private void generatorZnakowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new generatorZnakow().Show();
        }

        #endregion
    }
}
