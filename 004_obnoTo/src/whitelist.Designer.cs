namespace obnoTo
{
    partial class whitelist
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(whitelist));
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.chkprint = new System.Windows.Forms.CheckBox();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtreceived = new System.Windows.Forms.TextBox();
            this.chksave = new System.Windows.Forms.CheckBox();
            this.txtfrom = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.btndelete = new System.Windows.Forms.Button();
            this.chkconvert = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtdkim = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtspf = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtdmark = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtspam = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtarc = new System.Windows.Forms.TextBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtsearch = new System.Windows.Forms.TextBox();
            this.btnsearch = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.cmdSave = new System.Windows.Forms.ComboBox();
            this.btnSaveWL = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.button2 = new System.Windows.Forms.Button();
            this.lb_ddimail = new System.Windows.Forms.CheckedListBox();
            this.button4 = new System.Windows.Forms.Button();
            this.lb_software = new System.Windows.Forms.CheckedListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btndelddi = new System.Windows.Forms.Button();
            this.btndelsoft = new System.Windows.Forms.Button();
            this.btn_spam = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.txtbedingung = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtzippass = new System.Windows.Forms.TextBox();
            this.chkmdn = new System.Windows.Forms.CheckBox();
            this.chkndr = new System.Windows.Forms.CheckBox();
            this.btn_part = new System.Windows.Forms.Button();
            this.txtpart = new System.Windows.Forms.TextBox();
            this.btnakt = new System.Windows.Forms.Button();
            this.cmdstatus = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.cmbmailtext = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(94, 20);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(274, 21);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // chkprint
            // 
            this.chkprint.AutoSize = true;
            this.chkprint.Location = new System.Drawing.Point(440, 68);
            this.chkprint.Name = "chkprint";
            this.chkprint.Size = new System.Drawing.Size(65, 17);
            this.chkprint.TabIndex = 19;
            this.chkprint.Text = "drucken";
            this.chkprint.UseVisualStyleBackColor = true;
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(686, 444);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 33;
            this.btn_cancel.Text = "Abbrechen";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(495, 444);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 23);
            this.btn_save.TabIndex = 31;
            this.btn_save.Text = "Speichern";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Partnerwahl";
            // 
            // txtreceived
            // 
            this.txtreceived.Location = new System.Drawing.Point(94, 91);
            this.txtreceived.Multiline = true;
            this.txtreceived.Name = "txtreceived";
            this.txtreceived.Size = new System.Drawing.Size(274, 20);
            this.txtreceived.TabIndex = 5;
            // 
            // chksave
            // 
            this.chksave.AutoSize = true;
            this.chksave.Location = new System.Drawing.Point(440, 91);
            this.chksave.Name = "chksave";
            this.chksave.Size = new System.Drawing.Size(72, 17);
            this.chksave.TabIndex = 21;
            this.chksave.Text = "speichern";
            this.chksave.UseVisualStyleBackColor = true;
            this.chksave.CheckedChanged += new System.EventHandler(this.chksave_CheckedChanged);
            // 
            // txtfrom
            // 
            this.txtfrom.Location = new System.Drawing.Point(94, 65);
            this.txtfrom.Name = "txtfrom";
            this.txtfrom.Size = new System.Drawing.Size(274, 20);
            this.txtfrom.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Absender";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Received From";
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(526, 66);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(235, 21);
            this.comboBox2.TabIndex = 20;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // btndelete
            // 
            this.btndelete.Location = new System.Drawing.Point(590, 444);
            this.btndelete.Name = "btndelete";
            this.btndelete.Size = new System.Drawing.Size(75, 23);
            this.btndelete.TabIndex = 32;
            this.btndelete.Text = "Löschen";
            this.btndelete.UseVisualStyleBackColor = true;
            this.btndelete.Click += new System.EventHandler(this.btndelete_Click);
            // 
            // chkconvert
            // 
            this.chkconvert.AutoSize = true;
            this.chkconvert.Location = new System.Drawing.Point(439, 147);
            this.chkconvert.Name = "chkconvert";
            this.chkconvert.Size = new System.Drawing.Size(203, 17);
            this.chkconvert.TabIndex = 24;
            this.chkconvert.Text = "strukturierte Daten als PDF ausgeben";
            this.chkconvert.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 202);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "DKIM";
            // 
            // txtdkim
            // 
            this.txtdkim.Enabled = false;
            this.txtdkim.Location = new System.Drawing.Point(94, 199);
            this.txtdkim.Name = "txtdkim";
            this.txtdkim.Size = new System.Drawing.Size(274, 20);
            this.txtdkim.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 227);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(27, 13);
            this.label6.TabIndex = 26;
            this.label6.Text = "SPF";
            // 
            // txtspf
            // 
            this.txtspf.Enabled = false;
            this.txtspf.Location = new System.Drawing.Point(94, 224);
            this.txtspf.Name = "txtspf";
            this.txtspf.Size = new System.Drawing.Size(274, 20);
            this.txtspf.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 250);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 13);
            this.label7.TabIndex = 28;
            this.label7.Text = "DMARK";
            // 
            // txtdmark
            // 
            this.txtdmark.Enabled = false;
            this.txtdmark.Location = new System.Drawing.Point(94, 247);
            this.txtdmark.Name = "txtdmark";
            this.txtdmark.Size = new System.Drawing.Size(274, 20);
            this.txtdmark.TabIndex = 10;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 300);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 13);
            this.label8.TabIndex = 30;
            this.label8.Text = "SPAM";
            // 
            // txtspam
            // 
            this.txtspam.Enabled = false;
            this.txtspam.Location = new System.Drawing.Point(94, 297);
            this.txtspam.Name = "txtspam";
            this.txtspam.Size = new System.Drawing.Size(274, 20);
            this.txtspam.TabIndex = 11;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 274);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 32;
            this.label9.Text = "ARC";
            // 
            // txtarc
            // 
            this.txtarc.Enabled = false;
            this.txtarc.Location = new System.Drawing.Point(94, 271);
            this.txtarc.Name = "txtarc";
            this.txtarc.Size = new System.Drawing.Size(274, 20);
            this.txtarc.TabIndex = 10;
            // 
            // comboBox3
            // 
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(440, 333);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(234, 21);
            this.comboBox3.TabIndex = 28;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(437, 315);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(132, 13);
            this.label10.TabIndex = 34;
            this.label10.Text = "E-Mail-Konten/-Empfänger";
            // 
            // txtsearch
            // 
            this.txtsearch.Location = new System.Drawing.Point(440, 21);
            this.txtsearch.Name = "txtsearch";
            this.txtsearch.Size = new System.Drawing.Size(255, 20);
            this.txtsearch.TabIndex = 2;
            this.txtsearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckEnter);
            // 
            // btnsearch
            // 
            this.btnsearch.Location = new System.Drawing.Point(701, 19);
            this.btnsearch.Name = "btnsearch";
            this.btnsearch.Size = new System.Drawing.Size(60, 23);
            this.btnsearch.TabIndex = 3;
            this.btnsearch.Text = "suchen";
            this.btnsearch.UseVisualStyleBackColor = true;
            this.btnsearch.Click += new System.EventHandler(this.btnsearch_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Image = Resources.help_on;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(768, 9);
            this.label11.MinimumSize = new System.Drawing.Size(20, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(20, 20);
            this.label11.TabIndex = 37;
            this.label11.Click += new System.EventHandler(this.label11_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.FormattingEnabled = true;
            this.cmdSave.Location = new System.Drawing.Point(440, 114);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(235, 21);
            this.cmdSave.TabIndex = 22;
            // 
            // btnSaveWL
            // 
            this.btnSaveWL.Location = new System.Drawing.Point(683, 114);
            this.btnSaveWL.Name = "btnSaveWL";
            this.btnSaveWL.Size = new System.Drawing.Size(78, 23);
            this.btnSaveWL.TabIndex = 23;
            this.btnSaveWL.Text = "hinzufügen";
            this.btnSaveWL.UseVisualStyleBackColor = true;
            this.btnSaveWL.Click += new System.EventHandler(this.btnSaveWL_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(683, 176);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(78, 23);
            this.button3.TabIndex = 25;
            this.button3.Text = "hinzufügen";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // comboBox4
            // 
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(439, 209);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(235, 21);
            this.comboBox4.TabIndex = 26;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(686, 333);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(78, 23);
            this.button2.TabIndex = 29;
            this.button2.Text = "auswählen";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // lb_ddimail
            // 
            this.lb_ddimail.FormattingEnabled = true;
            this.lb_ddimail.Location = new System.Drawing.Point(440, 360);
            this.lb_ddimail.Name = "lb_ddimail";
            this.lb_ddimail.Size = new System.Drawing.Size(235, 64);
            this.lb_ddimail.TabIndex = 43;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(683, 207);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(78, 23);
            this.button4.TabIndex = 26;
            this.button4.Text = "auswählen";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // lb_software
            // 
            this.lb_software.FormattingEnabled = true;
            this.lb_software.Location = new System.Drawing.Point(439, 239);
            this.lb_software.Name = "lb_software";
            this.lb_software.Size = new System.Drawing.Size(235, 64);
            this.lb_software.TabIndex = 45;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(437, 182);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 13);
            this.label3.TabIndex = 46;
            this.label3.Text = "externe Software";
            // 
            // btndelddi
            // 
            this.btndelddi.Location = new System.Drawing.Point(686, 360);
            this.btndelddi.Name = "btndelddi";
            this.btndelddi.Size = new System.Drawing.Size(78, 23);
            this.btndelddi.TabIndex = 30;
            this.btndelddi.Text = "Löschen";
            this.btndelddi.UseVisualStyleBackColor = true;
            this.btndelddi.Click += new System.EventHandler(this.btndelddi_Click);
            // 
            // btndelsoft
            // 
            this.btndelsoft.Location = new System.Drawing.Point(683, 239);
            this.btndelsoft.Name = "btndelsoft";
            this.btndelsoft.Size = new System.Drawing.Size(78, 23);
            this.btndelsoft.TabIndex = 27;
            this.btndelsoft.Text = "Löschen";
            this.btndelsoft.UseVisualStyleBackColor = true;
            this.btndelsoft.Click += new System.EventHandler(this.btndelsoft_Click);
            // 
            // btn_spam
            // 
            this.btn_spam.Location = new System.Drawing.Point(94, 323);
            this.btn_spam.Name = "btn_spam";
            this.btn_spam.Size = new System.Drawing.Size(120, 23);
            this.btn_spam.TabIndex = 12;
            this.btn_spam.Text = "Als Spam markieren";
            this.btn_spam.UseVisualStyleBackColor = true;
            this.btn_spam.Click += new System.EventHandler(this.btn_spam_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 176);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(58, 13);
            this.label12.TabIndex = 51;
            this.label12.Text = "Bedingung";
            // 
            // txtbedingung
            // 
            this.txtbedingung.Location = new System.Drawing.Point(94, 173);
            this.txtbedingung.Multiline = true;
            this.txtbedingung.Name = "txtbedingung";
            this.txtbedingung.Size = new System.Drawing.Size(274, 20);
            this.txtbedingung.TabIndex = 7;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 389);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(68, 13);
            this.label13.TabIndex = 53;
            this.label13.Text = "Zip-Passwort";
            this.label13.Click += new System.EventHandler(this.label13_Click);
            // 
            // txtzippass
            // 
            this.txtzippass.Location = new System.Drawing.Point(94, 386);
            this.txtzippass.Name = "txtzippass";
            this.txtzippass.Size = new System.Drawing.Size(274, 20);
            this.txtzippass.TabIndex = 15;
            // 
            // chkmdn
            // 
            this.chkmdn.AutoSize = true;
            this.chkmdn.Location = new System.Drawing.Point(407, 473);
            this.chkmdn.Name = "chkmdn";
            this.chkmdn.Size = new System.Drawing.Size(228, 17);
            this.chkmdn.TabIndex = 13;
            this.chkmdn.Text = "automatische Empfangsbestätigung (MDN)";
            this.chkmdn.UseVisualStyleBackColor = true;
            this.chkmdn.Visible = false;
            // 
            // chkndr
            // 
            this.chkndr.AutoSize = true;
            this.chkndr.Location = new System.Drawing.Point(180, 471);
            this.chkndr.Name = "chkndr";
            this.chkndr.Size = new System.Drawing.Size(221, 17);
            this.chkndr.TabIndex = 14;
            this.chkndr.Text = "Unzustellbarkeitsbenachrichtigung (NDR)";
            this.chkndr.UseVisualStyleBackColor = true;
            this.chkndr.Visible = false;
            // 
            // btn_part
            // 
            this.btn_part.Location = new System.Drawing.Point(239, 412);
            this.btn_part.Name = "btn_part";
            this.btn_part.Size = new System.Drawing.Size(129, 21);
            this.btn_part.TabIndex = 17;
            this.btn_part.Text = "Mit Partner verknüpfen";
            this.btn_part.UseVisualStyleBackColor = true;
            this.btn_part.Click += new System.EventHandler(this.btn_part_Click);
            // 
            // txtpart
            // 
            this.txtpart.Enabled = false;
            this.txtpart.Location = new System.Drawing.Point(94, 412);
            this.txtpart.Name = "txtpart";
            this.txtpart.Size = new System.Drawing.Size(120, 20);
            this.txtpart.TabIndex = 16;
            // 
            // btnakt
            // 
            this.btnakt.Location = new System.Drawing.Point(15, 467);
            this.btnakt.Name = "btnakt";
            this.btnakt.Size = new System.Drawing.Size(89, 23);
            this.btnakt.TabIndex = 58;
            this.btnakt.Text = "Aktualisieren";
            this.btnakt.UseVisualStyleBackColor = true;
            this.btnakt.Click += new System.EventHandler(this.btnakt_Click);
            // 
            // cmdstatus
            // 
            this.cmdstatus.FormattingEnabled = true;
            this.cmdstatus.Location = new System.Drawing.Point(94, 117);
            this.cmdstatus.Name = "cmdstatus";
            this.cmdstatus.Size = new System.Drawing.Size(274, 21);
            this.cmdstatus.TabIndex = 6;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 120);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 13);
            this.label14.TabIndex = 59;
            this.label14.Text = "Status";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 415);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(76, 13);
            this.label15.TabIndex = 60;
            this.label15.Text = "Überg, Partner";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(372, 23);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(63, 13);
            this.label16.TabIndex = 61;
            this.label16.Text = "Partnerwahl";
            this.label16.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 350);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(89, 23);
            this.button1.TabIndex = 62;
            this.button1.Text = "autom. Mailtext";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // cmbmailtext
            // 
            this.cmbmailtext.FormattingEnabled = true;
            this.cmbmailtext.Location = new System.Drawing.Point(103, 352);
            this.cmbmailtext.Name = "cmbmailtext";
            this.cmbmailtext.Size = new System.Drawing.Size(265, 21);
            this.cmbmailtext.TabIndex = 63;
            // 
            // whitelist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 502);
            this.Controls.Add(this.cmbmailtext);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.cmdstatus);
            this.Controls.Add(this.btnakt);
            this.Controls.Add(this.txtpart);
            this.Controls.Add(this.btn_part);
            this.Controls.Add(this.chkndr);
            this.Controls.Add(this.chkmdn);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtzippass);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtbedingung);
            this.Controls.Add(this.btn_spam);
            this.Controls.Add(this.btndelsoft);
            this.Controls.Add(this.btndelddi);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lb_software);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.lb_ddimail);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.btnSaveWL);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.btnsearch);
            this.Controls.Add(this.txtsearch);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtarc);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtspam);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtdmark);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtspf);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtdkim);
            this.Controls.Add(this.btndelete);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtfrom);
            this.Controls.Add(this.chkconvert);
            this.Controls.Add(this.chksave);
            this.Controls.Add(this.txtreceived);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.chkprint);
            this.Controls.Add(this.comboBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "whitelist";
            this.Text = "Absenderkonfiguration";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.CheckBox chkprint;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtreceived;
        private System.Windows.Forms.CheckBox chksave;
        private System.Windows.Forms.TextBox txtfrom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Button btndelete;
        private System.Windows.Forms.CheckBox chkconvert;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtdkim;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtspf;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtdmark;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtspam;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtarc;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtsearch;
        private System.Windows.Forms.Button btnsearch;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmdSave;
        private System.Windows.Forms.Button btnSaveWL;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckedListBox lb_ddimail;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.CheckedListBox lb_software;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btndelddi;
        private System.Windows.Forms.Button btndelsoft;
        private System.Windows.Forms.Button btn_spam;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtbedingung;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtzippass;
        private System.Windows.Forms.CheckBox chkmdn;
        private System.Windows.Forms.CheckBox chkndr;
        private System.Windows.Forms.Button btn_part;
        private System.Windows.Forms.TextBox txtpart;
        private System.Windows.Forms.Button btnakt;
        private System.Windows.Forms.ComboBox cmdstatus;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox cmbmailtext;
    }
}
