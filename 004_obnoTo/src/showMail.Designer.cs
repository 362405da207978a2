namespace obnoTo
{
    partial class showMail
    {
        private System.Windows.Forms.ListView listmail;
        private System.Windows.Forms.ColumnHeader coldate;
        private System.Windows.Forms.ColumnHeader colrichtung;
        private System.Windows.Forms.ColumnHeader colpartner;
        private System.Windows.Forms.ColumnHeader colbetreff;
        private System.Windows.Forms.ColumnHeader colstatus;
        private System.Windows.Forms.ColumnHeader colnachricht;
        private System.Windows.Forms.Button btnneu;
        private System.Windows.Forms.Button btnopen;
        private System.Windows.Forms.Button btnreply;
        private System.Windows.Forms.Button btnrefresh;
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
            this.listmail = new System.Windows.Forms.ListView();
            this.coldate = new System.Windows.Forms.ColumnHeader();
            this.colrichtung = new System.Windows.Forms.ColumnHeader();
            this.colpartner = new System.Windows.Forms.ColumnHeader();
            this.colbetreff = new System.Windows.Forms.ColumnHeader();
            this.colstatus = new System.Windows.Forms.ColumnHeader();
            this.colnachricht = new System.Windows.Forms.ColumnHeader();
            this.btnneu = new System.Windows.Forms.Button();
            this.btnopen = new System.Windows.Forms.Button();
            this.btnreply = new System.Windows.Forms.Button();
            this.btnrefresh = new System.Windows.Forms.Button();
            this.btnclose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listmail
            // 
            this.listmail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listmail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.coldate,
            this.colrichtung,
            this.colpartner,
            this.colbetreff,
            this.colstatus,
            this.colnachricht});
            this.listmail.FullRowSelect = true;
            this.listmail.HideSelection = false;
            this.listmail.Location = new System.Drawing.Point(12, 41);
            this.listmail.MultiSelect = false;
            this.listmail.Name = "listmail";
            this.listmail.Size = new System.Drawing.Size(752, 369);
            this.listmail.TabIndex = 0;
            this.listmail.View = System.Windows.Forms.View.Details;
            this.listmail.DoubleClick += new System.EventHandler(this.listmail_DoubleClick);
            this.coldate.Text = "Datum";
            this.coldate.Width = 140;
            this.colrichtung.Text = "";
            this.colrichtung.Width = 40;
            this.colpartner.Text = "Partner";
            this.colpartner.Width = 130;
            this.colbetreff.Text = "Betreff";
            this.colbetreff.Width = 230;
            this.colstatus.Text = "Status";
            this.colstatus.Width = 50;
            this.colnachricht.Text = "Nachricht";
            this.colnachricht.Width = 240;
            // 
            // btnneu
            // 
            this.btnneu.Location = new System.Drawing.Point(12, 12);
            this.btnneu.Name = "btnneu";
            this.btnneu.Size = new System.Drawing.Size(90, 23);
            this.btnneu.TabIndex = 1;
            this.btnneu.Text = "neu";
            this.btnneu.UseVisualStyleBackColor = true;
            this.btnneu.Click += new System.EventHandler(this.btnneu_Click);
            // 
            // btnopen
            // 
            this.btnopen.Location = new System.Drawing.Point(108, 12);
            this.btnopen.Name = "btnopen";
            this.btnopen.Size = new System.Drawing.Size(90, 23);
            this.btnopen.TabIndex = 2;
            this.btnopen.Text = "öffnen";
            this.btnopen.UseVisualStyleBackColor = true;
            this.btnopen.Click += new System.EventHandler(this.btnopen_Click);
            // 
            // btnreply
            // 
            this.btnreply.Location = new System.Drawing.Point(204, 12);
            this.btnreply.Name = "btnreply";
            this.btnreply.Size = new System.Drawing.Size(90, 23);
            this.btnreply.TabIndex = 3;
            this.btnreply.Text = "beantworten";
            this.btnreply.UseVisualStyleBackColor = true;
            this.btnreply.Click += new System.EventHandler(this.btnreply_Click);
            // 
            // btnrefresh
            // 
            this.btnrefresh.Location = new System.Drawing.Point(300, 12);
            this.btnrefresh.Name = "btnrefresh";
            this.btnrefresh.Size = new System.Drawing.Size(90, 23);
            this.btnrefresh.TabIndex = 4;
            this.btnrefresh.Text = "aktualisieren";
            this.btnrefresh.UseVisualStyleBackColor = true;
            this.btnrefresh.Click += new System.EventHandler(this.btnrefresh_Click);
            // 
            // btnclose
            // 
            this.btnclose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnclose.Location = new System.Drawing.Point(665, 416);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(99, 23);
            this.btnclose.TabIndex = 5;
            this.btnclose.Text = "Schließen";
            this.btnclose.UseVisualStyleBackColor = true;
            this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
            // 
            // showMail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 451);
            this.Controls.Add(this.btnclose);
            this.Controls.Add(this.btnrefresh);
            this.Controls.Add(this.btnreply);
            this.Controls.Add(this.btnopen);
            this.Controls.Add(this.btnneu);
            this.Controls.Add(this.listmail);
            this.Icon = global::obnoTo.Properties.Resources.lanrera;
            this.Name = "showMail";
            this.Text = "AS2Mail";
            this.ResumeLayout(false);

        }
    }
}
