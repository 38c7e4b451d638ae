/*
 * Shows every element whose stock in the elementy table is zero or below. On Load it queries the
 * table, turns each row into a RaportZero and binds the list to a grid of six columns whose
 * DataPropertyName values match RaportZero's property names. With no rows, the message label stays
 * visible and printing stays disabled. The grid's layout goes through Konfiguracja under the key
 * "RaportStanZero" and the window state name: it is read on Load and on later resizes to Maximized
 * or Normal, and written on closing. Closing also calls oknoGlowne(true) on the Form1 given to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;


namespace KatalogElektronika
{
    /// <summary>
    /// Klasa odpowiedzialna za obsługę Raportu Stan Zerowy.
    /// Lista elementów i ilości których stan wynosi 0.
    /// </summary>
    public class raportStanZerowy : Form
    {
        #region Pola prywatne

        private Form1 f1;
        Konfiguracja konf = new Konfiguracja();
        DataGridView dataGridView1;
        Label komunikat;
        private PrintDocument printDocument1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem opcjeToolStripMenuItem;
        private ToolStripMenuItem drukujToolStripMenuItem;
        private PrintDialog printDialog1;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Konstruktory klasy
        
        public raportStanZerowy()
        {
            InitializeComponent();
        }
        
        public raportStanZerowy(Form1 form)
        {
            InitializeComponent();
            f1 = form;
        }
        #endregion


        #region Metody
        /// <summary>
        /// Metoda odpowiedzialna za budowanie Raportu stanów zerowych bazujący do
        /// tabeli w bazie danych.
        /// </summary>
        
        private void raportStanZerowy_Load(object sender, EventArgs e)
        {
            List<RaportZero> lRaportZero = new List<RaportZero>();
            
            // ExecuteReader needs an open connection, so polaczBaza must return one already open.
            // Load closes it once binding is done.
            SqlCeConnection bazaDanych = konf.polaczBaza(null);

            SqlCeCommand oCom = new SqlCeCommand("SELECT * FROM elementy WHERE ilosc <=0 " + " ORDER BY kategoria_nazwa, typ_nazwa, nazwa, obudowa, wartosc", bazaDanych);
            SqlCeDataReader dr = oCom.ExecuteReader();
            // The command runs twice. drRekordy is read to the end only to count rows, and dr,
            // still at its start, supplies the data.
            SqlCeDataReader drRekordy = oCom.ExecuteReader();

            // For example, three elements at stock 0 or below give rekordy 3, which hides the
            // label and enables printing.
            int rekordy = 0;

            while (drRekordy.Read())
                rekordy++;



            if (rekordy > 0)
            {
                komunikat.Visible = false;
                this.drukujToolStripMenuItem.Enabled = true;
                while (dr.Read())
                {
                    try
                    {
                        // The constructor takes name and housing first, not the grid's column
                        // order. A row whose ilosc text does not convert to int, such as the empty
                        // string from a NULL, shows the exception and is left out. Later rows are
                        // still added.
                        lRaportZero.Add(
                        new RaportZero(
                            dr["nazwa"].ToString(),
                            dr["obudowa"].ToString(),
                            dr["kategoria_nazwa"].ToString(),
                            dr["typ_nazwa"].ToString(),
                            dr["wartosc"].ToString(),
                            Convert.ToInt32(dr["ilosc"].ToString())));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }


                }

                // Each DataPropertyName must match a RaportZero property name exactly, such as
                // Wartosc without the accent used in the header, or that column stays empty.
                DataGridViewTextBoxColumn kat = new DataGridViewTextBoxColumn();
                kat.DataPropertyName = "Kategoria";
                kat.Name = "Kategoria";
                kat.HeaderText = "Kategoria";

                DataGridViewTextBoxColumn typ = new DataGridViewTextBoxColumn();
                typ.DataPropertyName = "Typ";
                typ.Name = "Typ";
                typ.HeaderText = "Typ";

                DataGridViewTextBoxColumn element = new DataGridViewTextBoxColumn();
                element.DataPropertyName = "Element";
                element.Name = "Element";
                element.HeaderText = "Element";

                DataGridViewTextBoxColumn obudowa = new DataGridViewTextBoxColumn();
                obudowa.DataPropertyName = "Obudowa";
                obudowa.Name = "Obudowa";
                obudowa.HeaderText = "Obudowa";

                DataGridViewTextBoxColumn wartosc = new DataGridViewTextBoxColumn();
                wartosc.DataPropertyName = "Wartosc";
                wartosc.Name = "Wartosc";
                wartosc.HeaderText = "Wartość";

                DataGridViewTextBoxColumn ilosc = new DataGridViewTextBoxColumn();
                ilosc.DataPropertyName = "Ilosc";
                ilosc.Name = "Ilosc";
                ilosc.HeaderText = "Aktualny Stan";

                // Columns follow the ORDER BY grouping: category, type, name, housing, value, then
                // stock.
                dataGridView1.Columns.Add(kat);
                dataGridView1.Columns.Add(typ);
                dataGridView1.Columns.Add(element);
                dataGridView1.Columns.Add(obudowa);
                dataGridView1.Columns.Add(wartosc);
                dataGridView1.Columns.Add(ilosc);

                // Turning off AutoGenerateColumns before setting DataSource keeps the grid to the
                // six columns added above.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToOrderColumns = true;
                dataGridView1.DataSource = lRaportZero;
                
                konf.wczytajWygladDataGrid(dataGridView1, "RaportStanZero", this.WindowState.ToString(), false, null);
            }
            else
                this.drukujToolStripMenuItem.Enabled = false;
            // The grid is bound to the in-memory list rather than the reader, so the connection
            // can close here.
            bazaDanych.Close();
        }


        /// <summary>
        /// Zamyka opcjonalne zaznaczenie - odblokowuje dalsza prace
        /// </summary>
        
        private void raportStanZerowy_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Passes the state the window has at closing, the same state name the load calls use.
            konf.zapiszWygladDataGrid(dataGridView1, "RaportStanZero", this.WindowState.ToString(), false, 0, 0, null, 0, 0);
            f1.oknoGlowne(true);
        }


        /// <summary>
        /// Przechwytywanie zdażenia po zminie wielkości Okna.
        /// </summary>
        
        private void raportStanZerowy_SizeChanged(object sender, EventArgs e)
        {
            // Auto-scaling resizes the window in InitializeComponent, before Load has added the
            // columns that a saved layout names.
            if (dataGridView1.ColumnCount == 0) return;

            // Minimized matches neither branch, so no layout is applied while the window is
            // minimized.
            if (this.WindowState.ToString() == "Maximized")
            {
                konf.wczytajWygladDataGrid(dataGridView1, "RaportStanZero", this.WindowState.ToString(), false, null);
            }
            else if (this.WindowState.ToString() == "Normal")
            {
                konf.wczytajWygladDataGrid(dataGridView1, "RaportStanZero", this.WindowState.ToString(), false, null);
            }
        }
        private void drukujToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintDGV.Print_DataGridView(this.dataGridView1);
        }

        private void komunikat_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Metody stworzone przez Visual Studio

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);


        }

        /// <summary>
        /// Builds the read-only grid, the message label and the Opcje menu with its print item, and
        /// hooks Load, FormClosing and SizeChanged. The label is added before the grid, which puts
        /// it in front of the filled grid so it stays visible until Load hides it.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(raportStanZerowy));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.komunikat = new System.Windows.Forms.Label();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.opcjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drukujToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 24);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView1.RowTemplate.ReadOnly = true;
            this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.Size = new System.Drawing.Size(999, 521);
            this.dataGridView1.TabIndex = 0;
            // 
            // komunikat
            // 
            this.komunikat.AutoSize = true;
            this.komunikat.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.komunikat.Location = new System.Drawing.Point(174, 259);
            this.komunikat.Name = "komunikat";
            this.komunikat.Size = new System.Drawing.Size(601, 25);
            this.komunikat.TabIndex = 1;
            this.komunikat.Text = "Aktualnie brak elementów spełniających kryteria raportu";
            this.komunikat.Click += new System.EventHandler(this.komunikat_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.DocumentName = "Braki Elementów";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.opcjeToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(999, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // opcjeToolStripMenuItem
            // 
            this.opcjeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drukujToolStripMenuItem});
            this.opcjeToolStripMenuItem.Name = "opcjeToolStripMenuItem";
            this.opcjeToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.opcjeToolStripMenuItem.Text = "Opcje";
            // 
            // drukujToolStripMenuItem
            // 
            this.drukujToolStripMenuItem.Name = "drukujToolStripMenuItem";
            this.drukujToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.drukujToolStripMenuItem.Text = "Drukuj";
            this.drukujToolStripMenuItem.Click += new System.EventHandler(this.drukujToolStripMenuItem_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // raportStanZerowy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(999, 545);
            this.Controls.Add(this.komunikat);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "raportStanZerowy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "KE - Raport - stan zerowy";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.raportStanZerowy_FormClosing);
            this.Load += new System.EventHandler(this.raportStanZerowy_Load);
            this.SizeChanged += new System.EventHandler(this.raportStanZerowy_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }

    /// <summary>
    /// Row object for the report grid, built once per database row in raportStanZerowy_Load. Its
    /// property names are the binding keys the grid columns use, and Ilosc holds the stock as an
    /// int.
    /// </summary>
    public class RaportZero
    {
        #region Pola Prywatne

        string _element;
        string _kategoria;
        string _typ;
        string _wartosc;
        int _ilosc;
        string _obudowa;

        #endregion


        #region Konstruktor Klasy

        public RaportZero(string element, string obudowa, string kategoria, string typ, string wartosc, int ilosc)
        {
            _element = element;
            _kategoria = kategoria;
            _typ = typ;
            _wartosc = wartosc;
            _ilosc = ilosc;
            _obudowa = obudowa;
        }

        #endregion

        #region Metody Kalsy

        public string Element
        {
            get { return _element; }
            set { _element = value; }
        }

        public string Obudowa
        {
            get { return _obudowa; }
            set { _obudowa = value; }
        }

        public string Kategoria
        {
            get { return _kategoria; }
            set { _kategoria = value; }
        }

        public string Wartosc
        {
            get { return _wartosc; }
            set { _wartosc = value; }
        }

        public string Typ
        {
            get { return _typ; }
            set { _typ = value; }
        }

        public int Ilosc
        {
            get { return _ilosc; }
            set { _ilosc = value; }
        }

        #endregion

    }
}
