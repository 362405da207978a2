namespace obnoTo
{
    partial class showData
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.obnoToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginZugangToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AS2MailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testdatenVersendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.partnerAdresseErfassenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bestellenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dDIKBSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scannerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.datenLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dienstToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.datenbetrachterBeendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einstellungenBearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stammdatenverwaltungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aS2KonfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zUGFeRDKonfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.whitelistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verbindungstestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checklisteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.partnerdatenblattErstellenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logsÖffnenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.schnelleinstiegToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.handbuchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.überObnoToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.listpdf = new System.Windows.Forms.ListView();
            this.btnpdf = new System.Windows.Forms.Button();
            this.btn_delpdf = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.listanhang = new System.Windows.Forms.ListView();
            this.btnopen3 = new System.Windows.Forms.Button();
            this.btn_delatt = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.listbox = new System.Windows.Forms.ListView();
            this.btnopenbox = new System.Windows.Forms.Button();
            this.btndelbox = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.listpricat = new System.Windows.Forms.ListView();
            this.btnopen2 = new System.Windows.Forms.Button();
            this.btn_delpri = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.listpdfout = new System.Windows.Forms.ListView();
            this.btnopenout1 = new System.Windows.Forms.Button();
            this.btndelout1 = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.listattout = new System.Windows.Forms.ListView();
            this.btnopenout2 = new System.Windows.Forms.Button();
            this.btndelout2 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.listpricatout = new System.Windows.Forms.ListView();
            this.btnopenout3 = new System.Windows.Forms.Button();
            this.btndelout3 = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.listas2 = new System.Windows.Forms.ListView();
            this.btnopenas2 = new System.Windows.Forms.Button();
            this.btnopenmdn = new System.Windows.Forms.Button();
            this.btnopenatt = new System.Windows.Forms.Button();
            this.btndel = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.listas2out = new System.Windows.Forms.ListView();
            this.btnas2out = new System.Windows.Forms.Button();
            this.btnmdnout = new System.Windows.Forms.Button();
            this.btnattout = new System.Windows.Forms.Button();
            this.btndelout = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.listdlcloud = new System.Windows.Forms.ListView();
            this.btn_dl = new System.Windows.Forms.Button();
            this.btndelcl = new System.Windows.Forms.Button();
            this.btnrefresh = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.dllocal = new System.Windows.Forms.ListView();
            this.button3 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btn_dlpfad = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txterror = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.listpartner = new System.Windows.Forms.ListView();
            this.btn_partneu = new System.Windows.Forms.Button();
            this.btnfree = new System.Windows.Forms.Button();
            this.btdelpart = new System.Windows.Forms.Button();
            this.btnlocal = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.btn_pclose = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.obnoToToolStripMenuItem,
            this.einstellungenToolStripMenuItem,
            this.hilfeToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1050, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // obnoToToolStripMenuItem
            // 
            this.obnoToToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loginZugangToolStripMenuItem,
            this.AS2MailToolStripMenuItem,
            this.testdatenVersendenToolStripMenuItem,
            this.partnerAdresseErfassenToolStripMenuItem,
            this.bestellenToolStripMenuItem,
            this.dDIKBSToolStripMenuItem,
            this.scannerToolStripMenuItem,
            this.datenLöschenToolStripMenuItem,
            this.dienstToolStripMenuItem,
            this.datenbetrachterBeendenToolStripMenuItem,
            this.beendenToolStripMenuItem});
            this.obnoToToolStripMenuItem.Name = "obnoToToolStripMenuItem";
            this.obnoToToolStripMenuItem.Text = "obnoTo";
            // 
            // loginZugangToolStripMenuItem
            // 
            this.loginZugangToolStripMenuItem.Name = "loginZugangToolStripMenuItem";
            this.loginZugangToolStripMenuItem.Text = "Login-Zugang";
            this.loginZugangToolStripMenuItem.Click += new System.EventHandler(this.loginZugangToolStripMenuItem_Click);
            // 
            // AS2MailToolStripMenuItem
            // 
            this.AS2MailToolStripMenuItem.Name = "AS2MailToolStripMenuItem";
            this.AS2MailToolStripMenuItem.Text = "AS2Mail";
            this.AS2MailToolStripMenuItem.Click += new System.EventHandler(this.AS2MailToolStripMenuItem_Click_1);
            // 
            // testdatenVersendenToolStripMenuItem
            // 
            this.testdatenVersendenToolStripMenuItem.Name = "testdatenVersendenToolStripMenuItem";
            this.testdatenVersendenToolStripMenuItem.Text = "Testdaten versenden";
            this.testdatenVersendenToolStripMenuItem.Click += new System.EventHandler(this.testdatenVersendenToolStripMenuItem_Click);
            // 
            // partnerAdresseErfassenToolStripMenuItem
            // 
            this.partnerAdresseErfassenToolStripMenuItem.Name = "partnerAdresseErfassenToolStripMenuItem";
            this.partnerAdresseErfassenToolStripMenuItem.Text = "Partneradresse erfassen";
            this.partnerAdresseErfassenToolStripMenuItem.Click += new System.EventHandler(this.partnerAdresseErfassenToolStripMenuItem_Click);
            // 
            // bestellenToolStripMenuItem
            // 
            this.bestellenToolStripMenuItem.Name = "bestellenToolStripMenuItem";
            this.bestellenToolStripMenuItem.Text = "Bestellen";
            this.bestellenToolStripMenuItem.Click += new System.EventHandler(this.bestellenToolStripMenuItem_Click);
            // 
            // dDIKBSToolStripMenuItem
            // 
            this.dDIKBSToolStripMenuItem.Name = "dDIKBSToolStripMenuItem";
            this.dDIKBSToolStripMenuItem.Text = "DDIKBS";
            this.dDIKBSToolStripMenuItem.Click += new System.EventHandler(this.dDIKBSToolStripMenuItem_Click_1);
            // 
            // scannerToolStripMenuItem
            // 
            this.scannerToolStripMenuItem.Name = "scannerToolStripMenuItem";
            this.scannerToolStripMenuItem.Text = "Scanner";
            this.scannerToolStripMenuItem.Click += new System.EventHandler(this.scannerToolStripMenuItem_Click);
            // 
            // datenLöschenToolStripMenuItem
            // 
            this.datenLöschenToolStripMenuItem.Name = "datenLöschenToolStripMenuItem";
            this.datenLöschenToolStripMenuItem.Text = "Daten löschen";
            this.datenLöschenToolStripMenuItem.Click += new System.EventHandler(this.datenLöschenToolStripMenuItem_Click);
            // 
            // dienstToolStripMenuItem
            // 
            this.dienstToolStripMenuItem.Name = "dienstToolStripMenuItem";
            this.dienstToolStripMenuItem.Text = "Als Dienst starten";
            this.dienstToolStripMenuItem.Click += new System.EventHandler(obnoTo.Dienst.start);
            // 
            // datenbetrachterBeendenToolStripMenuItem
            // 
            this.datenbetrachterBeendenToolStripMenuItem.Name = "datenbetrachterBeendenToolStripMenuItem";
            this.datenbetrachterBeendenToolStripMenuItem.Text = "Datenbetrachter beenden";
            this.datenbetrachterBeendenToolStripMenuItem.Click += new System.EventHandler(this.datenbetrachterBeendenToolStripMenuItem_Click);
            // 
            // beendenToolStripMenuItem
            // 
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            this.beendenToolStripMenuItem.Text = "Beenden";
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
            // 
            // einstellungenToolStripMenuItem
            // 
            this.einstellungenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.einstellungenBearbeitenToolStripMenuItem,
            this.verbindungstestToolStripMenuItem,
            this.checklisteToolStripMenuItem,
            this.partnerdatenblattErstellenToolStripMenuItem,
            this.logsÖffnenToolStripMenuItem});
            this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
            this.einstellungenToolStripMenuItem.Text = "Einstellungen";
            // 
            // einstellungenBearbeitenToolStripMenuItem
            // 
            this.einstellungenBearbeitenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stammdatenverwaltungToolStripMenuItem,
            this.aS2KonfigurationToolStripMenuItem,
            this.zUGFeRDKonfigurationToolStripMenuItem,
            this.whitelistToolStripMenuItem});
            this.einstellungenBearbeitenToolStripMenuItem.Name = "einstellungenBearbeitenToolStripMenuItem";
            this.einstellungenBearbeitenToolStripMenuItem.Text = "Einstellungen bearbeiten";
            this.einstellungenBearbeitenToolStripMenuItem.Click += new System.EventHandler(this.einstellungenBearbeitenToolStripMenuItem_Click);
            // 
            // stammdatenverwaltungToolStripMenuItem
            // 
            this.stammdatenverwaltungToolStripMenuItem.Name = "stammdatenverwaltungToolStripMenuItem";
            this.stammdatenverwaltungToolStripMenuItem.Text = "Stammdatenverwaltung";
            this.stammdatenverwaltungToolStripMenuItem.Click += new System.EventHandler(this.stammdatenverwaltungToolStripMenuItem_Click);
            // 
            // aS2KonfigurationToolStripMenuItem
            // 
            this.aS2KonfigurationToolStripMenuItem.Name = "aS2KonfigurationToolStripMenuItem";
            this.aS2KonfigurationToolStripMenuItem.Text = "AS2 Konfiguration";
            this.aS2KonfigurationToolStripMenuItem.Click += new System.EventHandler(this.aS2KonfigurationToolStripMenuItem_Click);
            // 
            // zUGFeRDKonfigurationToolStripMenuItem
            // 
            this.zUGFeRDKonfigurationToolStripMenuItem.Name = "zUGFeRDKonfigurationToolStripMenuItem";
            this.zUGFeRDKonfigurationToolStripMenuItem.Text = "ZUGFeRD Konfiguration";
            this.zUGFeRDKonfigurationToolStripMenuItem.Click += new System.EventHandler(this.zUGFeRDKonfigurationToolStripMenuItem_Click);
            // 
            // whitelistToolStripMenuItem
            // 
            this.whitelistToolStripMenuItem.Name = "whitelistToolStripMenuItem";
            this.whitelistToolStripMenuItem.Text = "Whitelist";
            this.whitelistToolStripMenuItem.Click += new System.EventHandler(this.whitelistToolStripMenuItem_Click);
            // 
            // verbindungstestToolStripMenuItem
            // 
            this.verbindungstestToolStripMenuItem.Name = "verbindungstestToolStripMenuItem";
            this.verbindungstestToolStripMenuItem.Text = "Verbindungstest";
            this.verbindungstestToolStripMenuItem.Click += new System.EventHandler(this.verbindungstestToolStripMenuItem_Click);
            // 
            // checklisteToolStripMenuItem
            // 
            this.checklisteToolStripMenuItem.Name = "checklisteToolStripMenuItem";
            this.checklisteToolStripMenuItem.Text = "Checkliste";
            this.checklisteToolStripMenuItem.Click += new System.EventHandler(this.checklisteToolStripMenuItem_Click);
            // 
            // partnerdatenblattErstellenToolStripMenuItem
            // 
            this.partnerdatenblattErstellenToolStripMenuItem.Name = "partnerdatenblattErstellenToolStripMenuItem";
            this.partnerdatenblattErstellenToolStripMenuItem.Text = "Partnerdatenblatt erstellen";
            this.partnerdatenblattErstellenToolStripMenuItem.Click += new System.EventHandler(this.partnerdatenblattErstellenToolStripMenuItem_Click);
            // 
            // logsÖffnenToolStripMenuItem
            // 
            this.logsÖffnenToolStripMenuItem.Name = "logsÖffnenToolStripMenuItem";
            this.logsÖffnenToolStripMenuItem.Text = "Logs öffnen";
            this.logsÖffnenToolStripMenuItem.Click += new System.EventHandler(this.logsÖffnenToolStripMenuItem_Click);
            // 
            // hilfeToolStripMenuItem
            // 
            this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.schnelleinstiegToolStripMenuItem,
            this.handbuchToolStripMenuItem,
            this.forumToolStripMenuItem,
            this.überObnoToToolStripMenuItem});
            this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            this.hilfeToolStripMenuItem.Text = "Hilfe";
            // 
            // schnelleinstiegToolStripMenuItem
            // 
            this.schnelleinstiegToolStripMenuItem.Name = "schnelleinstiegToolStripMenuItem";
            this.schnelleinstiegToolStripMenuItem.Text = "Schnelleinstieg";
            this.schnelleinstiegToolStripMenuItem.Click += new System.EventHandler(this.schnelleinstiegToolStripMenuItem_Click);
            // 
            // handbuchToolStripMenuItem
            // 
            this.handbuchToolStripMenuItem.Name = "handbuchToolStripMenuItem";
            this.handbuchToolStripMenuItem.Text = "Handbuch";
            this.handbuchToolStripMenuItem.Click += new System.EventHandler(this.handbuchToolStripMenuItem_Click);
            // 
            // forumToolStripMenuItem
            // 
            this.forumToolStripMenuItem.Name = "forumToolStripMenuItem";
            this.forumToolStripMenuItem.Text = "Forum";
            this.forumToolStripMenuItem.Click += new System.EventHandler(this.forumToolStripMenuItem_Click);
            // 
            // überObnoToToolStripMenuItem
            // 
            this.überObnoToToolStripMenuItem.Name = "überObnoToToolStripMenuItem";
            this.überObnoToToolStripMenuItem.Text = "Über obnoTo";
            this.überObnoToToolStripMenuItem.Click += new System.EventHandler(this.überObnoToToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(12, 52);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(700, 560);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabcontrol_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.listpdf);
            this.tabPage1.Controls.Add(this.btnpdf);
            this.tabPage1.Controls.Add(this.btn_delpdf);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.listanhang);
            this.tabPage1.Controls.Add(this.btnopen3);
            this.tabPage1.Controls.Add(this.btn_delatt);
            this.tabPage1.Controls.Add(this.label25);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.listbox);
            this.tabPage1.Controls.Add(this.btnopenbox);
            this.tabPage1.Controls.Add(this.btndelbox);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.listpricat);
            this.tabPage1.Controls.Add(this.btnopen2);
            this.tabPage1.Controls.Add(this.btn_delpri);
            this.tabPage1.Controls.Add(this.label26);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(692, 534);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Eingang";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 8);
            this.label3.Name = "label3";
            this.label3.TabIndex = 2;
            this.label3.Text = "empfangene PDF-Dokumente";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(318, 8);
            this.label5.Name = "label5";
            this.label5.TabIndex = 3;
            this.label5.Text = "?";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // listpdf
            // 
            this.listpdf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.listpdf.FullRowSelect = true;
            this.listpdf.HideSelection = false;
            this.listpdf.Location = new System.Drawing.Point(8, 26);
            this.listpdf.Name = "listpdf";
            this.listpdf.Size = new System.Drawing.Size(330, 200);
            this.listpdf.TabIndex = 4;
            this.listpdf.UseCompatibleStateImageBehavior = false;
            this.listpdf.View = System.Windows.Forms.View.Details;
            this.listpdf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listpdf_KeyDown);
            this.listpdf.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listpdf_MouseDoubleClickin);
            this.listpdf.SelectedIndexChanged += new System.EventHandler(this.listpdf_SelectedIndexChanged);
            // 
            // btnpdf
            // 
            this.btnpdf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnpdf.Enabled = false;
            this.btnpdf.Location = new System.Drawing.Point(8, 232);
            this.btnpdf.Name = "btnpdf";
            this.btnpdf.Size = new System.Drawing.Size(120, 26);
            this.btnpdf.TabIndex = 5;
            this.btnpdf.Text = "Öffnen mit ...";
            this.btnpdf.UseVisualStyleBackColor = true;
            this.btnpdf.Click += new System.EventHandler(this.btnpdf_Click);
            // 
            // btn_delpdf
            // 
            this.btn_delpdf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_delpdf.Enabled = false;
            this.btn_delpdf.Location = new System.Drawing.Point(134, 232);
            this.btn_delpdf.Name = "btn_delpdf";
            this.btn_delpdf.Size = new System.Drawing.Size(120, 26);
            this.btn_delpdf.TabIndex = 6;
            this.btn_delpdf.Text = "Löschen";
            this.btn_delpdf.UseVisualStyleBackColor = true;
            this.btn_delpdf.Click += new System.EventHandler(this.btn_delpdf_Click);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(346, 8);
            this.label7.Name = "label7";
            this.label7.TabIndex = 7;
            this.label7.Text = "Anhänge";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Blue;
            this.label8.Location = new System.Drawing.Point(656, 8);
            this.label8.Name = "label8";
            this.label8.TabIndex = 8;
            this.label8.Text = "?";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // listanhang
            // 
            this.listanhang.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.listanhang.FullRowSelect = true;
            this.listanhang.HideSelection = false;
            this.listanhang.Location = new System.Drawing.Point(346, 26);
            this.listanhang.Name = "listanhang";
            this.listanhang.Size = new System.Drawing.Size(330, 200);
            this.listanhang.TabIndex = 9;
            this.listanhang.UseCompatibleStateImageBehavior = false;
            this.listanhang.View = System.Windows.Forms.View.Details;
            this.listanhang.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listanhang_MouseDoubleClick);
            this.listanhang.SelectedIndexChanged += new System.EventHandler(this.listanhang_SelectedIndexChanged);
            // 
            // btnopen3
            // 
            this.btnopen3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnopen3.Enabled = false;
            this.btnopen3.Location = new System.Drawing.Point(346, 232);
            this.btnopen3.Name = "btnopen3";
            this.btnopen3.Size = new System.Drawing.Size(120, 26);
            this.btnopen3.TabIndex = 10;
            this.btnopen3.Text = "Öffnen mit ...";
            this.btnopen3.UseVisualStyleBackColor = true;
            this.btnopen3.Click += new System.EventHandler(this.btnopen3_Click);
            // 
            // btn_delatt
            // 
            this.btn_delatt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_delatt.Enabled = false;
            this.btn_delatt.Location = new System.Drawing.Point(472, 232);
            this.btn_delatt.Name = "btn_delatt";
            this.btn_delatt.Size = new System.Drawing.Size(120, 26);
            this.btn_delatt.TabIndex = 11;
            this.btn_delatt.Text = "Löschen";
            this.btn_delatt.UseVisualStyleBackColor = true;
            this.btn_delatt.Click += new System.EventHandler(this.btn_delatt_Click);
            // 
            // label25
            // 
            this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(8, 268);
            this.label25.Name = "label25";
            this.label25.TabIndex = 12;
            this.label25.Text = "obnoTo Daten";
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label24.AutoSize = true;
            this.label24.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.ForeColor = System.Drawing.Color.Blue;
            this.label24.Location = new System.Drawing.Point(318, 268);
            this.label24.Name = "label24";
            this.label24.TabIndex = 13;
            this.label24.Text = "?";
            this.label24.Click += new System.EventHandler(this.label24_Click);
            // 
            // listbox
            // 
            this.listbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.listbox.FullRowSelect = true;
            this.listbox.HideSelection = false;
            this.listbox.Location = new System.Drawing.Point(8, 286);
            this.listbox.Name = "listbox";
            this.listbox.Size = new System.Drawing.Size(330, 204);
            this.listbox.TabIndex = 14;
            this.listbox.UseCompatibleStateImageBehavior = false;
            this.listbox.View = System.Windows.Forms.View.Details;
            this.listbox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listbox_KeyDown);
            this.listbox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listbox_MouseDoubleClickin);
            this.listbox.SelectedIndexChanged += new System.EventHandler(this.listbox_SelectedIndexChanged);
            // 
            // btnopenbox
            // 
            this.btnopenbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnopenbox.Enabled = false;
            this.btnopenbox.Location = new System.Drawing.Point(8, 498);
            this.btnopenbox.Name = "btnopenbox";
            this.btnopenbox.Size = new System.Drawing.Size(120, 26);
            this.btnopenbox.TabIndex = 15;
            this.btnopenbox.Text = "Öffnen mit ...";
            this.btnopenbox.UseVisualStyleBackColor = true;
            this.btnopenbox.Click += new System.EventHandler(this.btnopenbox_Click);
            // 
            // btndelbox
            // 
            this.btndelbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btndelbox.Enabled = false;
            this.btndelbox.Location = new System.Drawing.Point(134, 498);
            this.btndelbox.Name = "btndelbox";
            this.btndelbox.Size = new System.Drawing.Size(120, 26);
            this.btndelbox.TabIndex = 16;
            this.btndelbox.Text = "Löschen";
            this.btndelbox.UseVisualStyleBackColor = true;
            this.btndelbox.Click += new System.EventHandler(this.btndelbox_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(346, 268);
            this.label4.Name = "label4";
            this.label4.TabIndex = 17;
            this.label4.Text = "Preiskataloge";
            // 
            // listpricat
            // 
            this.listpricat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.listpricat.FullRowSelect = true;
            this.listpricat.HideSelection = false;
            this.listpricat.Location = new System.Drawing.Point(346, 286);
            this.listpricat.Name = "listpricat";
            this.listpricat.Size = new System.Drawing.Size(330, 204);
            this.listpricat.TabIndex = 18;
            this.listpricat.UseCompatibleStateImageBehavior = false;
            this.listpricat.View = System.Windows.Forms.View.Details;
            this.listpricat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listpricat_KeyDown);
            this.listpricat.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listpricat_MouseDoubleClick);
            this.listpricat.SelectedIndexChanged += new System.EventHandler(this.listpricat_SelectedIndexChanged);
            // 
            // btnopen2
            // 
            this.btnopen2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnopen2.Enabled = false;
            this.btnopen2.Location = new System.Drawing.Point(346, 498);
            this.btnopen2.Name = "btnopen2";
            this.btnopen2.Size = new System.Drawing.Size(120, 26);
            this.btnopen2.TabIndex = 19;
            this.btnopen2.Text = "Öffnen mit ...";
            this.btnopen2.UseVisualStyleBackColor = true;
            this.btnopen2.Click += new System.EventHandler(this.btnopen2_Click);
            // 
            // btn_delpri
            // 
            this.btn_delpri.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_delpri.Enabled = false;
            this.btn_delpri.Location = new System.Drawing.Point(472, 498);
            this.btn_delpri.Name = "btn_delpri";
            this.btn_delpri.Size = new System.Drawing.Size(120, 26);
            this.btn_delpri.TabIndex = 20;
            this.btn_delpri.Text = "Löschen";
            this.btn_delpri.UseVisualStyleBackColor = true;
            this.btn_delpri.Click += new System.EventHandler(this.btn_delpri_Click);
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label26.AutoSize = true;
            this.label26.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.Blue;
            this.label26.Location = new System.Drawing.Point(656, 504);
            this.label26.Name = "label26";
            this.label26.TabIndex = 21;
            this.label26.Text = "?";
            this.label26.Click += new System.EventHandler(this.label26_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.listpdfout);
            this.tabPage2.Controls.Add(this.btnopenout1);
            this.tabPage2.Controls.Add(this.btndelout1);
            this.tabPage2.Controls.Add(this.label27);
            this.tabPage2.Controls.Add(this.listattout);
            this.tabPage2.Controls.Add(this.btnopenout2);
            this.tabPage2.Controls.Add(this.btndelout2);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.listpricatout);
            this.tabPage2.Controls.Add(this.btnopenout3);
            this.tabPage2.Controls.Add(this.btndelout3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(692, 534);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Ausgang";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(8, 8);
            this.label9.Name = "label9";
            this.label9.TabIndex = 22;
            this.label9.Text = "versendete PDF-Dokumente";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label10.AutoSize = true;
            this.label10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Blue;
            this.label10.Location = new System.Drawing.Point(318, 8);
            this.label10.Name = "label10";
            this.label10.TabIndex = 23;
            this.label10.Text = "?";
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // listpdfout
            // 
            this.listpdfout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.listpdfout.FullRowSelect = true;
            this.listpdfout.HideSelection = false;
            this.listpdfout.Location = new System.Drawing.Point(8, 26);
            this.listpdfout.Name = "listpdfout";
            this.listpdfout.Size = new System.Drawing.Size(330, 200);
            this.listpdfout.TabIndex = 24;
            this.listpdfout.UseCompatibleStateImageBehavior = false;
            this.listpdfout.View = System.Windows.Forms.View.Details;
            this.listpdfout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listpdfout_KeyDown);
            this.listpdfout.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listpdfout_MouseDoubleClick);
            this.listpdfout.SelectedIndexChanged += new System.EventHandler(this.listpdfout_SelectedIndexChanged);
            // 
            // btnopenout1
            // 
            this.btnopenout1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnopenout1.Enabled = false;
            this.btnopenout1.Location = new System.Drawing.Point(8, 232);
            this.btnopenout1.Name = "btnopenout1";
            this.btnopenout1.Size = new System.Drawing.Size(120, 26);
            this.btnopenout1.TabIndex = 25;
            this.btnopenout1.Text = "Öffnen mit ...";
            this.btnopenout1.UseVisualStyleBackColor = true;
            this.btnopenout1.Click += new System.EventHandler(this.btnopenout1_Click);
            // 
            // btndelout1
            // 
            this.btndelout1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btndelout1.Enabled = false;
            this.btndelout1.Location = new System.Drawing.Point(134, 232);
            this.btndelout1.Name = "btndelout1";
            this.btndelout1.Size = new System.Drawing.Size(120, 26);
            this.btndelout1.TabIndex = 26;
            this.btndelout1.Text = "Löschen";
            this.btndelout1.UseVisualStyleBackColor = true;
            this.btndelout1.Click += new System.EventHandler(this.btndelout1_Click);
            // 
            // label27
            // 
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label27.AutoSize = true;
            this.label27.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(346, 8);
            this.label27.Name = "label27";
            this.label27.TabIndex = 27;
            this.label27.Text = "Anhänge";
            this.label27.Click += new System.EventHandler(this.label27_Click);
            // 
            // listattout
            // 
            this.listattout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.listattout.FullRowSelect = true;
            this.listattout.HideSelection = false;
            this.listattout.Location = new System.Drawing.Point(346, 26);
            this.listattout.Name = "listattout";
            this.listattout.Size = new System.Drawing.Size(330, 200);
            this.listattout.TabIndex = 28;
            this.listattout.UseCompatibleStateImageBehavior = false;
            this.listattout.View = System.Windows.Forms.View.Details;
            this.listattout.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listattout_MouseDoubleClick);
            this.listattout.SelectedIndexChanged += new System.EventHandler(this.listattout_SelectedIndexChanged);
            // 
            // btnopenout2
            // 
            this.btnopenout2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnopenout2.Enabled = false;
            this.btnopenout2.Location = new System.Drawing.Point(346, 232);
            this.btnopenout2.Name = "btnopenout2";
            this.btnopenout2.Size = new System.Drawing.Size(120, 26);
            this.btnopenout2.TabIndex = 29;
            this.btnopenout2.Text = "Öffnen mit ...";
            this.btnopenout2.UseVisualStyleBackColor = true;
            this.btnopenout2.Click += new System.EventHandler(this.btnopenout2_Click);
            // 
            // btndelout2
            // 
            this.btndelout2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btndelout2.Enabled = false;
            this.btndelout2.Location = new System.Drawing.Point(472, 232);
            this.btndelout2.Name = "btndelout2";
            this.btndelout2.Size = new System.Drawing.Size(120, 26);
            this.btndelout2.TabIndex = 30;
            this.btndelout2.Text = "Löschen";
            this.btndelout2.UseVisualStyleBackColor = true;
            this.btndelout2.Click += new System.EventHandler(this.btndelout2_Click);
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(8, 268);
            this.label11.Name = "label11";
            this.label11.TabIndex = 31;
            this.label11.Text = "Preiskataloge";
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.Blue;
            this.label12.Location = new System.Drawing.Point(656, 268);
            this.label12.Name = "label12";
            this.label12.TabIndex = 32;
            this.label12.Text = "?";
            this.label12.Click += new System.EventHandler(this.label12_Click);
            // 
            // listpricatout
            // 
            this.listpricatout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.listpricatout.FullRowSelect = true;
            this.listpricatout.HideSelection = false;
            this.listpricatout.Location = new System.Drawing.Point(8, 286);
            this.listpricatout.Name = "listpricatout";
            this.listpricatout.Size = new System.Drawing.Size(668, 204);
            this.listpricatout.TabIndex = 33;
            this.listpricatout.UseCompatibleStateImageBehavior = false;
            this.listpricatout.View = System.Windows.Forms.View.Details;
            this.listpricatout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listpricatout_KeyDown);
            this.listpricatout.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listpricatout_MouseDoubleClick);
            this.listpricatout.SelectedIndexChanged += new System.EventHandler(this.listpricatout_SelectedIndexChanged);
            // 
            // btnopenout3
            // 
            this.btnopenout3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnopenout3.Enabled = false;
            this.btnopenout3.Location = new System.Drawing.Point(8, 498);
            this.btnopenout3.Name = "btnopenout3";
            this.btnopenout3.Size = new System.Drawing.Size(120, 26);
            this.btnopenout3.TabIndex = 34;
            this.btnopenout3.Text = "Öffnen mit ...";
            this.btnopenout3.UseVisualStyleBackColor = true;
            this.btnopenout3.Click += new System.EventHandler(this.btnopenout3_Click);
            // 
            // btndelout3
            // 
            this.btndelout3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btndelout3.Enabled = false;
            this.btndelout3.Location = new System.Drawing.Point(134, 498);
            this.btndelout3.Name = "btndelout3";
            this.btndelout3.Size = new System.Drawing.Size(120, 26);
            this.btndelout3.TabIndex = 35;
            this.btndelout3.Text = "Löschen";
            this.btndelout3.UseVisualStyleBackColor = true;
            this.btndelout3.Click += new System.EventHandler(this.btndelout3_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.listas2);
            this.tabPage3.Controls.Add(this.btnopenas2);
            this.tabPage3.Controls.Add(this.btnopenmdn);
            this.tabPage3.Controls.Add(this.btnopenatt);
            this.tabPage3.Controls.Add(this.btndel);
            this.tabPage3.Controls.Add(this.button11);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(692, 534);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "AS2 Eingang";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label16.AutoSize = true;
            this.label16.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.Blue;
            this.label16.Location = new System.Drawing.Point(656, 8);
            this.label16.Name = "label16";
            this.label16.TabIndex = 36;
            this.label16.Text = "?";
            this.label16.Click += new System.EventHandler(this.label16_Click);
            // 
            // listas2
            // 
            this.listas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.listas2.FullRowSelect = true;
            this.listas2.HideSelection = false;
            this.listas2.Location = new System.Drawing.Point(8, 26);
            this.listas2.Name = "listas2";
            this.listas2.Size = new System.Drawing.Size(668, 464);
            this.listas2.TabIndex = 37;
            this.listas2.UseCompatibleStateImageBehavior = false;
            this.listas2.View = System.Windows.Forms.View.Details;
            this.listas2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listas2_KeyDown);
            // 
            // btnopenas2
            // 
            this.btnopenas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnopenas2.Location = new System.Drawing.Point(8, 498);
            this.btnopenas2.Name = "btnopenas2";
            this.btnopenas2.Size = new System.Drawing.Size(120, 26);
            this.btnopenas2.TabIndex = 38;
            this.btnopenas2.Text = "AS2-Datei öffnen";
            this.btnopenas2.UseVisualStyleBackColor = true;
            this.btnopenas2.Click += new System.EventHandler(this.btnopenas2_Click);
            // 
            // btnopenmdn
            // 
            this.btnopenmdn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnopenmdn.Location = new System.Drawing.Point(134, 498);
            this.btnopenmdn.Name = "btnopenmdn";
            this.btnopenmdn.Size = new System.Drawing.Size(120, 26);
            this.btnopenmdn.TabIndex = 39;
            this.btnopenmdn.Text = "MDN öffnen";
            this.btnopenmdn.UseVisualStyleBackColor = true;
            this.btnopenmdn.Click += new System.EventHandler(this.btnopenmdn_Click);
            // 
            // btnopenatt
            // 
            this.btnopenatt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnopenatt.Location = new System.Drawing.Point(260, 498);
            this.btnopenatt.Name = "btnopenatt";
            this.btnopenatt.Size = new System.Drawing.Size(120, 26);
            this.btnopenatt.TabIndex = 40;
            this.btnopenatt.Text = "Datendatei öffnen";
            this.btnopenatt.UseVisualStyleBackColor = true;
            this.btnopenatt.Click += new System.EventHandler(this.btnopenatt_Click);
            // 
            // btndel
            // 
            this.btndel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btndel.Location = new System.Drawing.Point(386, 498);
            this.btndel.Name = "btndel";
            this.btndel.Size = new System.Drawing.Size(120, 26);
            this.btndel.TabIndex = 41;
            this.btndel.Text = "Löschen";
            this.btndel.UseVisualStyleBackColor = true;
            this.btndel.Click += new System.EventHandler(this.btndel_Click);
            // 
            // button11
            // 
            this.button11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button11.Location = new System.Drawing.Point(526, 498);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(160, 26);
            this.button11.TabIndex = 42;
            this.button11.Text = "weitere 1000 anzeigen";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label17);
            this.tabPage4.Controls.Add(this.listas2out);
            this.tabPage4.Controls.Add(this.btnas2out);
            this.tabPage4.Controls.Add(this.btnmdnout);
            this.tabPage4.Controls.Add(this.btnattout);
            this.tabPage4.Controls.Add(this.btndelout);
            this.tabPage4.Controls.Add(this.button10);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(692, 534);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "AS2 Ausgang";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label17.AutoSize = true;
            this.label17.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Blue;
            this.label17.Location = new System.Drawing.Point(656, 8);
            this.label17.Name = "label17";
            this.label17.TabIndex = 43;
            this.label17.Text = "?";
            this.label17.Click += new System.EventHandler(this.label17_Click);
            // 
            // listas2out
            // 
            this.listas2out.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.listas2out.FullRowSelect = true;
            this.listas2out.HideSelection = false;
            this.listas2out.Location = new System.Drawing.Point(8, 26);
            this.listas2out.Name = "listas2out";
            this.listas2out.Size = new System.Drawing.Size(668, 464);
            this.listas2out.TabIndex = 44;
            this.listas2out.UseCompatibleStateImageBehavior = false;
            this.listas2out.View = System.Windows.Forms.View.Details;
            this.listas2out.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listas2out_KeyDown);
            this.listas2out.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listas2out_MouseClick);
            // 
            // btnas2out
            // 
            this.btnas2out.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnas2out.Location = new System.Drawing.Point(8, 498);
            this.btnas2out.Name = "btnas2out";
            this.btnas2out.Size = new System.Drawing.Size(120, 26);
            this.btnas2out.TabIndex = 45;
            this.btnas2out.Text = "AS2-Datei öffnen";
            this.btnas2out.UseVisualStyleBackColor = true;
            this.btnas2out.Click += new System.EventHandler(this.btnas2out_Click);
            // 
            // btnmdnout
            // 
            this.btnmdnout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnmdnout.Location = new System.Drawing.Point(134, 498);
            this.btnmdnout.Name = "btnmdnout";
            this.btnmdnout.Size = new System.Drawing.Size(120, 26);
            this.btnmdnout.TabIndex = 46;
            this.btnmdnout.Text = "MDN öffnen";
            this.btnmdnout.UseVisualStyleBackColor = true;
            this.btnmdnout.Click += new System.EventHandler(this.btnmdnout_Click);
            // 
            // btnattout
            // 
            this.btnattout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnattout.Location = new System.Drawing.Point(260, 498);
            this.btnattout.Name = "btnattout";
            this.btnattout.Size = new System.Drawing.Size(120, 26);
            this.btnattout.TabIndex = 47;
            this.btnattout.Text = "Datendatei öffnen";
            this.btnattout.UseVisualStyleBackColor = true;
            this.btnattout.Click += new System.EventHandler(this.btnattout_Click);
            // 
            // btndelout
            // 
            this.btndelout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btndelout.Location = new System.Drawing.Point(386, 498);
            this.btndelout.Name = "btndelout";
            this.btndelout.Size = new System.Drawing.Size(120, 26);
            this.btndelout.TabIndex = 48;
            this.btndelout.Text = "Löschen";
            this.btndelout.UseVisualStyleBackColor = true;
            this.btndelout.Click += new System.EventHandler(this.btndelout_Click);
            // 
            // button10
            // 
            this.button10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button10.Location = new System.Drawing.Point(526, 498);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(160, 26);
            this.button10.TabIndex = 49;
            this.button10.Text = "weitere 1000 anzeigen";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label21);
            this.tabPage5.Controls.Add(this.label22);
            this.tabPage5.Controls.Add(this.listdlcloud);
            this.tabPage5.Controls.Add(this.btn_dl);
            this.tabPage5.Controls.Add(this.btndelcl);
            this.tabPage5.Controls.Add(this.btnrefresh);
            this.tabPage5.Controls.Add(this.button9);
            this.tabPage5.Controls.Add(this.label23);
            this.tabPage5.Controls.Add(this.dllocal);
            this.tabPage5.Controls.Add(this.button3);
            this.tabPage5.Controls.Add(this.button8);
            this.tabPage5.Controls.Add(this.button1);
            this.tabPage5.Controls.Add(this.btn_dlpfad);
            this.tabPage5.Controls.Add(this.textBox1);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(692, 534);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "AS2 Business Mailbox";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(8, 8);
            this.label21.Name = "label21";
            this.label21.TabIndex = 50;
            this.label21.Text = "Es stehen keine Daten zum Download bereit";
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label22.AutoSize = true;
            this.label22.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.Blue;
            this.label22.Location = new System.Drawing.Point(656, 8);
            this.label22.Name = "label22";
            this.label22.TabIndex = 51;
            this.label22.Text = "?";
            this.label22.Click += new System.EventHandler(this.label22_Click);
            // 
            // listdlcloud
            // 
            this.listdlcloud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.listdlcloud.FullRowSelect = true;
            this.listdlcloud.HideSelection = false;
            this.listdlcloud.Location = new System.Drawing.Point(8, 26);
            this.listdlcloud.Name = "listdlcloud";
            this.listdlcloud.Size = new System.Drawing.Size(668, 214);
            this.listdlcloud.TabIndex = 52;
            this.listdlcloud.UseCompatibleStateImageBehavior = false;
            this.listdlcloud.View = System.Windows.Forms.View.Details;
            // 
            // btn_dl
            // 
            this.btn_dl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_dl.Location = new System.Drawing.Point(8, 246);
            this.btn_dl.Name = "btn_dl";
            this.btn_dl.Size = new System.Drawing.Size(120, 26);
            this.btn_dl.TabIndex = 53;
            this.btn_dl.Text = "Herunterladen";
            this.btn_dl.UseVisualStyleBackColor = true;
            this.btn_dl.Click += new System.EventHandler(this.btn_dl_Click);
            // 
            // btndelcl
            // 
            this.btndelcl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btndelcl.Location = new System.Drawing.Point(134, 246);
            this.btndelcl.Name = "btndelcl";
            this.btndelcl.Size = new System.Drawing.Size(150, 26);
            this.btndelcl.TabIndex = 54;
            this.btndelcl.Text = "Auf Server löschen";
            this.btndelcl.UseVisualStyleBackColor = true;
            this.btndelcl.Click += new System.EventHandler(this.btndelcl_Click);
            // 
            // btnrefresh
            // 
            this.btnrefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnrefresh.Location = new System.Drawing.Point(290, 246);
            this.btnrefresh.Name = "btnrefresh";
            this.btnrefresh.Size = new System.Drawing.Size(120, 26);
            this.btnrefresh.TabIndex = 55;
            this.btnrefresh.Text = "Aktualisieren";
            this.btnrefresh.UseVisualStyleBackColor = true;
            this.btnrefresh.Click += new System.EventHandler(this.btnrefresh_Click);
            // 
            // button9
            // 
            this.button9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.button9.Location = new System.Drawing.Point(416, 246);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(120, 26);
            this.button9.TabIndex = 56;
            this.button9.Text = "Abfrage senden";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Visible = false;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(8, 280);
            this.label23.Name = "label23";
            this.label23.TabIndex = 57;
            this.label23.Text = "heruntergeladene Dateien";
            // 
            // dllocal
            // 
            this.dllocal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dllocal.FullRowSelect = true;
            this.dllocal.HideSelection = false;
            this.dllocal.Location = new System.Drawing.Point(8, 298);
            this.dllocal.Name = "dllocal";
            this.dllocal.Size = new System.Drawing.Size(668, 192);
            this.dllocal.TabIndex = 58;
            this.dllocal.UseCompatibleStateImageBehavior = false;
            this.dllocal.View = System.Windows.Forms.View.Details;
            this.dllocal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dllocal_KeyDown);
            this.dllocal.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dllocal_MouseDoubleClickin);
            this.dllocal.SelectedIndexChanged += new System.EventHandler(this.dllocal_SelectedIndexChanged);
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button3.Enabled = false;
            this.button3.Location = new System.Drawing.Point(8, 498);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(120, 26);
            this.button3.TabIndex = 59;
            this.button3.Text = "Öffnen mit ...";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button8.Enabled = false;
            this.button8.Location = new System.Drawing.Point(134, 498);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(120, 26);
            this.button8.TabIndex = 60;
            this.button8.Text = "Speichern unter ...";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(260, 498);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(120, 26);
            this.button1.TabIndex = 61;
            this.button1.Text = "Löschen";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_2);
            // 
            // btn_dlpfad
            // 
            this.btn_dlpfad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_dlpfad.Location = new System.Drawing.Point(386, 498);
            this.btn_dlpfad.Name = "btn_dlpfad";
            this.btn_dlpfad.Size = new System.Drawing.Size(160, 26);
            this.btn_dlpfad.TabIndex = 62;
            this.btn_dlpfad.Text = "Downloadordner öffnen";
            this.btn_dlpfad.UseVisualStyleBackColor = true;
            this.btn_dlpfad.Click += new System.EventHandler(this.btn_dlpfad_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(560, 246);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 26);
            this.textBox1.TabIndex = 63;
            this.textBox1.Visible = false;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 32);
            this.label2.Name = "label2";
            this.label2.TabIndex = 64;
            this.label2.Text = "Eingangsdaten / Ausgangsdaten";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // txterror
            // 
            this.txterror.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txterror.BackColor = System.Drawing.SystemColors.Window;
            this.txterror.Location = new System.Drawing.Point(12, 52);
            this.txterror.Multiline = true;
            this.txterror.Name = "txterror";
            this.txterror.ReadOnly = true;
            this.txterror.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txterror.Size = new System.Drawing.Size(700, 560);
            this.txterror.TabIndex = 65;
            this.txterror.Visible = false;
            this.txterror.WordWrap = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(724, 32);
            this.label1.Name = "label1";
            this.label1.TabIndex = 66;
            this.label1.Text = "Partner";
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.AutoSize = true;
            this.label15.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Blue;
            this.label15.Location = new System.Drawing.Point(1018, 32);
            this.label15.Name = "label15";
            this.label15.TabIndex = 67;
            this.label15.Text = "?";
            this.label15.Click += new System.EventHandler(this.label15_Click);
            // 
            // listpartner
            // 
            this.listpartner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.listpartner.FullRowSelect = true;
            this.listpartner.HideSelection = false;
            this.listpartner.Location = new System.Drawing.Point(724, 52);
            this.listpartner.MultiSelect = false;
            this.listpartner.Name = "listpartner";
            this.listpartner.Size = new System.Drawing.Size(314, 440);
            this.listpartner.TabIndex = 68;
            this.listpartner.UseCompatibleStateImageBehavior = false;
            this.listpartner.View = System.Windows.Forms.View.Details;
            this.listpartner.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listpartner_MouseDoubleClick);
            // 
            // btn_partneu
            // 
            this.btn_partneu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_partneu.Location = new System.Drawing.Point(724, 500);
            this.btn_partneu.Name = "btn_partneu";
            this.btn_partneu.Size = new System.Drawing.Size(100, 26);
            this.btn_partneu.TabIndex = 69;
            this.btn_partneu.Text = "Neuer Partner";
            this.btn_partneu.UseVisualStyleBackColor = true;
            this.btn_partneu.Click += new System.EventHandler(this.btn_partneu_Click);
            // 
            // btnfree
            // 
            this.btnfree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnfree.Location = new System.Drawing.Point(831, 500);
            this.btnfree.Name = "btnfree";
            this.btnfree.Size = new System.Drawing.Size(100, 26);
            this.btnfree.TabIndex = 70;
            this.btnfree.Text = "aktiv / inaktiv";
            this.btnfree.UseVisualStyleBackColor = true;
            this.btnfree.Click += new System.EventHandler(this.button1_Click);
            // 
            // btdelpart
            // 
            this.btdelpart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btdelpart.Location = new System.Drawing.Point(938, 500);
            this.btdelpart.Name = "btdelpart";
            this.btdelpart.Size = new System.Drawing.Size(100, 26);
            this.btdelpart.TabIndex = 71;
            this.btdelpart.Text = "Partner löschen";
            this.btdelpart.UseVisualStyleBackColor = true;
            this.btdelpart.Click += new System.EventHandler(this.btdelpart_Click);
            // 
            // btnlocal
            // 
            this.btnlocal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnlocal.Location = new System.Drawing.Point(724, 532);
            this.btnlocal.Name = "btnlocal";
            this.btnlocal.Size = new System.Drawing.Size(207, 26);
            this.btnlocal.TabIndex = 72;
            this.btnlocal.Text = "Eigenen Eintrag anlegen";
            this.btnlocal.UseVisualStyleBackColor = true;
            this.btnlocal.Click += new System.EventHandler(this.btnlocal_Click);
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label20.AutoSize = true;
            this.label20.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.Blue;
            this.label20.Location = new System.Drawing.Point(938, 538);
            this.label20.Name = "label20";
            this.label20.TabIndex = 73;
            this.label20.Text = "?";
            this.label20.Click += new System.EventHandler(this.label20_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(724, 586);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(180, 26);
            this.button2.TabIndex = 74;
            this.button2.Text = "Protokoll anzeigen";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btn_pclose
            // 
            this.btn_pclose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_pclose.Location = new System.Drawing.Point(724, 586);
            this.btn_pclose.Name = "btn_pclose";
            this.btn_pclose.Size = new System.Drawing.Size(180, 26);
            this.btn_pclose.TabIndex = 75;
            this.btn_pclose.Text = "Protokoll schließen";
            this.btn_pclose.UseVisualStyleBackColor = true;
            this.btn_pclose.Visible = false;
            this.btn_pclose.Click += new System.EventHandler(this.btn_pclose_Click);
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.AutoSize = true;
            this.label18.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.Blue;
            this.label18.Location = new System.Drawing.Point(910, 592);
            this.label18.Name = "label18";
            this.label18.TabIndex = 76;
            this.label18.Text = "?";
            this.label18.Click += new System.EventHandler(this.label18_Click);
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(12, 620);
            this.label13.Name = "label13";
            this.label13.TabIndex = 77;
            this.label13.Text = "Protokoll:";
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label14.Location = new System.Drawing.Point(12, 638);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(1026, 90);
            this.label14.TabIndex = 78;
            // 
            // toolTip1
            // 
            this.toolTip1.SetToolTip(this.label5, "Hilfe zu den empfangenen PDF-Dokumenten");
            this.toolTip1.SetToolTip(this.label8, "Hilfe zu den Anhängen");
            this.toolTip1.SetToolTip(this.label24, "Hilfe zu den obnoTo Daten");
            this.toolTip1.SetToolTip(this.label26, "Hilfe zu Eingangsdaten / Ausgangsdaten");
            this.toolTip1.SetToolTip(this.label10, "Hilfe zu den PDF-Dokumenten");
            this.toolTip1.SetToolTip(this.label12, "Hilfe zu den Preiskatalogen");
            this.toolTip1.SetToolTip(this.label16, "Hilfe zu AS2 Daten Eingang / Ausgang");
            this.toolTip1.SetToolTip(this.label17, "Hilfe zu AS2 Daten Eingang / Ausgang");
            this.toolTip1.SetToolTip(this.label22, "Hilfe zur AS2 Business Mailbox");
            this.toolTip1.SetToolTip(this.label15, "Hilfe zur Partnerübersicht");
            this.toolTip1.SetToolTip(this.label20, "Hilfe zur Partnerübersicht");
            this.toolTip1.SetToolTip(this.label18, "Hilfe zum Protokoll");
            // 
            // showData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1050, 740);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txterror);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.listpartner);
            this.Controls.Add(this.btn_partneu);
            this.Controls.Add(this.btnfree);
            this.Controls.Add(this.btdelpart);
            this.Controls.Add(this.btnlocal);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btn_pclose);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.menuStrip1);
            this.Icon = global::obnoTo.Properties.Resources.lanrera;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "showData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "obnoTo Datenbetrachter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.showData_Closing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // Menu items for the windows and the service start that no other control opens.
        private System.Windows.Forms.ToolStripMenuItem partnerAdresseErfassenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem whitelistToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scannerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dienstToolStripMenuItem;

        private void whitelistToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            whitelist wl = new whitelist();
            wl.Show();
        }

        private void scannerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ScannerForm sf = new ScannerForm();
            sf.Show();
        }
    }
}
