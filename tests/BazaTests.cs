/*
 * Checks Konfiguracja's database work on the test database from TestBazy: export and import in
 * three modes, project line pricing, element and project counts, and restoring tables through
 * aktualizujBaze. Results are read back as one '|'-joined string per row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace KatalogElektronika.Tests
{
    public class BazaTests : TestBazy
    {
        /// <summary>
        /// Values become text with the current culture, so 1.5 reads as '1,5' under a comma-decimal
        /// culture, as the expected rows assume. Closing the connection also closes the reader.
        /// </summary>
        List<string> Wiersze(string sql)
        {
            SqlCeConnection conn = konf.polaczBaza();
            SqlCeDataReader dr = new SqlCeCommand(sql, conn).ExecuteReader();
            List<string> wiersze = new List<string>();
            while (dr.Read())
            {
                string w = "";
                // The column count is the number of commas before the first ' FROM ' plus one:
                // 'SELECT nazwa, ilosc FROM x' gives 2, so a row reads 'R1|5|'.
                for (int i = 0; i < sql.Remove(sql.IndexOf(" FROM ")).Split(',').Length; i++) w += dr[i] + "|";
                wiersze.Add(w);
            }
            conn.Close();
            return wiersze;
        }

        /// <summary>
        /// Each case is a table, its column list and two rows in that column order.
        /// </summary>
        public static IEnumerable<object[]> Rodzaje()
        {
            yield return new object[] { "elementy", "nazwa, wartosc, obudowa, typ_nazwa, kategoria_nazwa, jednostka, ilosc, rezerwacja, cena, lokalizacja_nazwa, dokumentacja_link, komentarz",
                new object[] { "R1", "10k", "0805", "SMD", "Rezystory", "szt", 5, 2, 1.5, "A1", "http://r", "zażółć" },
                new object[] { "C1", "100n", "0603", "SMD", "Kondensatory", "szt", 0, 1, 0.25, "A2", "", "" } };
            yield return new object[] { "projekt", "nazwa, opis, aktywny, braki, zakonczony, wartosc",
                new object[] { "Zegar", "opis", false, 2, true, 20.5 },
                new object[] { "Zasilacz", "", false, 0, false, 0.0 } };
            yield return new object[] { "projekt_element", "ide, idp, kategoria, typ, nazwa, wartosc, obudowa, ilosc, cena, cena_jednostkowa, rozliczono, ile_rozliczono",
                new object[] { 1, 1, "Rezystory", "SMD", "R1", "10k", "0805", 4, 6.0, 1.5, true, 4 },
                new object[] { 2, 1, "Kondensatory", "SMD", "C1", "100n", "0603", 2, 0.5, 0.25, false, 0 } };
        }

        [Theory]
        [MemberData(nameof(Rodzaje))]
        public void EksportIImportKazdymTrybem(string tabela, string kolumny, object[] wiersz1, object[] wiersz2)
        {
            // The imports below run in sequence on one exported file, and each mode starts from
            // what the previous one left.
            Dodaj(tabela, kolumny, wiersz1);
            Dodaj(tabela, kolumny, wiersz2);
            string sql = "SELECT " + kolumny + " FROM " + tabela + " ORDER BY id";
            List<string> przed = Wiersze(sql);
            Action<string, string> importuj;
            if (tabela == "elementy") { konf.bazaEksport("xml", false, katalog + "/"); importuj = (p, t) => konf.importujBaze(p, t); }
            else if (tabela == "projekt") { konf.bazaEksportProjekt("xml", false, katalog + "/"); importuj = (p, t) => konf.importujBazeProjektow(p, t); }
            else { konf.bazaEksportProjektElement("xml", false, katalog + "/"); importuj = (p, t) => konf.importujBazeElementowProjektu(p, t); }
            // The first Baza*.xml file in katalog is taken as the export.
            string plik = Directory.GetFiles(katalog, "Baza*.xml")[0];

            // Renaming every row lets the aktualizuj import show that it restores each nazwa
            // without adding rows.
            Wartosc("UPDATE " + tabela + " SET nazwa = @p0", "zmieniona");
            importuj(plik, "aktualizuj");
            Assert.Equal(przed, Wiersze(sql));

            importuj(plik, "dodaj");
            Assert.Equal(new[] { przed[0], przed[1], przed[0], przed[1] }, Wiersze(sql));

            // From the four rows that dodaj left, wyczysc must return exactly the two in the file.
            importuj(plik, "wyczysc");
            Assert.Equal(przed, Wiersze(sql));
        }

        [Fact]
        public void DodajDoProjektuWyceniaLinieIProjekt()
        {
            // R1 costs 1.5 per unit and the project is worth 20.0. Its one settled line, for
            // another element, makes the project settled.
            Dodaj("elementy", "nazwa, kategoria_nazwa, typ_nazwa, wartosc, obudowa, ilosc, cena, status", "R1", "Rezystory", "SMD", "10k", "0805", 10, 1.5, 1);
            Dodaj("projekt", "nazwa, aktywny, zakonczony, wartosc", "Zegar", true, false, 20.0);
            Dodaj("projekt_element", "ide, idp, ilosc, cena, cena_jednostkowa, rozliczono, ile_rozliczono", 9, 1, 1, 1.0, 1.0, true, 1);
            Assert.True(konf.czyProjektRozliczony(1));

            // Adding 2 units gives a new unsettled line priced 2 × 1.5 = 3. That raises the
            // project to 23 and makes it unsettled.
            konf.dodajDoProjektu(1, 1, 2);
            Assert.Equal(new List<string> { "R1|Rezystory|SMD|10k|0805|2|3|1,5|False|0|" },
                Wiersze("SELECT nazwa, kategoria, typ, wartosc, obudowa, ilosc, cena, cena_jednostkowa, rozliczono, ile_rozliczono FROM projekt_element WHERE ide = 1"));
            Assert.Equal(23.0, Wartosc("SELECT wartosc FROM projekt WHERE id = 1"));
            Assert.False(konf.czyProjektRozliczony(1));

            Wartosc("UPDATE projekt_element SET rozliczono = @p0", true);
            // Adding 3 more units grows the same line to 5 units at 7.5 and clears its settled
            // flag. The project gains 4.5, giving 27.5.
            konf.dodajDoProjektu(1, 1, 3);
            Assert.Equal(new List<string> { "5|7,5|1,5|False|" }, Wiersze("SELECT ilosc, cena, cena_jednostkowa, rozliczono FROM projekt_element WHERE ide = 1"));
            Assert.Equal(27.5, Wartosc("SELECT wartosc FROM projekt WHERE id = 1"));
            Assert.Equal(2, konf.iloscElementowProjektu(1));
            Assert.Equal(2, konf.iloscElementowProjekt(1));
            Assert.Equal(0, konf.iloscElementowProjekt(2));
        }

        [Fact]
        public void AktywnyProjektTylkoAktywnyINiezakonczony()
        {
            // Only a project that is both active and unfinished counts. The finished one and the
            // inactive one leave -1, and the third project gives id 3.
            Assert.Equal(-1, konf.aktywnyProjekt());
            Dodaj("projekt", "nazwa, aktywny, zakonczony", "Stary", true, true);
            Dodaj("projekt", "nazwa, aktywny, zakonczony", "Uspiony", false, false);
            Assert.Equal(-1, konf.aktywnyProjekt());
            Dodaj("projekt", "nazwa, aktywny, zakonczony", "Zegar", true, false);
            Assert.Equal(3, konf.aktywnyProjekt());
            Assert.Equal("Zegar", konf.nazwaProjektu);
        }

        [Fact]
        public void IloscElementowLiczyTylkoStatusJeden()
        {
            // Only rows with status 1 count: 2 elements and 3 + 4 = 7 units. R3, with status 0, is
            // left out.
            Assert.Equal(0, konf.iloscElementow());
            Assert.Equal(0, konf.IloscSztukElementow);
            Dodaj("elementy", "nazwa, ilosc, status", "R1", 3, 1);
            Dodaj("elementy", "nazwa, ilosc, status", "R2", 4, 1);
            Dodaj("elementy", "nazwa, ilosc, status", "R3", 50, 0);
            Assert.Equal(2, konf.iloscElementow());
            Assert.Equal(7, konf.IloscSztukElementow);
        }

        [Fact]
        public void AktualizujBazeNaSchemacieNicNieZmienia()
        {
            // Identical CREATE statements show that aktualizujBaze changes nothing on a database
            // built from the schema.
            string sql = "SELECT sql FROM sqlite_master ORDER BY name";
            List<string> przed = Wiersze(sql);
            konf.aktualizujBaze();
            Assert.Equal(przed, Wiersze(sql));
        }

        [Fact]
        public void AktualizujBazeBezTabeliEagleTworzyEagleIProjektPliki()
        {
            // The columns and their declared types, as the shipped schema has them.
            string sql = "SELECT m.name, p.name, p.type FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.name IN ('eagle', 'projekt_pliki') ORDER BY m.name, p.cid";
            List<string> schemat = Wiersze(sql);
            Wartosc("DROP TABLE eagle");
            Wartosc("DROP TABLE projekt_pliki");
            bool komunikat = false;
            // Recreating the tables must show a message, and answering OK sets komunikat.
            Odpowiedz("OK", f => komunikat = true);
            konf.aktualizujBaze();
            Assert.True(komunikat);
            // Nine rows across both tables ensure the comparison is not between two empty lists.
            Assert.Equal(9, schemat.Count);
            Assert.Equal(schemat, Wiersze(sql));
        }

        [Fact]
        public void WersjaBezClickOnce()
        {
            // Outside a ClickOnce install no update is reported and the version text ends with a
            // space. AktualizujProgram must return without throwing.
            Assert.False(konf.czyJestNowaWersja());
            Assert.Equal("Aktualna wersja programu: " + Application.ProductVersion + " ", konf.WersjaProgramu);
            konf.AktualizujProgram();
        }
    }
}
