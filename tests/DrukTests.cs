/*
 * Prints a raportStanZerowy report through its Opcje, Drukuj menu item and reads the new PDF in
 * the Personal folder's PDF directory with pdfinfo and pdftotext. Cancelling the print dialog must
 * produce no new file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace KatalogElektronika.Tests
{
    public class DrukTests : TestBazy
    {
        static string katalogPdf = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/PDF";

        static string[] Pdfy()
        {
            // An absent folder counts as no files, so the before-and-after comparison still works.
            return Directory.Exists(katalogPdf) ? Directory.GetFiles(katalogPdf, "*.pdf") : new string[0];
        }

        static string Program(string nazwa, string argumenty)
        {
            Process p = Process.Start(new ProcessStartInfo(nazwa, argumenty) { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is read to the end before waiting, so a full pipe cannot stall the child
            // process.
            string wynik = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return wynik;
        }

        raportStanZerowy RaportZElementami(int elementy)
        {
            // Two-digit names keep each Contains check unique: 'Element1' would also match
            // 'Element10'.
            for (int i = 0; i < elementy; i++) Dodaj("elementy", "nazwa, kategoria_nazwa, typ_nazwa, obudowa, wartosc, ilosc, status", "Element" + i.ToString("00"), "Rezystory", "SMD", "0805", i + "k", 0, 1);
            return Raport();
        }

        [Fact]
        public void DrukujWypisujeNaglowkiIWszystkieWierszeNaDwochStronach()
        {
            raportStanZerowy raport = RaportZElementami(70);
            string[] przed = Pdfy();
            Odpowiedz("OK");
            Menu(raport, "Opcje", "Drukuj").PerformClick();

            string pdf = null;
            // Polls up to 300 × 100 ms = 30 s for a new PDF that pdfinfo can already read, since
            // the file can exist before it is complete.
            for (int i = 0; i < 300 && pdf == null; i++)
            {
                Thread.Sleep(100);
                pdf = Pdfy().Except(przed).FirstOrDefault(p => Program("pdfinfo", "\"" + p + "\"").Contains("Pages:"));
            }
            Assert.NotNull(pdf);
            Assert.Contains("Pages:           2", Program("pdfinfo", "\"" + pdf + "\""));
            // The PDF keeps Polish letters in a font without text mapping, so "Wartość" is checked as "Warto".
            string tekst = Program("pdftotext", "-raw \"" + pdf + "\" -");
            foreach (string strona in tekst.Split('\f').Take(2))
                Assert.Contains("Kategoria Typ Element Obudowa Warto", strona);
            for (int i = 0; i < 70; i++) Assert.Contains("Element" + i.ToString("00"), tekst);
        }

        [Fact]
        public void AnulujNieDrukuje()
        {
            raportStanZerowy raport = RaportZElementami(1);
            string[] przed = Pdfy();
            Odpowiedz("Cancel");
            Menu(raport, "Opcje", "Drukuj").PerformClick();
            // Waits 3 s so that a print that did start would have time to write its file.
            Thread.Sleep(3000);
            Assert.Empty(Pdfy().Except(przed));
        }
    }
}
