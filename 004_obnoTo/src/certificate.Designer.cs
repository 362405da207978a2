namespace obnoTo
{
    partial class certificate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(certificate));
            this.button1 = new System.Windows.Forms.Button();
            this.txtcn = new System.Windows.Forms.TextBox();
            this.txtou = new System.Windows.Forms.TextBox();
            this.txtort = new System.Windows.Forms.TextBox();
            this.txtland = new System.Windows.Forms.TextBox();
            this.txtmail = new System.Windows.Forms.TextBox();
            this.txtablauf = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txto = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtpassw = new System.Windows.Forms.TextBox();
            this.btncancel = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(85, 212);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "Erstellen";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtcn
            // 
            this.txtcn.Location = new System.Drawing.Point(127, 9);
            this.txtcn.Name = "txtcn";
            this.txtcn.Size = new System.Drawing.Size(100, 20);
            this.txtcn.TabIndex = 0;
            this.txtcn.Visible = false;
            // 
            // txtou
            // 
            this.txtou.Location = new System.Drawing.Point(127, 55);
            this.txtou.Name = "txtou";
            this.txtou.Size = new System.Drawing.Size(100, 20);
            this.txtou.TabIndex = 2;
            // 
            // txtort
            // 
            this.txtort.Location = new System.Drawing.Point(127, 78);
            this.txtort.Name = "txtort";
            this.txtort.Size = new System.Drawing.Size(100, 20);
            this.txtort.TabIndex = 3;
            // 
            // txtland
            // 
            this.txtland.Location = new System.Drawing.Point(127, 101);
            this.txtland.Name = "txtland";
            this.txtland.Size = new System.Drawing.Size(100, 20);
            this.txtland.TabIndex = 4;
            // 
            // txtmail
            // 
            this.txtmail.Location = new System.Drawing.Point(127, 124);
            this.txtmail.Name = "txtmail";
            this.txtmail.Size = new System.Drawing.Size(100, 20);
            this.txtmail.TabIndex = 5;
            // 
            // txtablauf
            // 
            this.txtablauf.Location = new System.Drawing.Point(127, 147);
            this.txtablauf.Name = "txtablauf";
            this.txtablauf.Size = new System.Drawing.Size(100, 20);
            this.txtablauf.TabIndex = 6;
            this.txtablauf.Text = "36";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 150);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Gültigkeit in Monaten";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Abteilung";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Ort";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Land";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 127);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "EMail-Adresse";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(110, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Ausstellende Behörde";
            this.label7.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Firma";
            // 
            // txto
            // 
            this.txto.Location = new System.Drawing.Point(127, 32);
            this.txto.Name = "txto";
            this.txto.Size = new System.Drawing.Size(100, 20);
            this.txto.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(12, 173);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "Passwort";
            // 
            // txtpassw
            // 
            this.txtpassw.Location = new System.Drawing.Point(127, 170);
            this.txtpassw.Name = "txtpassw";
            this.txtpassw.Size = new System.Drawing.Size(100, 20);
            this.txtpassw.TabIndex = 7;
            this.txtpassw.Text = "Test";
            // 
            // btncancel
            // 
            this.btncancel.Location = new System.Drawing.Point(175, 212);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(75, 21);
            this.btncancel.TabIndex = 9;
            this.btncancel.Text = "Abbrechen";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Image = Resources.help_on;
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(233, 5);
            this.label10.MinimumSize = new System.Drawing.Size(20, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(20, 20);
            this.label10.TabIndex = 67;
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // certificate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(262, 263);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtpassw);
            this.Controls.Add(this.txto);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtablauf);
            this.Controls.Add(this.txtmail);
            this.Controls.Add(this.txtland);
            this.Controls.Add(this.txtort);
            this.Controls.Add(this.txtou);
            this.Controls.Add(this.txtcn);
            this.Controls.Add(this.button1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "certificate";
            this.Text = "Zertifikat erstellen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtcn;
        private System.Windows.Forms.TextBox txtou;
        private System.Windows.Forms.TextBox txtort;
        private System.Windows.Forms.TextBox txtland;
        private System.Windows.Forms.TextBox txtmail;
        private System.Windows.Forms.TextBox txtablauf;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txto;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtpassw;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Label label10;
    }
}
