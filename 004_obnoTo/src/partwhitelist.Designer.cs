namespace obnoTo
{
    partial class partwhitelist
    {
        private System.Windows.Forms.ListView lbpartner;
        private System.Windows.Forms.ColumnHeader colid;
        private System.Windows.Forms.ColumnHeader colname;
        private System.Windows.Forms.Button btnok;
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
            this.lbpartner = new System.Windows.Forms.ListView();
            this.colid = new System.Windows.Forms.ColumnHeader();
            this.colname = new System.Windows.Forms.ColumnHeader();
            this.btnok = new System.Windows.Forms.Button();
            this.btnclose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbpartner
            // 
            this.lbpartner.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colid,
            this.colname});
            this.lbpartner.FullRowSelect = true;
            this.lbpartner.HideSelection = false;
            this.lbpartner.Location = new System.Drawing.Point(12, 12);
            this.lbpartner.MultiSelect = false;
            this.lbpartner.Name = "lbpartner";
            this.lbpartner.Size = new System.Drawing.Size(260, 228);
            this.lbpartner.TabIndex = 0;
            this.lbpartner.View = System.Windows.Forms.View.Details;
            this.colid.Text = "ID";
            this.colid.Width = 40;
            this.colname.Text = "Partner";
            this.colname.Width = 200;
            // 
            // btnok
            // 
            this.btnok.Location = new System.Drawing.Point(278, 12);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(78, 23);
            this.btnok.TabIndex = 1;
            this.btnok.Text = "übernehmen";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // btnclose
            // 
            this.btnclose.Location = new System.Drawing.Point(278, 217);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(78, 23);
            this.btnclose.TabIndex = 2;
            this.btnclose.Text = "Schließen";
            this.btnclose.UseVisualStyleBackColor = true;
            this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
            // 
            // partwhitelist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 252);
            this.Controls.Add(this.btnclose);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.lbpartner);
            this.Icon = global::obnoTo.Properties.Resources.lanrera;
            this.Name = "partwhitelist";
            this.Text = "Partner";
            this.ResumeLayout(false);

        }
    }
}
