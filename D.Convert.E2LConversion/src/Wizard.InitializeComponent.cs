/*
 * Builds the six-page wizard and its bottom button bar, binds grids and the user combo box to
 * dataset tables, and wires event handlers.
 */
using D.Convert.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Data;

using D.Convert.Data;
using System.ComponentModel;
using System.Security.Cryptography;

namespace D.Convert.E2LConversion
{
    public sealed partial class Wizard : WizardControl
    {
        /// <summary>
        /// Layout is suspended and grids, binding sources and datasets get BeginInit first, so
        /// layout and binding setup wait until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlWizardButtons = new System.Windows.Forms.Panel();
            this.tableWizardButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.wizardTabs = new D.Convert.Common.WizardTabs();
            this.pageDocumentSelect = new System.Windows.Forms.TabPage();
            this.listFiles = new System.Windows.Forms.ListBox();
            this.lblText1 = new System.Windows.Forms.Label();
            this.btnRemoveFile = new System.Windows.Forms.Button();
            this.btnAddFile = new System.Windows.Forms.Button();
            this.lblNadpis1 = new System.Windows.Forms.Label();
            this.pageDocumentPrint = new System.Windows.Forms.TabPage();
            this.lblPrintCheckNotice = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblPrintNotice = new System.Windows.Forms.Label();
            this.lblNadpis2 = new System.Windows.Forms.Label();
            this.gridDokumenty = new System.Windows.Forms.DataGridView();
            this.btnPrintRepeat = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.pageConversionData1 = new System.Windows.Forms.TabPage();
            this.tableConversionData1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupTimestamp = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.gridTimestamp = new System.Windows.Forms.DataGridView();
            this.ColStavCP = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.bsStavCP = new System.Windows.Forms.BindingSource(this.components);
            this.ciselniky = new D.Convert.Data.Ciselniky();
            this.ColCasVystaveniaCP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCasOvereniaCP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVydavatelCP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAutorizaciaIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flGridTimestampButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnGridTimestampAdd = new System.Windows.Forms.Button();
            this.btnGridTimestampDel = new System.Windows.Forms.Button();
            this.groupAutorizujucaOsoba = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.lblIdOsoby = new System.Windows.Forms.Label();
            this.lblKonanieVMene = new System.Windows.Forms.Label();
            this.tbIdOsoby = new System.Windows.Forms.TextBox();
            this.tbKonanieVMene = new System.Windows.Forms.TextBox();
            this.lblMandat = new System.Windows.Forms.Label();
            this.tbMandat = new System.Windows.Forms.TextBox();
            this.groupAutorizacnePrvky = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOvereniePodpisu = new System.Windows.Forms.Button();
            this.gridAutorizacia = new System.Windows.Forms.DataGridView();
            this.bsStavAutorizacie = new System.Windows.Forms.BindingSource(this.components);
            this.chkZiadnaAutorizacia = new System.Windows.Forms.CheckBox();
            this.flGridAutorizaciaButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnGridAutorizaciaAdd = new System.Windows.Forms.Button();
            this.btnGridAutorizaciaDel = new System.Windows.Forms.Button();
            this.lblNadpis3 = new System.Windows.Forms.Label();
            this.pageConversionData2 = new System.Windows.Forms.TabPage();
            this.tableConversionData2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupOsoba = new System.Windows.Forms.GroupBox();
            this.tableOsoba = new System.Windows.Forms.TableLayoutPanel();
            this.lblOpravnenaOsobaNazov = new System.Windows.Forms.Label();
            this.tbOpravnenaOsobaNazov = new System.Windows.Forms.TextBox();
            this.tbOpravnenaOsobaIco = new System.Windows.Forms.TextBox();
            this.lblFyzickaOsobaMeno = new System.Windows.Forms.Label();
            this.tbFyzickaOsobaMeno = new System.Windows.Forms.TextBox();
            this.lblFyzickaOsobaPriezvisko = new System.Windows.Forms.Label();
            this.tbFyzickaOsobaPriezvisko = new System.Windows.Forms.TextBox();
            this.cmbPouzivatel = new System.Windows.Forms.ComboBox();
            this.bsUser = new System.Windows.Forms.BindingSource(this.components);
            this.pouzivatel = new D.Convert.Data.Pouzivatel();
            this.lblFyzickaOsobaFunkcia = new System.Windows.Forms.Label();
            this.lblPouzivatel = new System.Windows.Forms.Label();
            this.tbFyzickaOsobaFunkcia = new System.Windows.Forms.TextBox();
            this.lblOpravnenaOsobaIco = new System.Windows.Forms.Label();
            this.lblNadpis4 = new System.Windows.Forms.Label();
            this.groupVseobecne = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblEvidencneCislo = new System.Windows.Forms.Label();
            this.lblDtCasKonverzie = new System.Windows.Forms.Label();
            this.tbEvidencneCislo = new System.Windows.Forms.TextBox();
            this.tbDtCasKonverzie = new System.Windows.Forms.TextBox();
            this.groupBNovyDokument = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPocetListov = new System.Windows.Forms.Label();
            this.lblPocetStran = new System.Windows.Forms.Label();
            this.tbPocetListov = new System.Windows.Forms.TextBox();
            this.tbPocetStran = new System.Windows.Forms.TextBox();
            this.ucFormatPapiera = new D.Convert.Common.ucFormatPapiera();
            this.pageZaznamOKonverziiSign = new System.Windows.Forms.TabPage();
            this.tbSignRecResult = new System.Windows.Forms.TextBox();
            this.lblSignRecResult = new System.Windows.Forms.Label();
            this.pbSignRecResult = new System.Windows.Forms.PictureBox();
            this.lblNadpis5 = new System.Windows.Forms.Label();
            this.pageDolozkaPrint = new System.Windows.Forms.TabPage();
            this.btnDolozkaPrintSuccess = new System.Windows.Forms.Button();
            this.btnDolozkaPrintRepeat = new System.Windows.Forms.Button();
            this.lblNadpis6 = new System.Windows.Forms.Label();
            this.bsDruhDokumentu = new System.Windows.Forms.BindingSource(this.components);
            this.bsFormatPapiera = new System.Windows.Forms.BindingSource(this.components);
            this.bwVerifyService = new System.ComponentModel.BackgroundWorker();
            this.ColStavOverenia = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColCasAutorizacie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCasOverenia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMiesto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColHasTS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypPodpisu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlWizardButtons.SuspendLayout();
            this.tableWizardButtons.SuspendLayout();
            this.wizardTabs.SuspendLayout();
            this.pageDocumentSelect.SuspendLayout();
            this.pageDocumentPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDokumenty)).BeginInit();
            this.pageConversionData1.SuspendLayout();
            this.tableConversionData1.SuspendLayout();
            this.groupTimestamp.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTimestamp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStavCP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciselniky)).BeginInit();
            this.flGridTimestampButtons.SuspendLayout();
            this.groupAutorizujucaOsoba.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.groupAutorizacnePrvky.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAutorizacia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStavAutorizacie)).BeginInit();
            this.flGridAutorizaciaButtons.SuspendLayout();
            this.pageConversionData2.SuspendLayout();
            this.tableConversionData2.SuspendLayout();
            this.groupOsoba.SuspendLayout();
            this.tableOsoba.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pouzivatel)).BeginInit();
            this.groupVseobecne.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBNovyDokument.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pageZaznamOKonverziiSign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSignRecResult)).BeginInit();
            this.pageDolozkaPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDruhDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormatPapiera)).BeginInit();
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
            this.pnlWizardButtons.TabIndex = 2;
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
            this.tableWizardButtons.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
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
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.btnNext.Enabled = false;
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
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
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
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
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
            this.progressBar.Step = 1;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 4;
            this.progressBar.Visible = false;

            // 
            // wizardTabs
            // 
            this.wizardTabs.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.wizardTabs.Controls.Add(this.pageDocumentSelect);
            this.wizardTabs.Controls.Add(this.pageDocumentPrint);
            this.wizardTabs.Controls.Add(this.pageConversionData1);
            this.wizardTabs.Controls.Add(this.pageConversionData2);
            this.wizardTabs.Controls.Add(this.pageZaznamOKonverziiSign);
            this.wizardTabs.Controls.Add(this.pageDolozkaPrint);
            this.wizardTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardTabs.Location = new System.Drawing.Point(0, 0);
            this.wizardTabs.Name = "wizardTabs";
            this.wizardTabs.SelectedIndex = 0;
            this.wizardTabs.Size = new System.Drawing.Size(990, 657);
            this.wizardTabs.TabIndex = 0;
            this.wizardTabs.SelectedIndexChanged += new System.EventHandler(this.wizardTabs_SelectedIndexChanged);
            // 
            // pageDocumentSelect
            // 
            this.pageDocumentSelect.Controls.Add(this.listFiles);
            this.pageDocumentSelect.Controls.Add(this.lblText1);
            this.pageDocumentSelect.Controls.Add(this.btnRemoveFile);
            this.pageDocumentSelect.Controls.Add(this.btnAddFile);
            this.pageDocumentSelect.Controls.Add(this.lblNadpis1);
            this.pageDocumentSelect.Location = new System.Drawing.Point(4, 28);
            this.pageDocumentSelect.Name = "pageDocumentSelect";
            this.pageDocumentSelect.Padding = new System.Windows.Forms.Padding(3);
            this.pageDocumentSelect.Size = new System.Drawing.Size(982, 625);
            this.pageDocumentSelect.TabIndex = 0;
            this.pageDocumentSelect.Text = "DocumentSelect";
            this.pageDocumentSelect.UseVisualStyleBackColor = true;
            // 
            // listFiles
            // 
            this.listFiles.AllowDrop = true;
            this.listFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.listFiles.FormattingEnabled = true;
            this.listFiles.ItemHeight = 15;
            this.listFiles.Location = new System.Drawing.Point(15, 76);
            this.listFiles.Margin = new System.Windows.Forms.Padding(12, 3, 12, 3);
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(952, 499);
            this.listFiles.TabIndex = 5;
            this.listFiles.SelectedIndexChanged += new System.EventHandler(this.listFiles_SelectedIndexChanged);
            this.listFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.listFiles_DragDrop);
            this.listFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.listFiles_DragEnter);
            this.listFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listFiles_MouseDoubleClick);
            // 
            // lblText1
            // 
            this.lblText1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblText1.AutoSize = true;
            this.lblText1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblText1.Location = new System.Drawing.Point(17, 52);
            this.lblText1.Name = "lblText1";
            this.lblText1.Size = new System.Drawing.Size(469, 15);
            this.lblText1.TabIndex = 4;
            this.lblText1.Text = "Tlačidlom Pridať, alebo spôsobom Drag&&Drop pridajte súbor na konverziu do zoznam" +
    "u.";
            // 
            // btnRemoveFile
            // 
            this.btnRemoveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveFile.Enabled = false;
            this.btnRemoveFile.Location = new System.Drawing.Point(787, 583);
            this.btnRemoveFile.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.btnRemoveFile.Name = "btnRemoveFile";
            this.btnRemoveFile.Size = new System.Drawing.Size(87, 27);
            this.btnRemoveFile.TabIndex = 3;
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
            this.btnAddFile.TabIndex = 3;
            this.btnAddFile.Text = "&Pridať";
            this.btnAddFile.UseVisualStyleBackColor = true;
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // 
            // lblNadpis1
            // 
            this.lblNadpis1.AutoSize = true;
            this.lblNadpis1.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNadpis1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNadpis1.Location = new System.Drawing.Point(15, 15);
            this.lblNadpis1.Margin = new System.Windows.Forms.Padding(12);
            this.lblNadpis1.Name = "lblNadpis1";
            this.lblNadpis1.Size = new System.Drawing.Size(302, 25);
            this.lblNadpis1.TabIndex = 1;
            this.lblNadpis1.Text = "Krok 1 - Zvoľte súbor na konverziu";
            // 
            // pageDocumentPrint
            // 
            this.pageDocumentPrint.Controls.Add(this.lblPrintCheckNotice);
            this.pageDocumentPrint.Controls.Add(this.label5);
            this.pageDocumentPrint.Controls.Add(this.lblPrintNotice);
            this.pageDocumentPrint.Controls.Add(this.lblNadpis2);
            this.pageDocumentPrint.Controls.Add(this.gridDokumenty);
            this.pageDocumentPrint.Controls.Add(this.btnPrintRepeat);
            this.pageDocumentPrint.Controls.Add(this.btnPrint);
            this.pageDocumentPrint.Location = new System.Drawing.Point(4, 28);
            this.pageDocumentPrint.Name = "pageDocumentPrint";
            this.pageDocumentPrint.Padding = new System.Windows.Forms.Padding(3);
            this.pageDocumentPrint.Size = new System.Drawing.Size(982, 625);
            this.pageDocumentPrint.TabIndex = 1;
            this.pageDocumentPrint.Text = "DocumentPrint";
            this.pageDocumentPrint.UseVisualStyleBackColor = true;
            // 
            // lblPrintCheckNotice
            // 
            this.lblPrintCheckNotice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrintCheckNotice.Location = new System.Drawing.Point(17, 583);
            this.lblPrintCheckNotice.Name = "lblPrintCheckNotice";
            this.lblPrintCheckNotice.Size = new System.Drawing.Size(609, 34);
            this.lblPrintCheckNotice.TabIndex = 6;
            this.lblPrintCheckNotice.Text = "Po vykonaní tlače  dokumentu skontrolujte, či bol dokument vytlačený úspešne a v p" +
    "lnom rozsahu. \r\nAk áno, zvoľte tlačidlo Ďalej, inak opakujte tlač tlačidlom Opak" +
    "ovaná tlač.";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(17, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(950, 30);
            this.label5.TabIndex = 6;
            this.label5.Text = "Po zvolení dokumentu sa zobrazia súvisiace dokumenty, ktoré by mali byť konvertova" +
    "né, nakoľko ich spája spoločná autorizácia. Prípadnú konverziu ďalších dokumentov" +
    " vykonajte následne.";
            // 
            // lblPrintNotice
            // 
            this.lblPrintNotice.AutoSize = true;
            this.lblPrintNotice.Location = new System.Drawing.Point(17, 52);
            this.lblPrintNotice.Name = "lblPrintNotice";
            this.lblPrintNotice.Size = new System.Drawing.Size(780, 15);
            this.lblPrintNotice.TabIndex = 6;
            this.lblPrintNotice.Text = "Vo zvolenom súbore sa nachádzajú nasledovné dokumenty. Zvoľte dokument, ktorý požad" +
    "ujete konvertovať do listinnej podoby (tlač dokumentu).";
            // 
            // lblNadpis2
            // 
            this.lblNadpis2.AutoSize = true;
            this.lblNadpis2.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNadpis2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNadpis2.Location = new System.Drawing.Point(15, 15);
            this.lblNadpis2.Margin = new System.Windows.Forms.Padding(12);
            this.lblNadpis2.Name = "lblNadpis2";
            this.lblNadpis2.Size = new System.Drawing.Size(308, 25);
            this.lblNadpis2.TabIndex = 5;
            this.lblNadpis2.Text = "Krok 2 - Vyberte dokumenty na tlač";
            // 
            // gridDokumenty
            // 
            this.gridDokumenty.AllowUserToAddRows = false;
            this.gridDokumenty.AllowUserToDeleteRows = false;
            this.gridDokumenty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.gridDokumenty.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.gridDokumenty.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDokumenty.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridDokumenty.Location = new System.Drawing.Point(15, 100);
            this.gridDokumenty.Margin = new System.Windows.Forms.Padding(12, 3, 12, 3);
            this.gridDokumenty.MultiSelect = false;
            this.gridDokumenty.Name = "gridDokumenty";
            this.gridDokumenty.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDokumenty.Size = new System.Drawing.Size(952, 480);
            this.gridDokumenty.TabIndex = 4;
            this.gridDokumenty.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDokumenty_CellContentClick);
            this.gridDokumenty.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDokumenty_CellDoubleClick);
            this.gridDokumenty.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDokumenty_CellValueChanged);
            this.gridDokumenty.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridDokumenty_CurrentCellDirtyStateChanged);
            this.gridDokumenty.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gridDokumenty_DataBindingComplete);

            // 
            // btnPrintRepeat
            // 
            this.btnPrintRepeat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintRepeat.Enabled = false;
            this.btnPrintRepeat.Location = new System.Drawing.Point(817, 583);
            this.btnPrintRepeat.Margin = new System.Windows.Forms.Padding(3, 3, 12, 12);
            this.btnPrintRepeat.Name = "btnPrintRepeat";
            this.btnPrintRepeat.Size = new System.Drawing.Size(150, 27);
            this.btnPrintRepeat.TabIndex = 3;
            this.btnPrintRepeat.Text = "&Opakovaná tlač";
            this.btnPrintRepeat.UseVisualStyleBackColor = true;
            this.btnPrintRepeat.Click += new System.EventHandler(this.btnPrintRepeat_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Enabled = false;
            this.btnPrint.Location = new System.Drawing.Point(632, 583);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(3, 3, 12, 12);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(170, 27);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "Náhľad/&Tlač dokumentu";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);

            // 
            // pageConversionData1
            // 
            this.pageConversionData1.Controls.Add(this.tableConversionData1);
            this.pageConversionData1.Controls.Add(this.lblNadpis3);
            this.pageConversionData1.Location = new System.Drawing.Point(4, 28);
            this.pageConversionData1.Name = "pageConversionData1";
            this.pageConversionData1.Padding = new System.Windows.Forms.Padding(3);
            this.pageConversionData1.Size = new System.Drawing.Size(982, 625);
            this.pageConversionData1.TabIndex = 2;
            this.pageConversionData1.Text = "ConversionData1";
            this.pageConversionData1.UseVisualStyleBackColor = true;
            // 
            // tableConversionData1
            // 
            this.tableConversionData1.ColumnCount = 1;
            this.tableConversionData1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableConversionData1.Controls.Add(this.groupTimestamp, 0, 1);
            this.tableConversionData1.Controls.Add(this.groupAutorizujucaOsoba, 0, 2);
            this.tableConversionData1.Controls.Add(this.groupAutorizacnePrvky, 0, 0);
            this.tableConversionData1.Location = new System.Drawing.Point(3, 55);
            this.tableConversionData1.Name = "tableConversionData1";
            this.tableConversionData1.RowCount = 3;
            this.tableConversionData1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableConversionData1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableConversionData1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConversionData1.Size = new System.Drawing.Size(976, 567);
            this.tableConversionData1.TabIndex = 2;
            // 
            // groupTimestamp
            // 
            this.groupTimestamp.Controls.Add(this.tableLayoutPanel6);
            this.groupTimestamp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupTimestamp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupTimestamp.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupTimestamp.Location = new System.Drawing.Point(3, 267);
            this.groupTimestamp.Name = "groupTimestamp";
            this.groupTimestamp.Size = new System.Drawing.Size(970, 210);
            this.groupTimestamp.TabIndex = 6;
            this.groupTimestamp.TabStop = false;
            this.groupTimestamp.Text = "Časová pečiatka pripojená k prostriedku autorizácie";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.gridTimestamp, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.flGridTimestampButtons, 1, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableLayoutPanel6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(964, 188);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // gridTimestamp
            // 
            this.gridTimestamp.AllowUserToAddRows = false;
            this.gridTimestamp.AllowUserToDeleteRows = false;
            this.gridTimestamp.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridTimestamp.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTimestamp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTimestamp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColStavCP,
            this.ColCasVystaveniaCP,
            this.ColCasOvereniaCP,
            this.ColVydavatelCP,
            this.ColAutorizaciaIndex});
            this.gridTimestamp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTimestamp.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridTimestamp.Location = new System.Drawing.Point(3, 3);
            this.gridTimestamp.Name = "gridTimestamp";
            this.gridTimestamp.Size = new System.Drawing.Size(925, 182);
            this.gridTimestamp.TabIndex = 0;
            this.gridTimestamp.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridTimestamp_CellValidating);
            this.gridTimestamp.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridTimestamp_DataError);
            // 
            // ColStavCP
            // 
            this.ColStavCP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColStavCP.DataSource = this.bsStavCP;
            this.ColStavCP.DisplayMember = "Value";
            this.ColStavCP.HeaderText = "Stav časovej pečiatky";
            this.ColStavCP.Name = "ColStavCP";
            this.ColStavCP.ValueMember = "Id";
            this.ColStavCP.Width = 124;
            // 
            // bsStavCP
            // 
            this.bsStavCP.AllowNew = false;
            this.bsStavCP.DataMember = "StavCasovejPeciatky";
            this.bsStavCP.DataSource = this.ciselniky;
            // 
            // ciselniky
            // 
            this.ciselniky.DataSetName = "Ciselniky";
            this.ciselniky.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ColCasVystaveniaCP
            // 
            this.ColCasVystaveniaCP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Format = "G";
            dataGridViewCellStyle2.NullValue = null;
            this.ColCasVystaveniaCP.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColCasVystaveniaCP.HeaderText = "Čas vystavenia časovej pečiatky";
            this.ColCasVystaveniaCP.Name = "ColCasVystaveniaCP";
            this.ColCasVystaveniaCP.Width = 198;
            // 
            // ColCasOvereniaCP
            // 
            this.ColCasOvereniaCP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.Format = "G";
            dataGridViewCellStyle3.NullValue = null;
            this.ColCasOvereniaCP.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColCasOvereniaCP.HeaderText = "Čas overenia časovej pečiatky";
            this.ColCasOvereniaCP.Name = "ColCasOvereniaCP";
            this.ColCasOvereniaCP.Width = 188;
            // 
            // ColVydavatelCP
            // 
            this.ColVydavatelCP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColVydavatelCP.HeaderText = "Vydavateľ časovej pečiatky";
            this.ColVydavatelCP.Name = "ColVydavatelCP";
            // 
            // ColAutorizaciaIndex
            // 
            this.ColAutorizaciaIndex.HeaderText = "AutorizaciaIndex";
            this.ColAutorizaciaIndex.Name = "ColAutorizaciaIndex";
            this.ColAutorizaciaIndex.Visible = false;
            // 
            // flGridTimestampButtons
            // 
            this.flGridTimestampButtons.AutoSize = true;
            this.flGridTimestampButtons.Controls.Add(this.btnGridTimestampAdd);
            this.flGridTimestampButtons.Controls.Add(this.btnGridTimestampDel);
            this.flGridTimestampButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flGridTimestampButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flGridTimestampButtons.Location = new System.Drawing.Point(931, 0);
            this.flGridTimestampButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flGridTimestampButtons.Name = "flGridTimestampButtons";
            this.flGridTimestampButtons.Size = new System.Drawing.Size(33, 188);
            this.flGridTimestampButtons.TabIndex = 1;
            this.flGridTimestampButtons.Visible = false;
            // 
            // btnGridTimestampAdd
            // 
            this.btnGridTimestampAdd.Location = new System.Drawing.Point(3, 3);
            this.btnGridTimestampAdd.Name = "btnGridTimestampAdd";
            this.btnGridTimestampAdd.Size = new System.Drawing.Size(27, 27);
            this.btnGridTimestampAdd.TabIndex = 0;
            this.btnGridTimestampAdd.Text = "+";
            this.btnGridTimestampAdd.UseVisualStyleBackColor = true;
            this.btnGridTimestampAdd.Click += new System.EventHandler(this.btnGridTimestampAdd_Click);
            // 
            // btnGridTimestampDel
            // 
            this.btnGridTimestampDel.Location = new System.Drawing.Point(3, 36);
            this.btnGridTimestampDel.Name = "btnGridTimestampDel";
            this.btnGridTimestampDel.Size = new System.Drawing.Size(27, 27);
            this.btnGridTimestampDel.TabIndex = 0;
            this.btnGridTimestampDel.Text = "-";
            this.btnGridTimestampDel.UseVisualStyleBackColor = true;
            this.btnGridTimestampDel.Click += new System.EventHandler(this.btnGridTimestampDel_Click);
            // 
            // groupAutorizujucaOsoba
            // 
            this.groupAutorizujucaOsoba.Controls.Add(this.tableLayoutPanel8);
            this.groupAutorizujucaOsoba.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupAutorizujucaOsoba.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupAutorizujucaOsoba.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupAutorizujucaOsoba.Location = new System.Drawing.Point(3, 483);
            this.groupAutorizujucaOsoba.Name = "groupAutorizujucaOsoba";
            this.groupAutorizujucaOsoba.Size = new System.Drawing.Size(970, 81);
            this.groupAutorizujucaOsoba.TabIndex = 3;
            this.groupAutorizujucaOsoba.TabStop = false;
            this.groupAutorizujucaOsoba.Text = "Osoba, ktorá autorizáciu vykonala";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.ColumnCount = 4;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.Controls.Add(this.lblIdOsoby, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.lblKonanieVMene, 2, 0);
            this.tableLayoutPanel8.Controls.Add(this.tbIdOsoby, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.tbKonanieVMene, 3, 0);
            this.tableLayoutPanel8.Controls.Add(this.lblMandat, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.tbMandat, 1, 1);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableLayoutPanel8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.Size = new System.Drawing.Size(964, 59);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // lblIdOsoby
            // 
            this.lblIdOsoby.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblIdOsoby.AutoSize = true;
            this.lblIdOsoby.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblIdOsoby.Location = new System.Drawing.Point(3, 7);
            this.lblIdOsoby.Name = "lblIdOsoby";
            this.lblIdOsoby.Size = new System.Drawing.Size(113, 15);
            this.lblIdOsoby.TabIndex = 0;
            this.lblIdOsoby.Text = "Identifikátor osoby";
            // 
            // lblKonanieVMene
            // 
            this.lblKonanieVMene.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblKonanieVMene.AutoSize = true;
            this.lblKonanieVMene.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblKonanieVMene.Location = new System.Drawing.Point(495, 7);
            this.lblKonanieVMene.Name = "lblKonanieVMene";
            this.lblKonanieVMene.Size = new System.Drawing.Size(92, 15);
            this.lblKonanieVMene.TabIndex = 0;
            this.lblKonanieVMene.Text = "Konanie v mene";
            // 
            // tbIdOsoby
            // 
            this.tbIdOsoby.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbIdOsoby.Location = new System.Drawing.Point(122, 3);
            this.tbIdOsoby.Name = "tbIdOsoby";
            this.tbIdOsoby.ReadOnly = true;
            this.tbIdOsoby.Size = new System.Drawing.Size(367, 23);
            this.tbIdOsoby.TabIndex = 1;
            // 
            // tbKonanieVMene
            // 
            this.tbKonanieVMene.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbKonanieVMene.Location = new System.Drawing.Point(593, 3);
            this.tbKonanieVMene.Name = "tbKonanieVMene";
            this.tbKonanieVMene.ReadOnly = true;
            this.tbKonanieVMene.Size = new System.Drawing.Size(368, 23);
            this.tbKonanieVMene.TabIndex = 1;
            // 
            // lblMandat
            // 
            this.lblMandat.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblMandat.AutoSize = true;
            this.lblMandat.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblMandat.Location = new System.Drawing.Point(68, 36);
            this.lblMandat.Name = "lblMandat";
            this.lblMandat.Size = new System.Drawing.Size(48, 15);
            this.lblMandat.TabIndex = 0;
            this.lblMandat.Text = "Mandát";
            // 
            // tbMandat
            // 
            this.tbMandat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel8.SetColumnSpan(this.tbMandat, 3);
            this.tbMandat.Location = new System.Drawing.Point(122, 32);
            this.tbMandat.Name = "tbMandat";
            this.tbMandat.ReadOnly = true;
            this.tbMandat.Size = new System.Drawing.Size(839, 23);
            this.tbMandat.TabIndex = 1;
            // 
            // groupAutorizacnePrvky
            // 
            this.groupAutorizacnePrvky.Controls.Add(this.tableLayoutPanel4);
            this.groupAutorizacnePrvky.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupAutorizacnePrvky.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupAutorizacnePrvky.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupAutorizacnePrvky.Location = new System.Drawing.Point(3, 3);
            this.groupAutorizacnePrvky.Name = "groupAutorizacnePrvky";
            this.groupAutorizacnePrvky.Size = new System.Drawing.Size(970, 258);
            this.groupAutorizacnePrvky.TabIndex = 2;
            this.groupAutorizacnePrvky.TabStop = false;
            this.groupAutorizacnePrvky.Text = "Autorizačné prvky pôvodného dokumentu v elektronickej forme";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.btnOvereniePodpisu, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.gridAutorizacia, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.chkZiadnaAutorizacia, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.flGridAutorizaciaButtons, 2, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableLayoutPanel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(964, 236);
            this.tableLayoutPanel4.TabIndex = 4;
            // 
            // btnOvereniePodpisu
            // 
            this.btnOvereniePodpisu.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel4.SetColumnSpan(this.btnOvereniePodpisu, 2);
            this.btnOvereniePodpisu.Enabled = false;
            this.btnOvereniePodpisu.Location = new System.Drawing.Point(761, 3);
            this.btnOvereniePodpisu.Name = "btnOvereniePodpisu";
            this.btnOvereniePodpisu.Size = new System.Drawing.Size(200, 27);
            this.btnOvereniePodpisu.TabIndex = 1;
            this.btnOvereniePodpisu.Text = "Manuálne &overenie podpisu";
            this.btnOvereniePodpisu.UseVisualStyleBackColor = true;
            this.btnOvereniePodpisu.Visible = false;
            this.btnOvereniePodpisu.Click += new System.EventHandler(this.btnOvereniePodpisu_Click);
            // 
            // gridAutorizacia
            // 
            this.gridAutorizacia.AllowUserToAddRows = false;
            this.gridAutorizacia.AllowUserToDeleteRows = false;
            this.gridAutorizacia.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridAutorizacia.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gridAutorizacia.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridAutorizacia.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColStavOverenia,
            this.ColCasAutorizacie,
            this.ColCasOverenia,
            this.ColMiesto,
            this.ColHasTS,
            this.ColTypPodpisu});
            this.tableLayoutPanel4.SetColumnSpan(this.gridAutorizacia, 2);
            this.gridAutorizacia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAutorizacia.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridAutorizacia.Location = new System.Drawing.Point(3, 36);
            this.gridAutorizacia.MultiSelect = false;
            this.gridAutorizacia.Name = "gridAutorizacia";
            this.gridAutorizacia.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridAutorizacia.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridAutorizacia.Size = new System.Drawing.Size(924, 197);
            this.gridAutorizacia.TabIndex = 1;
            this.gridAutorizacia.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridAutorizacia_CellValidating);
            this.gridAutorizacia.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridAutorizacia_DataError);
            this.gridAutorizacia.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridAutorizacia_EditingControlShowing);
            this.gridAutorizacia.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridAutorizacia_RowEnter);
            this.gridAutorizacia.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridAutorizacia_RowValidating);
            // 
            // bsStavAutorizacie
            // 
            this.bsStavAutorizacie.AllowNew = false;
            this.bsStavAutorizacie.DataMember = "StavAutorizacie";
            this.bsStavAutorizacie.DataSource = this.ciselniky;
            // 
            // chkZiadnaAutorizacia
            // 
            this.chkZiadnaAutorizacia.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkZiadnaAutorizacia.AutoSize = true;
            this.chkZiadnaAutorizacia.Location = new System.Drawing.Point(3, 7);
            this.chkZiadnaAutorizacia.Name = "chkZiadnaAutorizacia";
            this.chkZiadnaAutorizacia.Size = new System.Drawing.Size(343, 19);
            this.chkZiadnaAutorizacia.TabIndex = 0;
            this.chkZiadnaAutorizacia.Text = "Konvertovaný dokument neobsahuje prostriedky autorizácie";
            this.chkZiadnaAutorizacia.UseVisualStyleBackColor = true;
            this.chkZiadnaAutorizacia.Visible = false;
            this.chkZiadnaAutorizacia.CheckedChanged += new System.EventHandler(this.chkZiadnaAutorizacia_CheckedChanged);
            // 
            // flGridAutorizaciaButtons
            // 
            this.flGridAutorizaciaButtons.AutoSize = true;
            this.flGridAutorizaciaButtons.Controls.Add(this.btnGridAutorizaciaAdd);
            this.flGridAutorizaciaButtons.Controls.Add(this.btnGridAutorizaciaDel);
            this.flGridAutorizaciaButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flGridAutorizaciaButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flGridAutorizaciaButtons.Location = new System.Drawing.Point(930, 33);
            this.flGridAutorizaciaButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flGridAutorizaciaButtons.Name = "flGridAutorizaciaButtons";
            this.flGridAutorizaciaButtons.Size = new System.Drawing.Size(34, 203);
            this.flGridAutorizaciaButtons.TabIndex = 2;
            this.flGridAutorizaciaButtons.Visible = false;
            // 
            // btnGridAutorizaciaAdd
            // 
            this.btnGridAutorizaciaAdd.Location = new System.Drawing.Point(3, 3);
            this.btnGridAutorizaciaAdd.Name = "btnGridAutorizaciaAdd";
            this.btnGridAutorizaciaAdd.Size = new System.Drawing.Size(27, 27);
            this.btnGridAutorizaciaAdd.TabIndex = 0;
            this.btnGridAutorizaciaAdd.Text = "+";
            this.btnGridAutorizaciaAdd.UseVisualStyleBackColor = true;
            this.btnGridAutorizaciaAdd.Click += new System.EventHandler(this.btnGridAutorizaciaAdd_Click);
            // 
            // btnGridAutorizaciaDel
            // 
            this.btnGridAutorizaciaDel.Location = new System.Drawing.Point(3, 36);
            this.btnGridAutorizaciaDel.Name = "btnGridAutorizaciaDel";
            this.btnGridAutorizaciaDel.Size = new System.Drawing.Size(27, 27);
            this.btnGridAutorizaciaDel.TabIndex = 0;
            this.btnGridAutorizaciaDel.Text = "-";
            this.btnGridAutorizaciaDel.UseVisualStyleBackColor = true;
            this.btnGridAutorizaciaDel.Click += new System.EventHandler(this.btnGridAutorizaciaDel_Click);
            // 
            // lblNadpis3
            // 
            this.lblNadpis3.AutoSize = true;
            this.lblNadpis3.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNadpis3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNadpis3.Location = new System.Drawing.Point(15, 15);
            this.lblNadpis3.Margin = new System.Windows.Forms.Padding(12);
            this.lblNadpis3.Name = "lblNadpis3";
            this.lblNadpis3.Size = new System.Drawing.Size(640, 25);
            this.lblNadpis3.TabIndex = 1;
            this.lblNadpis3.Text = "Krok 3 - Autorizačné údaje pôvodných dokumentov v elektronickej podobe";
            // 
            // pageConversionData2
            // 
            this.pageConversionData2.Controls.Add(this.tableConversionData2);
            this.pageConversionData2.Location = new System.Drawing.Point(4, 28);
            this.pageConversionData2.Name = "pageConversionData2";
            this.pageConversionData2.Padding = new System.Windows.Forms.Padding(3);
            this.pageConversionData2.Size = new System.Drawing.Size(982, 625);
            this.pageConversionData2.TabIndex = 3;
            this.pageConversionData2.Text = "ConversionData2";
            this.pageConversionData2.UseVisualStyleBackColor = true;
            // 
            // tableConversionData2
            // 
            this.tableConversionData2.ColumnCount = 1;
            this.tableConversionData2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableConversionData2.Controls.Add(this.groupOsoba, 0, 3);
            this.tableConversionData2.Controls.Add(this.lblNadpis4, 0, 0);
            this.tableConversionData2.Controls.Add(this.groupVseobecne, 0, 2);
            this.tableConversionData2.Controls.Add(this.groupBNovyDokument, 0, 1);
            this.tableConversionData2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableConversionData2.Location = new System.Drawing.Point(3, 3);
            this.tableConversionData2.Name = "tableConversionData2";
            this.tableConversionData2.RowCount = 4;
            this.tableConversionData2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConversionData2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableConversionData2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableConversionData2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConversionData2.Size = new System.Drawing.Size(976, 619);
            this.tableConversionData2.TabIndex = 3;
            // 
            // groupOsoba
            // 
            this.groupOsoba.Controls.Add(this.tableOsoba);
            this.groupOsoba.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupOsoba.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupOsoba.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupOsoba.Location = new System.Drawing.Point(3, 478);
            this.groupOsoba.Name = "groupOsoba";
            this.groupOsoba.Size = new System.Drawing.Size(970, 138);
            this.groupOsoba.TabIndex = 5;
            this.groupOsoba.TabStop = false;
            this.groupOsoba.Text = "Zaručenú konverziu vykonal";
            // 
            // tableOsoba
            // 
            this.tableOsoba.ColumnCount = 4;
            this.tableOsoba.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableOsoba.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableOsoba.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableOsoba.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableOsoba.Controls.Add(this.lblOpravnenaOsobaNazov, 0, 1);
            this.tableOsoba.Controls.Add(this.tbOpravnenaOsobaNazov, 1, 1);
            this.tableOsoba.Controls.Add(this.tbOpravnenaOsobaIco, 1, 2);
            this.tableOsoba.Controls.Add(this.lblFyzickaOsobaMeno, 2, 1);
            this.tableOsoba.Controls.Add(this.tbFyzickaOsobaMeno, 3, 1);
            this.tableOsoba.Controls.Add(this.lblFyzickaOsobaPriezvisko, 2, 2);
            this.tableOsoba.Controls.Add(this.tbFyzickaOsobaPriezvisko, 3, 2);
            this.tableOsoba.Controls.Add(this.cmbPouzivatel, 1, 0);
            this.tableOsoba.Controls.Add(this.lblFyzickaOsobaFunkcia, 2, 3);
            this.tableOsoba.Controls.Add(this.lblPouzivatel, 0, 0);
            this.tableOsoba.Controls.Add(this.tbFyzickaOsobaFunkcia, 3, 3);
            this.tableOsoba.Controls.Add(this.lblOpravnenaOsobaIco, 0, 2);
            this.tableOsoba.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableOsoba.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableOsoba.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableOsoba.Location = new System.Drawing.Point(3, 19);
            this.tableOsoba.Name = "tableOsoba";
            this.tableOsoba.RowCount = 4;
            this.tableOsoba.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableOsoba.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableOsoba.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableOsoba.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableOsoba.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableOsoba.Size = new System.Drawing.Size(964, 116);
            this.tableOsoba.TabIndex = 1;
            // 
            // lblOpravnenaOsobaNazov
            // 
            this.lblOpravnenaOsobaNazov.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblOpravnenaOsobaNazov.AutoSize = true;
            this.lblOpravnenaOsobaNazov.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblOpravnenaOsobaNazov.Location = new System.Drawing.Point(3, 36);
            this.lblOpravnenaOsobaNazov.Name = "lblOpravnenaOsobaNazov";
            this.lblOpravnenaOsobaNazov.Size = new System.Drawing.Size(143, 15);
            this.lblOpravnenaOsobaNazov.TabIndex = 2;
            this.lblOpravnenaOsobaNazov.Text = "Názov oprávnenej osoby";
            // 
            // tbOpravnenaOsobaNazov
            // 
            this.tbOpravnenaOsobaNazov.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOpravnenaOsobaNazov.Location = new System.Drawing.Point(152, 32);
            this.tbOpravnenaOsobaNazov.MaxLength = 500;
            this.tbOpravnenaOsobaNazov.Name = "tbOpravnenaOsobaNazov";
            this.tbOpravnenaOsobaNazov.ReadOnly = true;
            this.tbOpravnenaOsobaNazov.Size = new System.Drawing.Size(326, 23);
            this.tbOpravnenaOsobaNazov.TabIndex = 3;
            // 
            // tbOpravnenaOsobaIco
            // 
            this.tbOpravnenaOsobaIco.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOpravnenaOsobaIco.Location = new System.Drawing.Point(152, 61);
            this.tbOpravnenaOsobaIco.MaxLength = 8;
            this.tbOpravnenaOsobaIco.Name = "tbOpravnenaOsobaIco";
            this.tbOpravnenaOsobaIco.ReadOnly = true;
            this.tbOpravnenaOsobaIco.Size = new System.Drawing.Size(326, 23);
            this.tbOpravnenaOsobaIco.TabIndex = 5;
            // 
            // lblFyzickaOsobaMeno
            // 
            this.lblFyzickaOsobaMeno.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFyzickaOsobaMeno.AutoSize = true;
            this.lblFyzickaOsobaMeno.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblFyzickaOsobaMeno.Location = new System.Drawing.Point(509, 36);
            this.lblFyzickaOsobaMeno.Name = "lblFyzickaOsobaMeno";
            this.lblFyzickaOsobaMeno.Size = new System.Drawing.Size(120, 15);
            this.lblFyzickaOsobaMeno.TabIndex = 6;
            this.lblFyzickaOsobaMeno.Text = "Meno fyzickej osoby";
            // 
            // tbFyzickaOsobaMeno
            // 
            this.tbFyzickaOsobaMeno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFyzickaOsobaMeno.Location = new System.Drawing.Point(635, 32);
            this.tbFyzickaOsobaMeno.MaxLength = 255;
            this.tbFyzickaOsobaMeno.Name = "tbFyzickaOsobaMeno";
            this.tbFyzickaOsobaMeno.ReadOnly = true;
            this.tbFyzickaOsobaMeno.Size = new System.Drawing.Size(326, 23);
            this.tbFyzickaOsobaMeno.TabIndex = 7;
            // 
            // lblFyzickaOsobaPriezvisko
            // 
            this.lblFyzickaOsobaPriezvisko.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFyzickaOsobaPriezvisko.AutoSize = true;
            this.lblFyzickaOsobaPriezvisko.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblFyzickaOsobaPriezvisko.Location = new System.Drawing.Point(484, 65);
            this.lblFyzickaOsobaPriezvisko.Name = "lblFyzickaOsobaPriezvisko";
            this.lblFyzickaOsobaPriezvisko.Size = new System.Drawing.Size(145, 15);
            this.lblFyzickaOsobaPriezvisko.TabIndex = 8;
            this.lblFyzickaOsobaPriezvisko.Text = "Priezvisko fyzickej osoby";
            // 
            // tbFyzickaOsobaPriezvisko
            // 
            this.tbFyzickaOsobaPriezvisko.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFyzickaOsobaPriezvisko.Location = new System.Drawing.Point(635, 61);
            this.tbFyzickaOsobaPriezvisko.MaxLength = 255;
            this.tbFyzickaOsobaPriezvisko.Name = "tbFyzickaOsobaPriezvisko";
            this.tbFyzickaOsobaPriezvisko.ReadOnly = true;
            this.tbFyzickaOsobaPriezvisko.Size = new System.Drawing.Size(326, 23);
            this.tbFyzickaOsobaPriezvisko.TabIndex = 9;
            // 
            // cmbPouzivatel
            // 
            this.cmbPouzivatel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableOsoba.SetColumnSpan(this.cmbPouzivatel, 3);
            this.cmbPouzivatel.DataSource = this.bsUser;
            this.cmbPouzivatel.DisplayMember = "SignCert";
            this.cmbPouzivatel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPouzivatel.Enabled = false;
            this.cmbPouzivatel.FormattingEnabled = true;
            this.cmbPouzivatel.Location = new System.Drawing.Point(152, 3);
            this.cmbPouzivatel.Name = "cmbPouzivatel";
            this.cmbPouzivatel.Size = new System.Drawing.Size(809, 23);
            this.cmbPouzivatel.TabIndex = 1;
            this.cmbPouzivatel.ValueMember = "Id";
            this.cmbPouzivatel.SelectedIndexChanged += new System.EventHandler(this.cmbPouzivatel_SelectedIndexChanged);
            // 
            // bsUser
            // 
            this.bsUser.DataMember = "User";
            this.bsUser.DataSource = this.pouzivatel;
            // 
            // pouzivatel
            // 
            this.pouzivatel.DataSetName = "Pouzivatel";
            this.pouzivatel.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // lblFyzickaOsobaFunkcia
            // 
            this.lblFyzickaOsobaFunkcia.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFyzickaOsobaFunkcia.AutoSize = true;
            this.lblFyzickaOsobaFunkcia.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblFyzickaOsobaFunkcia.Location = new System.Drawing.Point(499, 94);
            this.lblFyzickaOsobaFunkcia.Name = "lblFyzickaOsobaFunkcia";
            this.lblFyzickaOsobaFunkcia.Size = new System.Drawing.Size(130, 15);
            this.lblFyzickaOsobaFunkcia.TabIndex = 10;
            this.lblFyzickaOsobaFunkcia.Text = "Funkcia fyzickej osoby";
            // 
            // lblPouzivatel
            // 
            this.lblPouzivatel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPouzivatel.AutoSize = true;
            this.lblPouzivatel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPouzivatel.Location = new System.Drawing.Point(84, 7);
            this.lblPouzivatel.Name = "lblPouzivatel";
            this.lblPouzivatel.Size = new System.Drawing.Size(62, 15);
            this.lblPouzivatel.TabIndex = 0;
            this.lblPouzivatel.Text = "Používateľ";
            // 
            // tbFyzickaOsobaFunkcia
            // 
            this.tbFyzickaOsobaFunkcia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFyzickaOsobaFunkcia.Location = new System.Drawing.Point(635, 90);
            this.tbFyzickaOsobaFunkcia.MaxLength = 1023;
            this.tbFyzickaOsobaFunkcia.Name = "tbFyzickaOsobaFunkcia";
            this.tbFyzickaOsobaFunkcia.ReadOnly = true;
            this.tbFyzickaOsobaFunkcia.Size = new System.Drawing.Size(326, 23);
            this.tbFyzickaOsobaFunkcia.TabIndex = 11;
            // 
            // lblOpravnenaOsobaIco
            // 
            this.lblOpravnenaOsobaIco.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblOpravnenaOsobaIco.AutoSize = true;
            this.lblOpravnenaOsobaIco.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblOpravnenaOsobaIco.Location = new System.Drawing.Point(22, 65);
            this.lblOpravnenaOsobaIco.Name = "lblOpravnenaOsobaIco";
            this.lblOpravnenaOsobaIco.Size = new System.Drawing.Size(124, 15);
            this.lblOpravnenaOsobaIco.TabIndex = 4;
            this.lblOpravnenaOsobaIco.Text = "IČO oprávnenej osoby";
            // 
            // lblNadpis4
            // 
            this.lblNadpis4.AutoSize = true;
            this.lblNadpis4.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNadpis4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNadpis4.Location = new System.Drawing.Point(12, 12);
            this.lblNadpis4.Margin = new System.Windows.Forms.Padding(12);
            this.lblNadpis4.Name = "lblNadpis4";
            this.lblNadpis4.Size = new System.Drawing.Size(615, 25);
            this.lblNadpis4.TabIndex = 2;
            this.lblNadpis4.Text = "Krok 4 - Vyplňte údaje o novovzniknutom dokumente v listinnej podobe";
            // 
            // groupVseobecne
            // 
            this.groupVseobecne.Controls.Add(this.tableLayoutPanel2);
            this.groupVseobecne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupVseobecne.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupVseobecne.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupVseobecne.Location = new System.Drawing.Point(3, 421);
            this.groupVseobecne.Name = "groupVseobecne";
            this.groupVseobecne.Size = new System.Drawing.Size(970, 51);
            this.groupVseobecne.TabIndex = 6;
            this.groupVseobecne.TabStop = false;
            this.groupVseobecne.Text = "Všeobecné údaje";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.lblEvidencneCislo, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblDtCasKonverzie, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbEvidencneCislo, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbDtCasKonverzie, 3, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableLayoutPanel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(964, 29);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // lblEvidencneCislo
            // 
            this.lblEvidencneCislo.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblEvidencneCislo.AutoSize = true;
            this.lblEvidencneCislo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblEvidencneCislo.Location = new System.Drawing.Point(3, 7);
            this.lblEvidencneCislo.Name = "lblEvidencneCislo";
            this.lblEvidencneCislo.Size = new System.Drawing.Size(208, 15);
            this.lblEvidencneCislo.TabIndex = 0;
            this.lblEvidencneCislo.Text = "Evidenčné číslo záznamu o konverzii";
            // 
            // lblDtCasKonverzie
            // 
            this.lblDtCasKonverzie.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDtCasKonverzie.AutoSize = true;
            this.lblDtCasKonverzie.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDtCasKonverzie.Location = new System.Drawing.Point(579, 7);
            this.lblDtCasKonverzie.Name = "lblDtCasKonverzie";
            this.lblDtCasKonverzie.Size = new System.Drawing.Size(226, 15);
            this.lblDtCasKonverzie.TabIndex = 1;
            this.lblDtCasKonverzie.Text = "Dátum a čas vykonania konverzie (UTC)";
            // 
            // tbEvidencneCislo
            // 
            this.tbEvidencneCislo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEvidencneCislo.Location = new System.Drawing.Point(217, 3);
            this.tbEvidencneCislo.Name = "tbEvidencneCislo";
            this.tbEvidencneCislo.ReadOnly = true;
            this.tbEvidencneCislo.Size = new System.Drawing.Size(356, 23);
            this.tbEvidencneCislo.TabIndex = 2;
            // 
            // tbDtCasKonverzie
            // 
            this.tbDtCasKonverzie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDtCasKonverzie.Location = new System.Drawing.Point(811, 3);
            this.tbDtCasKonverzie.Name = "tbDtCasKonverzie";
            this.tbDtCasKonverzie.ReadOnly = true;
            this.tbDtCasKonverzie.Size = new System.Drawing.Size(150, 23);
            this.tbDtCasKonverzie.TabIndex = 3;
            // 
            // groupBNovyDokument
            // 
            this.groupBNovyDokument.Controls.Add(this.tableLayoutPanel1);
            this.groupBNovyDokument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBNovyDokument.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBNovyDokument.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBNovyDokument.Location = new System.Drawing.Point(3, 52);
            this.groupBNovyDokument.Name = "groupBNovyDokument";
            this.groupBNovyDokument.Size = new System.Drawing.Size(970, 363);
            this.groupBNovyDokument.TabIndex = 7;
            this.groupBNovyDokument.TabStop = false;
            this.groupBNovyDokument.Text = "Údaje o novovzniknutom listinnom dokumente";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblPocetListov, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPocetStran, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbPocetListov, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbPocetStran, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucFormatPapiera, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableLayoutPanel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(964, 341);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblPocetListov
            // 
            this.lblPocetListov.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPocetListov.AutoSize = true;
            this.lblPocetListov.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPocetListov.Location = new System.Drawing.Point(3, 7);
            this.lblPocetListov.Name = "lblPocetListov";
            this.lblPocetListov.Size = new System.Drawing.Size(72, 15);
            this.lblPocetListov.TabIndex = 0;
            this.lblPocetListov.Text = "Počet listov";
            // 
            // lblPocetStran
            // 
            this.lblPocetStran.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPocetStran.AutoSize = true;
            this.lblPocetStran.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPocetStran.Location = new System.Drawing.Point(187, 7);
            this.lblPocetStran.Name = "lblPocetStran";
            this.lblPocetStran.Size = new System.Drawing.Size(144, 15);
            this.lblPocetStran.TabIndex = 0;
            this.lblPocetStran.Text = "Počet neprázdnych strán";
            // 
            // tbPocetListov
            // 
            this.tbPocetListov.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPocetListov.Location = new System.Drawing.Point(81, 3);
            this.tbPocetListov.Name = "tbPocetListov";
            this.tbPocetListov.Size = new System.Drawing.Size(100, 23);
            this.tbPocetListov.TabIndex = 2;
            this.tbPocetListov.TextChanged += new System.EventHandler(this.tbNumericTextbox_TextChanged);
            this.tbPocetListov.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AllowNumbersOnly_KeyPress);
            // 
            // tbPocetStran
            // 
            this.tbPocetStran.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPocetStran.Location = new System.Drawing.Point(337, 3);
            this.tbPocetStran.Name = "tbPocetStran";
            this.tbPocetStran.Size = new System.Drawing.Size(100, 23);
            this.tbPocetStran.TabIndex = 3;
            this.tbPocetStran.TextChanged += new System.EventHandler(this.tbNumericTextbox_TextChanged);
            this.tbPocetStran.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AllowNumbersOnly_KeyPress);
            // 
            // ucFormatPapiera
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.ucFormatPapiera, 5);
            this.ucFormatPapiera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFormatPapiera.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ucFormatPapiera.Location = new System.Drawing.Point(3, 32);
            this.ucFormatPapiera.Name = "ucFormatPapiera";
            this.ucFormatPapiera.PovinnyPrvok = true;
            this.ucFormatPapiera.SectionText = "Formát novovzniknutého dokumentu";
            this.ucFormatPapiera.Size = new System.Drawing.Size(958, 306);
            this.ucFormatPapiera.TabIndex = 4;
            // 
            // pageZaznamOKonverziiSign
            // 
            this.pageZaznamOKonverziiSign.Controls.Add(this.tbSignRecResult);
            this.pageZaznamOKonverziiSign.Controls.Add(this.lblSignRecResult);
            this.pageZaznamOKonverziiSign.Controls.Add(this.pbSignRecResult);
            this.pageZaznamOKonverziiSign.Controls.Add(this.lblNadpis5);
            this.pageZaznamOKonverziiSign.Location = new System.Drawing.Point(4, 28);
            this.pageZaznamOKonverziiSign.Name = "pageZaznamOKonverziiSign";
            this.pageZaznamOKonverziiSign.Padding = new System.Windows.Forms.Padding(3);
            this.pageZaznamOKonverziiSign.Size = new System.Drawing.Size(982, 625);
            this.pageZaznamOKonverziiSign.TabIndex = 5;
            this.pageZaznamOKonverziiSign.Text = "ZaznamOKonverziiSign";
            this.pageZaznamOKonverziiSign.UseVisualStyleBackColor = true;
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
            this.tbSignRecResult.TabIndex = 11;
            this.tbSignRecResult.Visible = false;
            this.tbSignRecResult.WordWrap = false;
            // 
            // lblSignRecResult
            // 
            this.lblSignRecResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSignRecResult.AutoSize = true;
            this.lblSignRecResult.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSignRecResult.Location = new System.Drawing.Point(74, 67);
            this.lblSignRecResult.Name = "lblSignRecResult";
            this.lblSignRecResult.Size = new System.Drawing.Size(282, 25);
            this.lblSignRecResult.TabIndex = 10;
            this.lblSignRecResult.Text = "Podpísanie záznamu o konverzii";
            this.lblSignRecResult.Visible = false;
            // 
            // pbSignRecResult
            // 
            this.pbSignRecResult.Location = new System.Drawing.Point(20, 55);
            this.pbSignRecResult.Name = "pbSignRecResult";
            this.pbSignRecResult.Size = new System.Drawing.Size(48, 48);
            this.pbSignRecResult.TabIndex = 9;
            this.pbSignRecResult.TabStop = false;
            // 
            // lblNadpis5
            // 
            this.lblNadpis5.AutoSize = true;
            this.lblNadpis5.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNadpis5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNadpis5.Location = new System.Drawing.Point(15, 15);
            this.lblNadpis5.Margin = new System.Windows.Forms.Padding(12);
            this.lblNadpis5.Name = "lblNadpis5";
            this.lblNadpis5.Size = new System.Drawing.Size(443, 25);
            this.lblNadpis5.TabIndex = 3;
            this.lblNadpis5.Text = "Krok 5 - Autorizácia záznamu o zaručenej konverzii";
            // 
            // pageDolozkaPrint
            // 
            this.pageDolozkaPrint.Controls.Add(this.btnDolozkaPrintSuccess);
            this.pageDolozkaPrint.Controls.Add(this.btnDolozkaPrintRepeat);
            this.pageDolozkaPrint.Controls.Add(this.lblNadpis6);
            this.pageDolozkaPrint.Location = new System.Drawing.Point(4, 28);
            this.pageDolozkaPrint.Name = "pageDolozkaPrint";
            this.pageDolozkaPrint.Padding = new System.Windows.Forms.Padding(3);
            this.pageDolozkaPrint.Size = new System.Drawing.Size(982, 625);
            this.pageDolozkaPrint.TabIndex = 4;
            this.pageDolozkaPrint.Text = "DolozkaPrint";
            this.pageDolozkaPrint.UseVisualStyleBackColor = true;
            // 
            // btnDolozkaPrintSuccess
            // 
            this.btnDolozkaPrintSuccess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDolozkaPrintSuccess.Enabled = false;
            this.btnDolozkaPrintSuccess.Location = new System.Drawing.Point(817, 583);
            this.btnDolozkaPrintSuccess.Margin = new System.Windows.Forms.Padding(3, 3, 12, 12);
            this.btnDolozkaPrintSuccess.Name = "btnDolozkaPrintSuccess";
            this.btnDolozkaPrintSuccess.Size = new System.Drawing.Size(150, 27);
            this.btnDolozkaPrintSuccess.TabIndex = 5;
            this.btnDolozkaPrintSuccess.Text = "Ús&pešná tlač";
            this.btnDolozkaPrintSuccess.UseVisualStyleBackColor = true;
            this.btnDolozkaPrintSuccess.Click += new System.EventHandler(this.btnDolozkaPrintSuccess_Click);
            // 
            // btnDolozkaPrintRepeat
            // 
            this.btnDolozkaPrintRepeat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDolozkaPrintRepeat.Enabled = false;
            this.btnDolozkaPrintRepeat.Location = new System.Drawing.Point(652, 583);
            this.btnDolozkaPrintRepeat.Margin = new System.Windows.Forms.Padding(3, 3, 12, 12);
            this.btnDolozkaPrintRepeat.Name = "btnDolozkaPrintRepeat";
            this.btnDolozkaPrintRepeat.Size = new System.Drawing.Size(150, 27);
            this.btnDolozkaPrintRepeat.TabIndex = 4;
            this.btnDolozkaPrintRepeat.Text = "&Opakovaná tlač";
            this.btnDolozkaPrintRepeat.UseVisualStyleBackColor = true;
            this.btnDolozkaPrintRepeat.Click += new System.EventHandler(this.btnDolozkaPrintRepeat_Click);
            // 
            // lblNadpis6
            // 
            this.lblNadpis6.AutoSize = true;
            this.lblNadpis6.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNadpis6.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNadpis6.Location = new System.Drawing.Point(15, 15);
            this.lblNadpis6.Margin = new System.Windows.Forms.Padding(12);
            this.lblNadpis6.Name = "lblNadpis6";
            this.lblNadpis6.Size = new System.Drawing.Size(304, 25);
            this.lblNadpis6.TabIndex = 3;
            this.lblNadpis6.Text = "Krok 6 - Tlač osvedčovacej doložky";
            // 
            // bsDruhDokumentu
            // 
            this.bsDruhDokumentu.AllowNew = true;
            this.bsDruhDokumentu.DataMember = "DruhPovodnehoDokumentu";
            this.bsDruhDokumentu.DataSource = this.ciselniky;
            // 
            // bsFormatPapiera
            // 
            this.bsFormatPapiera.AllowNew = false;
            this.bsFormatPapiera.DataMember = "FormatPapiera";
            this.bsFormatPapiera.DataSource = this.ciselniky;
            // 
            // bwVerifyService
            // 
            this.bwVerifyService.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwVerifyService_DoWork);
            this.bwVerifyService.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwVerifyService_RunWorkerCompleted);
            // 
            // ColStavOverenia
            // 
            this.ColStavOverenia.AutoComplete = false;
            this.ColStavOverenia.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColStavOverenia.DataSource = this.bsStavAutorizacie;
            this.ColStavOverenia.DisplayMember = "Value";
            this.ColStavOverenia.HeaderText = "Stav overenia autorizácie";
            this.ColStavOverenia.Name = "ColStavOverenia";
            this.ColStavOverenia.ReadOnly = true;
            this.ColStavOverenia.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColStavOverenia.ValueMember = "Id";
            this.ColStavOverenia.Width = 143;
            // 
            // ColCasAutorizacie
            // 
            this.ColCasAutorizacie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewCellStyle5.Format = "G";
            dataGridViewCellStyle5.NullValue = null;
            this.ColCasAutorizacie.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColCasAutorizacie.HeaderText = "Čas autorizácie";
            this.ColCasAutorizacie.Name = "ColCasAutorizacie";
            this.ColCasAutorizacie.Width = 111;
            // 
            // ColCasOverenia
            // 
            this.ColCasOverenia.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewCellStyle6.Format = "G";
            dataGridViewCellStyle6.NullValue = null;
            this.ColCasOverenia.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColCasOverenia.HeaderText = "Čas overenia autorizácie";
            this.ColCasOverenia.Name = "ColCasOverenia";
            this.ColCasOverenia.Width = 159;
            // 
            // ColMiesto
            // 
            this.ColMiesto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColMiesto.HeaderText = "Miesto autorizácie";
            this.ColMiesto.Name = "ColMiesto";
            // 
            // ColHasTS
            // 
            this.ColHasTS.HeaderText = "TimestampTF";
            this.ColHasTS.Name = "ColHasTS";
            this.ColHasTS.Visible = false;
            // 
            // ColTypPodpisu
            // 
            this.ColTypPodpisu.HeaderText = "Typ podpisu";
            this.ColTypPodpisu.Name = "ColTypPodpisu";
            this.ColTypPodpisu.Visible = false;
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
            this.pageDocumentSelect.ResumeLayout(false);
            this.pageDocumentSelect.PerformLayout();
            this.pageDocumentPrint.ResumeLayout(false);
            this.pageDocumentPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDokumenty)).EndInit();
            this.pageConversionData1.ResumeLayout(false);
            this.pageConversionData1.PerformLayout();
            this.tableConversionData1.ResumeLayout(false);
            this.groupTimestamp.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTimestamp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStavCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciselniky)).EndInit();
            this.flGridTimestampButtons.ResumeLayout(false);
            this.groupAutorizujucaOsoba.ResumeLayout(false);
            this.groupAutorizujucaOsoba.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.groupAutorizacnePrvky.ResumeLayout(false);
            this.groupAutorizacnePrvky.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAutorizacia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStavAutorizacie)).EndInit();
            this.flGridAutorizaciaButtons.ResumeLayout(false);
            this.pageConversionData2.ResumeLayout(false);
            this.tableConversionData2.ResumeLayout(false);
            this.tableConversionData2.PerformLayout();
            this.groupOsoba.ResumeLayout(false);
            this.tableOsoba.ResumeLayout(false);
            this.tableOsoba.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pouzivatel)).EndInit();
            this.groupVseobecne.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBNovyDokument.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pageZaznamOKonverziiSign.ResumeLayout(false);
            this.pageZaznamOKonverziiSign.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSignRecResult)).EndInit();
            this.pageDolozkaPrint.ResumeLayout(false);
            this.pageDolozkaPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDruhDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormatPapiera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
