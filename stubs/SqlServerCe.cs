// Stand-in for SQL Server Compact (System.Data.SqlServerCe) on SQLite through Mono.Data.Sqlite.
// SQL Server Compact is a Windows-only native engine; this keeps only the members the program
// calls and what its SQL relies on: |DataDirectory| in the data source, several open readers,
// int results of COUNT and SUM, the 'True'/'False' literals for bit columns and the
// INFORMATION_SCHEMA.TABLES and COLUMNS views.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal SqliteConnection polaczenie;
        internal List<SqliteDataReader> czytniki = new List<SqliteDataReader>();

        public SqlCeConnection(string connectionString)
        {
            // Only the data source is used; the password and other settings are ignored.
            string plik = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            string katalog = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
            plik = plik.Replace("|DataDirectory|", katalog.TrimEnd('/', '\\') + "\\").Replace('\\', Path.DirectorySeparatorChar);
            polaczenie = new SqliteConnection("Data Source=" + plik);
        }

        public void Open()
        {
            polaczenie.Open();
            // SQLite has no INFORMATION_SCHEMA: a copy of the catalogue is made on every open.
            new SqliteCommand(@"ATTACH ':memory:' AS INFORMATION_SCHEMA;
                CREATE TABLE INFORMATION_SCHEMA.TABLES AS SELECT name AS TABLE_NAME FROM main.sqlite_master WHERE type = 'table';
                CREATE TABLE INFORMATION_SCHEMA.COLUMNS AS SELECT m.name AS TABLE_NAME, p.name AS COLUMN_NAME,
                    lower(trim(CASE WHEN instr(p.type, '(') > 0 THEN substr(p.type, 1, instr(p.type, '(') - 1) ELSE p.type END)) AS DATA_TYPE
                    FROM main.sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table';", polaczenie).ExecuteNonQuery();
        }

        public void Close()
        {
            // As in SQL Server Compact, closing the connection closes its open readers.
            foreach (SqliteDataReader czytnik in czytniki) czytnik.Close();
            czytniki.Clear();
            polaczenie.Close();
        }
    }

    public class SqlCeParameter
    {
        internal string nazwa;
        internal object wartosc;

        public SqlCeParameter(string parameterName, object value)
        {
            nazwa = parameterName;
            wartosc = value;
        }
    }

    public class SqlCeParameterCollection
    {
        internal List<SqlCeParameter> lista = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter value)
        {
            lista.Add(value);
            return value;
        }
    }

    public class SqlCeCommand
    {
        string tekst;
        SqlCeConnection conn;
        SqlCeParameterCollection parametry = new SqlCeParameterCollection();

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            // SQL Server Compact converts the 'True'/'False' literals to bit values.
            tekst = Regex.Replace(commandText, "'(true|false)'", m => m.Groups[1].Value.ToLower() == "true" ? "1" : "0", RegexOptions.IgnoreCase);
            conn = connection;
        }

        public SqlCeParameterCollection Parameters
        {
            get { return parametry; }
        }

        // Each execution gets its own SQLite command, so one command can have several open readers.
        SqliteCommand nowe()
        {
            SqliteCommand cmd = new SqliteCommand(tekst, conn.polaczenie);
            foreach (SqlCeParameter p in parametry.lista) cmd.Parameters.Add(new SqliteParameter(p.nazwa, p.wartosc));
            return cmd;
        }

        public SqlCeDataReader ExecuteReader()
        {
            SqliteDataReader czytnik = nowe().ExecuteReader();
            conn.czytniki.Add(czytnik);
            return new SqlCeDataReader(czytnik);
        }

        public int ExecuteNonQuery()
        {
            return nowe().ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            // SQL Server Compact returns COUNT and SUM over int columns as int.
            object wynik = nowe().ExecuteScalar();
            return wynik is long ? (object)Convert.ToInt32(wynik) : wynik;
        }
    }

    public class SqlCeDataReader
    {
        SqliteDataReader czytnik;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            czytnik = reader;
        }

        public bool Read()
        {
            return czytnik.Read();
        }

        public object this[string name]
        {
            get { return czytnik[name]; }
        }

        public object this[int i]
        {
            get { return czytnik[i]; }
        }

        public int GetInt32(int i)
        {
            return Convert.ToInt32(czytnik.GetValue(i));
        }
    }
}
