/*
 * Drives three windows through their controls and menus as a user would, against the fresh
 * database and temporary home folder that TestBazy prepares for each test. The character generator
 * is checked for how pixel clicks become per-row numbers. The import window is checked for its
 * exclusive modes, its file dialog and its effect on the project table. The zero-stock report is
 * checked for which rows it lists, their order, and how its column widths survive closing. Modal
 * windows are answered by Odpowiedz, which must be armed before the click that opens them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace KatalogElektronika.Tests
{
    public class OknaTests : TestBazy
    {
        [Fact]
        public void GeneratorPikseleDajaBityDecIHex()
        {
            // Buttons are named btn_column_row. In 5x8 mode column 0 is worth 16 and column 4 is
            // worth 1, so btn_0_0 plus btn_4_0 make row 0 equal 17 (binary 10001), and btn_1_7
            // makes row 7 equal 8.
            generatorZnakow g = new generatorZnakow();
            g.Show();
            ((Button)g.Controls["btn_0_0"]).PerformClick();
            ((Button)g.Controls["btn_4_0"]).PerformClick();
            ((Button)g.Controls["btn_1_7"]).PerformClick();
            Assert.Contains(g.Controls.OfType<Label>(), l => l.Text == "10001");
            Assert.Equal("17, 0, 0, 0, 0, 0, 0, 8", g.Controls["tablica"].Text);
            Assert.Equal("0x11, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x08", g.Controls["tablica2"].Text);
            ((Button)g.Controls["btn_4_0"]).PerformClick();
            // A second click on the same pixel clears it, so row 0 drops from 17 to 16.
            Assert.Equal("16, 0, 0, 0, 0, 0, 0, 8", g.Controls["tablica"].Text);

            ((CheckBox)g.Controls["znak5x7"]).Checked = true;
            // The two size boxes exclude each other. Switching size clears the grid and rebuilds
            // it as 5 by 7 buttons tagged "0" for off, with seven row values.
            Assert.False(((CheckBox)g.Controls["znak5x8"]).Checked);
            Assert.Equal("0, 0, 0, 0, 0, 0, 0", g.Controls["tablica"].Text);
            Button[] piksele = g.Controls.OfType<Button>().Where(b => b.Name.StartsWith("btn_")).ToArray();
            Assert.Equal(35, piksele.Length);
            Assert.All(piksele, b => Assert.Equal("0", b.Tag));
            ((Button)g.Controls["btn_2_6"]).PerformClick();
            // Column 2 is worth 4, so btn_2_6 sets row 6, the last of seven values, to 4.
            Assert.Equal("0, 0, 0, 0, 0, 0, 4", g.Controls["tablica"].Text);
            Assert.Equal("0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x04", g.Controls["tablica2"].Text);
        }

        [Fact]
        public void ImportOknemJednymTrybemZPlikuWybranegoWEksportBaz()
        {
            // A single project row is exported to XML, so the import file holds exactly one row.
            Dodaj("projekt", "nazwa, aktywny, zakonczony, braki, wartosc", "Zegar", false, false, 0, 1.5);
            konf.bazaEksportProjekt("xml", false);
            string plik = Directory.GetFiles(katalog + "/KatalogElektronika/EksportBaz")[0];
            importBazy okno = new importBazy("Projekty");
            okno.Show();
            CheckBox aktualizuj = (CheckBox)okno.Controls["aktualizuj"];
            aktualizuj.Checked = true;
            ((CheckBox)okno.Controls["dodaj"]).Checked = true;
            // The import modes are exclusive, so checking dodaj unchecks aktualizuj.
            Assert.False(aktualizuj.Checked);

            string katalogDialogu = null;
            Action<Form> wybierz = f =>
            {
                // The dialog's folder box names the folder it opened in. The handler picks the
                // exported file only when that folder is EksportBaz and cancels otherwise, so a
                // wrong starting folder fails the assertions instead of importing.
                katalogDialogu = f.Controls.Cast<Control>().Single(c => c.GetType().Name == "DirComboBox").Text;
                if (katalogDialogu == "EksportBaz") f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.GetFileName(plik);
                Kontrolka<Button>(f, katalogDialogu == "EksportBaz" ? "Open" : "Cancel").PerformClick();
            };
            // The responder is armed before the click, because the click blocks inside the modal
            // dialog until the timer answers it.
            Odpowiedz("Open", wybierz);
            ((Button)okno.Controls["wybierz"]).PerformClick();
            Assert.Equal("EksportBaz", katalogDialogu);
            Assert.Equal(Path.GetFileName(plik), okno.Controls["wybranyPlik"].Text);

            // Cancelling a second choice drops the first one.
            Odpowiedz("Cancel", f => Kontrolka<Button>(f, "Cancel").PerformClick());
            ((Button)okno.Controls["wybierz"]).PerformClick();
            // An empty choice also disables the import button until a file is chosen again.
            Assert.Equal("", okno.Controls["wybranyPlik"].Text);
            Assert.False(okno.Controls["importuj"].Enabled);
            Odpowiedz("Open", wybierz);
            ((Button)okno.Controls["wybierz"]).PerformClick();

            // Answers the import's confirmation message box.
            Odpowiedz("Yes");
            ((Button)okno.Controls["importuj"]).PerformClick();
            // In add mode the exported row is inserted beside the existing one, giving 2, and the
            // window then disposes itself.
            Assert.Equal(2, Wartosc("SELECT count(*) FROM projekt"));
            Assert.True(okno.IsDisposed);

            // A mode checked and unchecked again leaves none, and the import writes nothing.
            okno = new importBazy("Projekty");
            okno.Show();
            ((CheckBox)okno.Controls["wyczysc"]).Checked = true;
            ((CheckBox)okno.Controls["wyczysc"]).Checked = false;
            Odpowiedz("Open", wybierz);
            ((Button)okno.Controls["wybierz"]).PerformClick();
            Odpowiedz("Yes");
            ((Button)okno.Controls["importuj"]).PerformClick();
            Assert.Equal(2, Wartosc("SELECT count(*) FROM projekt"));

            // Adding is not offered for project elements.
            Assert.False(new importBazy("ElementyProjektow").Controls["dodaj"].Enabled);
        }

        [Fact]
        public void RaportTylkoElementyBezStanuWKolejnosci()
        {
            // With no zero-stock rows, the report shows its message and disables printing.
            raportStanZerowy raport = Raport();
            Assert.True(raport.Controls["komunikat"].Visible);
            Assert.False(Menu(raport, "Opcje", "Drukuj").Enabled);
            raport.Close();

            // R1 has positive stock and must be left out, while R9 at -1 and the two rows at 0 are
            // listed.
            Dodaj("elementy", "kategoria_nazwa, typ_nazwa, nazwa, obudowa, wartosc, ilosc", "B", "T", "R2", "0805", "1k", 0);
            Dodaj("elementy", "kategoria_nazwa, typ_nazwa, nazwa, obudowa, wartosc, ilosc", "A", "T", "R9", "0805", "2k", -1);
            Dodaj("elementy", "kategoria_nazwa, typ_nazwa, nazwa, obudowa, wartosc, ilosc", "A", "T", "R1", "0805", "3k", 5);
            Dodaj("elementy", "kategoria_nazwa, typ_nazwa, nazwa, obudowa, wartosc, ilosc", "A", "S", "R3", "0603", "4k", 0);
            raport = Raport();
            DataGridView dg = (DataGridView)raport.Controls["dataGridView1"];
            Assert.False(raport.Controls["komunikat"].Visible);
            Assert.Equal(new[] { "Kategoria", "Typ", "Element", "Obudowa", "Wartość", "Aktualny Stan" }, dg.Columns.Cast<DataGridViewColumn>().Select(k => k.HeaderText));
            // Rows are ordered by category, then type (A|S, then A|T, then B|T), regardless of
            // insertion order.
            Assert.Equal(new[] { "A|S|R3|0603|4k|0", "A|T|R9|0805|2k|-1", "B|T|R2|0805|1k|0" },
                dg.Rows.Cast<DataGridViewRow>().Select(w => string.Join("|", w.Cells.Cast<DataGridViewCell>().Select(c => c.Value))));
        }

        [Fact]
        public void UkladRaportuZapisanyPrzyZamknieciuWracaPrzyOtwarciu()
        {
            Dodaj("elementy", "nazwa, ilosc", "R1", 0);
            raportStanZerowy raport = Raport();
            ((DataGridView)raport.Controls["dataGridView1"]).Columns["Element"].Width = 300;
            // Closing saves the column layout to a file in the home folder, and the next report
            // reads it back.
            raport.Close();

            raport = Raport();
            Assert.Equal(300, ((DataGridView)raport.Controls["dataGridView1"]).Columns["Element"].Width);
            raport.Close();

            // A saved column that the report no longer has is passed over.
            string uklad = katalog + "/KatalogElektronika/RaportStanZero_Normal.xml";
            // A saved column the grid lacks must not stop the remaining widths from being applied.
            File.WriteAllText(uklad, File.ReadAllText(uklad).Replace(">Kategoria<", ">Cena<"));
            raport = Raport();
            Assert.Equal(300, ((DataGridView)raport.Controls["dataGridView1"]).Columns["Element"].Width);
        }
    }
}
