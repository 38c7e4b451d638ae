/*
 * Starts the main window with no database file and checks that startup creates five tables and
 * writes four files into kopiaBaz, one of them a kebaza_*.sdf backup. It then opens each menu
 * window. The generator and the three import windows open beside the main window, which stays
 * enabled, while the zero-stock report disables the main window until the report is closed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace KatalogElektronika.Tests
{
    public class StartTests : TestBazy
    {
        [Fact]
        public void StartTworzyBazeRobiKopieIOtwieraOknaZMenu()
        {
            File.Delete(Application.StartupPath + "/kebaza.sdf");
            Form1 f = new Form1();
            f.Show();

            Assert.Equal(5, Wartosc("SELECT count(*) FROM sqlite_master WHERE type = 'table'"));
            string[] kopie = Directory.GetFiles(katalog + "/KatalogElektronika/kopiaBaz").Select(Path.GetFileName).ToArray();
            Assert.Equal(4, kopie.Length);
            Assert.Contains(kopie, k => k.StartsWith("kebaza_") && k.EndsWith(".sdf"));

            Menu(f, "Narzędzia", "Generator znaków HD44780").PerformClick();
            Menu(f, "Baza danych", "Import bazy - elementy").PerformClick();
            Menu(f, "Baza danych", "Import bazy - projekty").PerformClick();
            Menu(f, "Baza danych", "Import bazy - elementy projektów").PerformClick();
            Assert.Single(Application.OpenForms.OfType<generatorZnakow>());
            // Each import menu item opens its own window, one per table.
            Assert.Equal(3, Application.OpenForms.OfType<importBazy>().Count());
            Assert.True(f.Enabled);

            Menu(f, "Raporty", "Raport - stan zerowy").PerformClick();
            raportStanZerowy raport = Application.OpenForms.OfType<raportStanZerowy>().Single();
            Assert.False(f.Enabled);
            raport.Close();
            Assert.True(f.Enabled);
        }
    }
}
