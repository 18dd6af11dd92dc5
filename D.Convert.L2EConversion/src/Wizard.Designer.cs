namespace D.Convert.L2EConversion
{
    partial class Wizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-built layout: one page a step (the scanned files, one page per original document, the
        /// conversion data, the signed record); btnNext and btnPrevious follow the page shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlWizardButtons = new System.Windows.Forms.Panel();
            this.tableWizardButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.wizardTabs = new D.Convert.Common.WizardTabs();
            this.pageSubory = new System.Windows.Forms.TabPage();
            this.lblNadpis1 = new System.Windows.Forms.Label();
            this.lblText1 = new System.Windows.Forms.Label();
            this.listFiles = new System.Windows.Forms.ListBox();
            this.lblPocetPovodnychDokumentov = new System.Windows.Forms.Label();
            this.numPocetPovodnychDokumentov = new System.Windows.Forms.NumericUpDown();
            this.btnRemoveFile = new System.Windows.Forms.Button();
            this.btnAddFile = new System.Windows.Forms.Button();
            this.pagePovodnyDokument1 = new System.Windows.Forms.TabPage();
            this.ucPovodnyDokument1 = new D.Convert.L2EConversion.ucPovodnyDokument();
            this.pageUdajeKonverzie = new System.Windows.Forms.TabPage();
            this.lblNadpis3 = new System.Windows.Forms.Label();
            this.groupVseobecne = new System.Windows.Forms.GroupBox();
            this.tableVseobecne = new System.Windows.Forms.TableLayoutPanel();
            this.lblEvidencneCislo = new System.Windows.Forms.Label();
            this.tbEvidencneCislo = new System.Windows.Forms.TextBox();
            this.lblDatumKonverzie = new System.Windows.Forms.Label();
            this.tbDatumKonverzie = new System.Windows.Forms.TextBox();
            this.lblPouzityProstriedok = new System.Windows.Forms.Label();
            this.tbPouzityProstriedok = new System.Windows.Forms.TextBox();
            this.groupOsoba = new System.Windows.Forms.GroupBox();
            this.tableOsoba = new System.Windows.Forms.TableLayoutPanel();
            this.lblFyzickaOsobaMeno = new System.Windows.Forms.Label();
            this.tbFyzickaOsobaMeno = new System.Windows.Forms.TextBox();
            this.lblFyzickaOsobaPriezvisko = new System.Windows.Forms.Label();
            this.tbFyzickaOsobaPriezvisko = new System.Windows.Forms.TextBox();
            this.lblFyzickaOsobaFunkcia = new System.Windows.Forms.Label();
            this.tbFyzickaOsobaFunkcia = new System.Windows.Forms.TextBox();
            this.lblOpravnenaOsobaNazov = new System.Windows.Forms.Label();
            this.tbOpravnenaOsobaNazov = new System.Windows.Forms.TextBox();
            this.lblOpravnenaOsobaIco = new System.Windows.Forms.Label();
            this.tbOpravnenaOsobaIco = new System.Windows.Forms.TextBox();
            this.pageZaznamOKonverziiSign = new System.Windows.Forms.TabPage();
            this.lblNadpis4 = new System.Windows.Forms.Label();
            this.lblSignRecResult = new System.Windows.Forms.Label();
            this.tbSignRecResult = new System.Windows.Forms.TextBox();
            this.pnlWizardButtons.SuspendLayout();
            this.tableWizardButtons.SuspendLayout();
            this.wizardTabs.SuspendLayout();
            this.pageSubory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPocetPovodnychDokumentov)).BeginInit();
            this.pagePovodnyDokument1.SuspendLayout();
            this.pageUdajeKonverzie.SuspendLayout();
            this.groupVseobecne.SuspendLayout();
            this.tableVseobecne.SuspendLayout();
            this.groupOsoba.SuspendLayout();
            this.tableOsoba.SuspendLayout();
            this.pageZaznamOKonverziiSign.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlWizardButtons
            // 
            this.pnlWizardButtons.AutoSize = true;
            this.pnlWizardButtons.Controls.Add(this.tableWizardButtons);
            this.pnlWizardButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlWizardButtons.Location = new System.Drawing.Point(0, 657);
            this.pnlWizardButtons.Name = "pnlWizardButtons";
            this.pnlWizardButtons.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.pnlWizardButtons.Size = new System.Drawing.Size(990, 33);
            this.pnlWizardButtons.TabIndex = 1;
            // 
            // tableWizardButtons
            // 
            this.tableWizardButtons.AutoSize = true;
            this.tableWizardButtons.ColumnCount = 5;
            this.tableWizardButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableWizardButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableWizardButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableWizardButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableWizardButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableWizardButtons.Controls.Add(this.btnCancel, 4, 0);
            this.tableWizardButtons.Controls.Add(this.btnNext, 3, 0);
            this.tableWizardButtons.Controls.Add(this.btnPrevious, 2, 0);
            this.tableWizardButtons.Controls.Add(this.lblStatus, 0, 0);
            this.tableWizardButtons.Controls.Add(this.progressBar, 1, 0);
            this.tableWizardButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableWizardButtons.Location = new System.Drawing.Point(0, 0);
            this.tableWizardButtons.Name = "tableWizardButtons";
            this.tableWizardButtons.RowCount = 1;
            this.tableWizardButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableWizardButtons.Size = new System.Drawing.Size(987, 33);
            this.tableWizardButtons.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.Location = new System.Drawing.Point(897, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Zrušiť";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnNext.Location = new System.Drawing.Point(804, 3);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(87, 27);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Ď&alej >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnPrevious.CausesValidation = false;
            this.btnPrevious.Enabled = false;
            this.btnPrevious.Location = new System.Drawing.Point(711, 3);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(87, 27);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Text = "< &Späť";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(3, 9);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(45, 15);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "STATUS";
            this.lblStatus.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(54, 5);
            this.progressBar.Margin = new System.Windows.Forms.Padding(3, 3, 103, 3);
            this.progressBar.MarqueeAnimationSpeed = 50;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(551, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 4;
            this.progressBar.Visible = false;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Multiselect = true;
            this.openFileDialog.Title = "Súbory elektronickej podoby dokumentu";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Title = "Uloženie záznamu o zaručenej konverzii";
            // 
            // wizardTabs
            // 
            this.wizardTabs.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.wizardTabs.Controls.Add(this.pageSubory);
            this.wizardTabs.Controls.Add(this.pagePovodnyDokument1);
            this.wizardTabs.Controls.Add(this.pageUdajeKonverzie);
            this.wizardTabs.Controls.Add(this.pageZaznamOKonverziiSign);
            this.wizardTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardTabs.Location = new System.Drawing.Point(0, 0);
            this.wizardTabs.Name = "wizardTabs";
            this.wizardTabs.SelectedIndex = 0;
            this.wizardTabs.Size = new System.Drawing.Size(990, 657);
            this.wizardTabs.TabIndex = 0;
            this.wizardTabs.SelectedTabPageChange += new D.Convert.Common.SelectedTabPageChangeEventHandler(this.wizardTabs_SelectedTabPageChange);
            // 
            // pageSubory
            // 
            this.pageSubory.Controls.Add(this.lblNadpis1);
            this.pageSubory.Controls.Add(this.lblText1);
            this.pageSubory.Controls.Add(this.listFiles);
            this.pageSubory.Controls.Add(this.lblPocetPovodnychDokumentov);
            this.pageSubory.Controls.Add(this.numPocetPovodnychDokumentov);
            this.pageSubory.Controls.Add(this.btnRemoveFile);
            this.pageSubory.Controls.Add(this.btnAddFile);
            this.pageSubory.Location = new System.Drawing.Point(4, 28);
            this.pageSubory.Name = "pageSubory";
            this.pageSubory.Padding = new System.Windows.Forms.Padding(3);
            this.pageSubory.Size = new System.Drawing.Size(982, 625);
            this.pageSubory.TabIndex = 0;
            this.pageSubory.Text = "Subory";
            this.pageSubory.UseVisualStyleBackColor = true;
            // 
            // lblNadpis1
            // 
            this.lblNadpis1.AutoSize = true;
            this.lblNadpis1.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNadpis1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNadpis1.Location = new System.Drawing.Point(15, 15);
            this.lblNadpis1.Margin = new System.Windows.Forms.Padding(12);
            this.lblNadpis1.Name = "lblNadpis1";
            this.lblNadpis1.Size = new System.Drawing.Size(560, 25);
            this.lblNadpis1.TabIndex = 0;
            this.lblNadpis1.Text = "Krok 1 - Zvoľte súbory, ktoré vznikli skenovaním dokumentov";
            // 
            // lblText1
            // 
            this.lblText1.AutoSize = true;
            this.lblText1.Location = new System.Drawing.Point(17, 52);
            this.lblText1.Name = "lblText1";
            this.lblText1.Size = new System.Drawing.Size(620, 15);
            this.lblText1.TabIndex = 1;
            this.lblText1.Text = "Tlačidlom Pridať pridajte do zoznamu súbory elektronickej podoby, ktoré vznikli skenovaním pôvodných dokumentov.";
            // 
            // listFiles
            // 
            this.listFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listFiles.FormattingEnabled = true;
            this.listFiles.HorizontalScrollbar = true;
            this.listFiles.ItemHeight = 15;
            this.listFiles.Location = new System.Drawing.Point(15, 76);
            this.listFiles.Margin = new System.Windows.Forms.Padding(12, 3, 12, 3);
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(952, 499);
            this.listFiles.TabIndex = 2;
            this.listFiles.SelectedIndexChanged += new System.EventHandler(this.listFiles_SelectedIndexChanged);
            // 
            // lblPocetPovodnychDokumentov
            // 
            this.lblPocetPovodnychDokumentov.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPocetPovodnychDokumentov.AutoSize = true;
            this.lblPocetPovodnychDokumentov.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPocetPovodnychDokumentov.Location = new System.Drawing.Point(15, 589);
            this.lblPocetPovodnychDokumentov.Name = "lblPocetPovodnychDokumentov";
            this.lblPocetPovodnychDokumentov.Size = new System.Drawing.Size(290, 15);
            this.lblPocetPovodnychDokumentov.TabIndex = 3;
            this.lblPocetPovodnychDokumentov.Text = "Počet pôvodných dokumentov v listinnej podobe";
            // 
            // numPocetPovodnychDokumentov
            // 
            this.numPocetPovodnychDokumentov.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numPocetPovodnychDokumentov.Location = new System.Drawing.Point(311, 585);
            this.numPocetPovodnychDokumentov.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.numPocetPovodnychDokumentov.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPocetPovodnychDokumentov.Name = "numPocetPovodnychDokumentov";
            this.numPocetPovodnychDokumentov.Size = new System.Drawing.Size(60, 23);
            this.numPocetPovodnychDokumentov.TabIndex = 4;
            this.numPocetPovodnychDokumentov.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnRemoveFile
            // 
            this.btnRemoveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveFile.Enabled = false;
            this.btnRemoveFile.Location = new System.Drawing.Point(787, 583);
            this.btnRemoveFile.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.btnRemoveFile.Name = "btnRemoveFile";
            this.btnRemoveFile.Size = new System.Drawing.Size(87, 27);
            this.btnRemoveFile.TabIndex = 5;
            this.btnRemoveFile.Text = "&Odobrať";
            this.btnRemoveFile.UseVisualStyleBackColor = true;
            this.btnRemoveFile.Click += new System.EventHandler(this.btnRemoveFile_Click);
            // 
            // btnAddFile
            // 
            this.btnAddFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddFile.Location = new System.Drawing.Point(880, 583);
            this.btnAddFile.Margin = new System.Windows.Forms.Padding(3, 3, 12, 12);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Size = new System.Drawing.Size(87, 27);
            this.btnAddFile.TabIndex = 6;
            this.btnAddFile.Text = "&Pridať";
            this.btnAddFile.UseVisualStyleBackColor = true;
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // 
            // pagePovodnyDokument1
            // 
            this.pagePovodnyDokument1.Controls.Add(this.ucPovodnyDokument1);
            this.pagePovodnyDokument1.Location = new System.Drawing.Point(4, 28);
            this.pagePovodnyDokument1.Name = "pagePovodnyDokument1";
            this.pagePovodnyDokument1.Padding = new System.Windows.Forms.Padding(3);
            this.pagePovodnyDokument1.Size = new System.Drawing.Size(982, 625);
            this.pagePovodnyDokument1.TabIndex = 1;
            this.pagePovodnyDokument1.Text = "PovodnyDokument1";
            this.pagePovodnyDokument1.UseVisualStyleBackColor = true;
            // 
            // ucPovodnyDokument1
            // 
            this.ucPovodnyDokument1.CisloDokumentu = 1;
            this.ucPovodnyDokument1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPovodnyDokument1.Location = new System.Drawing.Point(3, 3);
            this.ucPovodnyDokument1.Name = "ucPovodnyDokument1";
            this.ucPovodnyDokument1.Size = new System.Drawing.Size(976, 619);
            this.ucPovodnyDokument1.TabIndex = 0;
            // 
            // pageUdajeKonverzie
            // 
            this.pageUdajeKonverzie.Controls.Add(this.lblNadpis3);
            this.pageUdajeKonverzie.Controls.Add(this.groupVseobecne);
            this.pageUdajeKonverzie.Controls.Add(this.groupOsoba);
            this.pageUdajeKonverzie.Location = new System.Drawing.Point(4, 28);
            this.pageUdajeKonverzie.Name = "pageUdajeKonverzie";
            this.pageUdajeKonverzie.Padding = new System.Windows.Forms.Padding(3);
            this.pageUdajeKonverzie.Size = new System.Drawing.Size(982, 625);
            this.pageUdajeKonverzie.TabIndex = 2;
            this.pageUdajeKonverzie.Text = "UdajeKonverzie";
            this.pageUdajeKonverzie.UseVisualStyleBackColor = true;
            // 
            // lblNadpis3
            // 
            this.lblNadpis3.AutoSize = true;
            this.lblNadpis3.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNadpis3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNadpis3.Location = new System.Drawing.Point(15, 15);
            this.lblNadpis3.Margin = new System.Windows.Forms.Padding(12);
            this.lblNadpis3.Name = "lblNadpis3";
            this.lblNadpis3.Size = new System.Drawing.Size(440, 25);
            this.lblNadpis3.TabIndex = 0;
            this.lblNadpis3.Text = "Krok 3 - Vyplňte údaje o zaručenej konverzii";
            // 
            // groupVseobecne
            // 
            this.groupVseobecne.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupVseobecne.Controls.Add(this.tableVseobecne);
            this.groupVseobecne.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupVseobecne.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupVseobecne.Location = new System.Drawing.Point(15, 52);
            this.groupVseobecne.Name = "groupVseobecne";
            this.groupVseobecne.Size = new System.Drawing.Size(952, 112);
            this.groupVseobecne.TabIndex = 1;
            this.groupVseobecne.TabStop = false;
            this.groupVseobecne.Text = "Všeobecné údaje";
            // 
            // tableVseobecne
            // 
            this.tableVseobecne.ColumnCount = 2;
            this.tableVseobecne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableVseobecne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableVseobecne.Controls.Add(this.lblEvidencneCislo, 0, 0);
            this.tableVseobecne.Controls.Add(this.tbEvidencneCislo, 1, 0);
            this.tableVseobecne.Controls.Add(this.lblDatumKonverzie, 0, 1);
            this.tableVseobecne.Controls.Add(this.tbDatumKonverzie, 1, 1);
            this.tableVseobecne.Controls.Add(this.lblPouzityProstriedok, 0, 2);
            this.tableVseobecne.Controls.Add(this.tbPouzityProstriedok, 1, 2);
            this.tableVseobecne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableVseobecne.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableVseobecne.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableVseobecne.Location = new System.Drawing.Point(3, 19);
            this.tableVseobecne.Name = "tableVseobecne";
            this.tableVseobecne.RowCount = 3;
            this.tableVseobecne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableVseobecne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableVseobecne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableVseobecne.Size = new System.Drawing.Size(946, 90);
            this.tableVseobecne.TabIndex = 0;
            // 
            // lblEvidencneCislo
            // 
            this.lblEvidencneCislo.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblEvidencneCislo.AutoSize = true;
            this.lblEvidencneCislo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblEvidencneCislo.Name = "lblEvidencneCislo";
            this.lblEvidencneCislo.TabIndex = 0;
            this.lblEvidencneCislo.Text = "Evidenčné číslo záznamu o konverzii";
            // 
            // tbEvidencneCislo
            // 
            this.tbEvidencneCislo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEvidencneCislo.Name = "tbEvidencneCislo";
            this.tbEvidencneCislo.ReadOnly = true;
            this.tbEvidencneCislo.TabIndex = 1;
            // 
            // lblDatumKonverzie
            // 
            this.lblDatumKonverzie.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDatumKonverzie.AutoSize = true;
            this.lblDatumKonverzie.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDatumKonverzie.Name = "lblDatumKonverzie";
            this.lblDatumKonverzie.TabIndex = 2;
            this.lblDatumKonverzie.Text = "Dátum a čas vykonania konverzie (UTC)";
            // 
            // tbDatumKonverzie
            // 
            this.tbDatumKonverzie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDatumKonverzie.Name = "tbDatumKonverzie";
            this.tbDatumKonverzie.ReadOnly = true;
            this.tbDatumKonverzie.TabIndex = 3;
            // 
            // lblPouzityProstriedok
            // 
            this.lblPouzityProstriedok.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPouzityProstriedok.AutoSize = true;
            this.lblPouzityProstriedok.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPouzityProstriedok.Name = "lblPouzityProstriedok";
            this.lblPouzityProstriedok.TabIndex = 4;
            this.lblPouzityProstriedok.Text = "Použitý prostriedok";
            // 
            // tbPouzityProstriedok
            // 
            this.tbPouzityProstriedok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPouzityProstriedok.Name = "tbPouzityProstriedok";
            this.tbPouzityProstriedok.ReadOnly = true;
            this.tbPouzityProstriedok.TabIndex = 5;
            // 
            // groupOsoba
            // 
            this.groupOsoba.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupOsoba.Controls.Add(this.tableOsoba);
            this.groupOsoba.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupOsoba.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupOsoba.Location = new System.Drawing.Point(15, 176);
            this.groupOsoba.Name = "groupOsoba";
            this.groupOsoba.Size = new System.Drawing.Size(952, 170);
            this.groupOsoba.TabIndex = 2;
            this.groupOsoba.TabStop = false;
            this.groupOsoba.Text = "Osoba vykonávajúca zaručenú konverziu";
            // 
            // tableOsoba
            // 
            this.tableOsoba.ColumnCount = 2;
            this.tableOsoba.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableOsoba.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableOsoba.Controls.Add(this.lblFyzickaOsobaMeno, 0, 0);
            this.tableOsoba.Controls.Add(this.tbFyzickaOsobaMeno, 1, 0);
            this.tableOsoba.Controls.Add(this.lblFyzickaOsobaPriezvisko, 0, 1);
            this.tableOsoba.Controls.Add(this.tbFyzickaOsobaPriezvisko, 1, 1);
            this.tableOsoba.Controls.Add(this.lblFyzickaOsobaFunkcia, 0, 2);
            this.tableOsoba.Controls.Add(this.tbFyzickaOsobaFunkcia, 1, 2);
            this.tableOsoba.Controls.Add(this.lblOpravnenaOsobaNazov, 0, 3);
            this.tableOsoba.Controls.Add(this.tbOpravnenaOsobaNazov, 1, 3);
            this.tableOsoba.Controls.Add(this.lblOpravnenaOsobaIco, 0, 4);
            this.tableOsoba.Controls.Add(this.tbOpravnenaOsobaIco, 1, 4);
            this.tableOsoba.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableOsoba.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableOsoba.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableOsoba.Location = new System.Drawing.Point(3, 19);
            this.tableOsoba.Name = "tableOsoba";
            this.tableOsoba.RowCount = 5;
            this.tableOsoba.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableOsoba.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableOsoba.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableOsoba.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableOsoba.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableOsoba.Size = new System.Drawing.Size(946, 148);
            this.tableOsoba.TabIndex = 0;
            // 
            // lblFyzickaOsobaMeno
            // 
            this.lblFyzickaOsobaMeno.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFyzickaOsobaMeno.AutoSize = true;
            this.lblFyzickaOsobaMeno.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblFyzickaOsobaMeno.Name = "lblFyzickaOsobaMeno";
            this.lblFyzickaOsobaMeno.TabIndex = 0;
            this.lblFyzickaOsobaMeno.Text = "Meno";
            // 
            // tbFyzickaOsobaMeno
            // 
            this.tbFyzickaOsobaMeno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFyzickaOsobaMeno.MaxLength = 255;
            this.tbFyzickaOsobaMeno.Name = "tbFyzickaOsobaMeno";
            this.tbFyzickaOsobaMeno.TabIndex = 1;
            // 
            // lblFyzickaOsobaPriezvisko
            // 
            this.lblFyzickaOsobaPriezvisko.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFyzickaOsobaPriezvisko.AutoSize = true;
            this.lblFyzickaOsobaPriezvisko.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblFyzickaOsobaPriezvisko.Name = "lblFyzickaOsobaPriezvisko";
            this.lblFyzickaOsobaPriezvisko.TabIndex = 2;
            this.lblFyzickaOsobaPriezvisko.Text = "Priezvisko";
            // 
            // tbFyzickaOsobaPriezvisko
            // 
            this.tbFyzickaOsobaPriezvisko.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFyzickaOsobaPriezvisko.MaxLength = 255;
            this.tbFyzickaOsobaPriezvisko.Name = "tbFyzickaOsobaPriezvisko";
            this.tbFyzickaOsobaPriezvisko.TabIndex = 3;
            // 
            // lblFyzickaOsobaFunkcia
            // 
            this.lblFyzickaOsobaFunkcia.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFyzickaOsobaFunkcia.AutoSize = true;
            this.lblFyzickaOsobaFunkcia.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblFyzickaOsobaFunkcia.Name = "lblFyzickaOsobaFunkcia";
            this.lblFyzickaOsobaFunkcia.TabIndex = 4;
            this.lblFyzickaOsobaFunkcia.Text = "Funkcia";
            // 
            // tbFyzickaOsobaFunkcia
            // 
            this.tbFyzickaOsobaFunkcia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFyzickaOsobaFunkcia.MaxLength = 255;
            this.tbFyzickaOsobaFunkcia.Name = "tbFyzickaOsobaFunkcia";
            this.tbFyzickaOsobaFunkcia.TabIndex = 5;
            // 
            // lblOpravnenaOsobaNazov
            // 
            this.lblOpravnenaOsobaNazov.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblOpravnenaOsobaNazov.AutoSize = true;
            this.lblOpravnenaOsobaNazov.Name = "lblOpravnenaOsobaNazov";
            this.lblOpravnenaOsobaNazov.TabIndex = 6;
            this.lblOpravnenaOsobaNazov.Text = "Názov oprávnenej osoby";
            // 
            // tbOpravnenaOsobaNazov
            // 
            this.tbOpravnenaOsobaNazov.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOpravnenaOsobaNazov.MaxLength = 255;
            this.tbOpravnenaOsobaNazov.Name = "tbOpravnenaOsobaNazov";
            this.tbOpravnenaOsobaNazov.TabIndex = 7;
            // 
            // lblOpravnenaOsobaIco
            // 
            this.lblOpravnenaOsobaIco.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblOpravnenaOsobaIco.AutoSize = true;
            this.lblOpravnenaOsobaIco.Name = "lblOpravnenaOsobaIco";
            this.lblOpravnenaOsobaIco.TabIndex = 8;
            this.lblOpravnenaOsobaIco.Text = "IČO oprávnenej osoby";
            // 
            // tbOpravnenaOsobaIco
            // 
            this.tbOpravnenaOsobaIco.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOpravnenaOsobaIco.MaxLength = 20;
            this.tbOpravnenaOsobaIco.Name = "tbOpravnenaOsobaIco";
            this.tbOpravnenaOsobaIco.TabIndex = 9;
            // 
            // pageZaznamOKonverziiSign
            // 
            this.pageZaznamOKonverziiSign.Controls.Add(this.lblNadpis4);
            this.pageZaznamOKonverziiSign.Controls.Add(this.lblSignRecResult);
            this.pageZaznamOKonverziiSign.Controls.Add(this.tbSignRecResult);
            this.pageZaznamOKonverziiSign.Location = new System.Drawing.Point(4, 28);
            this.pageZaznamOKonverziiSign.Name = "pageZaznamOKonverziiSign";
            this.pageZaznamOKonverziiSign.Padding = new System.Windows.Forms.Padding(3);
            this.pageZaznamOKonverziiSign.Size = new System.Drawing.Size(982, 625);
            this.pageZaznamOKonverziiSign.TabIndex = 3;
            this.pageZaznamOKonverziiSign.Text = "ZaznamOKonverziiSign";
            this.pageZaznamOKonverziiSign.UseVisualStyleBackColor = true;
            // 
            // lblNadpis4
            // 
            this.lblNadpis4.AutoSize = true;
            this.lblNadpis4.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNadpis4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNadpis4.Location = new System.Drawing.Point(15, 15);
            this.lblNadpis4.Margin = new System.Windows.Forms.Padding(12);
            this.lblNadpis4.Name = "lblNadpis4";
            this.lblNadpis4.Size = new System.Drawing.Size(443, 25);
            this.lblNadpis4.TabIndex = 0;
            this.lblNadpis4.Text = "Krok 4 - Autorizácia záznamu o zaručenej konverzii";
            // 
            // lblSignRecResult
            // 
            this.lblSignRecResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSignRecResult.Location = new System.Drawing.Point(17, 55);
            this.lblSignRecResult.Name = "lblSignRecResult";
            this.lblSignRecResult.Size = new System.Drawing.Size(950, 45);
            this.lblSignRecResult.TabIndex = 1;
            // 
            // tbSignRecResult
            // 
            this.tbSignRecResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSignRecResult.Location = new System.Drawing.Point(15, 109);
            this.tbSignRecResult.Margin = new System.Windows.Forms.Padding(12, 3, 12, 12);
            this.tbSignRecResult.Multiline = true;
            this.tbSignRecResult.Name = "tbSignRecResult";
            this.tbSignRecResult.ReadOnly = true;
            this.tbSignRecResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbSignRecResult.Size = new System.Drawing.Size(952, 501);
            this.tbSignRecResult.TabIndex = 2;
            this.tbSignRecResult.WordWrap = false;
            // 
            // Wizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.wizardTabs);
            this.Controls.Add(this.pnlWizardButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "Wizard";
            this.Size = new System.Drawing.Size(990, 690);
            this.pnlWizardButtons.ResumeLayout(false);
            this.pnlWizardButtons.PerformLayout();
            this.tableWizardButtons.ResumeLayout(false);
            this.tableWizardButtons.PerformLayout();
            this.wizardTabs.ResumeLayout(false);
            this.pageSubory.ResumeLayout(false);
            this.pageSubory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPocetPovodnychDokumentov)).EndInit();
            this.pagePovodnyDokument1.ResumeLayout(false);
            this.pageUdajeKonverzie.ResumeLayout(false);
            this.pageUdajeKonverzie.PerformLayout();
            this.groupVseobecne.ResumeLayout(false);
            this.groupVseobecne.PerformLayout();
            this.tableVseobecne.ResumeLayout(false);
            this.tableVseobecne.PerformLayout();
            this.groupOsoba.ResumeLayout(false);
            this.groupOsoba.PerformLayout();
            this.tableOsoba.ResumeLayout(false);
            this.tableOsoba.PerformLayout();
            this.pageZaznamOKonverziiSign.ResumeLayout(false);
            this.pageZaznamOKonverziiSign.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlWizardButtons;
        private System.Windows.Forms.TableLayoutPanel tableWizardButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private D.Convert.Common.WizardTabs wizardTabs;
        private System.Windows.Forms.TabPage pageSubory;
        private System.Windows.Forms.Label lblNadpis1;
        private System.Windows.Forms.Label lblText1;
        private System.Windows.Forms.ListBox listFiles;
        private System.Windows.Forms.Label lblPocetPovodnychDokumentov;
        private System.Windows.Forms.Button btnRemoveFile;
        private System.Windows.Forms.Button btnAddFile;
        private System.Windows.Forms.TabPage pagePovodnyDokument1;
        private System.Windows.Forms.TabPage pageUdajeKonverzie;
        private System.Windows.Forms.Label lblNadpis3;
        private System.Windows.Forms.GroupBox groupVseobecne;
        private System.Windows.Forms.TableLayoutPanel tableVseobecne;
        private System.Windows.Forms.Label lblEvidencneCislo;
        private System.Windows.Forms.Label lblDatumKonverzie;
        private System.Windows.Forms.Label lblPouzityProstriedok;
        private System.Windows.Forms.TextBox tbPouzityProstriedok;
        private System.Windows.Forms.GroupBox groupOsoba;
        private System.Windows.Forms.TableLayoutPanel tableOsoba;
        private System.Windows.Forms.Label lblFyzickaOsobaMeno;
        private System.Windows.Forms.TextBox tbFyzickaOsobaMeno;
        private System.Windows.Forms.Label lblFyzickaOsobaPriezvisko;
        private System.Windows.Forms.TextBox tbFyzickaOsobaPriezvisko;
        private System.Windows.Forms.Label lblFyzickaOsobaFunkcia;
        private System.Windows.Forms.TextBox tbFyzickaOsobaFunkcia;
        private System.Windows.Forms.Label lblOpravnenaOsobaNazov;
        private System.Windows.Forms.TextBox tbOpravnenaOsobaNazov;
        private System.Windows.Forms.Label lblOpravnenaOsobaIco;
        private System.Windows.Forms.TextBox tbOpravnenaOsobaIco;
        private System.Windows.Forms.TabPage pageZaznamOKonverziiSign;
        private System.Windows.Forms.Label lblNadpis4;
        private System.Windows.Forms.Label lblSignRecResult;
        private System.Windows.Forms.TextBox tbSignRecResult;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.NumericUpDown numPocetPovodnychDokumentov;
        private D.Convert.L2EConversion.ucPovodnyDokument ucPovodnyDokument1;
        private System.Windows.Forms.TextBox tbDatumKonverzie;
        private System.Windows.Forms.TextBox tbEvidencneCislo;
        private D.Convert.Data.Ciselniky ciselniky;
    }
}
