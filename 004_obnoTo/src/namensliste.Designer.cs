namespace obnoTo
{
    partial class namensliste
    {
        private System.Windows.Forms.ListBox lbliste;
        private System.Windows.Forms.TextBox txtneu;
        private System.Windows.Forms.Button btnadd;
        private System.Windows.Forms.Button btndel;
        private System.Windows.Forms.Button btnclose;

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
            this.lbliste = new System.Windows.Forms.ListBox();
            this.txtneu = new System.Windows.Forms.TextBox();
            this.btnadd = new System.Windows.Forms.Button();
            this.btndel = new System.Windows.Forms.Button();
            this.btnclose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbliste
            // 
            this.lbliste.FormattingEnabled = true;
            this.lbliste.Location = new System.Drawing.Point(12, 12);
            this.lbliste.Name = "lbliste";
            this.lbliste.Size = new System.Drawing.Size(260, 199);
            this.lbliste.TabIndex = 0;
            // 
            // txtneu
            // 
            this.txtneu.Location = new System.Drawing.Point(12, 220);
            this.txtneu.Name = "txtneu";
            this.txtneu.Size = new System.Drawing.Size(260, 20);
            this.txtneu.TabIndex = 1;
            // 
            // btnadd
            // 
            this.btnadd.Location = new System.Drawing.Point(278, 218);
            this.btnadd.Name = "btnadd";
            this.btnadd.Size = new System.Drawing.Size(78, 23);
            this.btnadd.TabIndex = 2;
            this.btnadd.Text = "hinzufügen";
            this.btnadd.UseVisualStyleBackColor = true;
            this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
            // 
            // btndel
            // 
            this.btndel.Location = new System.Drawing.Point(278, 12);
            this.btndel.Name = "btndel";
            this.btndel.Size = new System.Drawing.Size(78, 23);
            this.btndel.TabIndex = 3;
            this.btndel.Text = "Löschen";
            this.btndel.UseVisualStyleBackColor = true;
            this.btndel.Click += new System.EventHandler(this.btndel_Click);
            // 
            // btnclose
            // 
            this.btnclose.Location = new System.Drawing.Point(278, 252);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(78, 23);
            this.btnclose.TabIndex = 4;
            this.btnclose.Text = "Schließen";
            this.btnclose.UseVisualStyleBackColor = true;
            this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
            // 
            // namensliste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 287);
            this.Controls.Add(this.btnclose);
            this.Controls.Add(this.btndel);
            this.Controls.Add(this.btnadd);
            this.Controls.Add(this.txtneu);
            this.Controls.Add(this.lbliste);
            this.Icon = global::obnoTo.Properties.Resources.lanrera;
            this.Name = "namensliste";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
