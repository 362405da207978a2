namespace obnoTo
{
    partial class about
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
            this.lblname = new System.Windows.Forms.Label();
            this.lblversion = new System.Windows.Forms.Label();
            this.lbllizenz = new System.Windows.Forms.Label();
            this.lblas2id = new System.Windows.Forms.Label();
            this.btnok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblname
            // 
            this.lblname.AutoSize = true;
            this.lblname.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblname.Location = new System.Drawing.Point(12, 12);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(60, 13);
            this.lblname.TabIndex = 0;
            this.lblname.Text = "obnoTo";
            // 
            // lblversion
            // 
            this.lblversion.AutoSize = true;
            this.lblversion.Location = new System.Drawing.Point(12, 40);
            this.lblversion.Name = "lblversion";
            this.lblversion.Size = new System.Drawing.Size(60, 13);
            this.lblversion.TabIndex = 1;
            this.lblversion.Text = "Version";
            // 
            // lbllizenz
            // 
            this.lbllizenz.AutoSize = true;
            this.lbllizenz.Location = new System.Drawing.Point(12, 62);
            this.lbllizenz.Name = "lbllizenz";
            this.lbllizenz.Size = new System.Drawing.Size(60, 13);
            this.lbllizenz.TabIndex = 2;
            this.lbllizenz.Text = "Lizenznehmer";
            // 
            // lblas2id
            // 
            this.lblas2id.AutoSize = true;
            this.lblas2id.Location = new System.Drawing.Point(12, 84);
            this.lblas2id.Name = "lblas2id";
            this.lblas2id.Size = new System.Drawing.Size(60, 13);
            this.lblas2id.TabIndex = 3;
            this.lblas2id.Text = "AS2-ID";
            // 
            // btnok
            // 
            this.btnok.Location = new System.Drawing.Point(187, 110);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(75, 23);
            this.btnok.TabIndex = 4;
            this.btnok.Text = "OK";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // about
            // 
            this.AcceptButton = this.btnok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnok;
            this.ClientSize = new System.Drawing.Size(274, 145);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.lblas2id);
            this.Controls.Add(this.lbllizenz);
            this.Controls.Add(this.lblversion);
            this.Controls.Add(this.lblname);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Resources.lanrera;
            this.MaximizeBox = false;
            this.Name = "about";
            this.Text = "Über obnoTo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblname;
        private System.Windows.Forms.Label lblversion;
        private System.Windows.Forms.Label lbllizenz;
        private System.Windows.Forms.Label lblas2id;
        private System.Windows.Forms.Button btnok;
    }
}
