/*
 * Imports a database from an XML file through Konfiguracja. The string given to the constructor
 * picks which of three import methods runs, four checkboxes pick the mode string passed to it, and
 * a file dialog supplies the path. Controls unlock in order: choosing a mode enables the file
 * button, and choosing a file enables the import button. After the user confirms, the form calls
 * the matching import and closes. Only the element import also restarts the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KatalogElektronika
{
    public class importBazy : Form
    {
        private CheckBox wyczysc;
        private CheckBox dodaj;
        private CheckBox dodajObca;
        private CheckBox aktualizuj;
        private TextBox nazwaObca;
        private OpenFileDialog openFileDialog2;
        private TextBox wybranyPlik;
        private Label label1;
        private Button wybierz;

        /// <summary>
        /// Shared by both buttons. wybierz_Click loads its settings before reading katalogDOMOWY,
        /// and importuj_Click runs the import on this same instance.
        /// </summary>
        Konfiguracja konf = new Konfiguracja();
        /// <summary>
        /// Mode string set by the checkbox handlers to "wyczysc", "dodaj", "dodajObca" or
        /// "aktualizuj". It is null when the box that set it is unchecked, and it is passed
        /// unchanged as the import's second argument.
        /// </summary>
        string typ = null;
        private Button importuj;
        /// <summary>
        /// Selects the import in importuj_Click: "Elementy", "Projekty" or "ElementyProjektow".
        /// With the parameterless constructor it stays null, so the import click matches no case
        /// and does nothing.
        /// </summary>
        string coImportuj = null;

        #region Konstruktor
        public importBazy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Import bazy danych.
        /// </summary>
        
        public importBazy(string co)
        {
            this.coImportuj = co;
            InitializeComponent();
            // Must follow InitializeComponent, because dodaj is created there. For
            // "ElementyProjektow" the add-to-existing mode cannot be chosen.
            if (coImportuj == "ElementyProjektow") dodaj.Enabled = false;
        }
        #endregion

        /// <summary>
        /// Metoda odpowiedzialna za zaznaczenie checbox'a nr3
        /// </summary>
        private void dodajObca_CheckedChanged(object sender, EventArgs e)
        {
            // The four mode boxes act as one choice: checking one unchecks the rest. Unchecking a
            // box clears typ, and the box checked in its place sets typ after that.
            if (this.dodajObca.Checked == true)
            {
                // Only this mode enables the name box and clears it for typing. The other modes
                // disable it and restore the prompt text.
                this.nazwaObca.Text = null;
                this.nazwaObca.Enabled = true;
                this.wyczysc.Checked = false;
                this.dodaj.Checked = false;
                this.aktualizuj.Checked = false;
                this.wybierz.Enabled = true;
                typ = "dodajObca";
            }
            else typ = null;
        }


        /// <summary>
        /// Metoda odpowiedzialna za zaznaczenie checbox'a nr1
        /// </summary>
        private void wyczysc_CheckedChanged(object sender, EventArgs e)
        {
            if (this.wyczysc.Checked == true)
            {
                this.nazwaObca.Text = "Podaj nazwę (np: baza od Kowalskiego)";
                this.nazwaObca.Enabled = false;
                this.dodaj.Checked = false;
                this.dodajObca.Checked = false;
                this.aktualizuj.Checked = false;
                // The file button becomes usable only after a mode is chosen. Unchecking every
                // mode leaves typ null, and the import then writes nothing.
                this.wybierz.Enabled = true;
                typ = "wyczysc";
            }
            else typ = null;
        }


        /// <summary>
        /// Metoda odpowiedzialna za zaznaczenie checkbox'a nr2
        /// </summary>
        private void dodaj_CheckedChanged(object sender, EventArgs e)
        {
            if (this.dodaj.Checked == true)
            {
                this.nazwaObca.Text = "Podaj nazwę (np: baza od Kowalskiego)";
                this.nazwaObca.Enabled = false;
                this.wyczysc.Checked = false;
                this.dodajObca.Checked = false;
                this.aktualizuj.Checked = false;
                this.wybierz.Enabled = true;
                typ = "dodaj";
            }
            else typ = null;
        }


        /// <summary>
        /// Metoda odpowiedzialna za zaznaczenie checbox'a nr4
        /// </summary>
        private void aktualizuj_CheckedChanged(object sender, EventArgs e)
        {
            if (this.aktualizuj.Checked == true)
            {
                this.nazwaObca.Text = "Podaj nazwę (np: baza od Kowalskiego)";
                this.nazwaObca.Enabled = false;
                this.wyczysc.Checked = false;
                this.dodajObca.Checked = false;
                this.dodaj.Checked = false;
                this.wybierz.Enabled = true;
                typ = "aktualizuj";
            }
            else typ = null;
        }


        private void nazwaObca_TextChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Metoda odpowiedzialna za zanaczenie pliku do zaimportowania
        /// </summary>
        private void wybierz_Click(object sender, EventArgs e)
        {
            konf.wczytajKonfiguracje();
            // The dialog opens in KatalogElektronika\EksportBaz under the configured home
            // directory. RestoreDirectory puts the process working directory back after the dialog
            // closes.
            openFileDialog2.InitialDirectory = konf.katalogDOMOWY + "\\KatalogElektronika\\EksportBaz\\";
            openFileDialog2.Filter = "import bazy (*.xml)|*.xml";
            openFileDialog2.FilterIndex = 2;
            openFileDialog2.Multiselect = false;
            // FileName is reset before showing the dialog, so a cancelled dialog gives an empty
            // SafeFileName and clears the file chosen before.
            openFileDialog2.FileName = null;
            openFileDialog2.RestoreDirectory = true;



            // Call the ShowDialog method to show the dialog box.
            openFileDialog2.ShowDialog();

            if (openFileDialog2.SafeFileName.Length > 0)
            {
                // The box shows only the file name, while importuj_Click passes the full path from
                // openFileDialog2.FileName.
                this.wybranyPlik.Text = openFileDialog2.SafeFileName;
                this.wybranyPlik.Enabled = true;
                this.wybranyPlik.ReadOnly = true;
                this.importuj.Enabled = true;
            }
            else
            {
                this.wybranyPlik.Text = null;
                // Without a file the import button is disabled again, so importuj_Click can only
                // run for a file picked in the latest dialog.
                this.importuj.Enabled = false;
            }


        }

        /// <summary>
        /// Metoda odpowiedzialna za uruchomienie importu bazy danych.
        /// </summary>
        private void importuj_Click(object sender, EventArgs e)
        {         
            // Nothing happens unless the user answers Yes. Answering No leaves the form open with
            // its choices intact.
            if (MessageBox.Show("Czy na pewno chesz dokonać importu bazy?", "KE - Importuj bazę danych", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                
                switch (coImportuj)
                {
                    case "Elementy":
                        // The element import closes the form and then restarts the whole
                        // application. The two project imports below only close the form.
                        konf.importujBaze(this.openFileDialog2.FileName, typ);
                        this.Close();                         
                        Application.Restart();                        
                        break;
                    case "Projekty":
                        konf.importujBazeProjektow(this.openFileDialog2.FileName, typ);
                        this.Close();
                        break;
                    case "ElementyProjektow":
                        konf.importujBazeElementowProjektu(this.openFileDialog2.FileName, typ);
                        this.Close();
                        break;
                    default:
                        break;
                }
                
                
            }
            
        }

        #region Pola prywatne

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Metody stworzone w Visual Studio

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and hooks each checkbox and button to its handler. The
        /// foreign-base checkbox, the name box, the file box and both buttons start disabled, so a
        /// mode must be picked first.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(importBazy));
            this.wyczysc = new System.Windows.Forms.CheckBox();
            this.dodaj = new System.Windows.Forms.CheckBox();
            this.dodajObca = new System.Windows.Forms.CheckBox();
            this.aktualizuj = new System.Windows.Forms.CheckBox();
            this.nazwaObca = new System.Windows.Forms.TextBox();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.wybranyPlik = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.wybierz = new System.Windows.Forms.Button();
            this.importuj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // wyczysc
            // 
            this.wyczysc.AutoSize = true;
            this.wyczysc.Location = new System.Drawing.Point(23, 46);
            this.wyczysc.Name = "wyczysc";
            this.wyczysc.Size = new System.Drawing.Size(174, 17);
            this.wyczysc.TabIndex = 4;
            this.wyczysc.Text = "Wyczyść bazę i dodaj elementy";
            this.wyczysc.UseVisualStyleBackColor = true;
            this.wyczysc.CheckedChanged += new System.EventHandler(this.wyczysc_CheckedChanged);
            // 
            // dodaj
            // 
            this.dodaj.AutoSize = true;
            this.dodaj.Location = new System.Drawing.Point(23, 69);
            this.dodaj.Name = "dodaj";
            this.dodaj.Size = new System.Drawing.Size(143, 17);
            this.dodaj.TabIndex = 5;
            this.dodaj.Text = "Dodaj do istniejącej bazy";
            this.dodaj.UseVisualStyleBackColor = true;
            this.dodaj.CheckedChanged += new System.EventHandler(this.dodaj_CheckedChanged);
            // 
            // dodajObca
            // 
            this.dodajObca.AutoSize = true;
            this.dodajObca.Enabled = false;
            this.dodajObca.Location = new System.Drawing.Point(23, 92);
            this.dodajObca.Name = "dodajObca";
            this.dodajObca.Size = new System.Drawing.Size(130, 17);
            this.dodajObca.TabIndex = 6;
            this.dodajObca.Text = "Dodaj jako bazę obcą";
            this.dodajObca.UseVisualStyleBackColor = true;
            this.dodajObca.CheckedChanged += new System.EventHandler(this.dodajObca_CheckedChanged);
            // 
            // aktualizuj
            // 
            this.aktualizuj.AutoSize = true;
            this.aktualizuj.Location = new System.Drawing.Point(23, 115);
            this.aktualizuj.Name = "aktualizuj";
            this.aktualizuj.Size = new System.Drawing.Size(98, 17);
            this.aktualizuj.TabIndex = 7;
            this.aktualizuj.Text = "Aktualizuj dane";
            this.aktualizuj.UseVisualStyleBackColor = true;
            this.aktualizuj.CheckedChanged += new System.EventHandler(this.aktualizuj_CheckedChanged);
            // 
            // nazwaObca
            // 
            this.nazwaObca.Enabled = false;
            this.nazwaObca.Location = new System.Drawing.Point(195, 90);
            this.nazwaObca.Name = "nazwaObca";
            this.nazwaObca.Size = new System.Drawing.Size(249, 20);
            this.nazwaObca.TabIndex = 8;
            this.nazwaObca.Text = "Podaj nazwę (np: baza od Kowalskiego)";
            this.nazwaObca.TextChanged += new System.EventHandler(this.nazwaObca_TextChanged);
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.FileName = "openFileDialog2";
            // 
            // wybranyPlik
            // 
            this.wybranyPlik.Enabled = false;
            this.wybranyPlik.Location = new System.Drawing.Point(195, 180);
            this.wybranyPlik.Name = "wybranyPlik";
            this.wybranyPlik.Size = new System.Drawing.Size(249, 20);
            this.wybranyPlik.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(77, 183);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Wybierz plik do importu";
            // 
            // wybierz
            // 
            this.wybierz.Enabled = false;
            this.wybierz.Location = new System.Drawing.Point(453, 178);
            this.wybierz.Name = "wybierz";
            this.wybierz.Size = new System.Drawing.Size(75, 23);
            this.wybierz.TabIndex = 11;
            this.wybierz.Text = "Wybierz";
            this.wybierz.UseVisualStyleBackColor = true;
            this.wybierz.Click += new System.EventHandler(this.wybierz_Click);
            // 
            // importuj
            // 
            this.importuj.Enabled = false;
            this.importuj.Location = new System.Drawing.Point(213, 262);
            this.importuj.Name = "importuj";
            this.importuj.Size = new System.Drawing.Size(113, 23);
            this.importuj.TabIndex = 12;
            this.importuj.Text = "Importuj bazę";
            this.importuj.UseVisualStyleBackColor = true;
            this.importuj.Click += new System.EventHandler(this.importuj_Click);
            // 
            // importBazy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 348);
            this.Controls.Add(this.importuj);
            this.Controls.Add(this.wybierz);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.wybranyPlik);
            this.Controls.Add(this.nazwaObca);
            this.Controls.Add(this.aktualizuj);
            this.Controls.Add(this.dodajObca);
            this.Controls.Add(this.dodaj);
            this.Controls.Add(this.wyczysc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "importBazy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "KE - Import bazy danych";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
