namespace obnoTo
{
    partial class testdata
    {
        private System.Windows.Forms.Button btnsearch;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtdata;
        private System.Windows.Forms.Button btnsend;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtbetreff;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private HtmlEditorControl htmlEditorControl;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Button btnneu;
        private System.Windows.Forms.Button btnforward;
        private System.Windows.Forms.Button btnreply;
        private System.Windows.Forms.Button btn_msgdel;
        private System.Windows.Forms.CheckBox chkread;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(testdata));
            this.btnsearch = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtdata = new System.Windows.Forms.TextBox();
            this.btnsend = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtbetreff = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnprint = new System.Windows.Forms.Button();
            this.btnneu = new System.Windows.Forms.Button();
            this.btnforward = new System.Windows.Forms.Button();
            this.btnreply = new System.Windows.Forms.Button();
            this.btn_msgdel = new System.Windows.Forms.Button();
            this.chkread = new System.Windows.Forms.CheckBox();
            this.htmlEditorControl = new HtmlEditorControl();
            this.SuspendLayout();
            // 
            // btnsearch
            // 
            this.btnsearch.Location = new System.Drawing.Point(350, 84);
            this.btnsearch.Name = "btnsearch";
            this.btnsearch.Size = new System.Drawing.Size(99, 23);
            this.btnsearch.TabIndex = 4;
            this.btnsearch.Text = "Durchsuchen";
            this.btnsearch.UseVisualStyleBackColor = true;
            this.btnsearch.Click += new System.EventHandler(this.btnsearch_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(115, 29);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(229, 21);
            this.comboBox1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Empfänger";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Dateianhang";
            // 
            // txtdata
            // 
            this.txtdata.Location = new System.Drawing.Point(115, 84);
            this.txtdata.Name = "txtdata";
            this.txtdata.Size = new System.Drawing.Size(229, 20);
            this.txtdata.TabIndex = 3;
            // 
            // btnsend
            // 
            this.btnsend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsend.Location = new System.Drawing.Point(555, 387);
            this.btnsend.Name = "btnsend";
            this.btnsend.Size = new System.Drawing.Size(99, 23);
            this.btnsend.TabIndex = 7;
            this.btnsend.Text = "Absenden";
            this.btnsend.UseVisualStyleBackColor = true;
            this.btnsend.Click += new System.EventHandler(this.btnsend_Click);
            // 
            // btncancel
            // 
            this.btncancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btncancel.Location = new System.Drawing.Point(660, 387);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(99, 23);
            this.btncancel.TabIndex = 8;
            this.btncancel.Text = "Abbrechen";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Image = global::obnoTo.Properties.Resources.help_on;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(449, 30);
            this.label3.MinimumSize = new System.Drawing.Size(20, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 20);
            this.label3.TabIndex = 49;
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // txtbetreff
            // 
            this.txtbetreff.Location = new System.Drawing.Point(115, 58);
            this.txtbetreff.Name = "txtbetreff";
            this.txtbetreff.Size = new System.Drawing.Size(229, 20);
            this.txtbetreff.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(28, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 51;
            this.label4.Text = "Betreff";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 13);
            this.label6.TabIndex = 54;
            this.label6.Text = "Mailtext";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(31, 317);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(65, 17);
            this.checkBox1.TabIndex = 6;
            this.checkBox1.Text = "Signatur";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // btnprint
            // 
            this.btnprint.Enabled = false;
            this.btnprint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnprint.Location = new System.Drawing.Point(603, 56);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(75, 23);
            this.btnprint.TabIndex = 61;
            this.btnprint.Text = "drucken";
            this.btnprint.UseVisualStyleBackColor = true;
            this.btnprint.Visible = false;
            this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
            // 
            // btnneu
            // 
            this.btnneu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnneu.Location = new System.Drawing.Point(526, 32);
            this.btnneu.Name = "btnneu";
            this.btnneu.Size = new System.Drawing.Size(75, 23);
            this.btnneu.TabIndex = 60;
            this.btnneu.Text = "neu";
            this.btnneu.UseVisualStyleBackColor = true;
            this.btnneu.Visible = false;
            this.btnneu.Click += new System.EventHandler(this.btnneu_Click);
            // 
            // btnforward
            // 
            this.btnforward.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnforward.Location = new System.Drawing.Point(684, 31);
            this.btnforward.Name = "btnforward";
            this.btnforward.Size = new System.Drawing.Size(75, 23);
            this.btnforward.TabIndex = 59;
            this.btnforward.Text = "weiterleiten";
            this.btnforward.UseVisualStyleBackColor = true;
            this.btnforward.Visible = false;
            this.btnforward.Click += new System.EventHandler(this.btnforward_Click);
            // 
            // btnreply
            // 
            this.btnreply.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnreply.Location = new System.Drawing.Point(603, 31);
            this.btnreply.Name = "btnreply";
            this.btnreply.Size = new System.Drawing.Size(75, 23);
            this.btnreply.TabIndex = 58;
            this.btnreply.Text = "beantworten";
            this.btnreply.UseVisualStyleBackColor = true;
            this.btnreply.Visible = false;
            this.btnreply.Click += new System.EventHandler(this.btnreply_Click);
            // 
            // btn_msgdel
            // 
            this.btn_msgdel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_msgdel.Location = new System.Drawing.Point(684, 56);
            this.btn_msgdel.Name = "btn_msgdel";
            this.btn_msgdel.Size = new System.Drawing.Size(75, 23);
            this.btn_msgdel.TabIndex = 57;
            this.btn_msgdel.Text = "löschen";
            this.btn_msgdel.UseVisualStyleBackColor = true;
            this.btn_msgdel.Visible = false;
            // 
            // chkread
            // 
            this.chkread.AutoSize = true;
            this.chkread.Location = new System.Drawing.Point(526, 62);
            this.chkread.Name = "chkread";
            this.chkread.Size = new System.Drawing.Size(63, 17);
            this.chkread.TabIndex = 62;
            this.chkread.Text = "gelesen";
            this.chkread.UseVisualStyleBackColor = true;
            this.chkread.Visible = false;
            // 
            // htmlEditorControl
            // 
            this.htmlEditorControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.htmlEditorControl.InnerText = null;
            this.htmlEditorControl.Location = new System.Drawing.Point(115, 110);
            this.htmlEditorControl.Name = "htmlEditorControl";
            this.htmlEditorControl.Size = new System.Drawing.Size(642, 262);
            this.htmlEditorControl.TabIndex = 5;
            this.htmlEditorControl.Load += new System.EventHandler(this.htmlEditorControl_Load);
            // 
            // testdata
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(776, 422);
            this.Controls.Add(this.chkread);
            this.Controls.Add(this.btnprint);
            this.Controls.Add(this.btnneu);
            this.Controls.Add(this.btnforward);
            this.Controls.Add(this.btnreply);
            this.Controls.Add(this.btn_msgdel);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtbetreff);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnsend);
            this.Controls.Add(this.txtdata);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.btnsearch);
            this.Controls.Add(this.htmlEditorControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "testdata";
            this.Text = "Daten versenden";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Testdata_FormClosing);
            this.Load += new System.EventHandler(this.testdata_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
