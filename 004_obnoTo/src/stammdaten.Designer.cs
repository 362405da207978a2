namespace obnoTo
{
    partial class stammdaten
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(stammdaten));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.txtgln = new System.Windows.Forms.TextBox();
            this.txtfirm1 = new System.Windows.Forms.TextBox();
            this.txtfirm2 = new System.Windows.Forms.TextBox();
            this.txtstreet = new System.Windows.Forms.TextBox();
            this.txtzip = new System.Windows.Forms.TextBox();
            this.txtloc = new System.Windows.Forms.TextBox();
            this.txtcountry = new System.Windows.Forms.TextBox();
            this.txtvatid = new System.Windows.Forms.TextBox();
            this.txtcurrency = new System.Windows.Forms.TextBox();
            this.txtvat = new System.Windows.Forms.TextBox();
            this.txtedinr = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txturl = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label59 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label58 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnoutgoing = new System.Windows.Forms.Button();
            this.label57 = new System.Windows.Forms.Label();
            this.txtoutgoing = new System.Windows.Forms.TextBox();
            this.btnconverting = new System.Windows.Forms.Button();
            this.label53 = new System.Windows.Forms.Label();
            this.txtconverting = new System.Windows.Forms.TextBox();
            this.btn_dl = new System.Windows.Forms.Button();
            this.label47 = new System.Windows.Forms.Label();
            this.txt_dl = new System.Windows.Forms.TextBox();
            this.txtoefzert = new System.Windows.Forms.TextBox();
            this.txtedi2txt = new System.Windows.Forms.TextBox();
            this.btn_edi2txt = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.label52 = new System.Windows.Forms.Label();
            this.txtbatch = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnmfn = new System.Windows.Forms.Button();
            this.label61 = new System.Windows.Forms.Label();
            this.txtmfn = new System.Windows.Forms.TextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.label39 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.txtanhang = new System.Windows.Forms.TextBox();
            this.button8 = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txtpdf = new System.Windows.Forms.TextBox();
            this.txtedi = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label60 = new System.Windows.Forms.Label();
            this.btnloga = new System.Windows.Forms.Button();
            this.txtloga = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.btnablage = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.txtanhangout = new System.Windows.Forms.TextBox();
            this.txtpdfout = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.txtediout = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.chkpdf = new System.Windows.Forms.CheckBox();
            this.chkencpdf = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkmail = new System.Windows.Forms.CheckBox();
            this.txteinname = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtauto = new System.Windows.Forms.TextBox();
            this.txterrormin = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.chkall = new System.Windows.Forms.CheckBox();
            this.chkeinzel = new System.Windows.Forms.CheckBox();
            this.chkstandard = new System.Windows.Forms.CheckBox();
            this.chkxml = new System.Windows.Forms.CheckBox();
            this.chkdb = new System.Windows.Forms.CheckBox();
            this.ren = new System.Windows.Forms.RadioButton();
            this.rde = new System.Windows.Forms.RadioButton();
            this.chkprintpdf = new System.Windows.Forms.CheckBox();
            this.chkopenpdf = new System.Windows.Forms.CheckBox();
            this.chkedatpdf = new System.Windows.Forms.CheckBox();
            this.btncancel = new System.Windows.Forms.Button();
            this.btn_anfrage = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtpdfpassw = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.button7 = new System.Windows.Forms.Button();
            this.txtSignatur = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.btnSignatur = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtgln
            // 
            resources.ApplyResources(this.txtgln, "txtgln");
            this.txtgln.Name = "txtgln";
            // 
            // txtfirm1
            // 
            resources.ApplyResources(this.txtfirm1, "txtfirm1");
            this.txtfirm1.Name = "txtfirm1";
            // 
            // txtfirm2
            // 
            resources.ApplyResources(this.txtfirm2, "txtfirm2");
            this.txtfirm2.Name = "txtfirm2";
            // 
            // txtstreet
            // 
            resources.ApplyResources(this.txtstreet, "txtstreet");
            this.txtstreet.Name = "txtstreet";
            // 
            // txtzip
            // 
            resources.ApplyResources(this.txtzip, "txtzip");
            this.txtzip.Name = "txtzip";
            // 
            // txtloc
            // 
            resources.ApplyResources(this.txtloc, "txtloc");
            this.txtloc.Name = "txtloc";
            // 
            // txtcountry
            // 
            resources.ApplyResources(this.txtcountry, "txtcountry");
            this.txtcountry.Name = "txtcountry";
            // 
            // txtvatid
            // 
            resources.ApplyResources(this.txtvatid, "txtvatid");
            this.txtvatid.Name = "txtvatid";
            // 
            // txtcurrency
            // 
            resources.ApplyResources(this.txtcurrency, "txtcurrency");
            this.txtcurrency.Name = "txtcurrency";
            // 
            // txtvat
            // 
            resources.ApplyResources(this.txtvat, "txtvat");
            this.txtvat.Name = "txtvat";
            // 
            // txtedinr
            // 
            resources.ApplyResources(this.txtedinr, "txtedinr");
            this.txtedinr.Name = "txtedinr";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txturl
            // 
            resources.ApplyResources(this.txturl, "txturl");
            this.txturl.Name = "txturl";
            this.txturl.ReadOnly = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.label15.Click += new System.EventHandler(this.label15_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label59);
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtgln);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtfirm1);
            this.groupBox1.Controls.Add(this.txtfirm2);
            this.groupBox1.Controls.Add(this.txtstreet);
            this.groupBox1.Controls.Add(this.txtzip);
            this.groupBox1.Controls.Add(this.txtloc);
            this.groupBox1.Controls.Add(this.txtcountry);
            this.groupBox1.Controls.Add(this.txtvatid);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Image = Properties.Resources.help_on;
            this.label59.Name = "label59";
            this.label59.Click += new System.EventHandler(this.label59_Click);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label58);
            this.groupBox2.Controls.Add(this.tabControl1);
            this.groupBox2.Controls.Add(this.chkpdf);
            this.groupBox2.Controls.Add(this.chkencpdf);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Image = Properties.Resources.help_on;
            this.label58.Name = "label58";
            this.label58.Click += new System.EventHandler(this.label58_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnoutgoing);
            this.tabPage1.Controls.Add(this.label57);
            this.tabPage1.Controls.Add(this.txtoutgoing);
            this.tabPage1.Controls.Add(this.btnconverting);
            this.tabPage1.Controls.Add(this.label53);
            this.tabPage1.Controls.Add(this.txtconverting);
            this.tabPage1.Controls.Add(this.btn_dl);
            this.tabPage1.Controls.Add(this.label47);
            this.tabPage1.Controls.Add(this.txt_dl);
            this.tabPage1.Controls.Add(this.txtoefzert);
            this.tabPage1.Controls.Add(this.txtedi2txt);
            this.tabPage1.Controls.Add(this.btn_edi2txt);
            this.tabPage1.Controls.Add(this.button2);
            this.tabPage1.Controls.Add(this.button9);
            this.tabPage1.Controls.Add(this.label52);
            this.tabPage1.Controls.Add(this.txtbatch);
            this.tabPage1.Controls.Add(this.label54);
            this.tabPage1.Controls.Add(this.label55);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnoutgoing
            // 
            resources.ApplyResources(this.btnoutgoing, "btnoutgoing");
            this.btnoutgoing.Name = "btnoutgoing";
            this.btnoutgoing.UseVisualStyleBackColor = true;
            this.btnoutgoing.Click += new System.EventHandler(this.btnoutgoing_Click);
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            // 
            // txtoutgoing
            // 
            resources.ApplyResources(this.txtoutgoing, "txtoutgoing");
            this.txtoutgoing.Name = "txtoutgoing";
            // 
            // btnconverting
            // 
            resources.ApplyResources(this.btnconverting, "btnconverting");
            this.btnconverting.Name = "btnconverting";
            this.btnconverting.UseVisualStyleBackColor = true;
            this.btnconverting.Click += new System.EventHandler(this.btnconverting_Click);
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            this.label53.Click += new System.EventHandler(this.label53_Click);
            // 
            // txtconverting
            // 
            resources.ApplyResources(this.txtconverting, "txtconverting");
            this.txtconverting.Name = "txtconverting";
            // 
            // btn_dl
            // 
            resources.ApplyResources(this.btn_dl, "btn_dl");
            this.btn_dl.Name = "btn_dl";
            this.btn_dl.UseVisualStyleBackColor = true;
            this.btn_dl.Click += new System.EventHandler(this.btn_dl_Click);
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // txt_dl
            // 
            resources.ApplyResources(this.txt_dl, "txt_dl");
            this.txt_dl.Name = "txt_dl";
            // 
            // txtoefzert
            // 
            resources.ApplyResources(this.txtoefzert, "txtoefzert");
            this.txtoefzert.Name = "txtoefzert";
            // 
            // txtedi2txt
            // 
            resources.ApplyResources(this.txtedi2txt, "txtedi2txt");
            this.txtedi2txt.Name = "txtedi2txt";
            // 
            // btn_edi2txt
            // 
            resources.ApplyResources(this.btn_edi2txt, "btn_edi2txt");
            this.btn_edi2txt.Name = "btn_edi2txt";
            this.btn_edi2txt.UseVisualStyleBackColor = true;
            this.btn_edi2txt.Click += new System.EventHandler(this.btn_edi2txt_Click_1);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button9
            // 
            resources.ApplyResources(this.button9, "button9");
            this.button9.Name = "button9";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // txtbatch
            // 
            resources.ApplyResources(this.txtbatch, "txtbatch");
            this.txtbatch.Name = "txtbatch";
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnmfn);
            this.tabPage2.Controls.Add(this.label61);
            this.tabPage2.Controls.Add(this.txtmfn);
            this.tabPage2.Controls.Add(this.button6);
            this.tabPage2.Controls.Add(this.label39);
            this.tabPage2.Controls.Add(this.button3);
            this.tabPage2.Controls.Add(this.txtanhang);
            this.tabPage2.Controls.Add(this.button8);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.label46);
            this.tabPage2.Controls.Add(this.txtpdf);
            this.tabPage2.Controls.Add(this.txtedi);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnmfn
            // 
            resources.ApplyResources(this.btnmfn, "btnmfn");
            this.btnmfn.Name = "btnmfn";
            this.btnmfn.UseVisualStyleBackColor = true;
            this.btnmfn.Click += new System.EventHandler(this.btnmfn_Click);
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            // 
            // txtmfn
            // 
            resources.ApplyResources(this.txtmfn, "txtmfn");
            this.txtmfn.Name = "txtmfn";
            // 
            // button6
            // 
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // txtanhang
            // 
            resources.ApplyResources(this.txtanhang, "txtanhang");
            this.txtanhang.Name = "txtanhang";
            // 
            // button8
            // 
            resources.ApplyResources(this.button8, "button8");
            this.button8.Name = "button8";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // txtpdf
            // 
            resources.ApplyResources(this.txtpdf, "txtpdf");
            this.txtpdf.Name = "txtpdf";
            // 
            // txtedi
            // 
            resources.ApplyResources(this.txtedi, "txtedi");
            this.txtedi.Name = "txtedi";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label60);
            this.tabPage3.Controls.Add(this.btnloga);
            this.tabPage3.Controls.Add(this.txtloga);
            this.tabPage3.Controls.Add(this.label51);
            this.tabPage3.Controls.Add(this.btnablage);
            this.tabPage3.Controls.Add(this.button5);
            this.tabPage3.Controls.Add(this.txtanhangout);
            this.tabPage3.Controls.Add(this.txtpdfout);
            this.tabPage3.Controls.Add(this.label49);
            this.tabPage3.Controls.Add(this.label35);
            this.tabPage3.Controls.Add(this.txtediout);
            this.tabPage3.Controls.Add(this.button4);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // btnloga
            // 
            resources.ApplyResources(this.btnloga, "btnloga");
            this.btnloga.Name = "btnloga";
            this.btnloga.UseVisualStyleBackColor = true;
            this.btnloga.Click += new System.EventHandler(this.btnloga_Click);
            // 
            // txtloga
            // 
            resources.ApplyResources(this.txtloga, "txtloga");
            this.txtloga.Name = "txtloga";
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // btnablage
            // 
            resources.ApplyResources(this.btnablage, "btnablage");
            this.btnablage.Name = "btnablage";
            this.btnablage.UseVisualStyleBackColor = true;
            this.btnablage.Click += new System.EventHandler(this.btnablage_Click);
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // txtanhangout
            // 
            resources.ApplyResources(this.txtanhangout, "txtanhangout");
            this.txtanhangout.Name = "txtanhangout";
            // 
            // txtpdfout
            // 
            resources.ApplyResources(this.txtpdfout, "txtpdfout");
            this.txtpdfout.Name = "txtpdfout";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // txtediout
            // 
            resources.ApplyResources(this.txtediout, "txtediout");
            this.txtediout.Name = "txtediout";
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // chkpdf
            // 
            resources.ApplyResources(this.chkpdf, "chkpdf");
            this.chkpdf.Name = "chkpdf";
            this.chkpdf.UseVisualStyleBackColor = true;
            this.chkpdf.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // chkencpdf
            // 
            resources.ApplyResources(this.chkencpdf, "chkencpdf");
            this.chkencpdf.Name = "chkencpdf";
            this.chkencpdf.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnSignatur);
            this.groupBox3.Controls.Add(this.button7);
            this.groupBox3.Controls.Add(this.txtSignatur);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.chkmail);
            this.groupBox3.Controls.Add(this.txteinname);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.txtauto);
            this.groupBox3.Controls.Add(this.txterrormin);
            this.groupBox3.Controls.Add(this.label62);
            this.groupBox3.Controls.Add(this.chkall);
            this.groupBox3.Controls.Add(this.chkeinzel);
            this.groupBox3.Controls.Add(this.chkstandard);
            this.groupBox3.Controls.Add(this.chkxml);
            this.groupBox3.Controls.Add(this.chkdb);
            this.groupBox3.Controls.Add(this.ren);
            this.groupBox3.Controls.Add(this.rde);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.txturl);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.txtcurrency);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.txtedinr);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.txtvat);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.groupBox3.Enter += new System.EventHandler(this.groupBox3_Enter);
            // 
            // chkmail
            // 
            resources.ApplyResources(this.chkmail, "chkmail");
            this.chkmail.Name = "chkmail";
            this.chkmail.UseVisualStyleBackColor = true;
            // 
            // txteinname
            // 
            resources.ApplyResources(this.txteinname, "txteinname");
            this.txteinname.Name = "txteinname";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // txtauto
            // 
            resources.ApplyResources(this.txtauto, "txtauto");
            this.txtauto.Name = "txtauto";
            // 
            // txterrormin
            // 
            resources.ApplyResources(this.txterrormin, "txterrormin");
            this.txterrormin.Name = "txterrormin";
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // chkall
            // 
            resources.ApplyResources(this.chkall, "chkall");
            this.chkall.Name = "chkall";
            this.chkall.UseVisualStyleBackColor = true;
            // 
            // chkeinzel
            // 
            resources.ApplyResources(this.chkeinzel, "chkeinzel");
            this.chkeinzel.Name = "chkeinzel";
            this.chkeinzel.UseVisualStyleBackColor = true;
            // 
            // chkstandard
            // 
            resources.ApplyResources(this.chkstandard, "chkstandard");
            this.chkstandard.Name = "chkstandard";
            this.chkstandard.UseVisualStyleBackColor = true;
            // 
            // chkxml
            // 
            resources.ApplyResources(this.chkxml, "chkxml");
            this.chkxml.Name = "chkxml";
            this.chkxml.UseVisualStyleBackColor = true;
            this.chkxml.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged_1);
            // 
            // chkdb
            // 
            resources.ApplyResources(this.chkdb, "chkdb");
            this.chkdb.Name = "chkdb";
            this.chkdb.UseVisualStyleBackColor = true;
            // 
            // ren
            // 
            resources.ApplyResources(this.ren, "ren");
            this.ren.Name = "ren";
            this.ren.TabStop = true;
            this.ren.UseVisualStyleBackColor = true;
            // 
            // rde
            // 
            resources.ApplyResources(this.rde, "rde");
            this.rde.Name = "rde";
            this.rde.TabStop = true;
            this.rde.UseVisualStyleBackColor = true;
            // 
            // chkprintpdf
            // 
            resources.ApplyResources(this.chkprintpdf, "chkprintpdf");
            this.chkprintpdf.Name = "chkprintpdf";
            this.chkprintpdf.UseVisualStyleBackColor = true;
            // 
            // chkopenpdf
            // 
            resources.ApplyResources(this.chkopenpdf, "chkopenpdf");
            this.chkopenpdf.Name = "chkopenpdf";
            this.chkopenpdf.UseVisualStyleBackColor = true;
            // 
            // chkedatpdf
            // 
            resources.ApplyResources(this.chkedatpdf, "chkedatpdf");
            this.chkedatpdf.Name = "chkedatpdf";
            this.chkedatpdf.UseVisualStyleBackColor = true;
            // 
            // btncancel
            // 
            resources.ApplyResources(this.btncancel, "btncancel");
            this.btncancel.Name = "btncancel";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btn_anfrage
            // 
            resources.ApplyResources(this.btn_anfrage, "btn_anfrage");
            this.btn_anfrage.Name = "btn_anfrage";
            this.btn_anfrage.UseVisualStyleBackColor = true;
            this.btn_anfrage.Click += new System.EventHandler(this.btn_anfrage_Click);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Image = Properties.Resources.help_on;
            this.label16.Name = "label16";
            this.label16.Click += new System.EventHandler(this.label16_Click);
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Image = Properties.Resources.help_on;
            this.label33.Name = "label33";
            this.label33.Click += new System.EventHandler(this.label33_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkprintpdf);
            this.groupBox4.Controls.Add(this.chkopenpdf);
            this.groupBox4.Controls.Add(this.txtpdfpassw);
            this.groupBox4.Controls.Add(this.chkedatpdf);
            this.groupBox4.Controls.Add(this.label42);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // txtpdfpassw
            // 
            resources.ApplyResources(this.txtpdfpassw, "txtpdfpassw");
            this.txtpdfpassw.Name = "txtpdfpassw";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // button7
            // 
            resources.ApplyResources(this.button7, "button7");
            this.button7.Name = "button7";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // txtSignatur
            // 
            resources.ApplyResources(this.txtSignatur, "txtSignatur");
            this.txtSignatur.Name = "txtSignatur";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // btnSignatur
            // 
            resources.ApplyResources(this.btnSignatur, "btnSignatur");
            this.btnSignatur.Name = "btnSignatur";
            this.btnSignatur.UseVisualStyleBackColor = true;
            this.btnSignatur.Click += new System.EventHandler(this.btnSignatur_Click);
            // 
            // stammdaten
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.btn_anfrage);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Name = "stammdaten";
            this.Load += new System.EventHandler(this.stammdaten_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtgln;
        private System.Windows.Forms.TextBox txtfirm1;
        private System.Windows.Forms.TextBox txtfirm2;
        private System.Windows.Forms.TextBox txtstreet;
        private System.Windows.Forms.TextBox txtzip;
        private System.Windows.Forms.TextBox txtloc;
        private System.Windows.Forms.TextBox txtcountry;
        private System.Windows.Forms.TextBox txtvatid;
        private System.Windows.Forms.TextBox txtcurrency;
        private System.Windows.Forms.TextBox txtvat;
        private System.Windows.Forms.TextBox txtedinr;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txturl;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.CheckBox chkpdf;
        private System.Windows.Forms.Button btn_anfrage;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.RadioButton ren;
        private System.Windows.Forms.RadioButton rde;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.CheckBox chkdb;
        private System.Windows.Forms.CheckBox chkxml;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.CheckBox chkencpdf;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtpdfpassw;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox txtbatch;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox txtanhang;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtpdf;
        private System.Windows.Forms.TextBox txtedi;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button btnablage;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.TextBox txtanhangout;
        private System.Windows.Forms.TextBox txtpdfout;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtediout;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TextBox txtoefzert;
        private System.Windows.Forms.TextBox txtedi2txt;
        private System.Windows.Forms.Button btn_edi2txt;
        private System.Windows.Forms.Button btn_dl;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txt_dl;
        private System.Windows.Forms.CheckBox chkstandard;
        private System.Windows.Forms.Button btnoutgoing;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox txtoutgoing;
        private System.Windows.Forms.Button btnconverting;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox txtconverting;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.CheckBox chkedatpdf;
        private System.Windows.Forms.CheckBox chkprintpdf;
        private System.Windows.Forms.CheckBox chkopenpdf;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Button btnloga;
        private System.Windows.Forms.TextBox txtloga;
        private System.Windows.Forms.Button btnmfn;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox txtmfn;
        private System.Windows.Forms.CheckBox chkeinzel;
        private System.Windows.Forms.TextBox txterrormin;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.CheckBox chkall;
        private System.Windows.Forms.TextBox txtauto;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txteinname;
        private System.Windows.Forms.CheckBox chkmail;
        private System.Windows.Forms.TextBox txtSignatur;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnSignatur;
    }
}
