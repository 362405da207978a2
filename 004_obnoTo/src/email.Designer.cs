namespace obnoTo
{
    partial class email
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtserver = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtport = new System.Windows.Forms.TextBox();
            this.chkssl = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtbenutzer = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtpasswort = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtabsender = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtbetreff = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txttext = new System.Windows.Forms.TextBox();
            this.btnspeichern = new System.Windows.Forms.Button();
            this.btnabbrechen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "SMTP-Server";
            // 
            // txtserver
            // 
            this.txtserver.Location = new System.Drawing.Point(110, 12);
            this.txtserver.Name = "txtserver";
            this.txtserver.Size = new System.Drawing.Size(260, 20);
            this.txtserver.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Port";
            // 
            // txtport
            // 
            this.txtport.Location = new System.Drawing.Point(110, 38);
            this.txtport.Name = "txtport";
            this.txtport.Size = new System.Drawing.Size(260, 20);
            this.txtport.TabIndex = 1;
            // 
            // chkssl
            // 
            this.chkssl.AutoSize = true;
            this.chkssl.Location = new System.Drawing.Point(110, 64);
            this.chkssl.Name = "chkssl";
            this.chkssl.TabIndex = 2;
            this.chkssl.Text = "SSL/TLS";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 93);
            this.label3.Name = "label3";
            this.label3.Text = "Benutzer";
            // 
            // txtbenutzer
            // 
            this.txtbenutzer.Location = new System.Drawing.Point(110, 90);
            this.txtbenutzer.Name = "txtbenutzer";
            this.txtbenutzer.Size = new System.Drawing.Size(260, 20);
            this.txtbenutzer.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 119);
            this.label4.Name = "label4";
            this.label4.Text = "Passwort";
            // 
            // txtpasswort
            // 
            this.txtpasswort.Location = new System.Drawing.Point(110, 116);
            this.txtpasswort.Name = "txtpasswort";
            this.txtpasswort.Size = new System.Drawing.Size(260, 20);
            this.txtpasswort.TabIndex = 4;
            this.txtpasswort.PasswordChar = '*';
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 145);
            this.label5.Name = "label5";
            this.label5.Text = "Absender";
            // 
            // txtabsender
            // 
            this.txtabsender.Location = new System.Drawing.Point(110, 142);
            this.txtabsender.Name = "txtabsender";
            this.txtabsender.Size = new System.Drawing.Size(260, 20);
            this.txtabsender.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 171);
            this.label6.Name = "label6";
            this.label6.Text = "Betreff";
            // 
            // txtbetreff
            // 
            this.txtbetreff.Location = new System.Drawing.Point(110, 168);
            this.txtbetreff.Name = "txtbetreff";
            this.txtbetreff.Size = new System.Drawing.Size(260, 20);
            this.txtbetreff.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 197);
            this.label7.Name = "label7";
            this.label7.Text = "Nachricht";
            // 
            // txttext
            // 
            this.txttext.Location = new System.Drawing.Point(110, 194);
            this.txttext.Name = "txttext";
            this.txttext.Size = new System.Drawing.Size(260, 20);
            this.txttext.TabIndex = 7;
            // 
            // btnspeichern
            // 
            this.btnspeichern.Location = new System.Drawing.Point(214, 228);
            this.btnspeichern.Name = "btnspeichern";
            this.btnspeichern.Size = new System.Drawing.Size(75, 23);
            this.btnspeichern.TabIndex = 8;
            this.btnspeichern.Text = "Speichern";
            this.btnspeichern.UseVisualStyleBackColor = true;
            this.btnspeichern.Click += new System.EventHandler(this.btnspeichern_Click);
            // 
            // btnabbrechen
            // 
            this.btnabbrechen.Location = new System.Drawing.Point(295, 228);
            this.btnabbrechen.Name = "btnabbrechen";
            this.btnabbrechen.Size = new System.Drawing.Size(75, 23);
            this.btnabbrechen.TabIndex = 9;
            this.btnabbrechen.Text = "Abbrechen";
            this.btnabbrechen.UseVisualStyleBackColor = true;
            this.btnabbrechen.Click += new System.EventHandler(this.btnabbrechen_Click);
            // 
            // email
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 263);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtserver);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtport);
            this.Controls.Add(this.chkssl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtbenutzer);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtpasswort);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtabsender);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtbetreff);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txttext);
            this.Controls.Add(this.btnspeichern);
            this.Controls.Add(this.btnabbrechen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "email";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZUGFeRD-Konfiguration (Versand per E-Mail)";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtserver;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtport;
        private System.Windows.Forms.CheckBox chkssl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtbenutzer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtpasswort;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtabsender;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtbetreff;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txttext;
        private System.Windows.Forms.Button btnspeichern;
        private System.Windows.Forms.Button btnabbrechen;
    }
}
