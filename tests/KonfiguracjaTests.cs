/*
 * Checks Konfiguracja's settings file, saved grid and window layout, database backups and small
 * helpers. Settings are compared through a fixed list, so a save followed by a fresh read is
 * checked in one assertion.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace KatalogElektronika.Tests
{
    public class KonfiguracjaTests : TestBazy
    {
        /// <summary>
        /// Seventeen settings in a fixed order, matched by the default list below.
        /// </summary>
        static string[] Ustawienia(Konfiguracja k)
        {
            return new[] { k.kategoriaGRID, k.typGRID, k.obudowaGRID, k.wartoscGRID, k.elementGRID, k.iloscGRID, k.jednostkaGRID, k.cenaGRID, k.lokalizacjaGRID, k.dokumentacjaGRID,
                k.stanMinGRID, k.zamiennikGRID, k.wstatusGRID, k.komentarzGRID, k.kopiaBAZY, k.PamietajOkno, k.katalogDOMOWY };
        }

        [Fact]
        public void KonfiguracjaZapisIOdczyt()
        {
            konf.kategoriaGRID = "false";
            konf.cenaGRID = "true";
            konf.lpGRID = "true";
            konf.kopiaBAZY = "false";
            konf.kopiaCZASOWA = "true";
            konf.kopiaMIN = "15";
            konf.kopiaDNI = "3";
            konf.PamietajWyszukiwarka = "true";
            konf.PamietajOkno = "false";
            // Several values differ from the defaults, such as kategoriaGRID false and cenaGRID
            // true, so a fresh Konfiguracja reading the same file shows they were stored.
            Assert.True(konf.zapiszKonfiguracje());

            Konfiguracja k = new Konfiguracja();
            Assert.True(k.wczytajKonfiguracje());
            Assert.Equal(Ustawienia(konf), Ustawienia(k));
            Assert.Equal(new[] { "true", "true", "15", "3", "true" }, new[] { k.lpGRID, k.kopiaCZASOWA, k.kopiaMIN, k.kopiaDNI, k.PamietajWyszukiwarka });
        }

        [Fact]
        public void KonfiguracjaDomyslnaBezPlikuIPrzyUszkodzonejLiscie()
        {
            string dokumenty = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Defaults in Ustawienia order: cenaGRID and the four from stanMinGRID to
            // komentarzGRID are false, and katalogDOMOWY is the Personal folder.
            string[] domyslne = { "true", "true", "true", "true", "true", "true", "true", "false", "true", "true", "false", "false", "false", "false", "true", "true", dokumenty };
            File.Delete(konf.ConfigFile);
            Konfiguracja k = new Konfiguracja();
            Assert.True(k.wczytajKonfiguracje());
            Assert.Equal(domyslne, Ustawienia(k));

            // A file whose list holds only kategoriaGrid still yields every default, even
            // kategoriaGRID true. Its KatalogDomowy value 'brak' gives way to the Personal folder.
            File.WriteAllText(konf.ConfigFile, "<KatalogElektronika><LISTA><kategoriaGrid>false</kategoriaGrid></LISTA><PLIKI><KatalogDomowy>brak</KatalogDomowy></PLIKI></KatalogElektronika>");
            k = new Konfiguracja();
            Assert.True(k.wczytajKonfiguracje());
            Assert.Equal(domyslne, Ustawienia(k));
        }

        [Fact]
        public void WygladGridaIOknaWraca()
        {
            Form f = new Form();
            DataGridView dg = new DataGridView();
            foreach (string n in new[] { "a", "b", "c" }) dg.Columns.Add(n, n);
            f.Controls.Add(dg);
            f.Show();
            dg.Columns["b"].DisplayIndex = 0;
            dg.Columns["a"].Width = 120;
            // With b moved first and a widened, the text reads 'a1:120,b0:100,c2:100', since new
            // columns are 100 wide.
            string uklad = string.Join(",", dg.Columns.Cast<DataGridViewColumn>().Select(k => k.Name + k.DisplayIndex + ":" + k.Width));
            // Saves the layout under 'Test' with a 500 × 400 Normal window at 30, 40.
            konf.zapiszWygladDataGrid(dg, "Test", "Normal", true, 500, 400, "Normal", 30, 40);

            Form f2 = new Form();
            DataGridView dg2 = new DataGridView();
            foreach (string n in new[] { "a", "b", "c" }) dg2.Columns.Add(n, n);
            f2.Controls.Add(dg2);
            f2.Show();
            // The stan given here is replaced by the one that the _OSO file holds.
            konf.wczytajWygladDataGrid(dg2, "Test", "Maximized", true, f2);
            Assert.Equal(uklad, string.Join(",", dg2.Columns.Cast<DataGridViewColumn>().Select(k => k.Name + k.DisplayIndex + ":" + k.Width)));
            Assert.Equal(new Size(500, 400), f2.Size);
            Assert.Equal(new Point(30, 40), f2.DesktopLocation);

            // When the layout is saved as Maximized, the stored state wins over the Normal passed
            // in, even on a form that was never shown.
            konf.zapiszWygladDataGrid(dg, "Test", "Maximized", true, 0, 0, "Maximized");
            Form f3 = new Form();
            konf.wczytajWygladDataGrid(dg2, "Test", "Normal", true, f3);
            Assert.Equal(FormWindowState.Maximized, f3.WindowState);
        }

        [Fact]
        public void KopiaBazyKopiujeEksportujeIUsuwaStare()
        {
            string kopie = katalog + "/KatalogElektronika/kopiaBaz/";
            // With false no backup is made, so the backup folder is not even created.
            konf.KopiaBazy(false);
            Assert.False(Directory.Exists(kopie));
            Directory.CreateDirectory(kopie);
            foreach (string plik in new[] { "stara.xml", "nowa.xml" }) File.WriteAllText(kopie + plik, "");
            // Mono on Linux takes a file's creation time from its last write when that is older.
            File.SetCreationTime(kopie + "stara.xml", DateTime.Now.AddDays(-8));
            // stara.xml, at 8 days old, is expected to be removed, and nowa.xml, at 6 days, kept.
            File.SetLastWriteTime(kopie + "stara.xml", DateTime.Now.AddDays(-8));
            File.SetLastWriteTime(kopie + "nowa.xml", DateTime.Now.AddDays(-6));

            // A second backup in the same second is skipped without a message.
            bool komunikat = false;
            var odpowiedz = Odpowiedz("OK", f => komunikat = true);
            while (DateTime.Now.Millisecond > 500) Thread.Sleep(10);
            konf.KopiaBazy(true);
            konf.KopiaBazy(true);
            odpowiedz.Dispose();
            Assert.False(komunikat);

            // Sorting by the part before '_' puts the kebaza copy at index 3. Each backup name
            // appears once, so the second call added nothing.
            string[] pliki = Directory.GetFiles(kopie).Select(Path.GetFileName).OrderBy(p => p.Split('_')[0]).ToArray();
            Assert.Equal(new[] { "BazaElementow", "BazaElementyProjektow", "BazaProjektow", "kebaza", "nowa.xml" }, pliki.Select(p => p.Split('_')[0]));
            Assert.Equal(File.ReadAllBytes(Application.StartupPath + "/kebaza.sdf"), File.ReadAllBytes(kopie + pliki[3]));
        }

        [Fact]
        public void Pomocnicze()
        {
            // The round trip keeps ASCII text, while ź, ó and ł each come back as '?'.
            Assert.Equal("S2F0YWxvZw==", konf.EncodeTo64("Katalog"));
            Assert.Equal("Katalog", konf.DecodeFrom64("S2F0YWxvZw=="));
            Assert.Equal("?r?d?o", konf.DecodeFrom64(konf.EncodeTo64("źródło")));

            string dzien = DateTime.Now.DayOfYear.ToString();
            Assert.Equal(dzien, konf.aktualnyDzien());
            // Each time string begins with the day of the year, followed by the digit counts that
            // the patterns allow.
            Assert.Matches("^" + dzien + @"\d{1,2}$", konf.aktualnaGodzina());
            Assert.Matches("^" + dzien + @"\d{3,6}$", konf.aktualnaData());
            Assert.Matches("^" + dzien + @"\d{3,6}$", konf.aktualnyCzas());
            Assert.Matches("^" + dzien + @"\d{4,9}$", konf.unikalnyNUmer());
            Assert.Matches("^" + DateTime.Today.ToString("dd.MM.yyyy") + @"_\d{1,2}_\d{1,2}_\d{1,2}$", konf.aktualnaDataPelna());

            DataGridView dg = new DataGridView();
            // With no new-row placeholder, exactly the three added rows are numbered.
            dg.AllowUserToAddRows = false;
            dg.Columns.Add("Lp", "Lp");
            dg.Rows.Add(3);
            konf.AutoNumberRowsForGridView(dg, "Lp");
            konf.AutoNumberRowsForGridView(dg, "Lp", true);
            // After both calls, the Lp cells and the row headers hold the strings 1 to 3.
            Assert.Equal(new[] { "1", "2", "3" }, dg.Rows.Cast<DataGridViewRow>().Select(w => w.Cells["Lp"].Value));
            Assert.Equal(new[] { "1", "2", "3" }, dg.Rows.Cast<DataGridViewRow>().Select(w => w.HeaderCell.Value));
        }
    }
}
