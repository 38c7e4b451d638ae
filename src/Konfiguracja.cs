/*
 * Keeps the program's settings in memory and on disk, and also does most of the work against the
 * local SQL Server Compact file kebaza.sdf. Settings are strings: grid column flags, backup
 * options, window and search memory, and the home folder. wczytajKonfiguracje fills them from
 * KEconfig.xml and zapiszKonfiguracje writes them back. The database methods each open their own
 * connection through polaczBaza and close it before returning. They export and re-import the
 * tables elementy, projekt and projekt_element as XML, count rows, add parts to projects, upgrade
 * the schema and make timed backups. The export, backup and grid-layout methods call
 * wczytajKonfiguracje first and then overwrite the shared public field sciezkaAplikacji, so that
 * field holds whatever the last such call set.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Drawing;
using System.Deployment.Application;
using System.Linq;

namespace KatalogElektronika
{
    /// <summary>
    /// Settings stay in plain fields until zapiszKonfiguracje is called. Most flags are kept as the
    /// strings "true" or "false" rather than bool, and the XML file stores them the same way.
    /// </summary>
    public class Konfiguracja
    {
        #region Atrybuty

        /// <summary>
        /// Stays null until czyJestNowaWersja runs. After that it holds a ready-to-show message
        /// with the available or current version, not a bare version number.
        /// </summary>
        private string wersjaProgramu = null;

        /// <summary>
        /// Each grid flag is stored in the config file under the LISTA section with a tag of the
        /// same name. Missing files or tags fall back to "true" for the basic columns and "false"
        /// for the optional ones.
        /// </summary>
        private string kategoriaGrid;
        private string typGrid;
        private string obudowaGrid;
        private string wartoscGrid;
        private string elementGrid;
        private string iloscGrid;
        private string jednostkaGrid;
        private string lokalizacjaGrid;
        private string dokumentacjaGrid;
        private string lpGrid;
        /// <summary>
        /// Holds the AutomatycznaKopiaBazy value from the BAZADANYCH section. It defaults to "true"
        /// when the file or that section is missing, and is reset to "false" when a LISTA tag fails
        /// to read.
        /// </summary>
        private string kopiaBazy;
        private string cenaGrid;
        private string nazwaP;
        /// <summary>
        /// Root folder for the KatalogElektronika subfolders (kopiaBaz, EksportBaz and the grid
        /// layout files). A stored value of "brak" is replaced by the user's Personal folder when
        /// the config is loaded.
        /// </summary>
        private string katalogDomowy;
        /// <summary>
        /// Written only by iloscElementow, as the summed ilosc of active rows. It reads 0 before
        /// that method has run.
        /// </summary>
        private int iloscSztukElementow;

        // zmienne konfiguracyjne okien programu
        private string oknoSzerokosc;
        /// <summary>
        /// The window width, height and status fields are read and set only through their
        /// properties; neither zapiszKonfiguracje nor wczytajKonfiguracje stores them.
        /// </summary>
        private string oknoWysokosc;
        private string oknoStatus;
        /// <summary>
        /// Stored in the PAMIETAJSTAN section. When that section is absent, loading sets
        /// pamietajOkno to "true" and pamietajWyszukiwarka to "false".
        /// </summary>
        private string pamietajOkno;
        private string pamietajWyszukiwarka;

        /// <summary>
        /// KopiaCzasowa and KopiaMin round-trip through the BAZADANYCH section as text. KopiaDni in
        /// the same section is parsed as a whole number of days by KopiaBazy when it prunes old
        /// backups.
        /// </summary>
        private string KopiaCzasowa;
        private string KopiaMin;
        private string KopiaDni;
        /// <summary>
        /// Saved and loaded under the tag name stanMinGrid, not StanMin.
        /// </summary>
        private string StanMin;
        private string zamiennikGrid;
        private string wstatusGrid;
        private string komentarzGrid;
        #endregion

        #region Właściwości

        /// <summary>
        /// Read-only: the text is set as a side effect of czyJestNowaWersja.
        /// </summary>
        public string WersjaProgramu
        {
            get { return wersjaProgramu; }
        }

        /// <summary>
        /// Valid only after iloscElementow has run; it is not refreshed on its own.
        /// </summary>
        public int IloscSztukElementow

        {
            get { return iloscSztukElementow; }
        }
        /// <summary>
        /// Właściwości Grida
        /// </summary>

        public string kategoriaGRID
        {
            // Setting these properties changes only memory; the value reaches KEconfig.xml only
            // when zapiszKonfiguracje is called afterwards.
            get { return kategoriaGrid; }
            set { kategoriaGrid = value; }
        }
        public string typGRID
        {
            get { return typGrid; }
            set { typGrid = value; }
        }
        public string obudowaGRID
        {
            get { return obudowaGrid; }
            set { obudowaGrid = value; }
        }
        public string wartoscGRID
        {
            get { return wartoscGrid; }
            set { wartoscGrid = value; }
        }
        public string elementGRID
        {
            get { return elementGrid; }
            set { elementGrid = value; }
        }
        public string iloscGRID
        {
            get { return iloscGrid; }
            set { iloscGrid = value; }
        }

        public string jednostkaGRID
        {
            get { return jednostkaGrid; }
            set { jednostkaGrid = value; }
        }
        public string lokalizacjaGRID
        {
            get { return lokalizacjaGrid; }
            set { lokalizacjaGrid = value; }
        }
        public string dokumentacjaGRID
        {
            get { return dokumentacjaGrid; }
            set { dokumentacjaGrid = value; }
        }
        public string lpGRID
        {
            get { return lpGrid; }
            set { lpGrid = value; }
        }
        public string kopiaBAZY
        {
            get { return kopiaBazy; }
            set { kopiaBazy = value; }
        }
        public string cenaGRID
        {
            get { return cenaGrid; }
            set { cenaGrid = value; }
        }
        /// <summary>
        /// Set by aktywnyProjekt when it finds an active, unfinished project. It keeps its previous
        /// value when none is found.
        /// </summary>
        public string nazwaProjektu
        {
            get { return nazwaP; }
        }
        /// <summary>
        /// The export methods check this for null after reloading the config. A null here makes
        /// them show a message instead of writing a file.
        /// </summary>
        public string katalogDOMOWY
        {
            get { return katalogDomowy; }
            set { katalogDomowy = value; }
        }

        public string kopiaCZASOWA
        {
            get { return KopiaCzasowa; }
            set { KopiaCzasowa = value; }
        }
        public string kopiaMIN
        {
            get { return KopiaMin; }
            set { KopiaMin = value; }
        }
        /// <summary>
        /// Must hold an integer string when KopiaBazy runs with stan true; null is read as 0 days.
        /// </summary>
        public string kopiaDNI
        {
            get { return KopiaDni; }
            set { KopiaDni = value; }
        }
        public string stanMinGRID
        {
            get { return StanMin; }
            set { StanMin = value; }
        }
        public string zamiennikGRID
        {
            get { return zamiennikGrid; }
            set { zamiennikGrid = value; }
        }
        public string wstatusGRID
        {
            get { return wstatusGrid; }
            set { wstatusGrid = value; }
        }
        public string komentarzGRID
        {
            get { return komentarzGrid; }
            set { komentarzGrid = value; }
        }
        public string PamietajOkno
        {
            get { return pamietajOkno; }
            set { pamietajOkno = value; }
        }
        public string PamietajWyszukiwarka
        {
            get { return pamietajWyszukiwarka; }
            set { pamietajWyszukiwarka = value; }
        }
        public string OknoSzerokosc
        {
            get { return oknoSzerokosc; }
            set { oknoSzerokosc = value; }
        }
        public string OknoWysokosc
        {
            get { return oknoWysokosc; }
            set { oknoWysokosc = value; }
        }
        public string OknoStatus
        {
            get { return oknoStatus; }
            set { oknoStatus = value; }
        }
        #endregion

        #region Metody

        // Metoda do aktualizowania programu
        public void AktualizujProgram()
        {
            // Does anything only for a ClickOnce network deployment; a copy started any other way
            // returns at once. Update downloads and installs the new version, which takes effect
            // only after the application restarts.
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                // The result of CheckForDetailedUpdate is not inspected here; Update is called
                // whether or not a newer version was reported.
                ApplicationDeployment AD = ApplicationDeployment.CurrentDeployment;
                AD.CheckForDetailedUpdate();
                AD.Update();
            }

        }

        /// <summary>
        /// On "Yes" it installs the update and restarts the process through Application.Restart. On
        /// "No" nothing happens, and the update check and download are skipped as well.
        /// </summary>
        public void restartAplikacjiUpdate()
        {
            if (MessageBox.Show("Zrestartować aplikację w celu aktualizacji?", "KE - Aktualizacja!", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                AktualizujProgram();
                Application.Restart();
            }
        }

        //Metoda informująca o aktualizacji programu
        public bool czyJestNowaWersja()
        {
            // Returns true only when the program is network deployed and the deployment server
            // reports an update. Every branch also rewrites wersjaProgramu, so the WersjaProgramu
            // property shows either the new version, the deployed version or the assembly's
            // ProductVersion.
            bool czyJest = false;
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                ApplicationDeployment AD = ApplicationDeployment.CurrentDeployment;
                UpdateCheckInfo info = AD.CheckForDetailedUpdate();

                if (info.UpdateAvailable)
                {
                    Version wersja = AD.UpdatedVersion;
                    // UpdatedVersion gives the version offered by the update check just made, not
                    // the one currently running.
                    wersjaProgramu = "Dostępna jest nowa wersja programu " + wersja.ToString() + " ";
                    czyJest = true;
                }
                else
                {
                    wersjaProgramu = "Aktualna wersja programu: " + ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString() + " ";
                    czyJest = false;
                }
            }
            else
            {
                // When not deployed through ClickOnce, the deployment API cannot be used, so the
                // version comes from the assembly's product version instead.
                wersjaProgramu = "Aktualna wersja programu: " + Application.ProductVersion + " ";
                czyJest = false;
            }
            return czyJest;
        }
        // Zdarzenie do importowania bazy
        public void importujBaze(string plik, string typ = null)
        {
            // Reads an XML file in the layout written by bazaEksport and applies it to elementy
            // according to typ: "wyczysc", "dodaj" or "aktualizuj". A null or other typ parses
            // every record but writes nothing. A missing file is ignored silently. Parse and
            // database errors are not caught here and reach the caller.
            XmlDocument doc = new XmlDocument();
            if (File.Exists(plik))
            {
                doc.Load(plik);
                // The record count comes from ELEMENT nodes. Fields are then fetched as the j-th
                // occurrence of each tag across the whole document, so every ELEMENT must contain
                // each child tag exactly once for the indexes to line up.
                int liczba = doc.GetElementsByTagName("ELEMENT").Count;
                SqlCeConnection conn = null;

                for (int j = 0; j < liczba; j++)
                {
                    // The numbers are parsed with the current culture, the same way bazaEksport
                    // wrote them with ToString. A value such as a price written with a comma
                    // therefore reads back correctly only under a culture that uses the same
                    // separator. Empty text throws FormatException.
                    int id_bazy = Convert.ToInt32(doc.GetElementsByTagName("ID_BAZY").Item(j).InnerText);
                    string nazwa = doc.GetElementsByTagName("NAZWA").Item(j).InnerText;
                    string wartosc = doc.GetElementsByTagName("WARTOSC").Item(j).InnerText;
                    string obudowa = doc.GetElementsByTagName("OBUDOWA").Item(j).InnerText;
                    string typ_nazwa = doc.GetElementsByTagName("TYP_NAZWA").Item(j).InnerText;
                    string katNazwa = doc.GetElementsByTagName("KATEGORIA_NAZWA").Item(j).InnerText;
                    string jednostka = doc.GetElementsByTagName("JEDNOSTKA").Item(j).InnerText;
                    int ilosc = Convert.ToInt32(doc.GetElementsByTagName("ILOSC").Item(j).InnerText);
                    int stan_min = Convert.ToInt32(doc.GetElementsByTagName("STAN_MINIMALNY").Item(j).InnerText);
                    Double cena_import = Convert.ToDouble(doc.GetElementsByTagName("CENA").Item(j).InnerText);
                    string lokalizacja_nazwa = doc.GetElementsByTagName("LOKALIZACJA_NAZWA").Item(j).InnerText;
                    string dok_link = doc.GetElementsByTagName("DOKUMENTACJA_LINK").Item(j).InnerText;
                    string komentarz = doc.GetElementsByTagName("KOMENTARZ").Item(j).InnerText;


                    // The mode is checked per record inside the loop, so a file with zero ELEMENT
                    // nodes changes nothing, not even in "wyczysc" mode.
                    switch (typ)
                    {
                        case "wyczysc":
                            {
                                // The delete runs only on the first record, before its insert.
                                // Every later record is added to the freshly emptied table, so the
                                // table ends up holding exactly the file's rows.
                                if (j == 0)
                                {
                                    conn = polaczBaza();
                                    SqlCeCommand cmd1 = new SqlCeCommand("Delete from elementy ", conn);
                                    cmd1.ExecuteNonQuery();
                                    conn.Close();
                                }
                                // A new connection is opened and closed for every record, so each
                                // insert is committed on its own. A failure partway leaves the
                                // earlier rows in place.
                                conn = polaczBaza();
                                // The typ_id, kategoria_id and lokalizacja_id columns are set to 0
                                // and dokumentacja_plik to null. Category, type and location are
                                // carried only by their name columns. The id column is left out,
                                // so the file's ID_BAZY is not kept.
                                string dodajSQL = @"INSERT INTO elementy (nazwa, jednostka, ilosc, typ_id, typ_nazwa, kategoria_id, kategoria_nazwa, lokalizacja_id, lokalizacja_nazwa, dokumentacja_link, dokumentacja_plik,rezerwacja, status, obudowa, wartosc, cena, komentarz)" +
                                    "VALUES (@nazwa, @jednostka, @ilosc, 0, @typ_nazwa, 0, @kategoria_nazwa, 0, @lokalizacja_nazwa, @dokumentacja_link, null,@rezerwacja , @status, @obudowa, @wartosc, @cena, @komentarz )";
                                SqlCeCommand cmd = new SqlCeCommand(dodajSQL, conn);
                                cmd.Parameters.Add(new SqlCeParameter("@nazwa", nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@jednostka", jednostka));
                                cmd.Parameters.Add(new SqlCeParameter("@ilosc", ilosc));
                                cmd.Parameters.Add(new SqlCeParameter("@typ_nazwa", typ_nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@kategoria_nazwa", katNazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@lokalizacja_nazwa", lokalizacja_nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@dokumentacja_link", dok_link));
                                // Status is forced to 1, so every imported part counts as active
                                // for iloscElementow, which filters on status = 1.
                                cmd.Parameters.Add(new SqlCeParameter("@status", 1));
                                cmd.Parameters.Add(new SqlCeParameter("@obudowa", obudowa));
                                cmd.Parameters.Add(new SqlCeParameter("@wartosc", wartosc));
                                cmd.Parameters.Add(new SqlCeParameter("@cena", cena_import));
                                // The STAN_MINIMALNY value goes into the rezerwacja column,
                                // mirroring bazaEksport, which writes rezerwacja under that tag.
                                cmd.Parameters.Add(new SqlCeParameter("@rezerwacja", stan_min));
                                cmd.Parameters.Add(new SqlCeParameter("@komentarz", komentarz));
                                cmd.ExecuteNonQuery();
                                conn.Close();
                                break;
                            }
                        // Appends rows without deleting anything, so importing the same file twice
                        // creates duplicate parts under new ids.
                        case "dodaj":
                            {
                                conn = polaczBaza();
                                string dodajSQL = @"INSERT INTO elementy (nazwa, jednostka, ilosc, typ_id, typ_nazwa, kategoria_id, kategoria_nazwa, lokalizacja_id, lokalizacja_nazwa, dokumentacja_link, dokumentacja_plik,rezerwacja, status, obudowa, wartosc, cena, komentarz)" +
                                    "VALUES (@nazwa, @jednostka, @ilosc, 0, @typ_nazwa, 0, @kategoria_nazwa, 0, @lokalizacja_nazwa, @dokumentacja_link, null,@rezerwacja , @status, @obudowa, @wartosc, @cena, @komentarz)";
                                SqlCeCommand cmd = new SqlCeCommand(dodajSQL, conn);
                                cmd.Parameters.Add(new SqlCeParameter("@nazwa", nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@jednostka", jednostka));
                                cmd.Parameters.Add(new SqlCeParameter("@ilosc", ilosc));
                                cmd.Parameters.Add(new SqlCeParameter("@typ_nazwa", typ_nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@kategoria_nazwa", katNazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@lokalizacja_nazwa", lokalizacja_nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@dokumentacja_link", dok_link));
                                cmd.Parameters.Add(new SqlCeParameter("@status", 1));
                                cmd.Parameters.Add(new SqlCeParameter("@obudowa", obudowa));
                                cmd.Parameters.Add(new SqlCeParameter("@wartosc", wartosc));
                                cmd.Parameters.Add(new SqlCeParameter("@cena", cena_import));
                                cmd.Parameters.Add(new SqlCeParameter("@rezerwacja", stan_min));
                                cmd.Parameters.Add(new SqlCeParameter("@komentarz", komentarz));
                                cmd.ExecuteNonQuery();
                                conn.Close();
                                break;
                            }
                        // Matches rows by id = ID_BAZY. A record whose id no longer exists updates
                        // zero rows and is not added. The status column is not part of the SET
                        // list and keeps its current value.
                        case "aktualizuj":
                            {
                                conn = polaczBaza();
                                string aktualizujSQL = @"UPDATE elementy SET nazwa=@nazwa, jednostka=@jednostka, ilosc=@ilosc,  typ_nazwa=@typ_nazwa,  kategoria_nazwa=@kategoria_nazwa,lokalizacja_nazwa=@lokalizacja_nazwa, dokumentacja_link=@dokumentacja_link,obudowa=@obudowa, wartosc=@wartosc, cena=@cena, rezerwacja=@rezerwacja, komentarz=@komentarz WHERE id=@idBazy";
                                SqlCeCommand cmd = new SqlCeCommand(aktualizujSQL, conn);
                                cmd.Parameters.Add(new SqlCeParameter("@nazwa", nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@jednostka", jednostka));
                                cmd.Parameters.Add(new SqlCeParameter("@ilosc", ilosc));
                                cmd.Parameters.Add(new SqlCeParameter("@typ_nazwa", typ_nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@kategoria_nazwa", katNazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@lokalizacja_nazwa", lokalizacja_nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@dokumentacja_link", dok_link));
                                cmd.Parameters.Add(new SqlCeParameter("@status", 1));
                                cmd.Parameters.Add(new SqlCeParameter("@obudowa", obudowa));
                                cmd.Parameters.Add(new SqlCeParameter("@wartosc", wartosc));
                                cmd.Parameters.Add(new SqlCeParameter("@cena", cena_import));
                                cmd.Parameters.Add(new SqlCeParameter("@rezerwacja", stan_min));
                                cmd.Parameters.Add(new SqlCeParameter("@komentarz", komentarz));
                                cmd.Parameters.Add(new SqlCeParameter("@idBazy", id_bazy));
                                cmd.ExecuteNonQuery();
                                conn.Close();
                                break;
                            }
                    }
                }
            }
        }

        // Zdarzenie do importowania bazy Projektów
        public void importujBazeProjektow(string plik, string typ = null)
        {
            // Same flow as importujBaze, but for projekt, reading PROJEKT records in the layout of
            // bazaEksportProjekt, with the same three typ modes. Unknown modes do nothing, and a
            // missing file is ignored.
            XmlDocument doc = new XmlDocument();
            if (File.Exists(plik))
            {
                doc.Load(plik);
                int liczba = doc.GetElementsByTagName("PROJEKT").Count;
                SqlCeConnection conn = null;

                for (int i = 0; i < liczba; i++)
                {
                    int id_bazy = Convert.ToInt32(doc.GetElementsByTagName("ID_BAZY").Item(i).InnerText);
                    string nazwa = doc.GetElementsByTagName("NAZWA").Item(i).InnerText;
                    // AKTYWNY is read but not applied; every insert and update below binds aktywny
                    // as false. After an import, aktywnyProjekt returns -1 until some project is
                    // made active.
                    string aktywny = doc.GetElementsByTagName("AKTYWNY").Item(i).InnerText;
                    int braki = Convert.ToInt32(doc.GetElementsByTagName("BRAKI").Item(i).InnerText);
                    // ZAKONCZONY is converted with Convert.ToBoolean, which accepts "True" or
                    // "False" in any letter case, matching what a bit column prints through
                    // ToString. Any other text throws FormatException.
                    string zakonczony = doc.GetElementsByTagName("ZAKONCZONY").Item(i).InnerText;
                    // WARTOSC is the project's money total and is parsed as a Double in the
                    // current culture.
                    Double cenaP = Convert.ToDouble(doc.GetElementsByTagName("WARTOSC").Item(i).InnerText);
                    string komentarz = doc.GetElementsByTagName("OPIS").Item(i).InnerText;

                    switch (typ)
                    {
                        case "wyczysc":
                            {
                                // As with elementy, the whole projekt table is emptied once, just
                                // before the first imported row is inserted.
                                if (i == 0)
                                {
                                    conn = polaczBaza();
                                    SqlCeCommand cmd1 = new SqlCeCommand("Delete from projekt ", conn);
                                    cmd1.ExecuteNonQuery();
                                    conn.Close();
                                }
                                conn = polaczBaza();
                                // The id column is not listed, so inserted projects get new ids.
                                // projekt_element rows imported separately keep the idp values
                                // from their own file.
                                string dodajSQL = @"INSERT INTO projekt (nazwa, opis, aktywny, braki, zakonczony,wartosc)VALUES (@nazwa, @opis, @aktywny, @braki, @zakonczony, @wartosc)";
                                SqlCeCommand cmd = new SqlCeCommand(dodajSQL, conn);
                                cmd.Parameters.Add(new SqlCeParameter("@nazwa", nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@opis", komentarz));
                                cmd.Parameters.Add(new SqlCeParameter("@aktywny", false));
                                cmd.Parameters.Add(new SqlCeParameter("@braki", braki));
                                cmd.Parameters.Add(new SqlCeParameter("@zakonczony", Convert.ToBoolean(zakonczony)));
                                cmd.Parameters.Add(new SqlCeParameter("@wartosc", cenaP));
                                cmd.ExecuteNonQuery();
                                conn.Close();
                                break;
                            }
                        case "dodaj":
                            {
                                conn = polaczBaza();
                                string dodajSQL = @"INSERT INTO projekt (nazwa, opis, aktywny, braki, zakonczony,wartosc)VALUES (@nazwa, @opis, @aktywny, @braki, @zakonczony, @wartosc)";
                                SqlCeCommand cmd = new SqlCeCommand(dodajSQL, conn);
                                cmd.Parameters.Add(new SqlCeParameter("@nazwa", nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@opis", komentarz));
                                cmd.Parameters.Add(new SqlCeParameter("@aktywny", false));
                                cmd.Parameters.Add(new SqlCeParameter("@braki", braki));
                                cmd.Parameters.Add(new SqlCeParameter("@zakonczony", Convert.ToBoolean(zakonczony)));
                                cmd.Parameters.Add(new SqlCeParameter("@wartosc", cenaP));
                                cmd.ExecuteNonQuery();
                                conn.Close();
                                break;
                            }
                        case "aktualizuj":
                            {
                                conn = polaczBaza();
                                // Updates by id = ID_BAZY. Missing ids produce no row, and aktywny
                                // is set to false on every matched project.
                                string aktualizujSQL = @"UPDATE projekt SET nazwa=@nazwa, opis=@opis, aktywny=@aktywny, braki=@braki, zakonczony=@zakonczony,wartosc=@wartosc WHERE id=@idBazy";
                                SqlCeCommand cmd = new SqlCeCommand(aktualizujSQL, conn);
                                cmd.Parameters.Add(new SqlCeParameter("@nazwa", nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@opis", komentarz));
                                cmd.Parameters.Add(new SqlCeParameter("@aktywny", false));
                                cmd.Parameters.Add(new SqlCeParameter("@braki", braki));
                                cmd.Parameters.Add(new SqlCeParameter("@zakonczony", Convert.ToBoolean(zakonczony)));
                                cmd.Parameters.Add(new SqlCeParameter("@wartosc", cenaP));
                                cmd.Parameters.Add(new SqlCeParameter("@idBazy", id_bazy));
                                cmd.ExecuteNonQuery();
                                conn.Close();
                                break;
                            }
                    }
                }
            }
        }

        // Zdarzenie do importowania bazy Elementów Projektu
        public void importujBazeElementowProjektu(string plik, string typ = null)
        {
            // Imports projekt_element rows from PROJEKT_ELEMENT records in the layout of
            // bazaEksportProjektElement, using the same three modes as the other import methods.
            // Lookups are by tag index, so each record must carry all of the tags.
            XmlDocument doc = new XmlDocument();
            if (File.Exists(plik))
            {
                doc.Load(plik);
                int liczba = doc.GetElementsByTagName("PROJEKT_ELEMENT").Count;
                SqlCeConnection conn = null;

                for (int i = 0; i < liczba; i++)
                {
                    int id_bazy = Convert.ToInt32(doc.GetElementsByTagName("ID_BAZY").Item(i).InnerText);
                    // ID_ELEMENTU and ID_PROJEKTU are stored as given in the ide and idp columns;
                    // they are not checked against elementy or projekt.
                    int id_elementu = Convert.ToInt32(doc.GetElementsByTagName("ID_ELEMENTU").Item(i).InnerText);
                    int id_projektu = Convert.ToInt32(doc.GetElementsByTagName("ID_PROJEKTU").Item(i).InnerText);

                    string kategoria = doc.GetElementsByTagName("KATEGORIA").Item(i).InnerText;
                    string typElementu = doc.GetElementsByTagName("TYP").Item(i).InnerText;
                    string nazwa = doc.GetElementsByTagName("NAZWA").Item(i).InnerText;
                    string wartosc = doc.GetElementsByTagName("WARTOSC").Item(i).InnerText;
                    string obudowa = doc.GetElementsByTagName("OBUDOWA").Item(i).InnerText;
                    int ilosc = Convert.ToInt32(doc.GetElementsByTagName("ILOSC").Item(i).InnerText);
                    double cena = Convert.ToDouble(doc.GetElementsByTagName("CENA").Item(i).InnerText);
                    double cena_jednostkowa = Convert.ToDouble(doc.GetElementsByTagName("CENA_JEDNOSTKOWA").Item(i).InnerText);
                    // ROZLICZONO goes through Convert.ToBoolean later, so it must read "True" or
                    // "False". ILE_ROZLICZONO must be an integer string.
                    string rozliczono = doc.GetElementsByTagName("ROZLICZONO").Item(i).InnerText;
                    int ile_rozliczono = Convert.ToInt32(doc.GetElementsByTagName("ILE_ROZLICZONO").Item(i).InnerText);

                    switch (typ)
                    {
                        case "wyczysc":
                            {
                                // Empties projekt_element once, on the first record; the remaining
                                // records then insert into the empty table.
                                if (i == 0)
                                {
                                    conn = polaczBaza();
                                    SqlCeCommand cmd1 = new SqlCeCommand("Delete from projekt_element ", conn);
                                    cmd1.ExecuteNonQuery();
                                    conn.Close();
                                }
                                conn = polaczBaza();
                                string dodajSQL = @"INSERT INTO projekt_element (ide,nazwa,wartosc,kategoria,typ,ilosc,obudowa,idp,cena,cena_jednostkowa,rozliczono,ile_rozliczono)VALUES (@ide,@nazwa,@wartosc,@kategoria,@typ,@ilosc,@obudowa,@idp,@cena,@cena_jednostkowa,@rozliczono,@ile_rozliczono)";
                                SqlCeCommand cmd = new SqlCeCommand(dodajSQL, conn);
                                cmd.Parameters.Add(new SqlCeParameter("@ide", id_elementu));
                                cmd.Parameters.Add(new SqlCeParameter("@nazwa", nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@wartosc", wartosc));
                                cmd.Parameters.Add(new SqlCeParameter("@kategoria", kategoria));
                                cmd.Parameters.Add(new SqlCeParameter("@typ", typElementu));
                                cmd.Parameters.Add(new SqlCeParameter("@ilosc", ilosc));
                                cmd.Parameters.Add(new SqlCeParameter("@obudowa", obudowa));
                                cmd.Parameters.Add(new SqlCeParameter("@idp", id_projektu));
                                cmd.Parameters.Add(new SqlCeParameter("@cena", cena));
                                cmd.Parameters.Add(new SqlCeParameter("@cena_jednostkowa", cena_jednostkowa));
                                cmd.Parameters.Add(new SqlCeParameter("@rozliczono", Convert.ToBoolean(rozliczono)));
                                cmd.Parameters.Add(new SqlCeParameter("@ile_rozliczono", ile_rozliczono));
                                cmd.ExecuteNonQuery();
                                conn.Close();
                                break;
                            }
                        case "dodaj":
                            {
                                conn = polaczBaza();
                                string dodajSQL = @"INSERT INTO projekt_element (ide,nazwa,wartosc,kategoria,typ,ilosc,obudowa,idp,cena,cena_jednostkowa,rozliczono,ile_rozliczono)VALUES (@ide,@nazwa,@wartosc,@kategoria,@typ,@ilosc,@obudowa,@idp,@cena,@cena_jednostkowa,@rozliczono,@ile_rozliczono)";
                                SqlCeCommand cmd = new SqlCeCommand(dodajSQL, conn);
                                cmd.Parameters.Add(new SqlCeParameter("@ide", id_elementu));
                                cmd.Parameters.Add(new SqlCeParameter("@nazwa", nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@wartosc", wartosc));
                                cmd.Parameters.Add(new SqlCeParameter("@kategoria", kategoria));
                                cmd.Parameters.Add(new SqlCeParameter("@typ", typElementu));
                                cmd.Parameters.Add(new SqlCeParameter("@ilosc", ilosc));
                                cmd.Parameters.Add(new SqlCeParameter("@obudowa", obudowa));
                                cmd.Parameters.Add(new SqlCeParameter("@idp", id_projektu));
                                cmd.Parameters.Add(new SqlCeParameter("@cena", cena));
                                cmd.Parameters.Add(new SqlCeParameter("@cena_jednostkowa", cena_jednostkowa));
                                cmd.Parameters.Add(new SqlCeParameter("@rozliczono", Convert.ToBoolean(rozliczono)));
                                cmd.Parameters.Add(new SqlCeParameter("@ile_rozliczono", ile_rozliczono));
                                cmd.ExecuteNonQuery();
                                conn.Close();
                                break;
                            }
                        case "aktualizuj":
                            {
                                conn = polaczBaza();
                                // This update also rewrites ide and idp, so a row can be moved to
                                // another part or project by the file's contents.
                                string aktualizujSQL = @"UPDATE projekt_element SET ide=@ide,nazwa=@nazwa,wartosc=@wartosc,kategoria=@kategoria,typ=@typ,ilosc=@ilosc,obudowa=@obudowa,idp=@idp,cena=@cena,cena_jednostkowa=@cena_jednostkowa,rozliczono=@rozliczono,ile_rozliczono=@ile_rozliczono WHERE id=@idBazy";
                                SqlCeCommand cmd = new SqlCeCommand(aktualizujSQL, conn);
                                cmd.Parameters.Add(new SqlCeParameter("@ide", id_elementu));
                                cmd.Parameters.Add(new SqlCeParameter("@nazwa", nazwa));
                                cmd.Parameters.Add(new SqlCeParameter("@wartosc", wartosc));
                                cmd.Parameters.Add(new SqlCeParameter("@kategoria", kategoria));
                                cmd.Parameters.Add(new SqlCeParameter("@typ", typElementu));
                                cmd.Parameters.Add(new SqlCeParameter("@ilosc", ilosc));
                                cmd.Parameters.Add(new SqlCeParameter("@obudowa", obudowa));
                                cmd.Parameters.Add(new SqlCeParameter("@idp", id_projektu));
                                cmd.Parameters.Add(new SqlCeParameter("@cena", cena));
                                cmd.Parameters.Add(new SqlCeParameter("@cena_jednostkowa", cena_jednostkowa));
                                cmd.Parameters.Add(new SqlCeParameter("@rozliczono", Convert.ToBoolean(rozliczono)));
                                cmd.Parameters.Add(new SqlCeParameter("@ile_rozliczono", ile_rozliczono));
                                cmd.Parameters.Add(new SqlCeParameter("@idBazy", id_bazy));
                                cmd.ExecuteNonQuery();
                                conn.Close();
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Zwraca liczbę wszystkich Elemetów znajdujących się w bazie
        /// </summary>
        /// <param name="idp">Id projektu, który ma zawierać elementy</param>
        /// <returns></returns>
        public int iloscElementowProjektu(int idp)
        {
            // Counts the projekt_element rows for one project; an unknown idp gives 0. COUNT
            // returns an int in SQL Server Compact, which the direct cast relies on.
            int ilosc = 0;
            SqlCeConnection conn = polaczBaza();
            SqlCeCommand cmd = new SqlCeCommand("SELECT count(id) FROM projekt_element WHERE  idp = @idp ", conn);
            cmd.Parameters.Add(new SqlCeParameter("@idp", idp));
            ilosc = (int)cmd.ExecuteScalar();
            conn.Close();
            return ilosc;
        }

        /// <summary>
        /// Zwraca liczbę wszystkich Elemetów znajdujących się w bazie
        /// </summary>
        /// <returns></returns>
        public int iloscElementow()
        {
            // Returns the number of active parts (status = 1) and, as a side effect, stores their
            // total quantity in iloscSztukElementow. For example, three active rows with ilosc 10,
            // 5 and 0 return 3 and leave 15 in the field.
            int ilosc = 0;

            SqlCeConnection conn = polaczBaza();
            SqlCeCommand cmd = new SqlCeCommand("SELECT count(id) FROM elementy WHERE  status = 1", conn);
            ilosc = (int)cmd.ExecuteScalar();
            iloscSztukElementow = 0;
            // SUM over no rows yields NULL, and casting that DBNull to int would throw. The sum is
            // therefore queried only when at least one active row exists; otherwise the field
            // stays at the 0 set just above.
            if (ilosc > 0)
            {
                SqlCeCommand cmd2 = new SqlCeCommand("SELECT sum(ilosc) as iloscSztukElementow FROM elementy where status=1", conn);
                iloscSztukElementow = (int)cmd2.ExecuteScalar();
            }
            conn.Close();
            return ilosc;
        }

        /// <summary>
        /// Zwraca wszystkich Element w Projekcie
        /// </summary>
        /// <param name="idp">Id projektu, który ma zawierać elementy</param>
        /// <returns></returns>
        public int iloscElementowProjekt(int idp)
        {
            // Gives the same result as iloscElementowProjektu but counts rows with COUNT(*). Both
            // return 0 for a project without lines.
            int ilosc = 0;

            SqlCeConnection conn = polaczBaza();

            SqlCeCommand cmd = new SqlCeCommand("SELECT count(*) FROM projekt_element WHERE idp = @idp ", conn);
            cmd.Parameters.Add(new SqlCeParameter("@idp", idp));
            ilosc = (int)cmd.ExecuteScalar();
            conn.Close();
            return ilosc;
        }

        /// <summary>
        /// Zwraca flagę informującą czy projek jest rozliczony
        /// </summary>
        /// <param name="idp">ID projektu, który sprawdzamy</param>
        /// <returns>True - jeżeli wszystkie elementy projektu są rozliczone </returns>
        public bool czyProjektRozliczony(int idp)
        {
            // Returns false as soon as any line of the project has rozliczono = 0. A project with
            // no lines at all has nothing unsettled and returns true.
            bool czyRozliczony = true;
            int ilosc = 0;
            SqlCeConnection conn = polaczBaza();
            SqlCeCommand cmd = new SqlCeCommand("SELECT count(*) FROM projekt_element WHERE idp = @idp AND rozliczono = 0 ", conn);
            cmd.Parameters.Add(new SqlCeParameter("@idp", idp));
            ilosc = (int)cmd.ExecuteScalar();
            if (ilosc > 0) czyRozliczony = false;
            conn.Close();
            return czyRozliczony;
        }

        /// <summary>
        /// Metoda do eksportowania bazy do XML ELEMENTY
        /// </summary>
        /// <param name="typ">xml - eksport do pliku XML</param>
        /// <param name="komunikat">true - wyświetli komunikat (domyślnie)
        ///                         false - nie wyśietli komunikatu </param>
        /// <param name="sciezka">NULL - wyeksportuje plik do katalogu domyślnego (domyślnie) 
        /// Sciezka - adres podanej ścieżki</param>
        public void bazaEksport(string typ, bool komunikat = true, string sciezka = null)
        {
            // Writes all of elementy, active or not, to an XML file that importujBaze can read
            // back. The connection is opened before the folder check and closed at the end on
            // every path. No exception is caught here; KopiaBazy wraps its calls in a try.
            SqlCeConnection conn = polaczBaza();

            SqlCeCommand cmd = new SqlCeCommand("SELECT id,nazwa,kategoria_nazwa,typ_nazwa,wartosc, jednostka, ilosc,obudowa,cena, lokalizacja_nazwa, dokumentacja_link,rezerwacja, komentarz FROM elementy",
                                                   conn);

            // Reloading the config refreshes katalogDomowy. This also overwrites any unsaved
            // changes made through the setters.
            wczytajKonfiguracje();

            if (katalogDOMOWY != null)
            {
                // With no path given, files go to <home>\KatalogElektronika\EksportBaz\, created
                // if needed. A given path is used as is, with the file name appended directly, so
                // it must end with a separator; KopiaBazy passes one ending in "\\".
                if (sciezka == null)
                {
                    sciezkaAplikacji = katalogDOMOWY + "\\KatalogElektronika\\EksportBaz\\";
                    if (!(Directory.Exists(sciezkaAplikacji))) Directory.CreateDirectory(sciezkaAplikacji);
                }
                else
                {
                    sciezkaAplikacji = sciezka;
                }

                // Only "xml" produces output; "csv" and any other value write nothing and show no
                // message.
                switch (typ)
                {
                    case "xml":
                        {
                            // Both the file name and the second-level element name use
                            // aktualnaDataPelna, so each export gets a new file per second of the
                            // clock.
                            XmlTextWriter xmlWrite = new XmlTextWriter(sciezkaAplikacji + "BazaElementow_" + aktualnaDataPelna() + ".xml", Encoding.UTF8);
                            xmlWrite.Formatting = Formatting.Indented;
                            xmlWrite.Indentation = 2;
                            xmlWrite.IndentChar = ' ';

                            xmlWrite.WriteStartDocument();
                            xmlWrite.WriteStartElement("KatalogElektronika");
                            xmlWrite.WriteStartElement("BazaElementow_" + aktualnaDataPelna());

                            // Every column is written through ToString, so numbers and booleans
                            // come out in the current culture's text form. The import methods
                            // expect to read them back the same way.
                            SqlCeDataReader dr = cmd.ExecuteReader();
                            while (dr.Read())
                            {
                                xmlWrite.WriteStartElement("ELEMENT");
                                xmlWrite.WriteElementString("ID_BAZY", dr["id"].ToString());
                                xmlWrite.WriteElementString("NAZWA", dr["nazwa"].ToString());
                                xmlWrite.WriteElementString("WARTOSC", dr["wartosc"].ToString());
                                xmlWrite.WriteElementString("OBUDOWA", dr["obudowa"].ToString());
                                xmlWrite.WriteElementString("TYP_NAZWA", dr["typ_nazwa"].ToString());
                                xmlWrite.WriteElementString("KATEGORIA_NAZWA", dr["kategoria_nazwa"].ToString());
                                xmlWrite.WriteElementString("JEDNOSTKA", dr["jednostka"].ToString());
                                xmlWrite.WriteElementString("ILOSC", dr["ilosc"].ToString());
                                xmlWrite.WriteElementString("CENA", dr["cena"].ToString());
                                // The rezerwacja column is exported under the tag STAN_MINIMALNY,
                                // which importujBaze maps back to rezerwacja.
                                xmlWrite.WriteElementString("STAN_MINIMALNY", dr["rezerwacja"].ToString());
                                xmlWrite.WriteElementString("LOKALIZACJA_NAZWA", dr["lokalizacja_nazwa"].ToString());
                                xmlWrite.WriteElementString("DOKUMENTACJA_LINK", dr["dokumentacja_link"].ToString());
                                xmlWrite.WriteElementString("KOMENTARZ", dr["komentarz"].ToString());
                                xmlWrite.WriteEndElement();
                            }
                            xmlWrite.WriteEndElement();
                            xmlWrite.WriteEndDocument();
                            xmlWrite.Close();
                            // The confirmation appears only when komunikat is true; KopiaBazy
                            // passes false for its silent backups.
                            if (komunikat) MessageBox.Show("Eksport bazy ELEMENTÓW został wykonany pomyślne.\nPlik został zapisany w: " + sciezkaAplikacji);
                            break;
                        }
                    case "csv":
                        {
                            break;
                        }
                }
            }
            else
            {
                // katalogDOMOWY is null only when KEconfig.xml exists without a PLIKI section. A
                // missing file sets the Personal folder and "brak" is also mapped to it.
                MessageBox.Show("W celu wykonania eksportu Bazy danych ustaw domyślny katalog aplikacji!");
            }
            conn.Close();
        }

        /// <summary>
        /// Metoda do eksportowania bazy do XML Projektu
        /// </summary>
        /// <param name="typ">xml - eksport do pliku XML</param>
        /// <param name="komunikat">true - wyświetli komunikat (domyślnie)
        ///                         false - nie wyśietli komunikatu </param>
        /// <param name="sciezka">NULL - wyeksportuje plik do katalogu domyślnego (domyślnie) 
        /// Sciezka - adres podanej ścieżki</param>
        public void bazaEksportProjekt(string typ, bool komunikat = true, string sciezka = null)
        {
            // Same flow as bazaEksport for the projekt table: it reloads the config, picks the
            // folder and writes PROJEKT records when typ is "xml".
            SqlCeConnection conn = polaczBaza();

            SqlCeCommand cmd = new SqlCeCommand("SELECT id,nazwa,opis,aktywny,braki,zakonczony,wartosc FROM projekt",
                                                   conn);

            wczytajKonfiguracje();

            if (katalogDOMOWY != null)
            {
                if (sciezka == null)
                {
                    sciezkaAplikacji = katalogDOMOWY + "\\KatalogElektronika\\EksportBaz\\";
                    if (!(Directory.Exists(sciezkaAplikacji))) Directory.CreateDirectory(sciezkaAplikacji);
                }
                else
                {
                    sciezkaAplikacji = sciezka;
                }

                switch (typ)
                {
                    case "xml":
                        {
                            // The file is named BazaProjektow_ plus the aktualnaDataPelna stamp,
                            // in the chosen folder.
                            XmlTextWriter xmlWrite = new XmlTextWriter(sciezkaAplikacji + "BazaProjektow_" + aktualnaDataPelna() + ".xml", Encoding.UTF8);
                            xmlWrite.Formatting = Formatting.Indented;
                            xmlWrite.Indentation = 2;
                            xmlWrite.IndentChar = ' ';

                            xmlWrite.WriteStartDocument();
                            xmlWrite.WriteStartElement("KatalogElektronika");
                            xmlWrite.WriteStartElement("BazaProjektow_" + aktualnaDataPelna());

                            SqlCeDataReader dr = cmd.ExecuteReader();
                            while (dr.Read())
                            {
                                xmlWrite.WriteStartElement("PROJEKT");
                                xmlWrite.WriteElementString("ID_BAZY", dr["id"].ToString());
                                xmlWrite.WriteElementString("NAZWA", dr["nazwa"].ToString());
                                xmlWrite.WriteElementString("OPIS", dr["opis"].ToString());
                                // AKTYWNY and ZAKONCZONY are written as the reader's text for the
                                // bit columns. The import reads ZAKONCZONY back with
                                // Convert.ToBoolean but ignores AKTYWNY.
                                xmlWrite.WriteElementString("AKTYWNY", dr["aktywny"].ToString());
                                xmlWrite.WriteElementString("BRAKI", dr["braki"].ToString());
                                xmlWrite.WriteElementString("ZAKONCZONY", dr["zakonczony"].ToString());
                                xmlWrite.WriteElementString("WARTOSC", dr["wartosc"].ToString());
                                xmlWrite.WriteEndElement();
                            }
                            xmlWrite.WriteEndElement();
                            xmlWrite.WriteEndDocument();
                            xmlWrite.Close();
                            if (komunikat) MessageBox.Show("Eksport bazy PROJEKTÓW został wykonany pomyślne.\nPlik został zapisany w: " + sciezkaAplikacji);
                            break;
                        }
                    case "csv":
                        {
                            break;
                        }
                }
            }
            else
            {
                MessageBox.Show("W celu wykonania eksportu Bazy danych ustaw domyślny katalog aplikacji!");
            }
            conn.Close();
        }

        /// <summary>
        /// Metoda do eksportowania bazy do XML Elementy w Projekcie
        /// </summary>
        /// <param name="typ">xml - eksport do pliku XML</param>
        /// <param name="komunikat">true - wyświetli komunikat (domyślnie)
        ///                         false - nie wyśietli komunikatu </param>
        /// <param name="sciezka">NULL - wyeksportuje plik do katalogu domyślnego (domyślnie) 
        /// Sciezka - adres podanej ścieżki</param>
        public void bazaEksportProjektElement(string typ, bool komunikat = true, string sciezka = null)
        {
            // Same flow for projekt_element: one PROJEKT_ELEMENT record per row, with the line's
            // part id, project id, prices and settlement state.
            SqlCeConnection conn = polaczBaza();
            SqlCeCommand cmd = new SqlCeCommand("SELECT id,ide,nazwa,wartosc,kategoria,typ,ilosc,obudowa,idp,cena,cena_jednostkowa,rozliczono,ile_rozliczono FROM projekt_element",
                                                   conn);
            wczytajKonfiguracje();
            if (katalogDOMOWY != null)
            {
                if (sciezka == null)
                {
                    sciezkaAplikacji = katalogDOMOWY + "\\KatalogElektronika\\EksportBaz\\";
                    if (!(Directory.Exists(sciezkaAplikacji))) Directory.CreateDirectory(sciezkaAplikacji);
                }
                else
                {
                    sciezkaAplikacji = sciezka;
                }
                switch (typ)
                {
                    case "xml":
                        {
                            XmlTextWriter xmlWrite = new XmlTextWriter(sciezkaAplikacji + "BazaElementyProjektow_" + aktualnaDataPelna() + ".xml", Encoding.UTF8);
                            xmlWrite.Formatting = Formatting.Indented;
                            xmlWrite.Indentation = 2;
                            xmlWrite.IndentChar = ' ';

                            xmlWrite.WriteStartDocument();
                            xmlWrite.WriteStartElement("KatalogElektronika");
                            xmlWrite.WriteStartElement("BazaElementyProjektow_" + aktualnaDataPelna());

                            SqlCeDataReader dr = cmd.ExecuteReader();
                            while (dr.Read())
                            {
                                xmlWrite.WriteStartElement("PROJEKT_ELEMENT");
                                xmlWrite.WriteElementString("ID_BAZY", dr["id"].ToString());
                                xmlWrite.WriteElementString("ID_ELEMENTU", dr["ide"].ToString());
                                // ID_PROJEKTU follows ID_ELEMENTU here, but the importer looks
                                // each tag up by name, so the order inside a record does not
                                // matter.
                                xmlWrite.WriteElementString("ID_PROJEKTU", dr["idp"].ToString());
                                xmlWrite.WriteElementString("KATEGORIA", dr["kategoria"].ToString());
                                xmlWrite.WriteElementString("TYP", dr["typ"].ToString());
                                xmlWrite.WriteElementString("NAZWA", dr["nazwa"].ToString());
                                xmlWrite.WriteElementString("WARTOSC", dr["wartosc"].ToString());
                                xmlWrite.WriteElementString("OBUDOWA", dr["obudowa"].ToString());
                                xmlWrite.WriteElementString("ILOSC", dr["ilosc"].ToString());
                                xmlWrite.WriteElementString("CENA", dr["cena"].ToString());
                                xmlWrite.WriteElementString("CENA_JEDNOSTKOWA", dr["cena_jednostkowa"].ToString());
                                xmlWrite.WriteElementString("ROZLICZONO", dr["rozliczono"].ToString());
                                xmlWrite.WriteElementString("ILE_ROZLICZONO", dr["ile_rozliczono"].ToString());
                                xmlWrite.WriteEndElement();
                            }
                            xmlWrite.WriteEndElement();
                            xmlWrite.WriteEndDocument();
                            xmlWrite.Close();
                            if (komunikat) MessageBox.Show("Eksport bazy ELEMENTÓW PROJEKTÓW został wykonany pomyślne.\nPlik został zapisany w: " + sciezkaAplikacji);
                            break;
                        }
                    case "csv":
                        {
                            break;
                        }
                }
            }
            else
            {
                MessageBox.Show("W celu wykonania eksportu Bazy danych ustaw domyślny katalog aplikacji!");
            }
            conn.Close();
        }

        /// <summary>
        /// Metoda automatycznej kopii bazy raz dziennie
        /// </summary>
        /// <param name="stan">True - kopia bazy wykonana </param>
        public void KopiaBazy(bool stan = false)
        {
            // Does nothing unless stan is true. It uses the current katalogDomowy and KopiaDni
            // fields, so the config must be loaded before the call. The export methods it calls
            // reload the config themselves.
            if (stan)
            {
                // The live database file is taken from the startup folder, not from the configured
                // home folder.
                string aktualnaKopia = Application.StartupPath + "\\kebaza.sdf";

                if (File.Exists(aktualnaKopia))
                {
                    try
                    {
                        if (!(Directory.Exists(katalogDomowy + "\\KatalogElektronika\\kopiaBaz\\"))) Directory.CreateDirectory(katalogDomowy + "\\KatalogElektronika\\kopiaBaz\\");
                        // The copy is skipped when a backup with the same timestamped name exists.
                        // The name includes the time down to the second, so a second call in a
                        // later second makes another copy.
                        if (!(File.Exists(katalogDomowy + "\\KatalogElektronika\\kopiaBaz\\kebaza_" + aktualnaDataPelna() + ".sdf")))
                        {
                            File.Copy(aktualnaKopia, katalogDomowy + "\\KatalogElektronika\\kopiaBaz\\kebaza_" + aktualnaDataPelna() + ".sdf");

                            // All three tables are also exported as XML into the same kopiaBaz
                            // folder, with messages turned off.
                            bazaEksport("xml", false, katalogDomowy + "\\KatalogElektronika\\kopiaBaz\\");
                            bazaEksportProjekt("xml", false, katalogDomowy + "\\KatalogElektronika\\kopiaBaz\\");
                            bazaEksportProjektElement("xml", false, katalogDomowy + "\\KatalogElektronika\\kopiaBaz\\");
                        }
                    }
                    catch
                    {
                        // Any failure in the copy or in the three exports lands here, and only a
                        // message is shown. The pruning below still runs.
                        MessageBox.Show("BŁĄD ZAPISU BAZY" + katalogDomowy + " - " + aktualnaKopia);
                    }

                }

                // Pruning runs outside the try, so a missing kopiaBaz folder or a non-numeric
                // KopiaDni throws to the caller.
                DirectoryInfo katalog = new DirectoryInfo(katalogDomowy + "\\KatalogElektronika\\kopiaBaz\\");

                FileInfo[] listaPlikow = katalog.GetFiles();
                for (int i = 0; i < listaPlikow.Length; i++)
                {
                    // A file is deleted when its creation date is strictly before today minus
                    // KopiaDni days. With KopiaDni "7", a file from eight days ago is removed and
                    // one from exactly seven days ago is kept. Every file in the folder is
                    // checked, including the XML exports, and a null KopiaDni reads as 0, which
                    // removes everything created before today.
                    if (listaPlikow[i].CreationTime.Date < System.DateTime.Now.Date.AddDays(-Convert.ToInt32(KopiaDni))) listaPlikow[i].Delete();
                }
            }
        }

        /// <summary>
        /// Metoda zapisuj konfigurację programu
        /// </summary>
        /// <returns>True - jeżeli zapisano</returns>
        public bool zapiszKonfiguracje()
        {
            // Overwrites ConfigFile with the LISTA, BAZADANYCH, PAMIETAJSTAN and PLIKI sections
            // that wczytajKonfiguracje reads. Any exception makes it return false instead of
            // throwing.
            try
            {
                XmlTextWriter xmlWrite = new XmlTextWriter(ConfigFile, Encoding.UTF8);
                xmlWrite.Formatting = Formatting.Indented;
                xmlWrite.Indentation = 2;
                xmlWrite.IndentChar = ' ';

                xmlWrite.WriteStartDocument();
                xmlWrite.WriteStartElement("KatalogElektronika");

                xmlWrite.WriteStartElement("LISTA");
                // A field that is still null is written as an empty element, which reads back as
                // an empty string rather than the default value.
                xmlWrite.WriteElementString("kategoriaGrid", kategoriaGrid);
                xmlWrite.WriteElementString("typGrid", typGrid);
                xmlWrite.WriteElementString("obudowaGrid", obudowaGrid);
                xmlWrite.WriteElementString("wartoscGrid", wartoscGrid);
                xmlWrite.WriteElementString("elementGrid", elementGrid);
                xmlWrite.WriteElementString("iloscGrid", iloscGrid);
                xmlWrite.WriteElementString("jednostkaGrid", jednostkaGrid);
                xmlWrite.WriteElementString("cenaGrid", cenaGrid);
                xmlWrite.WriteElementString("lokalizacjaGrid", lokalizacjaGrid);
                xmlWrite.WriteElementString("dokumentacjaGrid", dokumentacjaGrid);
                xmlWrite.WriteElementString("lpGrid", lpGrid);
                // The StanMin field is saved under stanMinGrid, the tag wczytajKonfiguracje looks
                // for.
                xmlWrite.WriteElementString("stanMinGrid", StanMin);
                xmlWrite.WriteElementString("zamiennikGrid", zamiennikGrid);
                xmlWrite.WriteElementString("wstatusGrid", wstatusGrid);
                xmlWrite.WriteElementString("komentarzGrid", komentarzGrid);
                xmlWrite.WriteEndElement();

                xmlWrite.WriteStartElement("BAZADANYCH");
                xmlWrite.WriteElementString("AutomatycznaKopiaBazy", kopiaBazy);
                xmlWrite.WriteElementString("AutomatycznaKopiaCzasowa", KopiaCzasowa);
                xmlWrite.WriteElementString("AutomatycznaKopiaCoMin", KopiaMin);
                xmlWrite.WriteElementString("KopiaDni", KopiaDni);
                xmlWrite.WriteEndElement();

                xmlWrite.WriteStartElement("PAMIETAJSTAN");
                xmlWrite.WriteElementString("PamietajWyszukiwarka", pamietajWyszukiwarka);
                xmlWrite.WriteElementString("PamietajOkno", pamietajOkno);
                xmlWrite.WriteEndElement();

                xmlWrite.WriteStartElement("PLIKI");
                // The resolved path is written, so after a "brak" value has been replaced on load,
                // saving stores the actual Personal folder path.
                xmlWrite.WriteElementString("KatalogDomowy", katalogDomowy);
                xmlWrite.WriteEndElement();

                xmlWrite.WriteEndElement();
                xmlWrite.WriteEndDocument();
                xmlWrite.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Metoda łączące się do bazy danych
        /// </summary>
        /// <param name="conn">NULL - połączenie do bazy danych(domyślnie)</param>
        /// <returns>Połaczenie do bazy danych</returns>
        public SqlCeConnection polaczBaza(SqlCeConnection conn = null)
        {
            // With no argument it creates and opens a new connection to kebaza.sdf in the
            // DataDirectory folder. The caller then owns that connection and must close it.
            // Passing an existing connection closes that connection and returns it instead of
            // opening one.
            if (conn == null)
            {
                conn = new SqlCeConnection(@"Data Source=|DataDirectory|\kebaza.sdf; Password=DB_PASSWORD; Persist Security Info=False");
                conn.Open();
            }
            else
            {
                conn.Close();
            }
            return conn;
        }

        /// <summary>
        /// Metoda wczytaj  konfiguarcję programu
        /// </summary>
        /// <returns>True - jeżeli wczytano</returns>
        public bool wczytajKonfiguracje()
        {
            // Without a config file, fixed defaults are applied. With one, each section is read
            // separately and missing sections fall back to their own defaults. Only XmlException,
            // from a malformed file, is caught and returns false. A section whose child tag is
            // missing causes an exception that reaches the caller, except in LISTA, whose tags are
            // guarded by the inner try.
            XmlDocument doc = new XmlDocument();
            try
            {
                if (File.Exists(ConfigFile))
                {
                    doc.Load(ConfigFile);
                    int el = doc.GetElementsByTagName("LISTA").Count;
                    // If more than one LISTA section exists, each one overwrites the fields, so
                    // the last section wins.
                    for (int i = 0; i < el; i++)
                    {
                        try
                        {
                            kategoriaGrid = doc.GetElementsByTagName("kategoriaGrid").Item(i).InnerText;
                            typGrid = doc.GetElementsByTagName("typGrid").Item(i).InnerText;
                            obudowaGrid = doc.GetElementsByTagName("obudowaGrid").Item(i).InnerText;
                            wartoscGrid = doc.GetElementsByTagName("wartoscGrid").Item(i).InnerText;
                            elementGrid = doc.GetElementsByTagName("elementGrid").Item(i).InnerText;
                            iloscGrid = doc.GetElementsByTagName("iloscGrid").Item(i).InnerText;
                            jednostkaGrid = doc.GetElementsByTagName("jednostkaGrid").Item(i).InnerText;
                            cenaGrid = doc.GetElementsByTagName("cenaGrid").Item(i).InnerText;
                            lokalizacjaGrid = doc.GetElementsByTagName("lokalizacjaGrid").Item(i).InnerText;
                            dokumentacjaGrid = doc.GetElementsByTagName("dokumentacjaGrid").Item(i).InnerText;
                            lpGrid = doc.GetElementsByTagName("lpGrid").Item(i).InnerText;
                            StanMin = doc.GetElementsByTagName("stanMinGrid").Item(i).InnerText;
                            zamiennikGrid = doc.GetElementsByTagName("zamiennikGrid").Item(i).InnerText;
                            wstatusGrid = doc.GetElementsByTagName("wstatusGrid").Item(i).InnerText;
                            komentarzGrid = doc.GetElementsByTagName("komentarzGrid").Item(i).InnerText;
                        }
                        catch
                        {
                            // These defaults skip lpGrid, which keeps whatever it held before.
                            // They set kopiaBazy to "false", which the BAZADANYCH step below may
                            // replace.
                            kategoriaGrid = "true";
                            typGrid = "true";
                            obudowaGrid = "true";
                            wartoscGrid = "true";
                            elementGrid = "true";
                            iloscGrid = "true";
                            jednostkaGrid = "true";
                            lokalizacjaGrid = "true";
                            dokumentacjaGrid = "true";
                            kopiaBazy = "false";
                            cenaGrid = "false";
                            StanMin = "false";
                            zamiennikGrid = "false";
                            wstatusGrid = "false";
                            komentarzGrid = "false";
                        }
                    }

                    int el2 = doc.GetElementsByTagName("BAZADANYCH").Count;
                    // When there is no BAZADANYCH section, only kopiaBazy is defaulted to "true";
                    // KopiaCzasowa, KopiaMin and KopiaDni keep their previous values, null on a
                    // fresh object.
                    if (el2 > 0)
                    {
                        for (int i = 0; i < el2; i++)
                        {
                            kopiaBazy = doc.GetElementsByTagName("AutomatycznaKopiaBazy").Item(i).InnerText;
                            KopiaCzasowa = doc.GetElementsByTagName("AutomatycznaKopiaCzasowa").Item(i).InnerText;
                            KopiaMin = doc.GetElementsByTagName("AutomatycznaKopiaCoMin").Item(i).InnerText;
                            KopiaDni = doc.GetElementsByTagName("KopiaDni").Item(i).InnerText;
                        }
                    }
                    else
                    {
                        kopiaBazy = "true";
                    }

                    int el3 = doc.GetElementsByTagName("PLIKI").Count;
                    for (int i = 0; i < el3; i++)
                    {
                        katalogDomowy = doc.GetElementsByTagName("KatalogDomowy").Item(i).InnerText;
                        // The stored value "brak" stands for the user's Personal (Documents)
                        // folder.
                        if (katalogDomowy == "brak") katalogDomowy = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    }
                    int el4 = doc.GetElementsByTagName("PAMIETAJSTAN").Count;
                    if (el4 > 0)
                    {
                        for (int i = 0; i < el4; i++)
                        {
                            pamietajWyszukiwarka = doc.GetElementsByTagName("PamietajWyszukiwarka").Item(i).InnerText;
                            pamietajOkno = doc.GetElementsByTagName("PamietajOkno").Item(i).InnerText;
                        }
                    }
                    else
                    {
                        pamietajWyszukiwarka = "false";
                        pamietajOkno = "true";
                    }

                    // Runs on every successful load, so the backup folder exists before KopiaBazy
                    // needs it.
                    if (!(Directory.Exists(katalogDomowy + "\\KatalogElektronika\\kopiaBaz\\"))) Directory.CreateDirectory(katalogDomowy + "\\KatalogElektronika\\kopiaBaz\\");
                }
                else
                {
                    // The missing-file defaults do not set lpGrid, KopiaCzasowa, KopiaMin,
                    // KopiaDni or pamietajWyszukiwarka, and they do not create the kopiaBaz
                    // folder.
                    kategoriaGrid = "true";
                    typGrid = "true";
                    obudowaGrid = "true";
                    wartoscGrid = "true";
                    elementGrid = "true";
                    iloscGrid = "true";
                    jednostkaGrid = "true";
                    lokalizacjaGrid = "true";
                    dokumentacjaGrid = "true";
                    kopiaBazy = "true";
                    cenaGrid = "false";
                    pamietajOkno = "true";
                    StanMin = "false";
                    katalogDomowy = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    zamiennikGrid = "false";
                    wstatusGrid = "false";
                    komentarzGrid = "false";
                }
            }
            catch (XmlException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Wczytuje zapisany wygląd i stan DataGrida
        /// </summary>
        /// <param name="dg">DataGrida</param>
        /// <param name="NazwaGrida">Nazwa grida</param>
        /// <param name="stan">Numer stanu zapisu</param>
        public void wczytajWygladDataGrid(DataGridView dg, string NazwaGrida,string stan, bool stanOkna = false, Form f = null)
        {
            // Restores column order and widths, and optionally the window placement, from the
            // files that zapiszWygladDataGrid writes. Files are looked for in
            // <home>\KatalogElektronika, or in the previous sciezkaAplikacji when the home folder
            // is null. Only XmlException is caught and shown; number-format errors and a null form
            // are not caught.
            XmlDocument doc = new XmlDocument();

            try
            {
                wczytajKonfiguracje();
                string nazwaKolumny = null;
                int dgIndex = 0;
                int szerokosc = 0;
                // Every restored column gets this minimum width of 40 pixels, whatever its saved
                // width.
                int szerokoscMin = 40;
                int wysokosc;
                int szerokoscOkna;
                int x;
                int y;
                string statusOkna;

                //sprawdznie konfiguracji GRIDA
                if (katalogDOMOWY != null)
                {
                    sciezkaAplikacji = katalogDOMOWY + "\\KatalogElektronika";
                }
                // When a NazwaGrida_OSO.xml marker exists, its Stan value replaces the stan
                // argument. The last saved state name is used instead of the requested one.
                if (File.Exists(sciezkaAplikacji + "\\" + NazwaGrida + "_OSO.xml"))
                {
                    doc.Load(sciezkaAplikacji + "\\" + NazwaGrida + "_OSO.xml");
                    int el = doc.GetElementsByTagName("PARAMETR").Count;
                    if (el > 0)
                    {
                        for (int i = 0; i < el; i++)
                        {
                            stan = doc.GetElementsByTagName("Stan").Item(i).InnerText;
                        }
                    }
                }
                // With no layout file for the resulting state, the grid and window are left
                // unchanged.
                if (File.Exists(sciezkaAplikacji + "\\" + NazwaGrida + "_" + stan + ".xml"))
                {
                    doc.Load(sciezkaAplikacji + "\\" + NazwaGrida + "_" + stan + ".xml");
                    int elementy = doc.GetElementsByTagName("Komorka").Count;
                    if (elementy > 0)
                    {
                        for (int i = 0; i < elementy; i++)
                        {
                            // Nazwa, Index and Szerokosc are fetched by the same index i across
                            // the document, so each Komorka must hold all three tags.
                            nazwaKolumny = doc.GetElementsByTagName("Nazwa").Item(i).InnerText;
                            dgIndex = Convert.ToInt32(doc.GetElementsByTagName("Index").Item(i).InnerText);
                            szerokosc = Convert.ToInt32(doc.GetElementsByTagName("Szerokosc").Item(i).InnerText);
                            // Columns are looked up by saved name. A saved name that no longer
                            // exists in the grid is skipped.
                            if (!dg.Columns.Contains(nazwaKolumny)) continue;
                            dg.Columns[nazwaKolumny].DisplayIndex = dgIndex;
                            dg.Columns[nazwaKolumny].Width = szerokosc;
                            dg.Columns[nazwaKolumny].MinimumWidth = szerokoscMin;
                        }
                    }

                    // Window placement is applied only when stanOkna is true, and then f must be
                    // the form to restore.
                    if (stanOkna)
                    {
                        wysokosc = 0;
                        szerokoscOkna = 0;
                        statusOkna = null;
                        int count = doc.GetElementsByTagName("ParametrOkna").Count;

                        if (count > 0)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                wysokosc = Convert.ToInt32(doc.GetElementsByTagName("WysokoscOkna").Item(i).InnerText);
                                szerokoscOkna = Convert.ToInt32(doc.GetElementsByTagName("SzerokoscOkna").Item(i).InnerText);
                                x = Convert.ToInt32(doc.GetElementsByTagName("xOkna").Item(i).InnerText);
                                y = Convert.ToInt32(doc.GetElementsByTagName("yOkna").Item(i).InnerText);
                                statusOkna = doc.GetElementsByTagName("StatusOkna").Item(i).InnerText;

                                // "Maximized" and "Normal" are matched exactly, and only "Normal"
                                // applies the saved size and position. Any other text, including
                                // an empty value, minimizes the form.
                                if (statusOkna == "Maximized")
                                {
                                    f.WindowState = FormWindowState.Maximized;
                                }
                                else if (statusOkna == "Normal")
                                {
                                    f.WindowState = FormWindowState.Normal;
                                    f.Size = new Size(szerokoscOkna, wysokosc);
                                    f.SetDesktopLocation(x, y);
                                }
                                else
                                    f.WindowState = FormWindowState.Minimized;
                            }
                        }
                    }
                }
            }
            catch (XmlException ex)
            {
                MessageBox.Show("BLAD NR 1 " + ex.ToString());
            }
        }

        /// <summary>
        /// zapisuje aktalny stan i wyglada DataGrida
        /// </summary>
        /// <param name="dg">DataGrida</param>
        /// <param name="NazwaGrida">Nazwa grida</param>
        /// <param name="stan">Numer stanu zapisu</param>
        public void zapiszWygladDataGrid(DataGridView dg, string NazwaGrida, string stan, bool  stanOkna = false, int szOkna = 0, int wyOkna = 0, string stOkna = null, int xOkna = 0, int yOkna = 0)
        {
            // Saves the layout of one grid as NazwaGrida_stan.xml under <home>\KatalogElektronika.
            // A grid with no columns writes nothing.
            string nazwaK = null;
            int szerGrid = 0;
            string widzialnoscGrid = "False";
            int dgIndex = -1;

            int iloscKomorek = dg.ColumnCount;
            if (iloscKomorek > 0)
            {
                wczytajKonfiguracje();
                if (katalogDOMOWY != null)
                {
                    sciezkaAplikacji = katalogDOMOWY + "\\KatalogElektronika";
                }
                // The layout file for this grid and state name is overwritten on every save.
                XmlTextWriter xmlWrite = new XmlTextWriter(sciezkaAplikacji + "\\" + NazwaGrida + "_" + stan + ".xml", Encoding.UTF8);
                xmlWrite.Formatting = Formatting.Indented;
                xmlWrite.Indentation = 2;
                xmlWrite.IndentChar = ' ';
                xmlWrite.WriteStartDocument();
                xmlWrite.WriteStartElement("KatalogElektronika");
                xmlWrite.WriteStartElement(NazwaGrida);
                for (int i = 0; i < iloscKomorek; i++)
                {
                    // Only visible columns are written, so Widocznosc is always "True". Hidden
                    // columns keep their current layout on the next load.
                    if (dg.Columns[i].Visible)
                    {
                        nazwaK = dg.Columns[i].Name;
                        dgIndex = dg.Columns[i].DisplayIndex;
                        szerGrid = dg.Columns[i].Width;
                        widzialnoscGrid = dg.Columns[i].Visible.ToString();
                        xmlWrite.WriteStartElement("Komorka");
                        xmlWrite.WriteElementString("Nazwa", nazwaK);
                        xmlWrite.WriteElementString("Index", dgIndex.ToString());
                        xmlWrite.WriteElementString("Szerokosc", szerGrid.ToString());
                        xmlWrite.WriteElementString("Widocznosc", widzialnoscGrid);
                        xmlWrite.WriteEndElement();
                    }
                }
                // The _OSO.xml marker records this state name, so the next wczytajWygladDataGrid
                // loads it whatever stan it is given.
                if (stanOkna)
                {
                    XmlTextWriter xmlWrite2 = new XmlTextWriter(sciezkaAplikacji + "\\" + NazwaGrida + "_OSO.xml", Encoding.UTF8);
                    xmlWrite2.Formatting = Formatting.Indented;
                    xmlWrite2.Indentation = 2;
                    xmlWrite2.IndentChar = ' ';
                    xmlWrite2.WriteStartDocument();
                    xmlWrite2.WriteStartElement("KatalogElektronika");
                    xmlWrite2.WriteStartElement("PARAMETR");
                    xmlWrite2.WriteElementString("Stan", stan);
                    xmlWrite2.WriteEndElement();
                    xmlWrite2.WriteEndElement();
                    xmlWrite2.WriteEndDocument();
                    xmlWrite2.Close();

                    // The window block is nested inside the grid element. The reader finds
                    // ParametrOkna by tag name anywhere in the document, so the nesting does not
                    // affect loading.
                    xmlWrite.WriteStartElement(NazwaGrida);
                    xmlWrite.WriteStartElement("ParametrOkna");
                    xmlWrite.WriteElementString("SzerokoscOkna", szOkna.ToString());
                    xmlWrite.WriteElementString("WysokoscOkna", wyOkna.ToString());
                    // The reader restores a size only for "Normal", maximizes for "Maximized" and
                    // minimizes for anything else, so stOkna must use those exact words.
                    xmlWrite.WriteElementString("StatusOkna", stOkna);
                    xmlWrite.WriteElementString("xOkna", xOkna.ToString());
                    xmlWrite.WriteElementString("yOkna", yOkna.ToString());
                    xmlWrite.WriteEndElement();
                }
                xmlWrite.WriteEndElement();
                xmlWrite.WriteEndDocument();
                xmlWrite.Close();
            }
        }

        /// <summary>
        /// Text is turned into ASCII bytes before Base64 encoding, so characters outside ASCII
        /// become '?'. For example, "ą" becomes "?" and encodes as "Pw==".
        /// </summary>
        public string EncodeTo64(string toEncode)
        {
            byte[] toEncodeAsBytes = System.Text.Encoding.ASCII.GetBytes(toEncode);
            string returnValue = System.Convert.ToBase64String(toEncodeAsBytes);
            return returnValue;
        }

        /// <summary>
        /// Metoda odkodowująca stringa jako base64 
        /// </summary>
        /// <param name="encodedData">Zakodowane dane</param>
        /// <returns>Odkodowane dane</returns>
        public string DecodeFrom64(string encodedData)
        {
            // Throws FormatException for input that is not valid Base64. Decoded bytes above 127
            // come out as '?', because they are read as ASCII.
            byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedData);
            string returnValue = System.Text.Encoding.ASCII.GetString(encodedDataAsBytes);
            return returnValue;
        }

        /// <summary>
        /// Metoda do bezpiecznego generowania numeru pliku
        /// </summary>
        /// <returns>Numer pliku</returns>
        public string unikalnyNUmer()
        {
            // Joins day of year, hour, minute, second and millisecond without padding or
            // separators. For example, day 40 at 9:05:07.003 gives "409573". The parts cannot be
            // split back apart.
            return DateTime.Now.DayOfYear.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
        }

        /// <summary>
        /// Zwraca aktualna datę
        /// </summary>
        /// <returns>Numer dnia pliku</returns>
        public string aktualnaData()
        {
            // Same digits as unikalnyNUmer without the milliseconds; day 40 at 9:05:07 gives
            // "40957".
            return DateTime.Now.DayOfYear.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
        }

        /// <summary>
        /// Zwraca aktualna datę
        /// </summary>
        /// <returns>Aktualna data 27_02_2014_14_01_23</returns>
        public string aktualnaDataPelna()
        {
            // The date part is always dd.MM.yyyy, whatever the culture's short date format. Hour,
            // minute and second are not padded, so 14:01:23 gives "14_1_23".
            return System.DateTime.Today.ToString("dd.MM.yyyy") + "_" + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString() + "_" + DateTime.Now.Second.ToString();
        }

        /// <summary>
        /// Zwraca aktualna godzinę z bieżącym dniem
        /// </summary>
        /// <returns></returns>
        public string aktualnaGodzina()
        {
            // Day of year followed by the unpadded hour; day 40 at 9:00 gives "409".
            return DateTime.Now.DayOfYear.ToString() + DateTime.Now.Hour.ToString();
        }

        /// <summary>
        /// Metoda do czasu wygenerowania
        /// </summary>
        /// <returns>Godzina ss:mm z bieżącym dniem roku</returns>
        public string aktualnyCzas()
        {
            // Produces exactly the same string as aktualnaData.
            return DateTime.Now.DayOfYear.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
        }

        /// <summary>
        /// Metoda zwoaca aktualny dzien
        /// </summary>
        /// <returns>Aktualny dzień roku</returns>
        public string aktualnyDzien()
        {
            // Day of year as text, from "1" to "366".
            return DateTime.Now.DayOfYear.ToString();
        }

        /// <summary>
        /// Funkcja do dodawania wybranego elementu do wskazanego Projektu
        /// </summary>
        /// <param name="idp">ID Projektu</param>
        /// <param name="ide">ID Elementu</param>
        /// <param name="ilosc">Zadana Ilośc Elementów w projekcie </param>
        public void dodajDoProjektu(int idp, int ide, int ilosc)
        {
            // Adds ilosc pieces of part ide to project idp. If the project already has a line for
            // that part, the line's quantity grows; otherwise a new line is inserted. The line's
            // total and the project's wartosc are raised by ilosc times the part's current price.
            // The stock quantity in elementy is not changed here. Any error closes the connection
            // and is shown as a message.
            SqlCeConnection conn = null;
            try
            {
                conn = polaczBaza();
                SqlCeCommand selectCommandHardware = new SqlCeCommand("SELECT id,nazwa,kategoria_nazwa,typ_nazwa,wartosc,ilosc,obudowa,cena FROM elementy WHERE id = @ide", conn);
                selectCommandHardware.Parameters.Add(new SqlCeParameter("@ide", ide));

                // Both readers come from the same part query. dr2 supplies the unit price and dr
                // supplies the fields for a new line.
                SqlCeDataReader dr = selectCommandHardware.ExecuteReader();

                SqlCeDataReader dr2 = selectCommandHardware.ExecuteReader();

                SqlCeCommand cmd = new SqlCeCommand("SELECT id, ilosc FROM projekt_element WHERE ide = @ide AND idp = @idp", conn);
                cmd.Parameters.Add(new SqlCeParameter("@ide", ide));
                cmd.Parameters.Add(new SqlCeParameter("@idp", idp));

                SqlCeDataReader dr3 = cmd.ExecuteReader();

                // The project's running total starts at 0. If the project row is missing, or
                // reading it fails (the error is shown), the new total is calculated from 0.
                Double cenaProjekt = 0;
                try
                {
                    SqlCeCommand selectCommandProjekt = new SqlCeCommand("SELECT wartosc FROM projekt WHERE  id=@idp", conn);
                    selectCommandProjekt.Parameters.Add(new SqlCeParameter("@idp", idp));
                    SqlCeDataReader projekt = selectCommandProjekt.ExecuteReader();
                    while (projekt.Read())
                    {
                        cenaProjekt = Convert.ToDouble(projekt[0].ToString());
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }



                int liczbaWynikow = 0;
                int idElementuProjektu = 0;
                Double cena = 0;
                Double cenaJednostkowa = 0;
                int ilosc1 = 0;

                // If the part does not exist, cenaJednostkowa stays 0 and the line is priced at zero.
                while (dr2.Read())
                {
                    cenaJednostkowa = Convert.ToDouble(dr2["cena"].ToString());
                }

                // dr3 is used only to count the existing lines for this part in this project. It
                // is used up, which is why cmd is run again below to read the values.
                while (dr3.Read())
                {
                    liczbaWynikow++;
                }
                if (liczbaWynikow > 0)
                {
                    SqlCeDataReader dr4 = cmd.ExecuteReader();
                    while (dr4.Read())
                    {
                        idElementuProjektu = Convert.ToInt32(dr4[0].ToString());
                        ilosc1 = Convert.ToInt32(dr4[1].ToString());
                        // The line total is recalculated at today's price for the whole new
                        // quantity. For example, 4 pieces already on the line plus 6 added at 2.5
                        // each gives 25.
                        double wartoscEl = (ilosc + ilosc1) * cenaJednostkowa;
                        // Adding pieces marks the line as not settled again, so
                        // czyProjektRozliczony turns false for this project.
                        string aktualizujSQL = @"UPDATE projekt_element SET rozliczono = 'false', ilosc = ilosc + @ilosc, cena = @cena2, cena_jednostkowa = @cena WHERE id = @id";
                        SqlCeCommand cmd1 = new SqlCeCommand(aktualizujSQL, conn);
                        cmd1.Parameters.Add(new SqlCeParameter("@id", idElementuProjektu));
                        cmd1.Parameters.Add(new SqlCeParameter("@ilosc", ilosc));
                        cmd1.Parameters.Add(new SqlCeParameter("@cena2", wartoscEl));
                        cmd1.Parameters.Add(new SqlCeParameter("@cena", cenaJednostkowa));
                        cmd1.ExecuteNonQuery();

                        // The project total grows only by the newly added pieces: a project at 100
                        // with 6 added at 2.5 becomes 115.
                        cena = cenaProjekt + cenaJednostkowa * ilosc;
                        string wartoscProjektSQL = @"UPDATE projekt SET wartosc =  @cenap WHERE id = @idp";
                        SqlCeCommand cmdp = new SqlCeCommand(wartoscProjektSQL, conn);
                        cmdp.Parameters.Add(new SqlCeParameter("@idp", idp));
                        cmdp.Parameters.Add(new SqlCeParameter("@cenap", cena));
                        cmdp.ExecuteNonQuery();

                    }
                }
                else
                {
                    // A new line starts unsettled, with ile_rozliczono 0. cena_jednostkowa holds
                    // the unit price and cena holds quantity times price.
                    string dodajSQL = @"INSERT INTO projekt_element (ide,nazwa,wartosc,kategoria,typ,ilosc,obudowa,idp, cena, cena_jednostkowa, rozliczono, ile_rozliczono )VALUES (@ide, @nazwa, @wartosc, @kategoria, @typ, @ilosc, @obudowa, @idp, @cena2, @cena, 'False', 0 )";
                    SqlCeCommand cmdILOSC = new SqlCeCommand(dodajSQL, conn);


                    // If the part id matches no row, the loop does not run and nothing is inserted
                    // or re-priced.
                    while (dr.Read())
                    {
                        cena = Convert.ToDouble(dr["cena"].ToString());
                        Double cenaSumProjekt = ilosc * cena;
                        cmdILOSC.Parameters.Add(new SqlCeParameter("@ide", ide));
                        cmdILOSC.Parameters.Add(new SqlCeParameter("@nazwa", dr["nazwa"].ToString()));
                        cmdILOSC.Parameters.Add(new SqlCeParameter("@wartosc", dr["wartosc"].ToString()));
                        cmdILOSC.Parameters.Add(new SqlCeParameter("@kategoria", dr["kategoria_nazwa"].ToString()));
                        cmdILOSC.Parameters.Add(new SqlCeParameter("@typ", dr["typ_nazwa"].ToString()));
                        cmdILOSC.Parameters.Add(new SqlCeParameter("@ilosc", ilosc));
                        cmdILOSC.Parameters.Add(new SqlCeParameter("@obudowa", dr["obudowa"].ToString()));
                        cmdILOSC.Parameters.Add(new SqlCeParameter("@idp", idp));
                        cmdILOSC.Parameters.Add(new SqlCeParameter("@cena", cena));
                        cmdILOSC.Parameters.Add(new SqlCeParameter("@cena2", cenaSumProjekt));
                        cmdILOSC.ExecuteNonQuery();

                        // For a new line, 3 pieces at 1.2 on a project worth 10 give a line total
                        // of 3.6 and a project wartosc of 13.6.
                        cena = cenaProjekt + cena * ilosc;
                        string wartoscProjektSQL = @"UPDATE projekt SET wartosc = @cena WHERE id = @idp";
                        SqlCeCommand cmdp = new SqlCeCommand(wartoscProjektSQL, conn);
                        cmdp.Parameters.Add(new SqlCeParameter("@idp", idp));
                        cmdp.Parameters.Add(new SqlCeParameter("@cena", cena));
                        cmdp.ExecuteNonQuery();
                    }
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                if (conn != null) conn.Close();
                MessageBox.Show("Błąd w dodaniu elementu do projektu" + ex.ToString());
            }
        }

        /// <summary>
        /// Zwraca id aktywnego projektu
        /// *-1 nie ma aktywnego pojektu
        /// </summary>
        public int aktywnyProjekt()
        {
            // Looks for projects with aktywny true and zakonczony false. If several match, the
            // last row read sets both the returned id and nazwaP. With no match it returns -1 and
            // leaves nazwaP unchanged.
            SqlCeConnection conn = polaczBaza();
            SqlCeCommand cmd = new SqlCeCommand("SELECT id, nazwa FROM projekt WHERE aktywny = 'True' AND zakonczony = 'False'", conn);
            SqlCeDataReader dr = cmd.ExecuteReader();

            int idp = -1;
            int ilosc = 0;
            while (dr.Read())
            {
                ilosc++;
                if (ilosc > 0)
                {
                    idp = dr.GetInt32(0);
                    nazwaP = dr[1].ToString();
                }
            }
            conn.Close();
            return idp;
        }

        /// <summary>
        /// Metoda do aktualizacji bazy danych
        /// </summary>
        public void aktualizujBaze()
        {
            // Brings an older database file up to the current schema with three independent
            // checks, each run only when needed. A failure in one step is shown as a message and
            // the remaining steps still run. On a database that is already current, nothing is
            // changed and no message appears.
            int czyIstnieje = 0;
            int czyIstniejeKol = 0;
            int czyIstniejeKomentarz = 0;
            SqlCeConnection conn = polaczBaza();
            // Whether the eagle table exists decides whether both eagle and projekt_pliki are
            // created. A file that already has eagle but lacks projekt_pliki is left as it is.
            SqlCeCommand cmd0 = new SqlCeCommand("SELECT count(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'eagle' ", conn);
            SqlCeCommand cmd = new SqlCeCommand("SELECT count(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE (TABLE_NAME = 'elementy' AND column_name ='wstatus' )", conn);
            // This check runs only after the column step below. On an old file, that step adds
            // komentarz as ntext, so this query finds no nvarchar komentarz and the conversion is
            // skipped.
            SqlCeCommand cmd2 = new SqlCeCommand("SELECT count(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'elementy' AND column_name ='komentarz' AND DATA_TYPE = 'nvarchar' ", conn);
            czyIstnieje = (int)cmd0.ExecuteScalar();
            if (czyIstnieje == 0)
            {
                // The success message is shown before the tables are created, so it appears even
                // if the CREATE statements then fail.
                MessageBox.Show("Aktualizacja bazy wykonana pomyślnie");
                string tableSql = @"CREATE TABLE eagle (ide bigint not null, part nvarchar (100), value nvarchar (50), device nvarchar (50), package nvarchar (50), library nvarchar (50) )";
                try
                {
                    cmd0 = new SqlCeCommand(tableSql, conn);
                    cmd0.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Wystąpił błąd podczas aktualizacji bazy danych. " + ex.ToString());
                }

                string tableSql2 = @"CREATE TABLE projekt_pliki (idp bigint not null, plik nvarchar (200), typ_pliku nvarchar (50) )";
                try
                {
                    cmd0 = new SqlCeCommand(tableSql2, conn);
                    cmd0.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Wystąpił błąd podczas aktualizacji bazy danych. " + ex.ToString());
                }
            }
            czyIstniejeKol = (int)cmd.ExecuteScalar();
            if (czyIstniejeKol == 0)
            {
                
                // All four columns are added in one statement, keyed on the absence of wstatus. A
                // file that has wstatus but lacks one of the others is not touched.
                string addTableSql = @"ALTER TABLE elementy ADD wstatus nvarchar (100) NULL, komentarz ntext  NULL, zamiennik bigint, zamiennik_nazwa nvarchar (100) NULL";
                try
                {
                    cmd0 = new SqlCeCommand(addTableSql, conn);
                    cmd0.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Wystąpił błąd podczas aktualizacji bazy danych. " + ex.ToString());
                }
            }
            czyIstniejeKomentarz = (int)cmd2.ExecuteScalar();
            if (czyIstniejeKomentarz > 0)
            {
                // Converts an nvarchar komentarz column to ntext in place, to match the type the
                // column step above creates.
                string addTableSql = @"ALTER TABLE elementy ALTER COLUMN  komentarz ntext  NULL ";
                try
                {
                    cmd0 = new SqlCeCommand(addTableSql, conn);
                    cmd0.ExecuteNonQuery();
                    MessageBox.Show("POMYŚLNIE ZAKTUALIZOWANO BAZĘ DANYCH");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Wystąpił błąd podczas aktualizacji bazy danych. " + ex.ToString());
                }
            }
            conn.Close();
        }

        /// <summary>
        /// Metoda wypełniająca kolumny numerami
        /// </summary>
        /// <param name="dataGridView">Nazwa Grida</param>
        /// <param name="CellName">NAzwa komórki do wspisania</param>
        /// <param name="rowHeader"></param>
        public void AutoNumberRowsForGridView(DataGridView dataGridView, String CellName, bool rowHeader = false)
        {
            // Writes 1-based row numbers, either into the named cell of each row or into the row
            // headers when rowHeader is true. A null grid is ignored. With rowHeader false,
            // CellName must name an existing column, or the cell lookup throws.
            if (dataGridView != null)
            {
                for (int i = 0; i <= dataGridView.Rows.Count - 1; i++)
                {
                    if (!rowHeader) dataGridView.Rows[i].Cells[CellName].Value = (i + 1).ToString(); else dataGridView.Rows[i].HeaderCell.Value = (i + 1).ToString();
                }
            }

        }

        #endregion


        // Zmienne plikowe

        //ścieżki plików
        public string sciezkaAplikacji = Application.StartupPath;
        public string sciezkaBazy = Application.StartupPath;
        /// <summary>
        /// The config file sits next to the executable under this fixed name. It is a public field,
        /// so it can be pointed elsewhere before calling wczytajKonfiguracje or zapiszKonfiguracje.
        /// </summary>
        public string ConfigFile = Application.StartupPath + "\\KEconfig.xml";
    }
}
