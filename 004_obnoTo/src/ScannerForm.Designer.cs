namespace obnoTo
{
    partial class ScannerForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScannerForm));
            this.scanner = new System.Windows.Forms.ListView();
            this.status = new System.Windows.Forms.Label();
            this.vorschau = new System.Windows.Forms.PictureBox();
            this.startScan = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.vorschauLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.vorschauClear = new System.Windows.Forms.Button();
            this.saveSettings = new System.Windows.Forms.CheckBox();
            this.convert = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.vorschau)).BeginInit();
            this.SuspendLayout();
            // 
            // scanner
            // 
            this.scanner.FullRowSelect = true;
            this.scanner.HideSelection = false;
            this.scanner.Location = new System.Drawing.Point(13, 13);
            this.scanner.Name = "scanner";
            this.scanner.Size = new System.Drawing.Size(306, 291);
            this.scanner.TabIndex = 1;
            this.scanner.UseCompatibleStateImageBehavior = false;
            this.scanner.View = System.Windows.Forms.View.Details;
            this.scanner.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.scanner_ItemSelectionChanged);
            this.scanner.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.scanner_MouseDoubleClick);
            // 
            // status
            // 
            this.status.AutoSize = true;
            this.status.Location = new System.Drawing.Point(58, 312);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(101, 13);
            this.status.TabIndex = 2;
            this.status.Text = "Scanner auswählen";
            // 
            // vorschau
            // 
            this.vorschau.Location = new System.Drawing.Point(328, 29);
            this.vorschau.Name = "vorschau";
            this.vorschau.Size = new System.Drawing.Size(189, 269);
            this.vorschau.TabIndex = 3;
            this.vorschau.TabStop = false;
            // 
            // startScan
            // 
            this.startScan.Location = new System.Drawing.Point(436, 345);
            this.startScan.Name = "startScan";
            this.startScan.Size = new System.Drawing.Size(75, 23);
            this.startScan.TabIndex = 4;
            this.startScan.Text = "Scannen";
            this.startScan.UseVisualStyleBackColor = true;
            this.startScan.Click += new System.EventHandler(this.scanner_MouseDoubleClick);
            // 
            // cancel
            // 
            this.cancel.Location = new System.Drawing.Point(355, 345);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 5;
            this.cancel.Text = "Abbrechen";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new System.EventHandler(this.cancel_Click);
            // 
            // vorschauLabel
            // 
            this.vorschauLabel.AutoSize = true;
            this.vorschauLabel.Location = new System.Drawing.Point(336, 13);
            this.vorschauLabel.Name = "vorschauLabel";
            this.vorschauLabel.Size = new System.Drawing.Size(55, 13);
            this.vorschauLabel.TabIndex = 6;
            this.vorschauLabel.Text = "Vorschau:";
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(12, 312);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(40, 13);
            this.statusLabel.TabIndex = 7;
            this.statusLabel.Text = "Status:";
            // 
            // vorschauClear
            // 
            this.vorschauClear.Enabled = false;
            this.vorschauClear.Location = new System.Drawing.Point(328, 302);
            this.vorschauClear.Name = "vorschauClear";
            this.vorschauClear.Size = new System.Drawing.Size(102, 23);
            this.vorschauClear.TabIndex = 8;
            this.vorschauClear.Text = "Vorschau leeren";
            this.vorschauClear.UseVisualStyleBackColor = true;
            this.vorschauClear.Click += new System.EventHandler(this.vorschauClear_Click);
            // 
            // saveSettings
            // 
            this.saveSettings.AutoSize = true;
            this.saveSettings.Enabled = false;
            this.saveSettings.Location = new System.Drawing.Point(15, 329);
            this.saveSettings.Name = "saveSettings";
            this.saveSettings.Size = new System.Drawing.Size(113, 17);
            this.saveSettings.TabIndex = 9;
            this.saveSettings.Text = "Drucker speichern";
            this.saveSettings.UseVisualStyleBackColor = true;
            // 
            // convert
            // 
            this.convert.Enabled = false;
            this.convert.Location = new System.Drawing.Point(517, 345);
            this.convert.Name = "convert";
            this.convert.Size = new System.Drawing.Size(75, 23);
            this.convert.TabIndex = 10;
            this.convert.Text = "Senden";
            this.convert.UseVisualStyleBackColor = true;
            this.convert.Click += new System.EventHandler(this.send_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(93, 352);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(226, 21);
            this.comboBox1.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 355);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Empfänger";
            // 
            // ScannerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 388);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.convert);
            this.Controls.Add(this.saveSettings);
            this.Controls.Add(this.vorschauClear);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.vorschauLabel);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.startScan);
            this.Controls.Add(this.vorschau);
            this.Controls.Add(this.status);
            this.Controls.Add(this.scanner);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ScannerForm";
            this.Text = "Scanner";
            ((System.ComponentModel.ISupportInitialize)(this.vorschau)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListView scanner;
        private System.Windows.Forms.Label status;
        private System.Windows.Forms.PictureBox vorschau;
        private System.Windows.Forms.Button startScan;
        private System.Windows.Forms.Button cancel;
        private System.Windows.Forms.Label vorschauLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Button vorschauClear;
        private System.Windows.Forms.CheckBox saveSettings;
        private System.Windows.Forms.Button convert;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;

        #endregion
    }
}
