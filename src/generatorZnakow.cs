/*
 * Builds a window for drawing one HD44780 character as a 5-column grid of 8 or 7 rows and shows it
 * as a byte table in decimal and hex. Generuj creates the clickable pixel buttons, a tiny preview
 * dot per pixel and a per-row bit label, and records the row count in iloscWierszy. Clicking a
 * pixel toggles its state through stanButtona, then button_Click rebuilds every row's bit string
 * and the two output text boxes. Each checkbox handler disposes the current grid and calls Generuj
 * again with its own row count.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace KatalogElektronika
{
    public partial class generatorZnakow : Form
    {
        /// <summary>
        /// One label per row, holding that row's five pixel states as a string of '0' and '1'.
        /// </summary>
        Label[] etykieta = new Label[8];
        /// <summary>
        /// Clickable pixel grid indexed [row, column]; each button's Tag holds "0" or "1".
        /// </summary>
        Button[,] btn = new Button[8, 5];
        /// <summary>
        /// Small preview dots with the same [row, column] indexing as btn, recoloured together with
        /// the matching pixel.
        /// </summary>
        Button[,] btnS = new Button[8, 5];
        /// <summary>
        /// Active row count, 8 or 7; decides whether button_Click appends an eighth value to the
        /// outputs.
        /// </summary>
        int iloscWierszy = 8;

        public generatorZnakow()
        {
            InitializeComponent();
        }

        private void generatorZnakow_Load(object sender, EventArgs e)
        {
            // Starts in 5x8 mode, matching the checkbox that the designer sets as checked.
            Generuj(8);

        }
        private void Generuj(int rozmiar)
        {
            // Stored first so that button_Click knows how many values to write.
            iloscWierszy = rozmiar;
         int siatkaX = 100, siatkaY = 30, wierszY, podgladX = 45, podgladY = 30, kropkaY;
            // Output texts are reset to zeros because a freshly built grid has every pixel
            // cleared.
            if (rozmiar == 8)
            {
                tablica.Text = "0, 0, 0, 0, 0, 0, 0, 0";
                tablica2.Text = "0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00";
               
            }
            else
            {
                tablica.Text = "0, 0, 0, 0, 0, 0, 0";
                tablica2.Text = "0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00";
              }

            for (int i = 0; i < rozmiar; i++)
            {
                etykieta[i] = new Label();
                etykieta[i].Text = "00000";
                // Rows are 21 px apart: row 2 sits at y = 30 + 42 + 2 = 74.
                wierszY = siatkaY + (i * 21) + 2;
                kropkaY = podgladY + (i * 4);
                // Each label drops one extra pixel per row, so row 7's label is 7 px below its
                // buttons' top.
                int etykietaY = wierszY+i;
                for (int j = 0; j < 5; j++)
                {
                    btn[i, j] = new Button();
                    btnS[i, j] = new Button();
                    int przyciskX = siatkaX + (j * 21) +2;
                    btn[i, j].Width = 20;
                    btn[i, j].Height = 20;
                    // The string tag is both the pixel state and the character that button_Click
                    // concatenates into the row's bit text.
                    btn[i, j].Tag = "0";
                    btn[i, j].FlatStyle = FlatStyle.Flat;
                    btn[i, j].ForeColor = Color.GreenYellow;
                    btn[i, j].Location = new Point(przyciskX, wierszY);
                    btn[i, j].BackColor = Color.GreenYellow;
                    // The name encodes column, then row, e.g. "btn_3_6"; stanButtona parses it to
                    // find the matching preview dot.
                    btn[i, j].Name = "btn_" + j + "_"+ i;
                    btn[i, j].Click += new EventHandler(button_Click);
                    // The row label is added once, 30 px to the right of the last column (x = 186
                    // + 30 = 216).
                    if (j == 4)
                    {
                        etykieta[i].Location = new Point(przyciskX+30, etykietaY);
                        this.Controls.Add(etykieta[i]);
                    }


                    // Preview dots are 3 px squares on a 4 px pitch, so they form a scaled-down
                    // copy of the grid.
                    int kropkaX = podgladX + (j * 4);
                    btnS[i, j].Width = 3;
                    btnS[i, j].Height = 3;
                    btnS[i, j].Location = new Point(kropkaX, kropkaY);
                    btnS[i, j].FlatStyle = FlatStyle.Flat;
                    btnS[i, j].ForeColor = Color.GreenYellow;
                    btnS[i, j].BackColor = Color.GreenYellow;
                    btnS[i, j].Name = "btnS_" + j + "_" + i;

                    this.Controls.Add(btn[i, j]);
                    this.Controls.Add(btnS[i, j]);

                }

            }
          }

        private void znak5x8_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when this box becomes checked; clearing the other box below re-enters its
            // handler, which then does nothing.
            if(znak5x8.Checked==true)
            {
                znak5x7.Checked=false;
            // Tears down all eight rows of the arrays before rebuilding, whatever the current
            // mode.
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    this.Controls.Remove(btn[i, j]);
                    this.Controls.Remove(btnS[i, j]);
                    btn[i, j].Dispose();
                    btnS[i, j].Dispose();
                }
                this.Controls.Remove(etykieta[i]);
                etykieta[i].Dispose();
            }
           Generuj(8);
            }
        }
        private void znak5x7_CheckedChanged(object sender, EventArgs e)
        {
            // Same teardown as the 5x8 handler, followed by a rebuild with seven rows.
            if(znak5x7.Checked==true)
            {
            znak5x8.Checked = false;
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    this.Controls.Remove(btn[i, j]);
                    this.Controls.Remove(btnS[i, j]);
                    btn[i, j].Dispose();
                    btnS[i, j].Dispose();
                }
                this.Controls.Remove(etykieta[i]);
                etykieta[i].Dispose();
            }
            Generuj(7);
               }
        }

        /// <summary>
        /// Toggles a pixel between "0" and "1", recolours it and its preview dot, and returns true
        /// when the pixel is now set.
        /// </summary>
        private bool stanButtona(Button b)
        {
            bool wynik = false;
            // For "btn_3_6", num[1] = "3" is the column and num[2] = "6" is the row.
            string[] num = b.Name.Split('_');
          
            if (b.Tag.ToString() == "1")
            {
                wynik = false;
                b.Tag = "0";
                b.BackColor = Color.GreenYellow;
                b.ForeColor = Color.GreenYellow;
                btnS[Convert.ToInt16(num[2]), Convert.ToInt16(num[1])].BackColor = Color.GreenYellow;
                btnS[Convert.ToInt16(num[2]), Convert.ToInt16(num[1])].ForeColor = Color.GreenYellow;
            }
            else
            {
                b.Tag = "1";
                wynik = true;
                b.BackColor = Color.Black;
                b.ForeColor = Color.Black;
                btnS[Convert.ToInt16(num[2]), Convert.ToInt16(num[1])].BackColor = Color.Black;
                btnS[Convert.ToInt16(num[2]), Convert.ToInt16(num[1])].ForeColor = Color.Black;
            }
            return wynik;
        }

        /// <summary>
        /// Parses the string as base 2; for example "10001" gives 17.
        /// </summary>
        public static int ToDecimal(string bin)
        {
            long num = Convert.ToInt64(bin, 2);
            int dec = (int)num;
            return dec;
        }

        public static string ToHex(string bin)
        {
            // Formats as at least two uppercase hex digits: "10001" gives "11" and "11111" gives
            // "1F".
            string hex = string.Format("{0:X2}", Convert.ToInt32(bin, 2));

            return hex;
        }
        private void button_Click(Object sender, EventArgs e)
        {
            Button b = sender as Button;
            stanButtona(b);

            // Column 0 becomes the leftmost, most significant bit of each 5-bit row value.
            etykieta[0].Text = btn[0, 0].Tag.ToString()+btn[0, 1].Tag.ToString()+btn[0, 2].Tag.ToString()+btn[0, 3].Tag.ToString()+ btn[0, 4].Tag.ToString();
            etykieta[1].Text = btn[1, 0].Tag.ToString()+btn[1, 1].Tag.ToString()+btn[1, 2].Tag.ToString()+btn[1, 3].Tag.ToString()+ btn[1, 4].Tag.ToString();
            etykieta[2].Text = btn[2, 0].Tag.ToString()+btn[2, 1].Tag.ToString()+btn[2, 2].Tag.ToString()+btn[2, 3].Tag.ToString()+ btn[2, 4].Tag.ToString();
            etykieta[3].Text = btn[3, 0].Tag.ToString()+btn[3, 1].Tag.ToString()+btn[3, 2].Tag.ToString()+btn[3, 3].Tag.ToString()+ btn[3, 4].Tag.ToString();
            etykieta[4].Text = btn[4, 0].Tag.ToString()+btn[4, 1].Tag.ToString()+btn[4, 2].Tag.ToString()+btn[4, 3].Tag.ToString()+ btn[4, 4].Tag.ToString();
            etykieta[5].Text = btn[5, 0].Tag.ToString()+btn[5, 1].Tag.ToString()+btn[5, 2].Tag.ToString()+btn[5, 3].Tag.ToString()+ btn[5, 4].Tag.ToString();
            etykieta[6].Text = btn[6, 0].Tag.ToString()+btn[6, 1].Tag.ToString()+btn[6, 2].Tag.ToString()+btn[6, 3].Tag.ToString()+ btn[6, 4].Tag.ToString();
            etykieta[7].Text = btn[7, 0].Tag.ToString()+btn[7, 1].Tag.ToString()+btn[7, 2].Tag.ToString()+btn[7, 3].Tag.ToString()+ btn[7, 4].Tag.ToString();
            
            // The first seven values are always written; the eighth is appended only in 8-row
            // mode.
            tablica.Text = ToDecimal(etykieta[0].Text).ToString() + ", " + ToDecimal(etykieta[1].Text).ToString() + ", " + ToDecimal(etykieta[2].Text).ToString() + ", " + ToDecimal(etykieta[3].Text).ToString() + ", " + ToDecimal(etykieta[4].Text).ToString() + ", " + ToDecimal(etykieta[5].Text).ToString() + ", " + ToDecimal(etykieta[6].Text).ToString();
            if(iloscWierszy==8) tablica.Text= tablica.Text+", " + ToDecimal(etykieta[7].Text).ToString();

            tablica2.Text ="0x"+ ToHex(etykieta[0].Text)+ ", 0x" + ToHex(etykieta[1].Text)+ ", 0x" + ToHex(etykieta[2].Text)+ ", 0x" + ToHex(etykieta[3].Text)+ ", 0x" + ToHex(etykieta[4].Text)+ ", 0x" + ToHex(etykieta[5].Text)+ ", 0x" + ToHex(etykieta[6].Text);
            if (iloscWierszy == 8) tablica2.Text = tablica2.Text + ", 0x" + ToHex(etykieta[7].Text);


        }
    }
}
