namespace KatalogElektronika
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.bazaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importElementyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importProjektyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importElementyProjektowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raportyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raportStanZerowyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.narzedziaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generatorZnakowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bazaToolStripMenuItem,
            this.raportyToolStripMenuItem,
            this.narzedziaToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // bazaToolStripMenuItem
            // 
            this.bazaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importElementyToolStripMenuItem,
            this.importProjektyToolStripMenuItem,
            this.importElementyProjektowToolStripMenuItem});
            this.bazaToolStripMenuItem.Name = "bazaToolStripMenuItem";
            this.bazaToolStripMenuItem.Text = "Baza danych";
            // 
            // importElementyToolStripMenuItem
            // 
            this.importElementyToolStripMenuItem.Name = "importElementyToolStripMenuItem";
            this.importElementyToolStripMenuItem.Text = "Import bazy - elementy";
            this.importElementyToolStripMenuItem.Click += new System.EventHandler(this.importElementyToolStripMenuItem_Click);
            // 
            // importProjektyToolStripMenuItem
            // 
            this.importProjektyToolStripMenuItem.Name = "importProjektyToolStripMenuItem";
            this.importProjektyToolStripMenuItem.Text = "Import bazy - projekty";
            this.importProjektyToolStripMenuItem.Click += new System.EventHandler(this.importProjektyToolStripMenuItem_Click);
            // 
            // importElementyProjektowToolStripMenuItem
            // 
            this.importElementyProjektowToolStripMenuItem.Name = "importElementyProjektowToolStripMenuItem";
            this.importElementyProjektowToolStripMenuItem.Text = "Import bazy - elementy projektów";
            this.importElementyProjektowToolStripMenuItem.Click += new System.EventHandler(this.importElementyProjektowToolStripMenuItem_Click);
            // 
            // raportyToolStripMenuItem
            // 
            this.raportyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.raportStanZerowyToolStripMenuItem});
            this.raportyToolStripMenuItem.Name = "raportyToolStripMenuItem";
            this.raportyToolStripMenuItem.Text = "Raporty";
            // 
            // raportStanZerowyToolStripMenuItem
            // 
            this.raportStanZerowyToolStripMenuItem.Name = "raportStanZerowyToolStripMenuItem";
            this.raportStanZerowyToolStripMenuItem.Text = "Raport - stan zerowy";
            this.raportStanZerowyToolStripMenuItem.Click += new System.EventHandler(this.raportStanZerowyToolStripMenuItem_Click);
            // 
            // narzedziaToolStripMenuItem
            // 
            this.narzedziaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generatorZnakowToolStripMenuItem});
            this.narzedziaToolStripMenuItem.Name = "narzedziaToolStripMenuItem";
            this.narzedziaToolStripMenuItem.Text = "Narzędzia";
            // 
            // generatorZnakowToolStripMenuItem
            // 
            this.generatorZnakowToolStripMenuItem.Name = "generatorZnakowToolStripMenuItem";
            this.generatorZnakowToolStripMenuItem.Text = "Generator znaków HD44780";
            this.generatorZnakowToolStripMenuItem.Click += new System.EventHandler(this.generatorZnakowToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "KE - Katalog Elektronika";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem bazaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importElementyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importProjektyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importElementyProjektowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem raportyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem raportStanZerowyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem narzedziaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generatorZnakowToolStripMenuItem;
    }
}
