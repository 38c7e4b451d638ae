namespace KatalogElektronika
{
    partial class generatorZnakow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(generatorZnakow));
            this.tablica = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tablica2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.znak5x8 = new System.Windows.Forms.CheckBox();
            this.znak5x7 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // tablica
            // 
            this.tablica.Location = new System.Drawing.Point(54, 218);
            this.tablica.Name = "tablica";
            this.tablica.Size = new System.Drawing.Size(236, 20);
            this.tablica.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(51, 202);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Tablica znaku (DEC)";
            // 
            // tablica2
            // 
            this.tablica2.Location = new System.Drawing.Point(54, 258);
            this.tablica2.Name = "tablica2";
            this.tablica2.Size = new System.Drawing.Size(236, 20);
            this.tablica2.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(51, 242);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Tablica znaku (HEX)";
            // 
            // znak5x8
            // 
            this.znak5x8.AutoSize = true;
            this.znak5x8.Checked = true;
            this.znak5x8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.znak5x8.Location = new System.Drawing.Point(101, 3);
            this.znak5x8.Name = "znak5x8";
            this.znak5x8.Size = new System.Drawing.Size(69, 17);
            this.znak5x8.TabIndex = 5;
            this.znak5x8.Text = "znak 5x8";
            this.znak5x8.UseVisualStyleBackColor = true;
            this.znak5x8.CheckedChanged += new System.EventHandler(this.znak5x8_CheckedChanged);
            // 
            // znak5x7
            // 
            this.znak5x7.AutoSize = true;
            this.znak5x7.Location = new System.Drawing.Point(176, 3);
            this.znak5x7.Name = "znak5x7";
            this.znak5x7.Size = new System.Drawing.Size(69, 17);
            this.znak5x7.TabIndex = 6;
            this.znak5x7.Text = "znak 5x7";
            this.znak5x7.UseVisualStyleBackColor = true;
            this.znak5x7.CheckedChanged += new System.EventHandler(this.znak5x7_CheckedChanged);
            // 
            // generatorZnakow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(302, 290);
            this.Controls.Add(this.znak5x7);
            this.Controls.Add(this.znak5x8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tablica2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tablica);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "generatorZnakow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "KE - Generator znaków HD44780";
            this.Load += new System.EventHandler(this.generatorZnakow_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox tablica;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tablica2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox znak5x8;
        private System.Windows.Forms.CheckBox znak5x7;
    }
}
