using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace KatalogElektronika
{
    /// <summary>
    /// Drukowanie zawartości DataGridView na wybranej drukarce.
    /// </summary>
    public static class PrintDGV
    {
        /// <summary>
        /// Drukuje nagłówki widocznych kolumn i wszystkie wiersze w kolejności wyświetlania.
        /// Kolumny są dopasowane do szerokości strony, wiersze na tylu stronach, ilu wymagają.
        /// </summary>
        /// <param name="dg">DataGrid do wydruku</param>
        public static void Print_DataGridView(DataGridView dg)
        {
            PrintDocument dokument = new PrintDocument();
            PrintDialog dialog = new PrintDialog();
            dialog.Document = dokument;
            dialog.UseEXDialog = true;
            // Cancel prints nothing.
            if (dialog.ShowDialog() != DialogResult.OK) return;

            List<DataGridViewColumn> kolumny = dg.Columns.Cast<DataGridViewColumn>().Where(k => k.Visible).OrderBy(k => k.DisplayIndex).ToList();
            int wiersz = 0;
            dokument.PrintPage += delegate (object sender, PrintPageEventArgs e)
            {
                // Points, not the default hundredths of an inch: Mono's printing places text in points.
                e.Graphics.PageUnit = GraphicsUnit.Point;
                RectangleF m = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
                float skala = m.Width / kolumny.Sum(k => k.Width);
                float wysokosc = dg.Font.GetHeight(e.Graphics) + 6;
                float y = m.Top;

                // The column headers on every page, then the rows down to the end of the page.
                rysujWiersz(e.Graphics, kolumny, k => k.HeaderText, new Font(dg.Font, FontStyle.Bold), m.Left, y, skala, wysokosc);
                for (y += wysokosc; wiersz < dg.Rows.Count && y + wysokosc <= m.Bottom; y += wysokosc, wiersz++)
                {
                    DataGridViewRow w = dg.Rows[wiersz];
                    rysujWiersz(e.Graphics, kolumny, k => w.Cells[k.Index].FormattedValue, dg.Font, m.Left, y, skala, wysokosc);
                }
                e.HasMorePages = wiersz < dg.Rows.Count;
            };
            dokument.Print();
        }

        private static void rysujWiersz(Graphics g, List<DataGridViewColumn> kolumny, Func<DataGridViewColumn, object> tekst, Font czcionka, float x, float y, float skala, float wysokosc)
        {
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.LineAlignment = StringAlignment.Center;
            foreach (DataGridViewColumn k in kolumny)
            {
                RectangleF komorka = new RectangleF(x, y, k.Width * skala, wysokosc);
                g.DrawRectangle(Pens.Black, komorka.X, komorka.Y, komorka.Width, komorka.Height);
                g.DrawString(Convert.ToString(tekst(k)), czcionka, Brushes.Black, new RectangleF(x + 2, y, komorka.Width - 2, wysokosc), format);
                x += komorka.Width;
            }
        }
    }
}
