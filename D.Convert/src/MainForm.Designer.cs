using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Konfiguracia = D.Convert.Data.KonfiguraciaV31.Konfiguracia;

namespace D.Convert
{
    sealed partial class MainForm
    {
        /// <summary>
        /// Creates the controls declared in MainForm.cs, places them on their tabs, binds them to the data sets
        /// and wires their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tabControlMenu = new TabControl();
            this.tabKonverzia = new TabPage();
            this.tabZaznamy = new TabPage();
            this.lblCaption1 = new Label();
            this.cmbUserSelect = new ComboBox();
            this.lblUserSelect = new Label();
            this.btnL2EWizardStart = new Button();
            this.btnE2LWizardStart = new Button();
            this.lblUserNotice = new Label();
            this.pouzivatel = new D.Convert.Data.Pouzivatel();
            this.tabCiselniky = new TabPage();
            this.tableSpravaCiselnikov = new TableLayoutPanel();
            this.groupCiselnikyImportExport = new GroupBox();
            this.panel2 = new Panel();
            this.chkImportujTypyFormularov = new CheckBox();
            this.rbMerge = new RadioButton();
            this.rbOverwrite = new RadioButton();
            this.btnExport = new Button();
            this.btnImport = new Button();
            this.lblExport = new Label();
            this.lblImport = new Label();
            this.groupCiselnikyEdit = new GroupBox();
            this.panel1 = new Panel();
            this.btnCiselnikySave = new Button();
            this.gridCiselnik = new DataGridView();
            this.cmbCiselnik = new ComboBox();
            this.lblCiselnik = new Label();
            this.ciselniky = new D.Convert.Data.Ciselniky();
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.tabTypyFormularov = new TabPage();
            this.tabKonfiguracia = new TabPage();
            this.tabAbout = new TabPage();
            this.tableAbout = new TableLayoutPanel();
            this.lblAboutNazov = new Label();
            this.tbAboutNazov = new TextBox();
            this.lblAboutVerzia = new Label();
            this.tbAboutVerzia = new TextBox();
            this.tbAboutAutor = new TextBox();
            this.lblAboutAutor = new Label();
            this.lblAboutCopyright = new Label();
            this.tbAboutCopyright = new TextBox();
            this.lblAbout = new Label();
            this.btnShowHelp = new Button();
            this.tabControlConfig = new TabControl();
            this.tabNastavenia = new TabPage();
            this.tableNastavenia = new TableLayoutPanel();
            this.groupOstatne = new GroupBox();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.lblPouzityProstriedok = new Label();
            this.tbPouzityProstriedok = new TextBox();
            this.chkAutUkladatSubor = new CheckBox();
            this.lblAutUkladatSubor = new Label();
            this.btnAdresarPreVystup = new Button();
            this.lblAdresarPreVystup = new Label();
            this.tbAdresarPreVstup = new TextBox();
            this.btnAdresarPreVstup = new Button();
            this.chkAutNacitatVstupneSubory = new CheckBox();
            this.lblAdresarPreVstup = new Label();
            this.lblAutNacitatVstupneSubory = new Label();
            this.tabPouzivatelia = new TabPage();
            this.tablePouzivatelia = new TableLayoutPanel();
            this.pnlUserGrid = new Panel();
            this.gridUsers = new DataGridView();
            this.flowLayoutPanel3 = new FlowLayoutPanel();
            this.btnUsersDel = new Button();
            this.btnUserChange = new Button();
            this.btnUsersAdd = new Button();
            this.tabPodpisovanie = new TabPage();
            this.tablePodpisovanie = new TableLayoutPanel();
            this.groupPodpisovaniePdfPlugin = new GroupBox();
            this.tablePodpisovaniePdfPlugin = new TableLayoutPanel();
            this.lblPodpisovaniePdfObjectDescription = new Label();
            this.tbPodpisovaniePdfObjectDescription = new TextBox();
            this.lblPodpisovanieReqLevel = new Label();
            this.lblPodpisovanieObjectFormatIdentifier = new Label();
            this.tbPodpisovanieObjectFormatIdentifier = new TextBox();
            this.cmbPodpisovanieReqLevel = new ComboBox();
            this.lblPodpisovanieConvert = new Label();
            this.chkPodpisovanieConvert = new CheckBox();
            this.groupPodpisovanieXmlPlugin = new GroupBox();
            this.tablePodpisovanieXmlPlugin = new TableLayoutPanel();
            this.lblPodpisovanieXmlObjecDescription = new Label();
            this.lblPodpisovanieXsltData = new Label();
            this.tbPodpisovanieXsltData = new TextBox();
            this.btnPodpisovanieXsltView = new Button();
            this.btnPodpisovanieXsltChange = new Button();
            this.lblPodpisovanieXsltUri = new Label();
            this.tbPodpisovanieXsltUri = new TextBox();
            this.lblPodpisovanieXsdData = new Label();
            this.tbPodpisovanieXsdData = new TextBox();
            this.btnPodpisovanieXsdView = new Button();
            this.btnPodpisovanieXsdChange = new Button();
            this.lblPodpisovanieXsdNsUri = new Label();
            this.tbPodpisovanieXsdNsUri = new TextBox();
            this.lblPodpisovanieXsdUri = new Label();
            this.tbPodpisovanieXsdUri = new TextBox();
            this.tbPodpisovanieXmlObjecDescription = new TextBox();
            this.bsNastavenia = new BindingSource(this.components);
            this.bsPodpisovanie = new BindingSource(this.components);
            this.bsZaznamOKonverzii = new BindingSource(this.components);
            this.bsPdfPluginReqLevel = new BindingSource(this.components);
            this.bsPouzivatel = new BindingSource(this.components);
            this.flowButtons = new FlowLayoutPanel();
            this.btnKonfiguraciaSave = new Button();
            this.btnKonfiguraciaExport = new Button();
            this.btnKonfiguraciaImport = new Button();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.pnlSearch = new Panel();
            this.tableSearch = new TableLayoutPanel();
            this.lblSearchDateFrom = new Label();
            this.dateFrom = new DateTimePicker();
            this.lblSearchDateTo = new Label();
            this.dateTo = new DateTimePicker();
            this.lblSearchEvidencneCislo = new Label();
            this.tbSearchEvidencneCislo = new TextBox();
            this.lblSearchDruhDokumentu = new Label();
            this.cmbSearchDruhDokumentu = new ComboBox();
            this.lblSearchMeno = new Label();
            this.tbSearchMeno = new TextBox();
            this.lblSearchPriezvisko = new Label();
            this.tbSearchPriezvisko = new TextBox();
            this.lblSearchPodpisal = new Label();
            this.tbSearchPodpisal = new TextBox();
            this.btnSearch = new Button();
            this.flowZaznamyButtons = new FlowLayoutPanel();
            this.btnZaznamyExportCsv = new Button();
            this.btnZaznamyImportDB = new Button();
            this.btnZaznamyExportDB = new Button();
            this.gridZaznamy = new DataGridView();
            this.konverzia = new D.Convert.Data.Konverzia();
            this.bsZaznamyOkonverzii = new BindingSource(this.components);
            this.flowTypFormularaButtons = new FlowLayoutPanel();
            this.btnTypFormDelete = new Button();
            this.btnTypFormChange = new Button();
            this.btnTypFormNew = new Button();
            this.btnPredvolit = new Button();
            this.tableTypFormulara = new TableLayoutPanel();
            this.lblNazov = new Label();
            this.lblTypKonverzie = new Label();
            this.cmbTypKonverzie = new ComboBox();
            this.cmbNazov = new ComboBox();
            this.lblTypFormAdresarPreVystup = new Label();
            this.tbTypFormAdresarPreVystup = new TextBox();
            this.lblTypFormAutUkladatSubor = new Label();
            this.chkTypFormAutUkladatSubor = new CheckBox();
            this.lblFormatPovodnehoDokumentu = new Label();
            this.cmbFormatPovodnehoDokumentu = new ComboBox();
            this.lblNazovPovodnehoDokumentu = new Label();
            this.tbNazovPovodnehoDokumentu = new TextBox();
            this.btnTypFormAdresarPreVystup = new Button();
            this.btnTypFormularaCancel = new Button();
            this.btnTypFormularaSave = new Button();
            this.lblDruhPovodnehoDokumentu = new Label();
            this.cmbDruhPovodnehoDokumentu = new ComboBox();
            this.cmbFormatNovehoDokumentu = new ComboBox();
            this.lblFormatNovehoDokumentu = new Label();
            this.bsDruhDokumentu = new BindingSource(this.components);
            this.groupCasovaPeciatkaProxy = new GroupBox();
            this.tableProxy = new TableLayoutPanel();
            this.lblProxyUrl = new Label();
            this.tbProxyUrl = new TextBox();
            this.lblProxyMeno = new Label();
            this.tbProxyMeno = new TextBox();
            this.lblProxyHeslo = new Label();
            this.tbProxyHeslo = new TextBox();
            this.lblProxyDomena = new Label();
            this.tbProxyDomena = new TextBox();
            this.groupCertFilter = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblPodpisovanieFilter = new Label();
            this.tbPodpisovanieFilter = new TextBox();
            this.btnFilterView = new Button();
            this.konfiguracia = new Konfiguracia();
            this.lblProxyPort = new Label();
            this.tbProxyPort = new TextBox();
            this.bsFormatPodpisu = new BindingSource(this.components);
            this.tbAdresarPreVystup = new TextBox();
            this.tableWizardButtons = new TableLayoutPanel();
            this.valueDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.idDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.extCodeDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.groupFormatPodpisu = new GroupBox();
            this.tablePodpisovanieFormatPodpisu = new TableLayoutPanel();
            this.lblPodpisovanieFormatPodpisu = new Label();
            this.cmbPodpisovanieFormatPodpisu = new ComboBox();
            this.lblAcceptInvalidSsl = new Label();
            this.chkAcceptInvalidSsl = new CheckBox();
            this.bsTimestampAuthority = new BindingSource(this.components);
            this.btnLicenseInfo = new Button();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.lblLicenseNotice = new Label();
            this.pnlPager = new Panel();
            this.tablePager = new TableLayoutPanel();
            this.btnFirstPage = new Button();
            this.lblCurrentPage = new Label();
            this.lblTotalPages = new Label();
            this.btnNextPage = new Button();
            this.btnLastPage = new Button();
            this.btnPreviousPage = new Button();
            this.lblRecordsPerPage = new Label();
            this.cmbRecordsPerPage = new ComboBox();
            this.lblTotalRecords = new Label();
            this.lblTotalRecordsCount = new Label();
            this.lblTotalPagesCount = new Label();
            this.numCurrentPage = new NumericUpDown();
            this.btnFrameworkVersion = new Button();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.lnkEzzkZipTool = new LinkLabel();
            this.ucBezpecnostnePrvky = new D.Convert.L2EConversion.ucBezpecnostnePrvky();
            this.lblPocetListov = new Label();
            this.tbPocetListov = new TextBox();
            this.lblPocetStran = new Label();
            this.tbPocetStran = new TextBox();
            this.ucFormatyPapiera = new D.Convert.Common.ucFormatPapiera();
            this.fyzickaOsobaMenoColumn = new DataGridViewTextBoxColumn();
            this.idColumn = new DataGridViewTextBoxColumn();
            this.fyzickaOsobaPriezviskoColumn = new DataGridViewTextBoxColumn();
            this.fyzickaOsobaFunkciaColumn = new DataGridViewTextBoxColumn();
            this.opravnenaOsobaNazovColumn = new DataGridViewTextBoxColumn();
            this.opravnenaOsobaIcoColumn = new DataGridViewTextBoxColumn();
            this.signCertColumn = new DataGridViewTextBoxColumn();
            this.signCertNameColumn = new DataGridViewTextBoxColumn();
            this.signCertIssuerColumn = new DataGridViewTextBoxColumn();
            this.signCertSerialColumn = new DataGridViewTextBoxColumn();
            this.signCertLocationColumn = new DataGridViewTextBoxColumn();
            this.signaturePolicyIdColumn = new DataGridViewTextBoxColumn();
            this.digestAlgUriColumn = new DataGridViewTextBoxColumn();
            this.tsSslCertColumn = new DataGridViewTextBoxColumn();
            this.tsSslCertNameColumn = new DataGridViewTextBoxColumn();
            this.tsSslCertIssuerColumn = new DataGridViewTextBoxColumn();
            this.tsSslCertSerialColumn = new DataGridViewTextBoxColumn();
            this.tsSslCertLocationColumn = new DataGridViewTextBoxColumn();
            this.verifyCertColumn = new DataGridViewTextBoxColumn();
            this.verifyCertNameColumn = new DataGridViewTextBoxColumn();
            this.verifyCertIssuerColumn = new DataGridViewTextBoxColumn();
            this.verifyCertSerialColumn = new DataGridViewTextBoxColumn();
            this.verifyCertLocationColumn = new DataGridViewTextBoxColumn();
            this.colSubor = new DataGridViewButtonColumn();
            this.colId = new DataGridViewTextBoxColumn();
            this.colEvidencneCislo = new DataGridViewTextBoxColumn();
            this.colDatumVykonaniaKonverzie = new DataGridViewTextBoxColumn();
            this.colTypKonverzie = new DataGridViewTextBoxColumn();
            this.colFormatPovodnehoDokumentu = new DataGridViewTextBoxColumn();
            this.colFormatNovovzniknutehoDokumentu = new DataGridViewTextBoxColumn();
            this.colFormatPapiera = new DataGridViewTextBoxColumn();
            this.colInyFormat = new DataGridViewTextBoxColumn();
            this.colDruhPovodnehoDokumentu = new DataGridViewTextBoxColumn();
            this.colNazovPovodnehoDokumentu = new DataGridViewTextBoxColumn();
            this.colPocetListov = new DataGridViewTextBoxColumn();
            this.colPocetStran = new DataGridViewTextBoxColumn();
            this.colFyzickaOsobaMeno = new DataGridViewTextBoxColumn();
            this.colFyzickaOsobaPriezvisko = new DataGridViewTextBoxColumn();
            this.colFyzickaOsobaFunkcia = new DataGridViewTextBoxColumn();
            this.colOpravnenaOsobaNazov = new DataGridViewTextBoxColumn();
            this.colOpravnenaOsobaIcoPravnickejOsoby = new DataGridViewTextBoxColumn();
            this.colPouzityProstriedok = new DataGridViewTextBoxColumn();
            this.colAutorizacneUdajePovodnehoDokumentu = new DataGridViewTextBoxColumn();
            this.colVysledokOvereniaPlatnostiAutorizacie = new DataGridViewButtonColumn();
            this.colBezpecnostnePrvkyDokumentu = new DataGridViewTextBoxColumn();
            this.colHashDokumentu = new DataGridViewTextBoxColumn();
            this.colFunkciaPreHash = new DataGridViewTextBoxColumn();
            this.colPodpisal = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.pouzivatel).BeginInit();
            ((ISupportInitialize)this.gridCiselnik).BeginInit();
            ((ISupportInitialize)this.ciselniky).BeginInit();
            ((ISupportInitialize)this.gridUsers).BeginInit();
            ((ISupportInitialize)this.bsNastavenia).BeginInit();
            ((ISupportInitialize)this.bsPodpisovanie).BeginInit();
            ((ISupportInitialize)this.bsZaznamOKonverzii).BeginInit();
            ((ISupportInitialize)this.bsPdfPluginReqLevel).BeginInit();
            ((ISupportInitialize)this.bsPouzivatel).BeginInit();
            ((ISupportInitialize)this.gridZaznamy).BeginInit();
            ((ISupportInitialize)this.konverzia).BeginInit();
            ((ISupportInitialize)this.bsZaznamyOkonverzii).BeginInit();
            ((ISupportInitialize)this.bsDruhDokumentu).BeginInit();
            ((ISupportInitialize)this.konfiguracia).BeginInit();
            ((ISupportInitialize)this.bsFormatPodpisu).BeginInit();
            ((ISupportInitialize)this.bsTimestampAuthority).BeginInit();
            ((ISupportInitialize)this.numCurrentPage).BeginInit();
            this.tabControlMenu.SuspendLayout();
            this.tabKonverzia.SuspendLayout();
            this.tabZaznamy.SuspendLayout();
            this.tabCiselniky.SuspendLayout();
            this.tableSpravaCiselnikov.SuspendLayout();
            this.groupCiselnikyImportExport.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupCiselnikyEdit.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabTypyFormularov.SuspendLayout();
            this.tabKonfiguracia.SuspendLayout();
            this.tabAbout.SuspendLayout();
            this.tableAbout.SuspendLayout();
            this.tabControlConfig.SuspendLayout();
            this.tabNastavenia.SuspendLayout();
            this.tableNastavenia.SuspendLayout();
            this.groupOstatne.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tabPouzivatelia.SuspendLayout();
            this.tablePouzivatelia.SuspendLayout();
            this.pnlUserGrid.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.tabPodpisovanie.SuspendLayout();
            this.tablePodpisovanie.SuspendLayout();
            this.groupPodpisovaniePdfPlugin.SuspendLayout();
            this.tablePodpisovaniePdfPlugin.SuspendLayout();
            this.groupPodpisovanieXmlPlugin.SuspendLayout();
            this.tablePodpisovanieXmlPlugin.SuspendLayout();
            this.flowButtons.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.tableSearch.SuspendLayout();
            this.flowZaznamyButtons.SuspendLayout();
            this.flowTypFormularaButtons.SuspendLayout();
            this.tableTypFormulara.SuspendLayout();
            this.groupCasovaPeciatkaProxy.SuspendLayout();
            this.tableProxy.SuspendLayout();
            this.groupCertFilter.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableWizardButtons.SuspendLayout();
            this.groupFormatPodpisu.SuspendLayout();
            this.tablePodpisovanieFormatPodpisu.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlPager.SuspendLayout();
            this.tablePager.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMenu
            // 
            this.tabControlMenu.Controls.Add(this.tabKonverzia);
            this.tabControlMenu.Controls.Add(this.tabZaznamy);
            this.tabControlMenu.Controls.Add(this.tabTypyFormularov);
            this.tabControlMenu.Controls.Add(this.tabCiselniky);
            this.tabControlMenu.Controls.Add(this.tabKonfiguracia);
            this.tabControlMenu.Controls.Add(this.tabAbout);
            this.tabControlMenu.Name = "tabControlMenu";
            this.tabControlMenu.Dock = DockStyle.Fill;
            this.tabControlMenu.KeyUp += this.tabControlMenu_KeyUp;
            // 
            // tabKonverzia
            // 
            this.tabKonverzia.Controls.Add(this.tableWizardButtons);
            this.tabKonverzia.Name = "tabKonverzia";
            this.tabKonverzia.Text = "Konverzia";
            this.tabKonverzia.Padding = new Padding(6);
            this.tabKonverzia.UseVisualStyleBackColor = true;
            // 
            // tabZaznamy
            // 
            this.tabZaznamy.Controls.Add(this.gridZaznamy);
            this.tabZaznamy.Controls.Add(this.pnlSearch);
            this.tabZaznamy.Controls.Add(this.flowZaznamyButtons);
            this.tabZaznamy.Controls.Add(this.pnlPager);
            this.tabZaznamy.Name = "tabZaznamy";
            this.tabZaznamy.Text = "Záznamy";
            this.tabZaznamy.Padding = new Padding(6);
            this.tabZaznamy.UseVisualStyleBackColor = true;
            // 
            // lblCaption1
            // 
            this.lblCaption1.Name = "lblCaption1";
            this.lblCaption1.AutoSize = true;
            this.lblCaption1.Anchor = AnchorStyles.Left;
            this.lblCaption1.Text = "Vyberte používateľa a typ zaručenej konverzie.";
            this.lblCaption1.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            this.lblCaption1.Margin = new Padding(3, 6, 3, 12);
            // 
            // cmbUserSelect
            // 
            this.cmbUserSelect.Name = "cmbUserSelect";
            this.cmbUserSelect.Dock = DockStyle.Fill;
            this.cmbUserSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUserSelect.Leave += this.cmbUserSelect_Leave;
            // 
            // lblUserSelect
            // 
            this.lblUserSelect.Name = "lblUserSelect";
            this.lblUserSelect.AutoSize = true;
            this.lblUserSelect.Anchor = AnchorStyles.Left;
            this.lblUserSelect.Text = "Používateľ:";
            // 
            // btnL2EWizardStart
            // 
            this.btnL2EWizardStart.Name = "btnL2EWizardStart";
            this.btnL2EWizardStart.AutoSize = true;
            this.btnL2EWizardStart.Text = "Konverzia z listinnej do elektronickej podoby";
            this.btnL2EWizardStart.UseVisualStyleBackColor = true;
            this.btnL2EWizardStart.Enabled = false;
            this.btnL2EWizardStart.MinimumSize = new Size(360, 40);
            this.btnL2EWizardStart.Click += this.btnL2EWizardStart_Click;
            // 
            // btnE2LWizardStart
            // 
            this.btnE2LWizardStart.Name = "btnE2LWizardStart";
            this.btnE2LWizardStart.AutoSize = true;
            this.btnE2LWizardStart.Text = "Konverzia z elektronickej do listinnej podoby";
            this.btnE2LWizardStart.UseVisualStyleBackColor = true;
            this.btnE2LWizardStart.Enabled = false;
            this.btnE2LWizardStart.MinimumSize = new Size(360, 40);
            this.btnE2LWizardStart.Click += this.btnE2LWizardStart_Click;
            // 
            // lblUserNotice
            // 
            this.lblUserNotice.Name = "lblUserNotice";
            this.lblUserNotice.AutoSize = true;
            this.lblUserNotice.Anchor = AnchorStyles.Left;
            this.lblUserNotice.Text = "Nie je zadaný žiadny používateľ. Pridajte ho na záložke Konfigurácia – Používatelia.";
            this.lblUserNotice.ForeColor = Color.Firebrick;
            // 
            // tabCiselniky
            // 
            this.tabCiselniky.Controls.Add(this.tableSpravaCiselnikov);
            this.tabCiselniky.Name = "tabCiselniky";
            this.tabCiselniky.Text = "Číselníky";
            this.tabCiselniky.Padding = new Padding(6);
            this.tabCiselniky.UseVisualStyleBackColor = true;
            // 
            // tableSpravaCiselnikov
            // 
            this.tableSpravaCiselnikov.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableSpravaCiselnikov.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableSpravaCiselnikov.RowStyles.Add(new RowStyle(SizeType.Absolute, 110F));
            this.tableSpravaCiselnikov.Controls.Add(this.groupCiselnikyEdit, 0, 0);
            this.tableSpravaCiselnikov.Controls.Add(this.groupCiselnikyImportExport, 0, 1);
            this.tableSpravaCiselnikov.Name = "tableSpravaCiselnikov";
            this.tableSpravaCiselnikov.Dock = DockStyle.Fill;
            this.tableSpravaCiselnikov.ColumnCount = 1;
            this.tableSpravaCiselnikov.RowCount = 2;
            // 
            // groupCiselnikyImportExport
            // 
            this.groupCiselnikyImportExport.Controls.Add(this.panel2);
            this.groupCiselnikyImportExport.Name = "groupCiselnikyImportExport";
            this.groupCiselnikyImportExport.Dock = DockStyle.Fill;
            this.groupCiselnikyImportExport.Text = "Import a export";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblImport);
            this.panel2.Controls.Add(this.lblExport);
            this.panel2.Controls.Add(this.rbOverwrite);
            this.panel2.Controls.Add(this.rbMerge);
            this.panel2.Controls.Add(this.chkImportujTypyFormularov);
            this.panel2.Controls.Add(this.btnImport);
            this.panel2.Controls.Add(this.btnExport);
            this.panel2.Name = "panel2";
            this.panel2.Dock = DockStyle.Fill;
            // 
            // chkImportujTypyFormularov
            // 
            this.chkImportujTypyFormularov.Name = "chkImportujTypyFormularov";
            this.chkImportujTypyFormularov.AutoSize = true;
            this.chkImportujTypyFormularov.Text = "Importovať aj typy formulárov";
            this.chkImportujTypyFormularov.Location = new Point(410, 6);
            // 
            // rbMerge
            // 
            this.rbMerge.Name = "rbMerge";
            this.rbMerge.AutoSize = true;
            this.rbMerge.Text = "Spojiť s existujúcimi";
            this.rbMerge.Location = new Point(240, 6);
            this.rbMerge.CheckedChanged += this.radioButton_CheckedChanged;
            // 
            // rbOverwrite
            // 
            this.rbOverwrite.Name = "rbOverwrite";
            this.rbOverwrite.AutoSize = true;
            this.rbOverwrite.Text = "Prepísať existujúce";
            this.rbOverwrite.Location = new Point(80, 6);
            this.rbOverwrite.CheckedChanged += this.radioButton_CheckedChanged;
            // 
            // btnExport
            // 
            this.btnExport.Name = "btnExport";
            this.btnExport.AutoSize = true;
            this.btnExport.Text = "&Exportovať";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Location = new Point(80, 45);
            this.btnExport.Click += this.btnExport_Click;
            // 
            // btnImport
            // 
            this.btnImport.Name = "btnImport";
            this.btnImport.AutoSize = true;
            this.btnImport.Text = "&Importovať";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Location = new Point(640, 3);
            this.btnImport.Enabled = false;
            this.btnImport.Click += this.btnImport_Click;
            // 
            // lblExport
            // 
            this.lblExport.Name = "lblExport";
            this.lblExport.AutoSize = true;
            this.lblExport.Anchor = AnchorStyles.Left;
            this.lblExport.Text = "Export:";
            this.lblExport.Location = new Point(6, 50);
            // 
            // lblImport
            // 
            this.lblImport.Name = "lblImport";
            this.lblImport.AutoSize = true;
            this.lblImport.Anchor = AnchorStyles.Left;
            this.lblImport.Text = "Import:";
            this.lblImport.Location = new Point(6, 8);
            // 
            // groupCiselnikyEdit
            // 
            this.groupCiselnikyEdit.Controls.Add(this.gridCiselnik);
            this.groupCiselnikyEdit.Controls.Add(this.panel1);
            this.groupCiselnikyEdit.Name = "groupCiselnikyEdit";
            this.groupCiselnikyEdit.Dock = DockStyle.Fill;
            this.groupCiselnikyEdit.Text = "Úprava číselníka";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblCiselnik);
            this.panel1.Controls.Add(this.cmbCiselnik);
            this.panel1.Controls.Add(this.btnCiselnikySave);
            this.panel1.Name = "panel1";
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 36;
            // 
            // btnCiselnikySave
            // 
            this.btnCiselnikySave.Name = "btnCiselnikySave";
            this.btnCiselnikySave.AutoSize = true;
            this.btnCiselnikySave.Text = "&Uložiť";
            this.btnCiselnikySave.UseVisualStyleBackColor = true;
            this.btnCiselnikySave.Location = new Point(350, 4);
            this.btnCiselnikySave.Click += this.btnCiselnikySave_Click;
            // 
            // gridCiselnik
            // 
            this.gridCiselnik.Name = "gridCiselnik";
            this.gridCiselnik.Dock = DockStyle.Fill;
            this.gridCiselnik.AutoGenerateColumns = false;
            this.gridCiselnik.Columns.AddRange(new DataGridViewColumn[] { this.valueDataGridViewTextBoxColumn, this.idDataGridViewTextBoxColumn, this.extCodeDataGridViewTextBoxColumn });
            this.gridCiselnik.CellValueChanged += this.gridCiselnik_CellValueChanged;
            this.gridCiselnik.UserDeletingRow += this.gridCiselnik_UserDeletingRow;
            this.gridCiselnik.UserDeletedRow += this.gridCiselnik_UserDeletedRow;
            // 
            // cmbCiselnik
            // 
            this.cmbCiselnik.Name = "cmbCiselnik";
            this.cmbCiselnik.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCiselnik.Location = new Point(80, 5);
            this.cmbCiselnik.Width = 260;
            this.cmbCiselnik.Items.AddRange(new object[] { "Druh pôvodného dokumentu", "Formát papiera" });
            this.cmbCiselnik.SelectedIndexChanged += this.cmbCiselnik_SelectedIndexChanged;
            // 
            // lblCiselnik
            // 
            this.lblCiselnik.Name = "lblCiselnik";
            this.lblCiselnik.AutoSize = true;
            this.lblCiselnik.Anchor = AnchorStyles.Left;
            this.lblCiselnik.Text = "Číselník:";
            this.lblCiselnik.Location = new Point(6, 9);
            // 
            // tabTypyFormularov
            // 
            this.tabTypyFormularov.Controls.Add(this.tableTypFormulara);
            this.tabTypyFormularov.Controls.Add(this.flowTypFormularaButtons);
            this.tabTypyFormularov.Name = "tabTypyFormularov";
            this.tabTypyFormularov.Text = "Typy formulárov";
            this.tabTypyFormularov.Padding = new Padding(6);
            this.tabTypyFormularov.UseVisualStyleBackColor = true;
            // 
            // tabKonfiguracia
            // 
            this.tabKonfiguracia.Controls.Add(this.tabControlConfig);
            this.tabKonfiguracia.Controls.Add(this.flowButtons);
            this.tabKonfiguracia.Name = "tabKonfiguracia";
            this.tabKonfiguracia.Text = "Konfigurácia";
            this.tabKonfiguracia.Padding = new Padding(6);
            this.tabKonfiguracia.UseVisualStyleBackColor = true;
            // 
            // tabAbout
            // 
            this.tabAbout.Controls.Add(this.tableAbout);
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.Text = "O aplikácii";
            this.tabAbout.Padding = new Padding(6);
            this.tabAbout.UseVisualStyleBackColor = true;
            // 
            // tableAbout
            // 
            this.tableAbout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableAbout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableAbout.RowStyles.Add(new RowStyle());
            this.tableAbout.RowStyles.Add(new RowStyle());
            this.tableAbout.RowStyles.Add(new RowStyle());
            this.tableAbout.RowStyles.Add(new RowStyle());
            this.tableAbout.RowStyles.Add(new RowStyle());
            this.tableAbout.RowStyles.Add(new RowStyle());
            this.tableAbout.RowStyles.Add(new RowStyle());
            this.tableAbout.RowStyles.Add(new RowStyle());
            this.tableAbout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableAbout.Controls.Add(this.lblAbout, 0, 0);
            this.tableAbout.SetColumnSpan(this.lblAbout, 2);
            this.tableAbout.Controls.Add(this.lblAboutNazov, 0, 1);
            this.tableAbout.Controls.Add(this.tbAboutNazov, 1, 1);
            this.tableAbout.Controls.Add(this.lblAboutVerzia, 0, 2);
            this.tableAbout.Controls.Add(this.tbAboutVerzia, 1, 2);
            this.tableAbout.Controls.Add(this.lblAboutAutor, 0, 3);
            this.tableAbout.Controls.Add(this.tbAboutAutor, 1, 3);
            this.tableAbout.Controls.Add(this.lblAboutCopyright, 0, 4);
            this.tableAbout.Controls.Add(this.tbAboutCopyright, 1, 4);
            this.tableAbout.Controls.Add(this.flowLayoutPanel1, 0, 5);
            this.tableAbout.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.tableAbout.Controls.Add(this.flowLayoutPanel2, 0, 6);
            this.tableAbout.SetColumnSpan(this.flowLayoutPanel2, 2);
            this.tableAbout.Name = "tableAbout";
            this.tableAbout.Dock = DockStyle.Fill;
            this.tableAbout.ColumnCount = 2;
            this.tableAbout.RowCount = 9;
            // 
            // lblAboutNazov
            // 
            this.lblAboutNazov.Name = "lblAboutNazov";
            this.lblAboutNazov.AutoSize = true;
            this.lblAboutNazov.Anchor = AnchorStyles.Left;
            this.lblAboutNazov.Text = "Názov:";
            // 
            // tbAboutNazov
            // 
            this.tbAboutNazov.Name = "tbAboutNazov";
            this.tbAboutNazov.Dock = DockStyle.Fill;
            this.tbAboutNazov.ReadOnly = true;
            // 
            // lblAboutVerzia
            // 
            this.lblAboutVerzia.Name = "lblAboutVerzia";
            this.lblAboutVerzia.AutoSize = true;
            this.lblAboutVerzia.Anchor = AnchorStyles.Left;
            this.lblAboutVerzia.Text = "Verzia:";
            // 
            // tbAboutVerzia
            // 
            this.tbAboutVerzia.Name = "tbAboutVerzia";
            this.tbAboutVerzia.Dock = DockStyle.Fill;
            this.tbAboutVerzia.ReadOnly = true;
            // 
            // tbAboutAutor
            // 
            this.tbAboutAutor.Name = "tbAboutAutor";
            this.tbAboutAutor.Dock = DockStyle.Fill;
            this.tbAboutAutor.ReadOnly = true;
            // 
            // lblAboutAutor
            // 
            this.lblAboutAutor.Name = "lblAboutAutor";
            this.lblAboutAutor.AutoSize = true;
            this.lblAboutAutor.Anchor = AnchorStyles.Left;
            this.lblAboutAutor.Text = "Vydavateľ:";
            // 
            // lblAboutCopyright
            // 
            this.lblAboutCopyright.Name = "lblAboutCopyright";
            this.lblAboutCopyright.AutoSize = true;
            this.lblAboutCopyright.Anchor = AnchorStyles.Left;
            this.lblAboutCopyright.Text = "Autorské práva:";
            // 
            // tbAboutCopyright
            // 
            this.tbAboutCopyright.Name = "tbAboutCopyright";
            this.tbAboutCopyright.Dock = DockStyle.Fill;
            this.tbAboutCopyright.ReadOnly = true;
            // 
            // lblAbout
            // 
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.AutoSize = true;
            this.lblAbout.Anchor = AnchorStyles.Left;
            this.lblAbout.Text = "D.Convert – zaručená konverzia dokumentov";
            this.lblAbout.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            this.lblAbout.Margin = new Padding(3, 6, 3, 12);
            this.lblAbout.DoubleClick += this.lblAbout_DoubleClick;
            // 
            // btnShowHelp
            // 
            this.btnShowHelp.Name = "btnShowHelp";
            this.btnShowHelp.AutoSize = true;
            this.btnShowHelp.Text = "&Pomocník";
            this.btnShowHelp.UseVisualStyleBackColor = true;
            this.btnShowHelp.Click += this.btnShowHelp_Click;
            // 
            // tabControlConfig
            // 
            this.tabControlConfig.Controls.Add(this.tabNastavenia);
            this.tabControlConfig.Controls.Add(this.tabPouzivatelia);
            this.tabControlConfig.Controls.Add(this.tabPodpisovanie);
            this.tabControlConfig.Name = "tabControlConfig";
            this.tabControlConfig.Dock = DockStyle.Fill;
            // 
            // tabNastavenia
            // 
            this.tabNastavenia.Controls.Add(this.tableNastavenia);
            this.tabNastavenia.Name = "tabNastavenia";
            this.tabNastavenia.Text = "Nastavenia";
            this.tabNastavenia.Padding = new Padding(6);
            this.tabNastavenia.UseVisualStyleBackColor = true;
            // 
            // tableNastavenia
            // 
            this.tableNastavenia.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableNastavenia.RowStyles.Add(new RowStyle());
            this.tableNastavenia.RowStyles.Add(new RowStyle());
            this.tableNastavenia.RowStyles.Add(new RowStyle());
            this.tableNastavenia.RowStyles.Add(new RowStyle());
            this.tableNastavenia.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableNastavenia.Controls.Add(this.groupOstatne, 0, 0);
            this.tableNastavenia.Controls.Add(this.groupCasovaPeciatkaProxy, 0, 1);
            this.tableNastavenia.Controls.Add(this.groupCertFilter, 0, 2);
            this.tableNastavenia.Name = "tableNastavenia";
            this.tableNastavenia.Dock = DockStyle.Fill;
            this.tableNastavenia.ColumnCount = 1;
            this.tableNastavenia.RowCount = 5;
            this.tableNastavenia.AutoScroll = true;
            // 
            // groupOstatne
            // 
            this.groupOstatne.Controls.Add(this.tableLayoutPanel4);
            this.groupOstatne.Name = "groupOstatne";
            this.groupOstatne.Dock = DockStyle.Fill;
            this.groupOstatne.AutoSize = true;
            this.groupOstatne.Text = "Všeobecné";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.lblPouzityProstriedok, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.tbPouzityProstriedok, 1, 0);
            this.tableLayoutPanel4.SetColumnSpan(this.tbPouzityProstriedok, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblAdresarPreVystup, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.tbAdresarPreVystup, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblAdresarPreVstup, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.tbAdresarPreVstup, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.lblAutUkladatSubor, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.chkAutUkladatSubor, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.btnAdresarPreVystup, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblAutNacitatVstupneSubory, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.chkAutNacitatVstupneSubory, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.btnAdresarPreVstup, 2, 4);
            this.tableLayoutPanel4.Controls.Add(this.lblAcceptInvalidSsl, 0, 5);
            this.tableLayoutPanel4.Controls.Add(this.chkAcceptInvalidSsl, 1, 5);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Dock = DockStyle.Top;
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.RowCount = 7;
            this.tableLayoutPanel4.AutoSize = true;
            // 
            // lblPouzityProstriedok
            // 
            this.lblPouzityProstriedok.Name = "lblPouzityProstriedok";
            this.lblPouzityProstriedok.AutoSize = true;
            this.lblPouzityProstriedok.Anchor = AnchorStyles.Left;
            this.lblPouzityProstriedok.Text = "Použitý prostriedok:";
            // 
            // tbPouzityProstriedok
            // 
            this.tbPouzityProstriedok.Name = "tbPouzityProstriedok";
            this.tbPouzityProstriedok.Dock = DockStyle.Fill;
            this.tbPouzityProstriedok.DataBindings.Add(new Binding("Text", this.bsNastavenia, "PouzityProstriedok", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // chkAutUkladatSubor
            // 
            this.chkAutUkladatSubor.Name = "chkAutUkladatSubor";
            this.chkAutUkladatSubor.AutoSize = true;
            this.chkAutUkladatSubor.Anchor = AnchorStyles.Left;
            this.chkAutUkladatSubor.DataBindings.Add(new Binding("Checked", this.bsNastavenia, "AutomatickyUkladatVystupnySubor", true, DataSourceUpdateMode.OnPropertyChanged));
            this.chkAutUkladatSubor.CheckedChanged += this.chkAutUkladatSubor_CheckedChanged;
            // 
            // lblAutUkladatSubor
            // 
            this.lblAutUkladatSubor.Name = "lblAutUkladatSubor";
            this.lblAutUkladatSubor.AutoSize = true;
            this.lblAutUkladatSubor.Anchor = AnchorStyles.Left;
            this.lblAutUkladatSubor.Text = "Automaticky ukladať výstupný súbor:";
            this.lblAutUkladatSubor.Click += this.lblAutUkladatSubor_Click;
            // 
            // btnAdresarPreVystup
            // 
            this.btnAdresarPreVystup.Name = "btnAdresarPreVystup";
            this.btnAdresarPreVystup.AutoSize = true;
            this.btnAdresarPreVystup.Text = "...";
            this.btnAdresarPreVystup.UseVisualStyleBackColor = true;
            this.btnAdresarPreVystup.Click += this.btnAdresarPreVystup_Click;
            // 
            // lblAdresarPreVystup
            // 
            this.lblAdresarPreVystup.Name = "lblAdresarPreVystup";
            this.lblAdresarPreVystup.AutoSize = true;
            this.lblAdresarPreVystup.Anchor = AnchorStyles.Left;
            this.lblAdresarPreVystup.Text = "Adresár pre výstupné súbory:";
            // 
            // tbAdresarPreVstup
            // 
            this.tbAdresarPreVstup.Name = "tbAdresarPreVstup";
            this.tbAdresarPreVstup.Dock = DockStyle.Fill;
            this.tbAdresarPreVstup.ReadOnly = true;
            this.tbAdresarPreVstup.DataBindings.Add(new Binding("Text", this.bsNastavenia, "AdresarPreVstupneSubory", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // btnAdresarPreVstup
            // 
            this.btnAdresarPreVstup.Name = "btnAdresarPreVstup";
            this.btnAdresarPreVstup.AutoSize = true;
            this.btnAdresarPreVstup.Text = "...";
            this.btnAdresarPreVstup.UseVisualStyleBackColor = true;
            this.btnAdresarPreVstup.Click += this.btnAdresarPreVstup_Click;
            // 
            // chkAutNacitatVstupneSubory
            // 
            this.chkAutNacitatVstupneSubory.Name = "chkAutNacitatVstupneSubory";
            this.chkAutNacitatVstupneSubory.AutoSize = true;
            this.chkAutNacitatVstupneSubory.Anchor = AnchorStyles.Left;
            this.chkAutNacitatVstupneSubory.DataBindings.Add(new Binding("Checked", this.bsNastavenia, "AutomatickyNacitavatVstupneSubory", true, DataSourceUpdateMode.OnPropertyChanged));
            this.chkAutNacitatVstupneSubory.CheckedChanged += this.chkAutNacitatVstupneSubory_CheckedChanged;
            // 
            // lblAdresarPreVstup
            // 
            this.lblAdresarPreVstup.Name = "lblAdresarPreVstup";
            this.lblAdresarPreVstup.AutoSize = true;
            this.lblAdresarPreVstup.Anchor = AnchorStyles.Left;
            this.lblAdresarPreVstup.Text = "Adresár pre vstupné súbory:";
            // 
            // lblAutNacitatVstupneSubory
            // 
            this.lblAutNacitatVstupneSubory.Name = "lblAutNacitatVstupneSubory";
            this.lblAutNacitatVstupneSubory.AutoSize = true;
            this.lblAutNacitatVstupneSubory.Anchor = AnchorStyles.Left;
            this.lblAutNacitatVstupneSubory.Text = "Automaticky načítavať vstupné súbory:";
            this.lblAutNacitatVstupneSubory.Click += this.lblAutNacitatVstupneSubory_Click;
            // 
            // tabPouzivatelia
            // 
            this.tabPouzivatelia.Controls.Add(this.tablePouzivatelia);
            this.tabPouzivatelia.Name = "tabPouzivatelia";
            this.tabPouzivatelia.Text = "Používatelia";
            this.tabPouzivatelia.Padding = new Padding(6);
            this.tabPouzivatelia.UseVisualStyleBackColor = true;
            // 
            // tablePouzivatelia
            // 
            this.tablePouzivatelia.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tablePouzivatelia.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tablePouzivatelia.RowStyles.Add(new RowStyle());
            this.tablePouzivatelia.Controls.Add(this.pnlUserGrid, 0, 0);
            this.tablePouzivatelia.Controls.Add(this.flowLayoutPanel3, 0, 1);
            this.tablePouzivatelia.Name = "tablePouzivatelia";
            this.tablePouzivatelia.Dock = DockStyle.Fill;
            this.tablePouzivatelia.ColumnCount = 1;
            this.tablePouzivatelia.RowCount = 2;
            // 
            // pnlUserGrid
            // 
            this.pnlUserGrid.Controls.Add(this.gridUsers);
            this.pnlUserGrid.Name = "pnlUserGrid";
            this.pnlUserGrid.Dock = DockStyle.Fill;
            // 
            // gridUsers
            // 
            this.gridUsers.Name = "gridUsers";
            this.gridUsers.Dock = DockStyle.Fill;
            // One row fits while the tab is hidden: Mono fails to scroll a grid that shows no row to a middle one.
            this.gridUsers.MinimumSize = new Size(0, 50);
            this.gridUsers.AutoGenerateColumns = false;
            this.gridUsers.AllowUserToAddRows = false;
            this.gridUsers.AllowUserToDeleteRows = false;
            this.gridUsers.ReadOnly = true;
            this.gridUsers.MultiSelect = false;
            this.gridUsers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridUsers.RowHeadersVisible = false;
            this.gridUsers.DataSource = this.bsPouzivatel;
            this.gridUsers.Columns.AddRange(new DataGridViewColumn[] { this.idColumn, this.fyzickaOsobaMenoColumn, this.fyzickaOsobaPriezviskoColumn, this.fyzickaOsobaFunkciaColumn, this.opravnenaOsobaNazovColumn, this.opravnenaOsobaIcoColumn, this.signCertColumn, this.signCertNameColumn, this.signCertIssuerColumn, this.signCertSerialColumn, this.signCertLocationColumn, this.signaturePolicyIdColumn, this.digestAlgUriColumn, this.tsSslCertColumn, this.tsSslCertNameColumn, this.tsSslCertIssuerColumn, this.tsSslCertSerialColumn, this.tsSslCertLocationColumn, this.verifyCertColumn, this.verifyCertNameColumn, this.verifyCertIssuerColumn, this.verifyCertSerialColumn, this.verifyCertLocationColumn });
            this.gridUsers.DataBindingComplete += this.gridUsers_DataBindingComplete;
            this.gridUsers.SelectionChanged += this.gridUsers_SelectionChanged;
            this.gridUsers.CellDoubleClick += this.gridUsers_CellDoubleClick;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.btnUsersDel);
            this.flowLayoutPanel3.Controls.Add(this.btnUserChange);
            this.flowLayoutPanel3.Controls.Add(this.btnUsersAdd);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Dock = DockStyle.Fill;
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.FlowDirection = FlowDirection.RightToLeft;
            // 
            // btnUsersDel
            // 
            this.btnUsersDel.Name = "btnUsersDel";
            this.btnUsersDel.AutoSize = true;
            this.btnUsersDel.Text = "&Odstrániť";
            this.btnUsersDel.UseVisualStyleBackColor = true;
            this.btnUsersDel.Click += this.btnUsersDel_Click;
            // 
            // btnUserChange
            // 
            this.btnUserChange.Name = "btnUserChange";
            this.btnUserChange.AutoSize = true;
            this.btnUserChange.Text = "Z&meniť";
            this.btnUserChange.UseVisualStyleBackColor = true;
            this.btnUserChange.Click += this.btnUserChange_Click;
            // 
            // btnUsersAdd
            // 
            this.btnUsersAdd.Name = "btnUsersAdd";
            this.btnUsersAdd.AutoSize = true;
            this.btnUsersAdd.Text = "&Pridať";
            this.btnUsersAdd.UseVisualStyleBackColor = true;
            this.btnUsersAdd.Click += this.btnUsersAdd_Click;
            // 
            // tabPodpisovanie
            // 
            this.tabPodpisovanie.Controls.Add(this.tablePodpisovanie);
            this.tabPodpisovanie.Name = "tabPodpisovanie";
            this.tabPodpisovanie.Text = "Podpisovanie";
            this.tabPodpisovanie.Padding = new Padding(6);
            this.tabPodpisovanie.UseVisualStyleBackColor = true;
            // 
            // tablePodpisovanie
            // 
            this.tablePodpisovanie.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tablePodpisovanie.RowStyles.Add(new RowStyle());
            this.tablePodpisovanie.RowStyles.Add(new RowStyle());
            this.tablePodpisovanie.RowStyles.Add(new RowStyle());
            this.tablePodpisovanie.RowStyles.Add(new RowStyle());
            this.tablePodpisovanie.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tablePodpisovanie.Controls.Add(this.groupFormatPodpisu, 0, 0);
            this.tablePodpisovanie.Controls.Add(this.groupPodpisovaniePdfPlugin, 0, 1);
            this.tablePodpisovanie.Controls.Add(this.groupPodpisovanieXmlPlugin, 0, 2);
            this.tablePodpisovanie.Name = "tablePodpisovanie";
            this.tablePodpisovanie.Dock = DockStyle.Fill;
            this.tablePodpisovanie.ColumnCount = 1;
            this.tablePodpisovanie.RowCount = 5;
            // 
            // groupPodpisovaniePdfPlugin
            // 
            this.groupPodpisovaniePdfPlugin.Controls.Add(this.tablePodpisovaniePdfPlugin);
            this.groupPodpisovaniePdfPlugin.Name = "groupPodpisovaniePdfPlugin";
            this.groupPodpisovaniePdfPlugin.Dock = DockStyle.Fill;
            this.groupPodpisovaniePdfPlugin.AutoSize = true;
            this.groupPodpisovaniePdfPlugin.Text = "Podpisovanie PDF";
            // 
            // tablePodpisovaniePdfPlugin
            // 
            this.tablePodpisovaniePdfPlugin.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePodpisovaniePdfPlugin.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tablePodpisovaniePdfPlugin.RowStyles.Add(new RowStyle());
            this.tablePodpisovaniePdfPlugin.RowStyles.Add(new RowStyle());
            this.tablePodpisovaniePdfPlugin.RowStyles.Add(new RowStyle());
            this.tablePodpisovaniePdfPlugin.RowStyles.Add(new RowStyle());
            this.tablePodpisovaniePdfPlugin.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tablePodpisovaniePdfPlugin.Controls.Add(this.lblPodpisovaniePdfObjectDescription, 0, 0);
            this.tablePodpisovaniePdfPlugin.Controls.Add(this.tbPodpisovaniePdfObjectDescription, 1, 0);
            this.tablePodpisovaniePdfPlugin.Controls.Add(this.lblPodpisovanieReqLevel, 0, 1);
            this.tablePodpisovaniePdfPlugin.Controls.Add(this.cmbPodpisovanieReqLevel, 1, 1);
            this.tablePodpisovaniePdfPlugin.Controls.Add(this.lblPodpisovanieObjectFormatIdentifier, 0, 2);
            this.tablePodpisovaniePdfPlugin.Controls.Add(this.tbPodpisovanieObjectFormatIdentifier, 1, 2);
            this.tablePodpisovaniePdfPlugin.Controls.Add(this.lblPodpisovanieConvert, 0, 3);
            this.tablePodpisovaniePdfPlugin.Controls.Add(this.chkPodpisovanieConvert, 1, 3);
            this.tablePodpisovaniePdfPlugin.Name = "tablePodpisovaniePdfPlugin";
            this.tablePodpisovaniePdfPlugin.Dock = DockStyle.Top;
            this.tablePodpisovaniePdfPlugin.ColumnCount = 2;
            this.tablePodpisovaniePdfPlugin.RowCount = 5;
            this.tablePodpisovaniePdfPlugin.AutoSize = true;
            // 
            // lblPodpisovaniePdfObjectDescription
            // 
            this.lblPodpisovaniePdfObjectDescription.Name = "lblPodpisovaniePdfObjectDescription";
            this.lblPodpisovaniePdfObjectDescription.AutoSize = true;
            this.lblPodpisovaniePdfObjectDescription.Anchor = AnchorStyles.Left;
            this.lblPodpisovaniePdfObjectDescription.Text = "Popis objektu:";
            // 
            // tbPodpisovaniePdfObjectDescription
            // 
            this.tbPodpisovaniePdfObjectDescription.Name = "tbPodpisovaniePdfObjectDescription";
            this.tbPodpisovaniePdfObjectDescription.Dock = DockStyle.Fill;
            this.tbPodpisovaniePdfObjectDescription.DataBindings.Add(new Binding("Text", this.bsPodpisovanie, "PdfObjectDescription", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // lblPodpisovanieReqLevel
            // 
            this.lblPodpisovanieReqLevel.Name = "lblPodpisovanieReqLevel";
            this.lblPodpisovanieReqLevel.AutoSize = true;
            this.lblPodpisovanieReqLevel.Anchor = AnchorStyles.Left;
            this.lblPodpisovanieReqLevel.Text = "Úroveň:";
            // 
            // lblPodpisovanieObjectFormatIdentifier
            // 
            this.lblPodpisovanieObjectFormatIdentifier.Name = "lblPodpisovanieObjectFormatIdentifier";
            this.lblPodpisovanieObjectFormatIdentifier.AutoSize = true;
            this.lblPodpisovanieObjectFormatIdentifier.Anchor = AnchorStyles.Left;
            this.lblPodpisovanieObjectFormatIdentifier.Text = "Identifikátor formátu:";
            // 
            // tbPodpisovanieObjectFormatIdentifier
            // 
            this.tbPodpisovanieObjectFormatIdentifier.Name = "tbPodpisovanieObjectFormatIdentifier";
            this.tbPodpisovanieObjectFormatIdentifier.Dock = DockStyle.Fill;
            this.tbPodpisovanieObjectFormatIdentifier.DataBindings.Add(new Binding("Text", this.bsPodpisovanie, "PdfObjectFormatIdentifier", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // cmbPodpisovanieReqLevel
            // 
            this.cmbPodpisovanieReqLevel.Name = "cmbPodpisovanieReqLevel";
            this.cmbPodpisovanieReqLevel.Dock = DockStyle.Fill;
            this.cmbPodpisovanieReqLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPodpisovanieReqLevel.DataSource = this.bsPdfPluginReqLevel;
            this.cmbPodpisovanieReqLevel.DisplayMember = "Value";
            this.cmbPodpisovanieReqLevel.ValueMember = "Id";
            this.cmbPodpisovanieReqLevel.DataBindings.Add(new Binding("SelectedValue", this.bsPodpisovanie, "PdfReqLevel", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // lblPodpisovanieConvert
            // 
            this.lblPodpisovanieConvert.Name = "lblPodpisovanieConvert";
            this.lblPodpisovanieConvert.AutoSize = true;
            this.lblPodpisovanieConvert.Anchor = AnchorStyles.Left;
            this.lblPodpisovanieConvert.Text = "Konvertovať:";
            // 
            // chkPodpisovanieConvert
            // 
            this.chkPodpisovanieConvert.Name = "chkPodpisovanieConvert";
            this.chkPodpisovanieConvert.AutoSize = true;
            this.chkPodpisovanieConvert.Anchor = AnchorStyles.Left;
            this.chkPodpisovanieConvert.DataBindings.Add(new Binding("Checked", this.bsPodpisovanie, "PdfConvert", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // groupPodpisovanieXmlPlugin
            // 
            this.groupPodpisovanieXmlPlugin.Controls.Add(this.tablePodpisovanieXmlPlugin);
            this.groupPodpisovanieXmlPlugin.Name = "groupPodpisovanieXmlPlugin";
            this.groupPodpisovanieXmlPlugin.Dock = DockStyle.Fill;
            this.groupPodpisovanieXmlPlugin.AutoSize = true;
            this.groupPodpisovanieXmlPlugin.Text = "Podpisovanie záznamu o konverzii (XML)";
            // 
            // tablePodpisovanieXmlPlugin
            // 
            this.tablePodpisovanieXmlPlugin.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePodpisovanieXmlPlugin.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tablePodpisovanieXmlPlugin.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePodpisovanieXmlPlugin.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePodpisovanieXmlPlugin.RowStyles.Add(new RowStyle());
            this.tablePodpisovanieXmlPlugin.RowStyles.Add(new RowStyle());
            this.tablePodpisovanieXmlPlugin.RowStyles.Add(new RowStyle());
            this.tablePodpisovanieXmlPlugin.RowStyles.Add(new RowStyle());
            this.tablePodpisovanieXmlPlugin.RowStyles.Add(new RowStyle());
            this.tablePodpisovanieXmlPlugin.RowStyles.Add(new RowStyle());
            this.tablePodpisovanieXmlPlugin.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.lblPodpisovanieXmlObjecDescription, 0, 0);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.tbPodpisovanieXmlObjecDescription, 1, 0);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.lblPodpisovanieXsltData, 0, 1);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.tbPodpisovanieXsltData, 1, 1);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.lblPodpisovanieXsltUri, 0, 2);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.tbPodpisovanieXsltUri, 1, 2);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.lblPodpisovanieXsdData, 0, 3);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.tbPodpisovanieXsdData, 1, 3);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.lblPodpisovanieXsdNsUri, 0, 4);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.tbPodpisovanieXsdNsUri, 1, 4);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.lblPodpisovanieXsdUri, 0, 5);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.tbPodpisovanieXsdUri, 1, 5);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.btnPodpisovanieXsltView, 2, 1);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.btnPodpisovanieXsltChange, 3, 1);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.btnPodpisovanieXsdView, 2, 3);
            this.tablePodpisovanieXmlPlugin.Controls.Add(this.btnPodpisovanieXsdChange, 3, 3);
            this.tablePodpisovanieXmlPlugin.Name = "tablePodpisovanieXmlPlugin";
            this.tablePodpisovanieXmlPlugin.Dock = DockStyle.Top;
            this.tablePodpisovanieXmlPlugin.ColumnCount = 4;
            this.tablePodpisovanieXmlPlugin.RowCount = 7;
            this.tablePodpisovanieXmlPlugin.AutoSize = true;
            // 
            // lblPodpisovanieXmlObjecDescription
            // 
            this.lblPodpisovanieXmlObjecDescription.Name = "lblPodpisovanieXmlObjecDescription";
            this.lblPodpisovanieXmlObjecDescription.AutoSize = true;
            this.lblPodpisovanieXmlObjecDescription.Anchor = AnchorStyles.Left;
            this.lblPodpisovanieXmlObjecDescription.Text = "Popis objektu:";
            // 
            // lblPodpisovanieXsltData
            // 
            this.lblPodpisovanieXsltData.Name = "lblPodpisovanieXsltData";
            this.lblPodpisovanieXsltData.AutoSize = true;
            this.lblPodpisovanieXsltData.Anchor = AnchorStyles.Left;
            this.lblPodpisovanieXsltData.Text = "Súbor XSLT:";
            // 
            // tbPodpisovanieXsltData
            // 
            this.tbPodpisovanieXsltData.Name = "tbPodpisovanieXsltData";
            this.tbPodpisovanieXsltData.Dock = DockStyle.Fill;
            this.tbPodpisovanieXsltData.ReadOnly = true;
            this.tbPodpisovanieXsltData.DataBindings.Add(new Binding("Text", this.bsZaznamOKonverzii, "XsltData", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // btnPodpisovanieXsltView
            // 
            this.btnPodpisovanieXsltView.Name = "btnPodpisovanieXsltView";
            this.btnPodpisovanieXsltView.AutoSize = true;
            this.btnPodpisovanieXsltView.Text = "Zobraziť";
            this.btnPodpisovanieXsltView.UseVisualStyleBackColor = true;
            this.btnPodpisovanieXsltView.Click += this.btnPodpisovanieXsltView_Click;
            // 
            // btnPodpisovanieXsltChange
            // 
            this.btnPodpisovanieXsltChange.Name = "btnPodpisovanieXsltChange";
            this.btnPodpisovanieXsltChange.AutoSize = true;
            this.btnPodpisovanieXsltChange.Text = "Zmeniť";
            this.btnPodpisovanieXsltChange.UseVisualStyleBackColor = true;
            this.btnPodpisovanieXsltChange.Click += this.btnPodpisovanieXsltChange_Click;
            // 
            // lblPodpisovanieXsltUri
            // 
            this.lblPodpisovanieXsltUri.Name = "lblPodpisovanieXsltUri";
            this.lblPodpisovanieXsltUri.AutoSize = true;
            this.lblPodpisovanieXsltUri.Anchor = AnchorStyles.Left;
            this.lblPodpisovanieXsltUri.Text = "URI XSLT:";
            // 
            // tbPodpisovanieXsltUri
            // 
            this.tbPodpisovanieXsltUri.Name = "tbPodpisovanieXsltUri";
            this.tbPodpisovanieXsltUri.Dock = DockStyle.Fill;
            this.tbPodpisovanieXsltUri.DataBindings.Add(new Binding("Text", this.bsZaznamOKonverzii, "XsltUri", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // lblPodpisovanieXsdData
            // 
            this.lblPodpisovanieXsdData.Name = "lblPodpisovanieXsdData";
            this.lblPodpisovanieXsdData.AutoSize = true;
            this.lblPodpisovanieXsdData.Anchor = AnchorStyles.Left;
            this.lblPodpisovanieXsdData.Text = "Súbor XSD:";
            // 
            // tbPodpisovanieXsdData
            // 
            this.tbPodpisovanieXsdData.Name = "tbPodpisovanieXsdData";
            this.tbPodpisovanieXsdData.Dock = DockStyle.Fill;
            this.tbPodpisovanieXsdData.ReadOnly = true;
            this.tbPodpisovanieXsdData.DataBindings.Add(new Binding("Text", this.bsZaznamOKonverzii, "XsdData", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // btnPodpisovanieXsdView
            // 
            this.btnPodpisovanieXsdView.Name = "btnPodpisovanieXsdView";
            this.btnPodpisovanieXsdView.AutoSize = true;
            this.btnPodpisovanieXsdView.Text = "Zobraziť";
            this.btnPodpisovanieXsdView.UseVisualStyleBackColor = true;
            this.btnPodpisovanieXsdView.Click += this.btnPodpisovanieXsdView_Click;
            // 
            // btnPodpisovanieXsdChange
            // 
            this.btnPodpisovanieXsdChange.Name = "btnPodpisovanieXsdChange";
            this.btnPodpisovanieXsdChange.AutoSize = true;
            this.btnPodpisovanieXsdChange.Text = "Zmeniť";
            this.btnPodpisovanieXsdChange.UseVisualStyleBackColor = true;
            this.btnPodpisovanieXsdChange.Click += this.btnPodpisovanieXsdChange_Click;
            // 
            // lblPodpisovanieXsdNsUri
            // 
            this.lblPodpisovanieXsdNsUri.Name = "lblPodpisovanieXsdNsUri";
            this.lblPodpisovanieXsdNsUri.AutoSize = true;
            this.lblPodpisovanieXsdNsUri.Anchor = AnchorStyles.Left;
            this.lblPodpisovanieXsdNsUri.Text = "Menný priestor XSD:";
            // 
            // tbPodpisovanieXsdNsUri
            // 
            this.tbPodpisovanieXsdNsUri.Name = "tbPodpisovanieXsdNsUri";
            this.tbPodpisovanieXsdNsUri.Dock = DockStyle.Fill;
            this.tbPodpisovanieXsdNsUri.DataBindings.Add(new Binding("Text", this.bsZaznamOKonverzii, "XsdNsUri", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // lblPodpisovanieXsdUri
            // 
            this.lblPodpisovanieXsdUri.Name = "lblPodpisovanieXsdUri";
            this.lblPodpisovanieXsdUri.AutoSize = true;
            this.lblPodpisovanieXsdUri.Anchor = AnchorStyles.Left;
            this.lblPodpisovanieXsdUri.Text = "URI XSD:";
            // 
            // tbPodpisovanieXsdUri
            // 
            this.tbPodpisovanieXsdUri.Name = "tbPodpisovanieXsdUri";
            this.tbPodpisovanieXsdUri.Dock = DockStyle.Fill;
            this.tbPodpisovanieXsdUri.DataBindings.Add(new Binding("Text", this.bsZaznamOKonverzii, "XsdUri", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // tbPodpisovanieXmlObjecDescription
            // 
            this.tbPodpisovanieXmlObjecDescription.Name = "tbPodpisovanieXmlObjecDescription";
            this.tbPodpisovanieXmlObjecDescription.Dock = DockStyle.Fill;
            this.tbPodpisovanieXmlObjecDescription.DataBindings.Add(new Binding("Text", this.bsZaznamOKonverzii, "XmlObjectDescription", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // bsNastavenia
            // 
            this.bsNastavenia.DataMember = "Nastavenia";
            this.bsNastavenia.DataSource = this.konfiguracia;
            // 
            // bsPodpisovanie
            // 
            this.bsPodpisovanie.DataMember = "Podpisovanie";
            this.bsPodpisovanie.DataSource = this.konfiguracia;
            // 
            // bsZaznamOKonverzii
            // 
            this.bsZaznamOKonverzii.DataMember = "ZaznamOKonverzii";
            this.bsZaznamOKonverzii.DataSource = this.konfiguracia;
            // 
            // bsPdfPluginReqLevel
            // 
            this.bsPdfPluginReqLevel.DataMember = "PdfPluginReqLevel";
            this.bsPdfPluginReqLevel.DataSource = this.konfiguracia;
            // 
            // bsPouzivatel
            // 
            this.bsPouzivatel.DataMember = "User";
            this.bsPouzivatel.DataSource = this.pouzivatel;
            // 
            // flowButtons
            // 
            this.flowButtons.Controls.Add(this.btnKonfiguraciaSave);
            this.flowButtons.Controls.Add(this.btnKonfiguraciaExport);
            this.flowButtons.Controls.Add(this.btnKonfiguraciaImport);
            this.flowButtons.Name = "flowButtons";
            this.flowButtons.Dock = DockStyle.Bottom;
            this.flowButtons.AutoSize = true;
            this.flowButtons.FlowDirection = FlowDirection.RightToLeft;
            // 
            // btnKonfiguraciaSave
            // 
            this.btnKonfiguraciaSave.Name = "btnKonfiguraciaSave";
            this.btnKonfiguraciaSave.AutoSize = true;
            this.btnKonfiguraciaSave.Text = "&Uložiť";
            this.btnKonfiguraciaSave.UseVisualStyleBackColor = true;
            this.btnKonfiguraciaSave.Click += this.btnKonfiguraciaSave_Click;
            // 
            // btnKonfiguraciaExport
            // 
            this.btnKonfiguraciaExport.Name = "btnKonfiguraciaExport";
            this.btnKonfiguraciaExport.AutoSize = true;
            this.btnKonfiguraciaExport.Text = "&Exportovať";
            this.btnKonfiguraciaExport.UseVisualStyleBackColor = true;
            this.btnKonfiguraciaExport.Click += this.btnKonfiguraciaExport_Click;
            // 
            // btnKonfiguraciaImport
            // 
            this.btnKonfiguraciaImport.Name = "btnKonfiguraciaImport";
            this.btnKonfiguraciaImport.AutoSize = true;
            this.btnKonfiguraciaImport.Text = "&Importovať";
            this.btnKonfiguraciaImport.UseVisualStyleBackColor = true;
            this.btnKonfiguraciaImport.Click += this.btnKonfiguraciaImport_Click;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.tableSearch);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Dock = DockStyle.Top;
            this.pnlSearch.AutoSize = true;
            // 
            // tableSearch
            // 
            this.tableSearch.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableSearch.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableSearch.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableSearch.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableSearch.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableSearch.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableSearch.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableSearch.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableSearch.RowStyles.Add(new RowStyle());
            this.tableSearch.RowStyles.Add(new RowStyle());
            this.tableSearch.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableSearch.Controls.Add(this.lblSearchDateFrom, 0, 0);
            this.tableSearch.Controls.Add(this.dateFrom, 1, 0);
            this.tableSearch.Controls.Add(this.lblSearchDateTo, 2, 0);
            this.tableSearch.Controls.Add(this.dateTo, 3, 0);
            this.tableSearch.Controls.Add(this.lblSearchEvidencneCislo, 4, 0);
            this.tableSearch.Controls.Add(this.tbSearchEvidencneCislo, 5, 0);
            this.tableSearch.Controls.Add(this.lblSearchDruhDokumentu, 6, 0);
            this.tableSearch.Controls.Add(this.cmbSearchDruhDokumentu, 7, 0);
            this.tableSearch.Controls.Add(this.lblSearchMeno, 0, 1);
            this.tableSearch.Controls.Add(this.tbSearchMeno, 1, 1);
            this.tableSearch.Controls.Add(this.lblSearchPriezvisko, 2, 1);
            this.tableSearch.Controls.Add(this.tbSearchPriezvisko, 3, 1);
            this.tableSearch.Controls.Add(this.lblSearchPodpisal, 4, 1);
            this.tableSearch.Controls.Add(this.tbSearchPodpisal, 5, 1);
            this.tableSearch.Controls.Add(this.btnSearch, 7, 1);
            this.tableSearch.Name = "tableSearch";
            this.tableSearch.Dock = DockStyle.Fill;
            this.tableSearch.ColumnCount = 8;
            this.tableSearch.RowCount = 3;
            this.tableSearch.AutoSize = true;
            // 
            // lblSearchDateFrom
            // 
            this.lblSearchDateFrom.Name = "lblSearchDateFrom";
            this.lblSearchDateFrom.AutoSize = true;
            this.lblSearchDateFrom.Anchor = AnchorStyles.Left;
            this.lblSearchDateFrom.Text = "Dátum od:";
            // 
            // dateFrom
            // 
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Format = DateTimePickerFormat.Short;
            this.dateFrom.ShowCheckBox = true;
            this.dateFrom.Checked = false;
            this.dateFrom.Width = 130;
            this.dateFrom.ValueChanged += this.dateFrom_ValueChanged;
            // 
            // lblSearchDateTo
            // 
            this.lblSearchDateTo.Name = "lblSearchDateTo";
            this.lblSearchDateTo.AutoSize = true;
            this.lblSearchDateTo.Anchor = AnchorStyles.Left;
            this.lblSearchDateTo.Text = "Dátum do:";
            // 
            // dateTo
            // 
            this.dateTo.Name = "dateTo";
            this.dateTo.Format = DateTimePickerFormat.Short;
            this.dateTo.ShowCheckBox = true;
            this.dateTo.Checked = false;
            this.dateTo.Width = 130;
            this.dateTo.ValueChanged += this.dateTo_ValueChanged;
            // 
            // lblSearchEvidencneCislo
            // 
            this.lblSearchEvidencneCislo.Name = "lblSearchEvidencneCislo";
            this.lblSearchEvidencneCislo.AutoSize = true;
            this.lblSearchEvidencneCislo.Anchor = AnchorStyles.Left;
            this.lblSearchEvidencneCislo.Text = "Evidenčné číslo:";
            // 
            // tbSearchEvidencneCislo
            // 
            this.tbSearchEvidencneCislo.Name = "tbSearchEvidencneCislo";
            this.tbSearchEvidencneCislo.Width = 160;
            // 
            // lblSearchDruhDokumentu
            // 
            this.lblSearchDruhDokumentu.Name = "lblSearchDruhDokumentu";
            this.lblSearchDruhDokumentu.AutoSize = true;
            this.lblSearchDruhDokumentu.Anchor = AnchorStyles.Left;
            this.lblSearchDruhDokumentu.Text = "Druh dokumentu:";
            // 
            // cmbSearchDruhDokumentu
            // 
            this.cmbSearchDruhDokumentu.Name = "cmbSearchDruhDokumentu";
            this.cmbSearchDruhDokumentu.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSearchDruhDokumentu.Width = 220;
            // 
            // lblSearchMeno
            // 
            this.lblSearchMeno.Name = "lblSearchMeno";
            this.lblSearchMeno.AutoSize = true;
            this.lblSearchMeno.Anchor = AnchorStyles.Left;
            this.lblSearchMeno.Text = "Meno:";
            // 
            // tbSearchMeno
            // 
            this.tbSearchMeno.Name = "tbSearchMeno";
            this.tbSearchMeno.Width = 160;
            // 
            // lblSearchPriezvisko
            // 
            this.lblSearchPriezvisko.Name = "lblSearchPriezvisko";
            this.lblSearchPriezvisko.AutoSize = true;
            this.lblSearchPriezvisko.Anchor = AnchorStyles.Left;
            this.lblSearchPriezvisko.Text = "Priezvisko:";
            // 
            // tbSearchPriezvisko
            // 
            this.tbSearchPriezvisko.Name = "tbSearchPriezvisko";
            this.tbSearchPriezvisko.Width = 160;
            // 
            // lblSearchPodpisal
            // 
            this.lblSearchPodpisal.Name = "lblSearchPodpisal";
            this.lblSearchPodpisal.AutoSize = true;
            this.lblSearchPodpisal.Anchor = AnchorStyles.Left;
            this.lblSearchPodpisal.Text = "Podpísal:";
            // 
            // tbSearchPodpisal
            // 
            this.tbSearchPodpisal.Name = "tbSearchPodpisal";
            this.tbSearchPodpisal.Width = 160;
            // 
            // btnSearch
            // 
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.AutoSize = true;
            this.btnSearch.Text = "&Hľadať";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += this.btnSearch_Click;
            // 
            // flowZaznamyButtons
            // 
            this.flowZaznamyButtons.Controls.Add(this.btnZaznamyExportCsv);
            this.flowZaznamyButtons.Controls.Add(this.btnZaznamyExportDB);
            this.flowZaznamyButtons.Controls.Add(this.btnZaznamyImportDB);
            this.flowZaznamyButtons.Name = "flowZaznamyButtons";
            this.flowZaznamyButtons.Dock = DockStyle.Bottom;
            this.flowZaznamyButtons.AutoSize = true;
            // 
            // btnZaznamyExportCsv
            // 
            this.btnZaznamyExportCsv.Name = "btnZaznamyExportCsv";
            this.btnZaznamyExportCsv.AutoSize = true;
            this.btnZaznamyExportCsv.Text = "Export do &CSV";
            this.btnZaznamyExportCsv.UseVisualStyleBackColor = true;
            this.btnZaznamyExportCsv.Enabled = false;
            this.btnZaznamyExportCsv.Click += this.btnZaznamyExportCsv_Click;
            // 
            // btnZaznamyImportDB
            // 
            this.btnZaznamyImportDB.Name = "btnZaznamyImportDB";
            this.btnZaznamyImportDB.AutoSize = true;
            this.btnZaznamyImportDB.Text = "&Import databázy";
            this.btnZaznamyImportDB.UseVisualStyleBackColor = true;
            this.btnZaznamyImportDB.Click += this.btnZaznamyImportDB_Click;
            // 
            // btnZaznamyExportDB
            // 
            this.btnZaznamyExportDB.Name = "btnZaznamyExportDB";
            this.btnZaznamyExportDB.AutoSize = true;
            this.btnZaznamyExportDB.Text = "&Export databázy";
            this.btnZaznamyExportDB.UseVisualStyleBackColor = true;
            this.btnZaznamyExportDB.Click += this.btnZaznamyExportDB_Click;
            // 
            // gridZaznamy
            // 
            this.gridZaznamy.Name = "gridZaznamy";
            this.gridZaznamy.Dock = DockStyle.Fill;
            this.gridZaznamy.AutoGenerateColumns = false;
            this.gridZaznamy.AllowUserToAddRows = false;
            this.gridZaznamy.AllowUserToDeleteRows = false;
            this.gridZaznamy.ReadOnly = true;
            this.gridZaznamy.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridZaznamy.RowHeadersVisible = false;
            this.gridZaznamy.Columns.AddRange(new DataGridViewColumn[] { this.colSubor, this.colId, this.colEvidencneCislo, this.colDatumVykonaniaKonverzie, this.colTypKonverzie, this.colFormatPovodnehoDokumentu, this.colFormatNovovzniknutehoDokumentu, this.colFormatPapiera, this.colInyFormat, this.colDruhPovodnehoDokumentu, this.colNazovPovodnehoDokumentu, this.colPocetListov, this.colPocetStran, this.colFyzickaOsobaMeno, this.colFyzickaOsobaPriezvisko, this.colFyzickaOsobaFunkcia, this.colOpravnenaOsobaNazov, this.colOpravnenaOsobaIcoPravnickejOsoby, this.colPouzityProstriedok, this.colAutorizacneUdajePovodnehoDokumentu, this.colVysledokOvereniaPlatnostiAutorizacie, this.colBezpecnostnePrvkyDokumentu, this.colHashDokumentu, this.colFunkciaPreHash, this.colPodpisal });
            this.gridZaznamy.CellContentClick += this.gridZaznamy_CellContentClick;
            this.gridZaznamy.SelectionChanged += this.gridZaznamy_SelectionChanged;
            // 
            // bsZaznamyOkonverzii
            // 
            this.bsZaznamyOkonverzii.DataMember = "ZaznamOKonverzii";
            this.bsZaznamyOkonverzii.DataSource = this.konverzia;
            // 
            // flowTypFormularaButtons
            // 
            this.flowTypFormularaButtons.Controls.Add(this.btnTypFormNew);
            this.flowTypFormularaButtons.Controls.Add(this.btnTypFormChange);
            this.flowTypFormularaButtons.Controls.Add(this.btnTypFormDelete);
            this.flowTypFormularaButtons.Controls.Add(this.btnPredvolit);
            this.flowTypFormularaButtons.Controls.Add(this.btnTypFormularaSave);
            this.flowTypFormularaButtons.Controls.Add(this.btnTypFormularaCancel);
            this.flowTypFormularaButtons.Name = "flowTypFormularaButtons";
            this.flowTypFormularaButtons.Dock = DockStyle.Top;
            this.flowTypFormularaButtons.AutoSize = true;
            // 
            // btnTypFormDelete
            // 
            this.btnTypFormDelete.Name = "btnTypFormDelete";
            this.btnTypFormDelete.AutoSize = true;
            this.btnTypFormDelete.Text = "&Vymazať";
            this.btnTypFormDelete.UseVisualStyleBackColor = true;
            this.btnTypFormDelete.Click += this.btnTypFormDelete_Click;
            // 
            // btnTypFormChange
            // 
            this.btnTypFormChange.Name = "btnTypFormChange";
            this.btnTypFormChange.AutoSize = true;
            this.btnTypFormChange.Text = "Z&meniť";
            this.btnTypFormChange.UseVisualStyleBackColor = true;
            this.btnTypFormChange.Click += this.btnTypFormChange_Click;
            // 
            // btnTypFormNew
            // 
            this.btnTypFormNew.Name = "btnTypFormNew";
            this.btnTypFormNew.AutoSize = true;
            this.btnTypFormNew.Text = "&Nový";
            this.btnTypFormNew.UseVisualStyleBackColor = true;
            this.btnTypFormNew.Click += this.btnTypFormNew_Click;
            // 
            // btnPredvolit
            // 
            this.btnPredvolit.Name = "btnPredvolit";
            this.btnPredvolit.AutoSize = true;
            this.btnPredvolit.Text = "Nastaviť ako &predvolený";
            this.btnPredvolit.UseVisualStyleBackColor = true;
            this.btnPredvolit.Click += this.btnPredvolit_Click;
            // 
            // tableTypFormulara
            // 
            this.tableTypFormulara.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableTypFormulara.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableTypFormulara.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableTypFormulara.RowStyles.Add(new RowStyle());
            this.tableTypFormulara.RowStyles.Add(new RowStyle());
            this.tableTypFormulara.RowStyles.Add(new RowStyle());
            this.tableTypFormulara.RowStyles.Add(new RowStyle());
            this.tableTypFormulara.RowStyles.Add(new RowStyle());
            this.tableTypFormulara.RowStyles.Add(new RowStyle());
            this.tableTypFormulara.RowStyles.Add(new RowStyle());
            this.tableTypFormulara.RowStyles.Add(new RowStyle());
            this.tableTypFormulara.RowStyles.Add(new RowStyle());
            this.tableTypFormulara.RowStyles.Add(new RowStyle());
            this.tableTypFormulara.RowStyles.Add(new RowStyle(SizeType.Absolute, 170F));
            this.tableTypFormulara.RowStyles.Add(new RowStyle(SizeType.Absolute, 230F));
            this.tableTypFormulara.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableTypFormulara.Controls.Add(this.lblNazov, 0, 0);
            this.tableTypFormulara.Controls.Add(this.cmbNazov, 1, 0);
            this.tableTypFormulara.Controls.Add(this.lblTypKonverzie, 0, 1);
            this.tableTypFormulara.Controls.Add(this.cmbTypKonverzie, 1, 1);
            this.tableTypFormulara.Controls.Add(this.lblFormatPovodnehoDokumentu, 0, 2);
            this.tableTypFormulara.Controls.Add(this.cmbFormatPovodnehoDokumentu, 1, 2);
            this.tableTypFormulara.Controls.Add(this.lblFormatNovehoDokumentu, 0, 3);
            this.tableTypFormulara.Controls.Add(this.cmbFormatNovehoDokumentu, 1, 3);
            this.tableTypFormulara.Controls.Add(this.lblNazovPovodnehoDokumentu, 0, 4);
            this.tableTypFormulara.Controls.Add(this.tbNazovPovodnehoDokumentu, 1, 4);
            this.tableTypFormulara.Controls.Add(this.lblDruhPovodnehoDokumentu, 0, 5);
            this.tableTypFormulara.Controls.Add(this.cmbDruhPovodnehoDokumentu, 1, 5);
            this.tableTypFormulara.Controls.Add(this.lblPocetListov, 0, 6);
            this.tableTypFormulara.Controls.Add(this.tbPocetListov, 1, 6);
            this.tableTypFormulara.Controls.Add(this.lblPocetStran, 0, 7);
            this.tableTypFormulara.Controls.Add(this.tbPocetStran, 1, 7);
            this.tableTypFormulara.Controls.Add(this.lblTypFormAutUkladatSubor, 0, 8);
            this.tableTypFormulara.Controls.Add(this.chkTypFormAutUkladatSubor, 1, 8);
            this.tableTypFormulara.Controls.Add(this.lblTypFormAdresarPreVystup, 0, 9);
            this.tableTypFormulara.Controls.Add(this.tbTypFormAdresarPreVystup, 1, 9);
            this.tableTypFormulara.Controls.Add(this.btnTypFormAdresarPreVystup, 2, 9);
            this.tableTypFormulara.Controls.Add(this.ucFormatyPapiera, 0, 10);
            this.tableTypFormulara.SetColumnSpan(this.ucFormatyPapiera, 3);
            this.tableTypFormulara.Controls.Add(this.ucBezpecnostnePrvky, 0, 11);
            this.tableTypFormulara.SetColumnSpan(this.ucBezpecnostnePrvky, 3);
            this.tableTypFormulara.Name = "tableTypFormulara";
            this.tableTypFormulara.Dock = DockStyle.Fill;
            this.tableTypFormulara.ColumnCount = 3;
            this.tableTypFormulara.RowCount = 13;
            this.tableTypFormulara.AutoScroll = true;
            // 
            // lblNazov
            // 
            this.lblNazov.Name = "lblNazov";
            this.lblNazov.AutoSize = true;
            this.lblNazov.Anchor = AnchorStyles.Left;
            this.lblNazov.Text = "Názov:";
            // 
            // lblTypKonverzie
            // 
            this.lblTypKonverzie.Name = "lblTypKonverzie";
            this.lblTypKonverzie.AutoSize = true;
            this.lblTypKonverzie.Anchor = AnchorStyles.Left;
            this.lblTypKonverzie.Text = "Typ konverzie:";
            // 
            // cmbTypKonverzie
            // 
            this.cmbTypKonverzie.Name = "cmbTypKonverzie";
            this.cmbTypKonverzie.Dock = DockStyle.Fill;
            this.cmbTypKonverzie.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // cmbNazov
            // 
            this.cmbNazov.Name = "cmbNazov";
            this.cmbNazov.Dock = DockStyle.Fill;
            this.cmbNazov.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbNazov.SelectedIndexChanged += this.cmbNazov_SelectedIndexChanged;
            // 
            // lblTypFormAdresarPreVystup
            // 
            this.lblTypFormAdresarPreVystup.Name = "lblTypFormAdresarPreVystup";
            this.lblTypFormAdresarPreVystup.AutoSize = true;
            this.lblTypFormAdresarPreVystup.Anchor = AnchorStyles.Left;
            this.lblTypFormAdresarPreVystup.Text = "Adresár pre výstup:";
            // 
            // tbTypFormAdresarPreVystup
            // 
            this.tbTypFormAdresarPreVystup.Name = "tbTypFormAdresarPreVystup";
            this.tbTypFormAdresarPreVystup.Dock = DockStyle.Fill;
            this.tbTypFormAdresarPreVystup.ReadOnly = true;
            // 
            // lblTypFormAutUkladatSubor
            // 
            this.lblTypFormAutUkladatSubor.Name = "lblTypFormAutUkladatSubor";
            this.lblTypFormAutUkladatSubor.AutoSize = true;
            this.lblTypFormAutUkladatSubor.Anchor = AnchorStyles.Left;
            this.lblTypFormAutUkladatSubor.Text = "Automaticky ukladať výstup:";
            this.lblTypFormAutUkladatSubor.Click += this.lblTypFormAutUkladatSubor_Click;
            // 
            // chkTypFormAutUkladatSubor
            // 
            this.chkTypFormAutUkladatSubor.Name = "chkTypFormAutUkladatSubor";
            this.chkTypFormAutUkladatSubor.AutoSize = true;
            this.chkTypFormAutUkladatSubor.Anchor = AnchorStyles.Left;
            this.chkTypFormAutUkladatSubor.CheckedChanged += this.chkTypFormAutUkladatSubor_CheckedChanged;
            // 
            // lblFormatPovodnehoDokumentu
            // 
            this.lblFormatPovodnehoDokumentu.Name = "lblFormatPovodnehoDokumentu";
            this.lblFormatPovodnehoDokumentu.AutoSize = true;
            this.lblFormatPovodnehoDokumentu.Anchor = AnchorStyles.Left;
            this.lblFormatPovodnehoDokumentu.Text = "Formát pôvodného dokumentu:";
            // 
            // cmbFormatPovodnehoDokumentu
            // 
            this.cmbFormatPovodnehoDokumentu.Name = "cmbFormatPovodnehoDokumentu";
            this.cmbFormatPovodnehoDokumentu.Dock = DockStyle.Fill;
            this.cmbFormatPovodnehoDokumentu.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblNazovPovodnehoDokumentu
            // 
            this.lblNazovPovodnehoDokumentu.Name = "lblNazovPovodnehoDokumentu";
            this.lblNazovPovodnehoDokumentu.AutoSize = true;
            this.lblNazovPovodnehoDokumentu.Anchor = AnchorStyles.Left;
            this.lblNazovPovodnehoDokumentu.Text = "Názov pôvodného dokumentu:";
            // 
            // tbNazovPovodnehoDokumentu
            // 
            this.tbNazovPovodnehoDokumentu.Name = "tbNazovPovodnehoDokumentu";
            this.tbNazovPovodnehoDokumentu.Dock = DockStyle.Fill;
            // 
            // btnTypFormAdresarPreVystup
            // 
            this.btnTypFormAdresarPreVystup.Name = "btnTypFormAdresarPreVystup";
            this.btnTypFormAdresarPreVystup.AutoSize = true;
            this.btnTypFormAdresarPreVystup.Text = "...";
            this.btnTypFormAdresarPreVystup.UseVisualStyleBackColor = true;
            this.btnTypFormAdresarPreVystup.Click += this.btnTypFormAdresarPreVystup_Click;
            // 
            // btnTypFormularaCancel
            // 
            this.btnTypFormularaCancel.Name = "btnTypFormularaCancel";
            this.btnTypFormularaCancel.AutoSize = true;
            this.btnTypFormularaCancel.Text = "&Zrušiť";
            this.btnTypFormularaCancel.UseVisualStyleBackColor = true;
            this.btnTypFormularaCancel.Visible = false;
            this.btnTypFormularaCancel.Click += this.btnTypFormularaCancel_Click;
            // 
            // btnTypFormularaSave
            // 
            this.btnTypFormularaSave.Name = "btnTypFormularaSave";
            this.btnTypFormularaSave.AutoSize = true;
            this.btnTypFormularaSave.Text = "&Uložiť";
            this.btnTypFormularaSave.UseVisualStyleBackColor = true;
            this.btnTypFormularaSave.Visible = false;
            this.btnTypFormularaSave.Click += this.btnTypFormularaSave_Click;
            // 
            // lblDruhPovodnehoDokumentu
            // 
            this.lblDruhPovodnehoDokumentu.Name = "lblDruhPovodnehoDokumentu";
            this.lblDruhPovodnehoDokumentu.AutoSize = true;
            this.lblDruhPovodnehoDokumentu.Anchor = AnchorStyles.Left;
            this.lblDruhPovodnehoDokumentu.Text = "Druh pôvodného dokumentu:";
            // 
            // cmbDruhPovodnehoDokumentu
            // 
            this.cmbDruhPovodnehoDokumentu.Name = "cmbDruhPovodnehoDokumentu";
            this.cmbDruhPovodnehoDokumentu.Dock = DockStyle.Fill;
            this.cmbDruhPovodnehoDokumentu.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // cmbFormatNovehoDokumentu
            // 
            this.cmbFormatNovehoDokumentu.Name = "cmbFormatNovehoDokumentu";
            this.cmbFormatNovehoDokumentu.Dock = DockStyle.Fill;
            this.cmbFormatNovehoDokumentu.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblFormatNovehoDokumentu
            // 
            this.lblFormatNovehoDokumentu.Name = "lblFormatNovehoDokumentu";
            this.lblFormatNovehoDokumentu.AutoSize = true;
            this.lblFormatNovehoDokumentu.Anchor = AnchorStyles.Left;
            this.lblFormatNovehoDokumentu.Text = "Formát nového dokumentu:";
            // 
            // bsDruhDokumentu
            // 
            this.bsDruhDokumentu.DataSource = this.konfiguracia;
            // 
            // groupCasovaPeciatkaProxy
            // 
            this.groupCasovaPeciatkaProxy.Controls.Add(this.tableProxy);
            this.groupCasovaPeciatkaProxy.Name = "groupCasovaPeciatkaProxy";
            this.groupCasovaPeciatkaProxy.Dock = DockStyle.Fill;
            this.groupCasovaPeciatkaProxy.AutoSize = true;
            this.groupCasovaPeciatkaProxy.Text = "Proxy server";
            // 
            // tableProxy
            // 
            this.tableProxy.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableProxy.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableProxy.RowStyles.Add(new RowStyle());
            this.tableProxy.RowStyles.Add(new RowStyle());
            this.tableProxy.RowStyles.Add(new RowStyle());
            this.tableProxy.RowStyles.Add(new RowStyle());
            this.tableProxy.RowStyles.Add(new RowStyle());
            this.tableProxy.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableProxy.Controls.Add(this.lblProxyUrl, 0, 0);
            this.tableProxy.Controls.Add(this.tbProxyUrl, 1, 0);
            this.tableProxy.Controls.Add(this.lblProxyPort, 0, 1);
            this.tableProxy.Controls.Add(this.tbProxyPort, 1, 1);
            this.tableProxy.Controls.Add(this.lblProxyMeno, 0, 2);
            this.tableProxy.Controls.Add(this.tbProxyMeno, 1, 2);
            this.tableProxy.Controls.Add(this.lblProxyHeslo, 0, 3);
            this.tableProxy.Controls.Add(this.tbProxyHeslo, 1, 3);
            this.tableProxy.Controls.Add(this.lblProxyDomena, 0, 4);
            this.tableProxy.Controls.Add(this.tbProxyDomena, 1, 4);
            this.tableProxy.Name = "tableProxy";
            this.tableProxy.Dock = DockStyle.Top;
            this.tableProxy.ColumnCount = 2;
            this.tableProxy.RowCount = 6;
            this.tableProxy.AutoSize = true;
            // 
            // lblProxyUrl
            // 
            this.lblProxyUrl.Name = "lblProxyUrl";
            this.lblProxyUrl.AutoSize = true;
            this.lblProxyUrl.Anchor = AnchorStyles.Left;
            this.lblProxyUrl.Text = "Adresa:";
            // 
            // tbProxyUrl
            // 
            this.tbProxyUrl.Name = "tbProxyUrl";
            this.tbProxyUrl.Dock = DockStyle.Fill;
            this.tbProxyUrl.DataBindings.Add(new Binding("Text", this.bsNastavenia, "WebProxyUri", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // lblProxyMeno
            // 
            this.lblProxyMeno.Name = "lblProxyMeno";
            this.lblProxyMeno.AutoSize = true;
            this.lblProxyMeno.Anchor = AnchorStyles.Left;
            this.lblProxyMeno.Text = "Meno:";
            // 
            // tbProxyMeno
            // 
            this.tbProxyMeno.Name = "tbProxyMeno";
            this.tbProxyMeno.Dock = DockStyle.Fill;
            this.tbProxyMeno.DataBindings.Add(new Binding("Text", this.bsNastavenia, "WebProxyUser", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // lblProxyHeslo
            // 
            this.lblProxyHeslo.Name = "lblProxyHeslo";
            this.lblProxyHeslo.AutoSize = true;
            this.lblProxyHeslo.Anchor = AnchorStyles.Left;
            this.lblProxyHeslo.Text = "Heslo:";
            // 
            // tbProxyHeslo
            // 
            this.tbProxyHeslo.Name = "tbProxyHeslo";
            this.tbProxyHeslo.Dock = DockStyle.Fill;
            this.tbProxyHeslo.UseSystemPasswordChar = true;
            this.tbProxyHeslo.DataBindings.Add(new Binding("Text", this.bsNastavenia, "WebProxyUserPassword", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // lblProxyDomena
            // 
            this.lblProxyDomena.Name = "lblProxyDomena";
            this.lblProxyDomena.AutoSize = true;
            this.lblProxyDomena.Anchor = AnchorStyles.Left;
            this.lblProxyDomena.Text = "Doména:";
            // 
            // tbProxyDomena
            // 
            this.tbProxyDomena.Name = "tbProxyDomena";
            this.tbProxyDomena.Dock = DockStyle.Fill;
            this.tbProxyDomena.DataBindings.Add(new Binding("Text", this.bsNastavenia, "WebProxyUserDomain", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // groupCertFilter
            // 
            this.groupCertFilter.Controls.Add(this.tableLayoutPanel1);
            this.groupCertFilter.Name = "groupCertFilter";
            this.groupCertFilter.Dock = DockStyle.Fill;
            this.groupCertFilter.AutoSize = true;
            this.groupCertFilter.Text = "Filter certifikátov";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblPodpisovanieFilter, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbPodpisovanieFilter, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnFilterView, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.AutoSize = true;
            // 
            // lblPodpisovanieFilter
            // 
            this.lblPodpisovanieFilter.Name = "lblPodpisovanieFilter";
            this.lblPodpisovanieFilter.AutoSize = true;
            this.lblPodpisovanieFilter.Anchor = AnchorStyles.Left;
            this.lblPodpisovanieFilter.Text = "Súbor s filtrom:";
            // 
            // tbPodpisovanieFilter
            // 
            this.tbPodpisovanieFilter.Name = "tbPodpisovanieFilter";
            this.tbPodpisovanieFilter.Dock = DockStyle.Fill;
            this.tbPodpisovanieFilter.ReadOnly = true;
            this.tbPodpisovanieFilter.DataBindings.Add(new Binding("Text", this.bsNastavenia, "CertificateFilter", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // btnFilterView
            // 
            this.btnFilterView.Name = "btnFilterView";
            this.btnFilterView.AutoSize = true;
            this.btnFilterView.Text = "&Zobraziť";
            this.btnFilterView.UseVisualStyleBackColor = true;
            this.btnFilterView.Click += this.btnFilterView_Click;
            // 
            // lblProxyPort
            // 
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.AutoSize = true;
            this.lblProxyPort.Anchor = AnchorStyles.Left;
            this.lblProxyPort.Text = "Port:";
            // 
            // tbProxyPort
            // 
            this.tbProxyPort.Name = "tbProxyPort";
            this.tbProxyPort.Dock = DockStyle.Fill;
            this.tbProxyPort.DataBindings.Add(new Binding("Text", this.bsNastavenia, "WebProxyPort", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // bsFormatPodpisu
            // 
            this.bsFormatPodpisu.DataMember = "FormatPodpisu";
            this.bsFormatPodpisu.DataSource = this.konfiguracia;
            // 
            // tbAdresarPreVystup
            // 
            this.tbAdresarPreVystup.Name = "tbAdresarPreVystup";
            this.tbAdresarPreVystup.Dock = DockStyle.Fill;
            this.tbAdresarPreVystup.ReadOnly = true;
            this.tbAdresarPreVystup.DataBindings.Add(new Binding("Text", this.bsNastavenia, "AdresarNaUkladanieVystupnychSuborov", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // tableWizardButtons
            // 
            this.tableWizardButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220F));
            this.tableWizardButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableWizardButtons.RowStyles.Add(new RowStyle());
            this.tableWizardButtons.RowStyles.Add(new RowStyle());
            this.tableWizardButtons.RowStyles.Add(new RowStyle());
            this.tableWizardButtons.RowStyles.Add(new RowStyle());
            this.tableWizardButtons.RowStyles.Add(new RowStyle());
            this.tableWizardButtons.RowStyles.Add(new RowStyle());
            this.tableWizardButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableWizardButtons.Controls.Add(this.lblCaption1, 0, 0);
            this.tableWizardButtons.SetColumnSpan(this.lblCaption1, 2);
            this.tableWizardButtons.Controls.Add(this.lblUserSelect, 0, 1);
            this.tableWizardButtons.Controls.Add(this.cmbUserSelect, 1, 1);
            this.tableWizardButtons.Controls.Add(this.lblUserNotice, 1, 2);
            this.tableWizardButtons.Controls.Add(this.btnL2EWizardStart, 1, 3);
            this.tableWizardButtons.Controls.Add(this.btnE2LWizardStart, 1, 4);
            this.tableWizardButtons.Controls.Add(this.lblLicenseNotice, 1, 5);
            this.tableWizardButtons.Name = "tableWizardButtons";
            this.tableWizardButtons.Dock = DockStyle.Fill;
            this.tableWizardButtons.ColumnCount = 2;
            this.tableWizardButtons.RowCount = 7;
            // 
            // valueDataGridViewTextBoxColumn
            // 
            this.valueDataGridViewTextBoxColumn.Name = "valueDataGridViewTextBoxColumn";
            this.valueDataGridViewTextBoxColumn.DataPropertyName = "Value";
            this.valueDataGridViewTextBoxColumn.HeaderText = "Hodnota";
            this.valueDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            this.idDataGridViewTextBoxColumn.HeaderText = "Id";
            this.idDataGridViewTextBoxColumn.Visible = false;
            // 
            // extCodeDataGridViewTextBoxColumn
            // 
            this.extCodeDataGridViewTextBoxColumn.Name = "extCodeDataGridViewTextBoxColumn";
            this.extCodeDataGridViewTextBoxColumn.DataPropertyName = "ExtCode";
            this.extCodeDataGridViewTextBoxColumn.HeaderText = "Kód";
            this.extCodeDataGridViewTextBoxColumn.Width = 200;
            // 
            // groupFormatPodpisu
            // 
            this.groupFormatPodpisu.Controls.Add(this.tablePodpisovanieFormatPodpisu);
            this.groupFormatPodpisu.Name = "groupFormatPodpisu";
            this.groupFormatPodpisu.Dock = DockStyle.Fill;
            this.groupFormatPodpisu.AutoSize = true;
            this.groupFormatPodpisu.Text = "Formát podpisu";
            // 
            // tablePodpisovanieFormatPodpisu
            // 
            this.tablePodpisovanieFormatPodpisu.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePodpisovanieFormatPodpisu.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tablePodpisovanieFormatPodpisu.RowStyles.Add(new RowStyle());
            this.tablePodpisovanieFormatPodpisu.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tablePodpisovanieFormatPodpisu.Controls.Add(this.lblPodpisovanieFormatPodpisu, 0, 0);
            this.tablePodpisovanieFormatPodpisu.Controls.Add(this.cmbPodpisovanieFormatPodpisu, 1, 0);
            this.tablePodpisovanieFormatPodpisu.Name = "tablePodpisovanieFormatPodpisu";
            this.tablePodpisovanieFormatPodpisu.Dock = DockStyle.Top;
            this.tablePodpisovanieFormatPodpisu.ColumnCount = 2;
            this.tablePodpisovanieFormatPodpisu.RowCount = 2;
            this.tablePodpisovanieFormatPodpisu.AutoSize = true;
            // 
            // lblPodpisovanieFormatPodpisu
            // 
            this.lblPodpisovanieFormatPodpisu.Name = "lblPodpisovanieFormatPodpisu";
            this.lblPodpisovanieFormatPodpisu.AutoSize = true;
            this.lblPodpisovanieFormatPodpisu.Anchor = AnchorStyles.Left;
            this.lblPodpisovanieFormatPodpisu.Text = "Výstupný formát podpisu:";
            // 
            // cmbPodpisovanieFormatPodpisu
            // 
            this.cmbPodpisovanieFormatPodpisu.Name = "cmbPodpisovanieFormatPodpisu";
            this.cmbPodpisovanieFormatPodpisu.Dock = DockStyle.Fill;
            this.cmbPodpisovanieFormatPodpisu.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPodpisovanieFormatPodpisu.DataSource = this.bsFormatPodpisu;
            this.cmbPodpisovanieFormatPodpisu.DisplayMember = "Value";
            this.cmbPodpisovanieFormatPodpisu.ValueMember = "Id";
            this.cmbPodpisovanieFormatPodpisu.DataBindings.Add(new Binding("SelectedValue", this.bsPodpisovanie, "VystupnyFormatPodpisu", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // lblAcceptInvalidSsl
            // 
            this.lblAcceptInvalidSsl.Name = "lblAcceptInvalidSsl";
            this.lblAcceptInvalidSsl.AutoSize = true;
            this.lblAcceptInvalidSsl.Anchor = AnchorStyles.Left;
            this.lblAcceptInvalidSsl.Text = "Akceptovať neplatný SSL certifikát servera:";
            this.lblAcceptInvalidSsl.Click += this.lblAcceptInvalidSsl_Click;
            // 
            // chkAcceptInvalidSsl
            // 
            this.chkAcceptInvalidSsl.Name = "chkAcceptInvalidSsl";
            this.chkAcceptInvalidSsl.AutoSize = true;
            this.chkAcceptInvalidSsl.Anchor = AnchorStyles.Left;
            this.chkAcceptInvalidSsl.DataBindings.Add(new Binding("Checked", this.bsNastavenia, "AcceptInvalidSsl", true, DataSourceUpdateMode.OnPropertyChanged));
            this.chkAcceptInvalidSsl.CheckedChanged += this.chkAcceptInvalidSsl_CheckedChanged;
            // 
            // bsTimestampAuthority
            // 
            this.bsTimestampAuthority.DataMember = "TimestampAuthority";
            this.bsTimestampAuthority.DataSource = this.konfiguracia;
            // 
            // btnLicenseInfo
            // 
            this.btnLicenseInfo.Name = "btnLicenseInfo";
            this.btnLicenseInfo.AutoSize = true;
            this.btnLicenseInfo.Text = "&Licencia";
            this.btnLicenseInfo.UseVisualStyleBackColor = true;
            this.btnLicenseInfo.Click += this.btnLicenseInfo_Click;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnShowHelp);
            this.flowLayoutPanel1.Controls.Add(this.btnLicenseInfo);
            this.flowLayoutPanel1.Controls.Add(this.btnFrameworkVersion);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            // 
            // lblLicenseNotice
            // 
            this.lblLicenseNotice.Name = "lblLicenseNotice";
            this.lblLicenseNotice.AutoSize = true;
            this.lblLicenseNotice.Anchor = AnchorStyles.Left;
            this.lblLicenseNotice.Text = "";
            this.lblLicenseNotice.ForeColor = SystemColors.HotTrack;
            this.lblLicenseNotice.Font = new Font("Segoe UI", 9F, FontStyle.Underline);
            this.lblLicenseNotice.Click += this.lblLicenseNotice_Click;
            this.lblLicenseNotice.MouseMove += this.lblLicenseNotice_MouseMove;
            this.lblLicenseNotice.MouseLeave += this.lblLicenseNotice_MouseLeave;
            // 
            // pnlPager
            // 
            this.pnlPager.Controls.Add(this.tablePager);
            this.pnlPager.Name = "pnlPager";
            this.pnlPager.Dock = DockStyle.Bottom;
            this.pnlPager.AutoSize = true;
            // 
            // tablePager
            // 
            this.tablePager.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePager.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePager.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePager.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePager.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePager.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePager.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePager.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePager.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePager.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePager.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePager.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePager.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tablePager.RowStyles.Add(new RowStyle());
            this.tablePager.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tablePager.Controls.Add(this.btnFirstPage, 0, 0);
            this.tablePager.Controls.Add(this.btnPreviousPage, 1, 0);
            this.tablePager.Controls.Add(this.lblCurrentPage, 2, 0);
            this.tablePager.Controls.Add(this.numCurrentPage, 3, 0);
            this.tablePager.Controls.Add(this.lblTotalPages, 4, 0);
            this.tablePager.Controls.Add(this.lblTotalPagesCount, 5, 0);
            this.tablePager.Controls.Add(this.btnNextPage, 6, 0);
            this.tablePager.Controls.Add(this.btnLastPage, 7, 0);
            this.tablePager.Controls.Add(this.lblRecordsPerPage, 8, 0);
            this.tablePager.Controls.Add(this.cmbRecordsPerPage, 9, 0);
            this.tablePager.Controls.Add(this.lblTotalRecords, 10, 0);
            this.tablePager.Controls.Add(this.lblTotalRecordsCount, 11, 0);
            this.tablePager.Name = "tablePager";
            this.tablePager.Dock = DockStyle.Fill;
            this.tablePager.ColumnCount = 13;
            this.tablePager.RowCount = 2;
            this.tablePager.AutoSize = true;
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.AutoSize = true;
            this.btnFirstPage.Text = "<<";
            this.btnFirstPage.UseVisualStyleBackColor = true;
            this.btnFirstPage.Click += this.btnFirstPage_Click;
            // 
            // lblCurrentPage
            // 
            this.lblCurrentPage.Name = "lblCurrentPage";
            this.lblCurrentPage.AutoSize = true;
            this.lblCurrentPage.Anchor = AnchorStyles.Left;
            this.lblCurrentPage.Text = "Strana:";
            // 
            // lblTotalPages
            // 
            this.lblTotalPages.Name = "lblTotalPages";
            this.lblTotalPages.AutoSize = true;
            this.lblTotalPages.Anchor = AnchorStyles.Left;
            this.lblTotalPages.Text = "z";
            // 
            // btnNextPage
            // 
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.AutoSize = true;
            this.btnNextPage.Text = ">";
            this.btnNextPage.UseVisualStyleBackColor = true;
            this.btnNextPage.Click += this.btnNextPage_Click;
            // 
            // btnLastPage
            // 
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.AutoSize = true;
            this.btnLastPage.Text = ">>";
            this.btnLastPage.UseVisualStyleBackColor = true;
            this.btnLastPage.Click += this.btnLastPage_Click;
            // 
            // btnPreviousPage
            // 
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.btnPreviousPage.AutoSize = true;
            this.btnPreviousPage.Text = "<";
            this.btnPreviousPage.UseVisualStyleBackColor = true;
            this.btnPreviousPage.Click += this.btnPreviousPage_Click;
            // 
            // lblRecordsPerPage
            // 
            this.lblRecordsPerPage.Name = "lblRecordsPerPage";
            this.lblRecordsPerPage.AutoSize = true;
            this.lblRecordsPerPage.Anchor = AnchorStyles.Left;
            this.lblRecordsPerPage.Text = "Záznamov na stranu:";
            // 
            // cmbRecordsPerPage
            // 
            this.cmbRecordsPerPage.Name = "cmbRecordsPerPage";
            this.cmbRecordsPerPage.Width = 70;
            this.cmbRecordsPerPage.Text = "50";
            this.cmbRecordsPerPage.Items.AddRange(new object[] { "20", "50", "100", "500" });
            this.cmbRecordsPerPage.KeyPress += this.cmbRecordsPerPage_KeyPress;
            this.cmbRecordsPerPage.SelectedIndexChanged += this.cmbRecordsPerPage_SelectedIndexChanged;
            // 
            // lblTotalRecords
            // 
            this.lblTotalRecords.Name = "lblTotalRecords";
            this.lblTotalRecords.AutoSize = true;
            this.lblTotalRecords.Anchor = AnchorStyles.Left;
            this.lblTotalRecords.Text = "Záznamov spolu:";
            // 
            // lblTotalRecordsCount
            // 
            this.lblTotalRecordsCount.Name = "lblTotalRecordsCount";
            this.lblTotalRecordsCount.AutoSize = true;
            this.lblTotalRecordsCount.Anchor = AnchorStyles.Left;
            this.lblTotalRecordsCount.Text = "0";
            // 
            // lblTotalPagesCount
            // 
            this.lblTotalPagesCount.Name = "lblTotalPagesCount";
            this.lblTotalPagesCount.AutoSize = true;
            this.lblTotalPagesCount.Anchor = AnchorStyles.Left;
            this.lblTotalPagesCount.Text = "0";
            // 
            // numCurrentPage
            // 
            this.numCurrentPage.Name = "numCurrentPage";
            this.numCurrentPage.Minimum = 0;
            this.numCurrentPage.Maximum = 0;
            this.numCurrentPage.Width = 70;
            this.numCurrentPage.ReadOnly = true;
            // 
            // btnFrameworkVersion
            // 
            this.btnFrameworkVersion.Name = "btnFrameworkVersion";
            this.btnFrameworkVersion.AutoSize = true;
            this.btnFrameworkVersion.Text = "Verzia .NET";
            this.btnFrameworkVersion.UseVisualStyleBackColor = true;
            this.btnFrameworkVersion.Visible = false;
            this.btnFrameworkVersion.Click += this.btnFrameworkVersion_Click;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.lnkEzzkZipTool);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Dock = DockStyle.Fill;
            // 
            // lnkEzzkZipTool
            // 
            this.lnkEzzkZipTool.Name = "lnkEzzkZipTool";
            this.lnkEzzkZipTool.AutoSize = true;
            this.lnkEzzkZipTool.Text = "Nástroj na vytvorenie archívu ZIP pre centrálnu evidenciu";
            this.lnkEzzkZipTool.LinkClicked += this.lnkEzzkZipTool_LinkClicked;
            this.ucBezpecnostnePrvky.Name = "ucBezpecnostnePrvky";
            // 
            // lblPocetListov
            // 
            this.lblPocetListov.Name = "lblPocetListov";
            this.lblPocetListov.AutoSize = true;
            this.lblPocetListov.Anchor = AnchorStyles.Left;
            this.lblPocetListov.Text = "Počet listov:";
            // 
            // tbPocetListov
            // 
            this.tbPocetListov.Name = "tbPocetListov";
            this.tbPocetListov.Dock = DockStyle.Fill;
            this.tbPocetListov.KeyPress += this.tbPocetListov_KeyPress;
            this.tbPocetListov.TextChanged += this.tbPocetListov_TextChanged;
            // 
            // lblPocetStran
            // 
            this.lblPocetStran.Name = "lblPocetStran";
            this.lblPocetStran.AutoSize = true;
            this.lblPocetStran.Anchor = AnchorStyles.Left;
            this.lblPocetStran.Text = "Počet strán:";
            // 
            // tbPocetStran
            // 
            this.tbPocetStran.Name = "tbPocetStran";
            this.tbPocetStran.Dock = DockStyle.Fill;
            this.tbPocetStran.KeyPress += this.tbPocetStran_KeyPress;
            this.tbPocetStran.TextChanged += this.tbPocetStran_TextChanged;
            this.ucFormatyPapiera.Name = "ucFormatyPapiera";
            // 
            // fyzickaOsobaMenoColumn
            // 
            this.fyzickaOsobaMenoColumn.Name = "fyzickaOsobaMenoColumn";
            this.fyzickaOsobaMenoColumn.DataPropertyName = "FyzickaOsobaMeno";
            this.fyzickaOsobaMenoColumn.HeaderText = "Meno";
            this.fyzickaOsobaMenoColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // 
            // idColumn
            // 
            this.idColumn.Name = "idColumn";
            this.idColumn.DataPropertyName = "Id";
            this.idColumn.HeaderText = "Id";
            this.idColumn.Visible = false;
            // 
            // fyzickaOsobaPriezviskoColumn
            // 
            this.fyzickaOsobaPriezviskoColumn.Name = "fyzickaOsobaPriezviskoColumn";
            this.fyzickaOsobaPriezviskoColumn.DataPropertyName = "FyzickaOsobaPriezvisko";
            this.fyzickaOsobaPriezviskoColumn.HeaderText = "Priezvisko";
            this.fyzickaOsobaPriezviskoColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // 
            // fyzickaOsobaFunkciaColumn
            // 
            this.fyzickaOsobaFunkciaColumn.Name = "fyzickaOsobaFunkciaColumn";
            this.fyzickaOsobaFunkciaColumn.DataPropertyName = "FyzickaOsobaFunkcia";
            this.fyzickaOsobaFunkciaColumn.HeaderText = "Funkcia";
            this.fyzickaOsobaFunkciaColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // 
            // opravnenaOsobaNazovColumn
            // 
            this.opravnenaOsobaNazovColumn.Name = "opravnenaOsobaNazovColumn";
            this.opravnenaOsobaNazovColumn.DataPropertyName = "OpravnenaOsobaNazov";
            this.opravnenaOsobaNazovColumn.HeaderText = "Oprávnená osoba";
            this.opravnenaOsobaNazovColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // 
            // opravnenaOsobaIcoColumn
            // 
            this.opravnenaOsobaIcoColumn.Name = "opravnenaOsobaIcoColumn";
            this.opravnenaOsobaIcoColumn.DataPropertyName = "OpravnenaOsobaIco";
            this.opravnenaOsobaIcoColumn.HeaderText = "IČO";
            this.opravnenaOsobaIcoColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // 
            // signCertColumn
            // 
            this.signCertColumn.Name = "signCertColumn";
            this.signCertColumn.DataPropertyName = "SignCert";
            this.signCertColumn.HeaderText = "Podpisový certifikát";
            this.signCertColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // 
            // signCertNameColumn
            // 
            this.signCertNameColumn.Name = "signCertNameColumn";
            this.signCertNameColumn.DataPropertyName = "SignCertName";
            this.signCertNameColumn.HeaderText = "SignCertName";
            this.signCertNameColumn.Visible = false;
            // 
            // signCertIssuerColumn
            // 
            this.signCertIssuerColumn.Name = "signCertIssuerColumn";
            this.signCertIssuerColumn.DataPropertyName = "SignCertIssuer";
            this.signCertIssuerColumn.HeaderText = "SignCertIssuer";
            this.signCertIssuerColumn.Visible = false;
            // 
            // signCertSerialColumn
            // 
            this.signCertSerialColumn.Name = "signCertSerialColumn";
            this.signCertSerialColumn.DataPropertyName = "SignCertSerial";
            this.signCertSerialColumn.HeaderText = "SignCertSerial";
            this.signCertSerialColumn.Visible = false;
            // 
            // signCertLocationColumn
            // 
            this.signCertLocationColumn.Name = "signCertLocationColumn";
            this.signCertLocationColumn.DataPropertyName = "SignCertLocation";
            this.signCertLocationColumn.HeaderText = "SignCertLocation";
            this.signCertLocationColumn.Visible = false;
            // 
            // signaturePolicyIdColumn
            // 
            this.signaturePolicyIdColumn.Name = "signaturePolicyIdColumn";
            this.signaturePolicyIdColumn.DataPropertyName = "SignaturePolicyId";
            this.signaturePolicyIdColumn.HeaderText = "SignaturePolicyId";
            this.signaturePolicyIdColumn.Visible = false;
            // 
            // digestAlgUriColumn
            // 
            this.digestAlgUriColumn.Name = "digestAlgUriColumn";
            this.digestAlgUriColumn.DataPropertyName = "DigestAlgUri";
            this.digestAlgUriColumn.HeaderText = "DigestAlgUri";
            this.digestAlgUriColumn.Visible = false;
            // 
            // tsSslCertColumn
            // 
            this.tsSslCertColumn.Name = "tsSslCertColumn";
            this.tsSslCertColumn.DataPropertyName = "TsSslCert";
            this.tsSslCertColumn.HeaderText = "Certifikát pre časové pečiatky";
            this.tsSslCertColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // 
            // tsSslCertNameColumn
            // 
            this.tsSslCertNameColumn.Name = "tsSslCertNameColumn";
            this.tsSslCertNameColumn.DataPropertyName = "TsSslCertName";
            this.tsSslCertNameColumn.HeaderText = "TsSslCertName";
            this.tsSslCertNameColumn.Visible = false;
            // 
            // tsSslCertIssuerColumn
            // 
            this.tsSslCertIssuerColumn.Name = "tsSslCertIssuerColumn";
            this.tsSslCertIssuerColumn.DataPropertyName = "TsSslCertIssuer";
            this.tsSslCertIssuerColumn.HeaderText = "TsSslCertIssuer";
            this.tsSslCertIssuerColumn.Visible = false;
            // 
            // tsSslCertSerialColumn
            // 
            this.tsSslCertSerialColumn.Name = "tsSslCertSerialColumn";
            this.tsSslCertSerialColumn.DataPropertyName = "TsSslCertSerial";
            this.tsSslCertSerialColumn.HeaderText = "TsSslCertSerial";
            this.tsSslCertSerialColumn.Visible = false;
            // 
            // tsSslCertLocationColumn
            // 
            this.tsSslCertLocationColumn.Name = "tsSslCertLocationColumn";
            this.tsSslCertLocationColumn.DataPropertyName = "TsSslCertLocation";
            this.tsSslCertLocationColumn.HeaderText = "TsSslCertLocation";
            this.tsSslCertLocationColumn.Visible = false;
            // 
            // verifyCertColumn
            // 
            this.verifyCertColumn.Name = "verifyCertColumn";
            this.verifyCertColumn.DataPropertyName = "VerifyCert";
            this.verifyCertColumn.HeaderText = "Certifikát pre overenie";
            this.verifyCertColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // 
            // verifyCertNameColumn
            // 
            this.verifyCertNameColumn.Name = "verifyCertNameColumn";
            this.verifyCertNameColumn.DataPropertyName = "VerifyCertName";
            this.verifyCertNameColumn.HeaderText = "VerifyCertName";
            this.verifyCertNameColumn.Visible = false;
            // 
            // verifyCertIssuerColumn
            // 
            this.verifyCertIssuerColumn.Name = "verifyCertIssuerColumn";
            this.verifyCertIssuerColumn.DataPropertyName = "VerifyCertIssuer";
            this.verifyCertIssuerColumn.HeaderText = "VerifyCertIssuer";
            this.verifyCertIssuerColumn.Visible = false;
            // 
            // verifyCertSerialColumn
            // 
            this.verifyCertSerialColumn.Name = "verifyCertSerialColumn";
            this.verifyCertSerialColumn.DataPropertyName = "VerifyCertSerial";
            this.verifyCertSerialColumn.HeaderText = "VerifyCertSerial";
            this.verifyCertSerialColumn.Visible = false;
            // 
            // verifyCertLocationColumn
            // 
            this.verifyCertLocationColumn.Name = "verifyCertLocationColumn";
            this.verifyCertLocationColumn.DataPropertyName = "VerifyCertLocation";
            this.verifyCertLocationColumn.HeaderText = "VerifyCertLocation";
            this.verifyCertLocationColumn.Visible = false;
            // 
            // colSubor
            // 
            this.colSubor.Name = "colSubor";
            this.colSubor.DataPropertyName = "Subor";
            this.colSubor.HeaderText = "Súbor";
            this.colSubor.Text = "Zobraziť";
            this.colSubor.UseColumnTextForButtonValue = true;
            // 
            // colId
            // 
            this.colId.Name = "colId";
            this.colId.DataPropertyName = "Id";
            this.colId.HeaderText = "Id";
            this.colId.Visible = false;
            // 
            // colEvidencneCislo
            // 
            this.colEvidencneCislo.Name = "colEvidencneCislo";
            this.colEvidencneCislo.DataPropertyName = "EvidencneCislo";
            this.colEvidencneCislo.HeaderText = "Evidenčné číslo";
            // 
            // colDatumVykonaniaKonverzie
            // 
            this.colDatumVykonaniaKonverzie.Name = "colDatumVykonaniaKonverzie";
            this.colDatumVykonaniaKonverzie.DataPropertyName = "DatumVykonaniaKonverzie";
            this.colDatumVykonaniaKonverzie.HeaderText = "Dátum konverzie";
            this.colDatumVykonaniaKonverzie.DefaultCellStyle = new DataGridViewCellStyle { Format = "d. M. yyyy H:mm" };
            // 
            // colTypKonverzie
            // 
            this.colTypKonverzie.Name = "colTypKonverzie";
            this.colTypKonverzie.DataPropertyName = "TypKonverzie";
            this.colTypKonverzie.HeaderText = "Typ konverzie";
            // 
            // colFormatPovodnehoDokumentu
            // 
            this.colFormatPovodnehoDokumentu.Name = "colFormatPovodnehoDokumentu";
            this.colFormatPovodnehoDokumentu.DataPropertyName = "FormatPovodnehoDokumentu";
            this.colFormatPovodnehoDokumentu.HeaderText = "Formát pôvodného dokumentu";
            // 
            // colFormatNovovzniknutehoDokumentu
            // 
            this.colFormatNovovzniknutehoDokumentu.Name = "colFormatNovovzniknutehoDokumentu";
            this.colFormatNovovzniknutehoDokumentu.DataPropertyName = "FormatNovovzniknutehoDokumentu";
            this.colFormatNovovzniknutehoDokumentu.HeaderText = "Formát nového dokumentu";
            // 
            // colFormatPapiera
            // 
            this.colFormatPapiera.Name = "colFormatPapiera";
            this.colFormatPapiera.DataPropertyName = "FormatPapiera";
            this.colFormatPapiera.HeaderText = "Formát papiera";
            // 
            // colInyFormat
            // 
            this.colInyFormat.Name = "colInyFormat";
            this.colInyFormat.DataPropertyName = "InyFormat";
            this.colInyFormat.HeaderText = "Iný formát";
            // 
            // colDruhPovodnehoDokumentu
            // 
            this.colDruhPovodnehoDokumentu.Name = "colDruhPovodnehoDokumentu";
            this.colDruhPovodnehoDokumentu.DataPropertyName = "DruhPovodnehoDokumentu";
            this.colDruhPovodnehoDokumentu.HeaderText = "Druh pôvodného dokumentu";
            // 
            // colNazovPovodnehoDokumentu
            // 
            this.colNazovPovodnehoDokumentu.Name = "colNazovPovodnehoDokumentu";
            this.colNazovPovodnehoDokumentu.DataPropertyName = "NazovPovodnehoDokumentu";
            this.colNazovPovodnehoDokumentu.HeaderText = "Názov pôvodného dokumentu";
            // 
            // colPocetListov
            // 
            this.colPocetListov.Name = "colPocetListov";
            this.colPocetListov.DataPropertyName = "PocetListov";
            this.colPocetListov.HeaderText = "Počet listov";
            // 
            // colPocetStran
            // 
            this.colPocetStran.Name = "colPocetStran";
            this.colPocetStran.DataPropertyName = "PocetStran";
            this.colPocetStran.HeaderText = "Počet strán";
            // 
            // colFyzickaOsobaMeno
            // 
            this.colFyzickaOsobaMeno.Name = "colFyzickaOsobaMeno";
            this.colFyzickaOsobaMeno.DataPropertyName = "FyzickaOsobaMeno";
            this.colFyzickaOsobaMeno.HeaderText = "Meno";
            // 
            // colFyzickaOsobaPriezvisko
            // 
            this.colFyzickaOsobaPriezvisko.Name = "colFyzickaOsobaPriezvisko";
            this.colFyzickaOsobaPriezvisko.DataPropertyName = "FyzickaOsobaPriezvisko";
            this.colFyzickaOsobaPriezvisko.HeaderText = "Priezvisko";
            // 
            // colFyzickaOsobaFunkcia
            // 
            this.colFyzickaOsobaFunkcia.Name = "colFyzickaOsobaFunkcia";
            this.colFyzickaOsobaFunkcia.DataPropertyName = "FyzickaOsobaFunkcia";
            this.colFyzickaOsobaFunkcia.HeaderText = "Funkcia";
            // 
            // colOpravnenaOsobaNazov
            // 
            this.colOpravnenaOsobaNazov.Name = "colOpravnenaOsobaNazov";
            this.colOpravnenaOsobaNazov.DataPropertyName = "OpravnenaOsobaNazov";
            this.colOpravnenaOsobaNazov.HeaderText = "Oprávnená osoba";
            // 
            // colOpravnenaOsobaIcoPravnickejOsoby
            // 
            this.colOpravnenaOsobaIcoPravnickejOsoby.Name = "colOpravnenaOsobaIcoPravnickejOsoby";
            this.colOpravnenaOsobaIcoPravnickejOsoby.DataPropertyName = "OpravnenaOsobaIcoPravnickejOsoby";
            this.colOpravnenaOsobaIcoPravnickejOsoby.HeaderText = "IČO";
            // 
            // colPouzityProstriedok
            // 
            this.colPouzityProstriedok.Name = "colPouzityProstriedok";
            this.colPouzityProstriedok.DataPropertyName = "PouzityProstriedok";
            this.colPouzityProstriedok.HeaderText = "Použitý prostriedok";
            // 
            // colAutorizacneUdajePovodnehoDokumentu
            // 
            this.colAutorizacneUdajePovodnehoDokumentu.Name = "colAutorizacneUdajePovodnehoDokumentu";
            this.colAutorizacneUdajePovodnehoDokumentu.DataPropertyName = "AutorizacneUdajePovodnehoDokumentu";
            this.colAutorizacneUdajePovodnehoDokumentu.HeaderText = "Autorizačné údaje pôvodného dokumentu";
            // 
            // colVysledokOvereniaPlatnostiAutorizacie
            // 
            this.colVysledokOvereniaPlatnostiAutorizacie.Name = "colVysledokOvereniaPlatnostiAutorizacie";
            this.colVysledokOvereniaPlatnostiAutorizacie.DataPropertyName = "VysledokOvereniaPlatnostiAutorizacie";
            this.colVysledokOvereniaPlatnostiAutorizacie.HeaderText = "Výsledok overenia";
            // 
            // colBezpecnostnePrvkyDokumentu
            // 
            this.colBezpecnostnePrvkyDokumentu.Name = "colBezpecnostnePrvkyDokumentu";
            this.colBezpecnostnePrvkyDokumentu.DataPropertyName = "BezpecnostnePrvkyDokumentu";
            this.colBezpecnostnePrvkyDokumentu.HeaderText = "Bezpečnostné prvky";
            // 
            // colHashDokumentu
            // 
            this.colHashDokumentu.Name = "colHashDokumentu";
            this.colHashDokumentu.DataPropertyName = "HashDokumentu";
            this.colHashDokumentu.HeaderText = "Hash dokumentu";
            // 
            // colFunkciaPreHash
            // 
            this.colFunkciaPreHash.Name = "colFunkciaPreHash";
            this.colFunkciaPreHash.DataPropertyName = "FunkciaPreHash";
            this.colFunkciaPreHash.HeaderText = "Funkcia pre hash";
            // 
            // colPodpisal
            // 
            this.colPodpisal.Name = "colPodpisal";
            this.colPodpisal.DataPropertyName = "Podpisal";
            this.colPodpisal.HeaderText = "Podpísal";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1100, 720);
            this.MinimumSize = new Size(900, 600);
            this.Controls.Add(this.tabControlMenu);
            this.Font = new Font("Segoe UI", 9F);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "D.Convert";
            this.Load += this.MainForm_Load;
            this.FormClosing += this.MainForm_FormClosing;
            ((ISupportInitialize)this.pouzivatel).EndInit();
            ((ISupportInitialize)this.gridCiselnik).EndInit();
            ((ISupportInitialize)this.ciselniky).EndInit();
            ((ISupportInitialize)this.gridUsers).EndInit();
            ((ISupportInitialize)this.bsNastavenia).EndInit();
            ((ISupportInitialize)this.bsPodpisovanie).EndInit();
            ((ISupportInitialize)this.bsZaznamOKonverzii).EndInit();
            ((ISupportInitialize)this.bsPdfPluginReqLevel).EndInit();
            ((ISupportInitialize)this.bsPouzivatel).EndInit();
            ((ISupportInitialize)this.gridZaznamy).EndInit();
            ((ISupportInitialize)this.konverzia).EndInit();
            ((ISupportInitialize)this.bsZaznamyOkonverzii).EndInit();
            ((ISupportInitialize)this.bsDruhDokumentu).EndInit();
            ((ISupportInitialize)this.konfiguracia).EndInit();
            ((ISupportInitialize)this.bsFormatPodpisu).EndInit();
            ((ISupportInitialize)this.bsTimestampAuthority).EndInit();
            ((ISupportInitialize)this.numCurrentPage).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.tablePager.ResumeLayout(false);
            this.tablePager.PerformLayout();
            this.pnlPager.ResumeLayout(false);
            this.pnlPager.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tablePodpisovanieFormatPodpisu.ResumeLayout(false);
            this.tablePodpisovanieFormatPodpisu.PerformLayout();
            this.groupFormatPodpisu.ResumeLayout(false);
            this.groupFormatPodpisu.PerformLayout();
            this.tableWizardButtons.ResumeLayout(false);
            this.tableWizardButtons.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupCertFilter.ResumeLayout(false);
            this.groupCertFilter.PerformLayout();
            this.tableProxy.ResumeLayout(false);
            this.tableProxy.PerformLayout();
            this.groupCasovaPeciatkaProxy.ResumeLayout(false);
            this.groupCasovaPeciatkaProxy.PerformLayout();
            this.tableTypFormulara.ResumeLayout(false);
            this.tableTypFormulara.PerformLayout();
            this.flowTypFormularaButtons.ResumeLayout(false);
            this.flowTypFormularaButtons.PerformLayout();
            this.flowZaznamyButtons.ResumeLayout(false);
            this.flowZaznamyButtons.PerformLayout();
            this.tableSearch.ResumeLayout(false);
            this.tableSearch.PerformLayout();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.flowButtons.ResumeLayout(false);
            this.flowButtons.PerformLayout();
            this.tablePodpisovanieXmlPlugin.ResumeLayout(false);
            this.tablePodpisovanieXmlPlugin.PerformLayout();
            this.groupPodpisovanieXmlPlugin.ResumeLayout(false);
            this.groupPodpisovanieXmlPlugin.PerformLayout();
            this.tablePodpisovaniePdfPlugin.ResumeLayout(false);
            this.tablePodpisovaniePdfPlugin.PerformLayout();
            this.groupPodpisovaniePdfPlugin.ResumeLayout(false);
            this.groupPodpisovaniePdfPlugin.PerformLayout();
            this.tablePodpisovanie.ResumeLayout(false);
            this.tablePodpisovanie.PerformLayout();
            this.tabPodpisovanie.ResumeLayout(false);
            this.tabPodpisovanie.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.pnlUserGrid.ResumeLayout(false);
            this.pnlUserGrid.PerformLayout();
            this.tablePouzivatelia.ResumeLayout(false);
            this.tablePouzivatelia.PerformLayout();
            this.tabPouzivatelia.ResumeLayout(false);
            this.tabPouzivatelia.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupOstatne.ResumeLayout(false);
            this.groupOstatne.PerformLayout();
            this.tableNastavenia.ResumeLayout(false);
            this.tableNastavenia.PerformLayout();
            this.tabNastavenia.ResumeLayout(false);
            this.tabNastavenia.PerformLayout();
            this.tabControlConfig.ResumeLayout(false);
            this.tabControlConfig.PerformLayout();
            this.tableAbout.ResumeLayout(false);
            this.tableAbout.PerformLayout();
            this.tabAbout.ResumeLayout(false);
            this.tabAbout.PerformLayout();
            this.tabKonfiguracia.ResumeLayout(false);
            this.tabKonfiguracia.PerformLayout();
            this.tabTypyFormularov.ResumeLayout(false);
            this.tabTypyFormularov.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupCiselnikyEdit.ResumeLayout(false);
            this.groupCiselnikyEdit.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupCiselnikyImportExport.ResumeLayout(false);
            this.groupCiselnikyImportExport.PerformLayout();
            this.tableSpravaCiselnikov.ResumeLayout(false);
            this.tableSpravaCiselnikov.PerformLayout();
            this.tabCiselniky.ResumeLayout(false);
            this.tabCiselniky.PerformLayout();
            this.tabZaznamy.ResumeLayout(false);
            this.tabZaznamy.PerformLayout();
            this.tabKonverzia.ResumeLayout(false);
            this.tabKonverzia.PerformLayout();
            this.tabControlMenu.ResumeLayout(false);
            this.tabControlMenu.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
