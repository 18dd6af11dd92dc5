using System.ComponentModel;
using System.Windows.Forms;

namespace D.Convert
{
    sealed partial class frmUser
    {
        private IContainer components;
        private TableLayoutPanel tableUsers;
        private GroupBox groupUserData;
        private GroupBox groupTsCert;
        private GroupBox groupSignCert;
        private FlowLayoutPanel flowButtons;
        private Button btnUserZrusit;
        private Button btnUserUlozit;
        private TableLayoutPanel tableTsCert;
        private Label lblTsCert;
        private TextBox tbTsCert;
        private Button btnTsCert;
        private Button btnTsCertDel;
        private TableLayoutPanel tableSignCert;

        private Label lblSignCert;
        private Button btnSignCert;
        private TextBox tbSignCert;
        private Button btnSignCertDel;
        private TableLayoutPanel tableUserData;
        private Label lblUsersFyzickaOsobaMeno;
        private Label lblUsersFyzickaOsobaPriezvisko;
        private Label lblUsersFyzickaOsobaFunkcia;
        private Label lblUsersOpravnenaOsobaNazov;
        private Label lblUsersOpravnenaOsobaIco;
        private TextBox tbUsersFyzickaOsobaMeno;
        private TextBox tbUsersFyzickaOsobaPriezvisko;
        private TextBox tbUsersFyzickaOsobaFunkcia;
        private TextBox tbUsersOpravnenaOsobaNazov;
        private TextBox tbUsersOpravnenaOsobaIco;
        private Label lblTsCertUmiestnenie;
        private Label lblSignCertUmiestnenie;
        private Label lblSignaturePolicyId;
        private Label lblDigestAlgUri;
        private TextBox tbSignaturePolicyId;
        private TextBox tbDigestAlgUri;
        private Label lblTimestampUrl;
        private TextBox tbTimestampUrl;
        private Label lblTsaPolicyId;
        private TextBox tbTsaPolicyId;
        private OpenFileDialog openFileDialog;
        private BindingSource bsUser;
        private GroupBox groupVerifyCert;
        private TableLayoutPanel tableVerifyCert;
        private Label lblVerifyCertUmiestnenie;
        private Label lblVerifyCert;
        private ComboBox cmbVerifyCertLocation;
        private TextBox tbVerifyCert;
        private Button btnVerifyCert;
        private Button btnVerifyCertDel;
        private ComboBox cmbTsCertLocation;
        private ComboBox cmbSignCertLocation;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUser));
            this.tableUsers = new TableLayoutPanel();
            this.groupUserData = new GroupBox();
            this.tableUserData = new TableLayoutPanel();
            this.lblUsersFyzickaOsobaMeno = new Label();
            this.tbUsersFyzickaOsobaMeno = new TextBox();
            this.bsUser = new BindingSource(this.components);
            pouzivatel = new Data.Pouzivatel();
            this.lblUsersFyzickaOsobaPriezvisko = new Label();
            this.tbUsersFyzickaOsobaPriezvisko = new TextBox();
            this.lblUsersFyzickaOsobaFunkcia = new Label();
            this.tbUsersFyzickaOsobaFunkcia = new TextBox();
            this.lblUsersOpravnenaOsobaNazov = new Label();
            this.tbUsersOpravnenaOsobaNazov = new TextBox();
            this.lblUsersOpravnenaOsobaIco = new Label();
            this.tbUsersOpravnenaOsobaIco = new TextBox();
            this.lblUsersUriSchranky = new Label();
            this.tbUsersUriSchranky = new TextBox();
            this.groupEzzk = new GroupBox();
            this.tableEzzk = new TableLayoutPanel();
            this.lblEzzkUserName = new Label();
            this.tbEzzkUserName = new TextBox();
            this.lblEzzkPassword = new Label();
            this.tbEzzkPassword = new TextBox();
            this.groupSignCert = new GroupBox();
            this.tableSignCert = new TableLayoutPanel();
            this.lblSignCertUmiestnenie = new Label();
            this.cmbSignCertLocation = new ComboBox();
            this.lblSignCert = new Label();
            this.tbSignCert = new TextBox();
            this.btnSignCert = new Button();
            this.btnSignCertDel = new Button();
            this.lblSignaturePolicyId = new Label();
            this.tbSignaturePolicyId = new TextBox();
            this.lblDigestAlgUri = new Label();
            this.tbDigestAlgUri = new TextBox();
            this.groupTsCert = new GroupBox();
            this.tableTsCert = new TableLayoutPanel();
            this.lblTsPoskytovatel = new Label();
            this.tbTsCertLoginName = new TextBox();
            this.cmbTsPoskytovatel = new ComboBox();
            this.bsTimestampAuthority = new BindingSource(this.components);
            konfiguracia = new Data.KonfiguraciaV21.Konfiguracia();
            this.tbTsCertLoginPassword = new TextBox();
            this.lblTsCertAuthType = new Label();
            this.cmbTsCertAuthType = new ComboBox();
            this.lblTsCertUmiestnenie = new Label();
            this.cmbTsCertLocation = new ComboBox();
            this.lblTsCert = new Label();
            this.tbTsCert = new TextBox();
            this.btnTsCert = new Button();
            this.btnTsCertDel = new Button();
            this.lblTimestampUrl = new Label();
            this.tbTimestampUrl = new TextBox();
            this.lblTsaPolicyId = new Label();
            this.tbTsaPolicyId = new TextBox();
            this.lblTsCertLoginPassword = new Label();
            this.lblTsCertLoginName = new Label();
            this.groupVerifyCert = new GroupBox();
            this.tableVerifyCert = new TableLayoutPanel();
            this.lblVerifyCertUmiestnenie = new Label();
            this.tbVerifyLoginName = new TextBox();
            this.cmbVerifyCertLocation = new ComboBox();
            this.tbVerifyLoginPassword = new TextBox();
            this.lblVerifyCert = new Label();
            this.tbVerifyCert = new TextBox();
            this.lblVerifyAuthType = new Label();
            this.cmbVerifyAuthType = new ComboBox();
            this.btnVerifyCert = new Button();
            this.btnVerifyCertDel = new Button();
            this.lblVerifyLoginName = new Label();
            this.lblVerifyLoginPassword = new Label();
            this.flowButtons = new FlowLayoutPanel();
            this.btnUserZrusit = new Button();
            this.btnUserUlozit = new Button();
            this.openFileDialog = new OpenFileDialog();
            this.tableUsers.SuspendLayout();
            this.groupUserData.SuspendLayout();
            this.tableUserData.SuspendLayout();
            ((ISupportInitialize)(this.bsUser)).BeginInit();
            ((ISupportInitialize)(pouzivatel)).BeginInit();
            this.groupEzzk.SuspendLayout();
            this.tableEzzk.SuspendLayout();
            this.groupSignCert.SuspendLayout();
            this.tableSignCert.SuspendLayout();
            this.groupTsCert.SuspendLayout();
            this.tableTsCert.SuspendLayout();
            ((ISupportInitialize)(this.bsTimestampAuthority)).BeginInit();
            ((ISupportInitialize)(konfiguracia)).BeginInit();
            this.groupVerifyCert.SuspendLayout();
            this.tableVerifyCert.SuspendLayout();
            this.flowButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableUsers
            // 
            this.tableUsers.AutoSize = true;
            this.tableUsers.ColumnCount = 1;
            this.tableUsers.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableUsers.Controls.Add(this.groupUserData, 0, 0);
            this.tableUsers.Controls.Add(this.groupEzzk, 0, 1);
            this.tableUsers.Controls.Add(this.groupSignCert, 0, 2);
            this.tableUsers.Controls.Add(this.groupTsCert, 0, 3);
            this.tableUsers.Controls.Add(this.groupVerifyCert, 0, 4);
            this.tableUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableUsers.Location = new System.Drawing.Point(0, 0);
            this.tableUsers.Name = "tableUsers";
            this.tableUsers.RowCount = 6;
            this.tableUsers.RowStyles.Add(new RowStyle());
            this.tableUsers.RowStyles.Add(new RowStyle());
            this.tableUsers.RowStyles.Add(new RowStyle());
            this.tableUsers.RowStyles.Add(new RowStyle());
            this.tableUsers.RowStyles.Add(new RowStyle());
            this.tableUsers.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableUsers.Size = new System.Drawing.Size(784, 735);
            this.tableUsers.TabIndex = 0;
            // 
            // groupUserData
            // 
            this.groupUserData.AutoSize = true;
            this.groupUserData.Controls.Add(this.tableUserData);
            this.groupUserData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupUserData.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupUserData.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupUserData.Location = new System.Drawing.Point(3, 10);
            this.groupUserData.Margin = new Padding(3, 10, 3, 3);
            this.groupUserData.Name = "groupUserData";
            this.groupUserData.Size = new System.Drawing.Size(778, 109);
            this.groupUserData.TabIndex = 0;
            this.groupUserData.TabStop = false;
            this.groupUserData.Text = "Údaje používateľa";
            // 
            // tableUserData
            // 
            this.tableUserData.AutoSize = true;
            this.tableUserData.ColumnCount = 4;
            this.tableUserData.ColumnStyles.Add(new ColumnStyle());
            this.tableUserData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableUserData.ColumnStyles.Add(new ColumnStyle());
            this.tableUserData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableUserData.Controls.Add(this.lblUsersFyzickaOsobaMeno, 0, 0);
            this.tableUserData.Controls.Add(this.tbUsersFyzickaOsobaMeno, 1, 0);
            this.tableUserData.Controls.Add(this.lblUsersFyzickaOsobaPriezvisko, 0, 1);
            this.tableUserData.Controls.Add(this.tbUsersFyzickaOsobaPriezvisko, 1, 1);
            this.tableUserData.Controls.Add(this.lblUsersFyzickaOsobaFunkcia, 0, 2);
            this.tableUserData.Controls.Add(this.tbUsersFyzickaOsobaFunkcia, 1, 2);
            this.tableUserData.Controls.Add(this.lblUsersOpravnenaOsobaNazov, 2, 0);
            this.tableUserData.Controls.Add(this.tbUsersOpravnenaOsobaNazov, 3, 0);
            this.tableUserData.Controls.Add(this.lblUsersOpravnenaOsobaIco, 2, 1);
            this.tableUserData.Controls.Add(this.tbUsersOpravnenaOsobaIco, 3, 1);
            this.tableUserData.Controls.Add(this.lblUsersUriSchranky, 2, 2);
            this.tableUserData.Controls.Add(this.tbUsersUriSchranky, 3, 2);
            this.tableUserData.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableUserData.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableUserData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableUserData.Location = new System.Drawing.Point(3, 19);
            this.tableUserData.Name = "tableUserData";
            this.tableUserData.RowCount = 3;
            this.tableUserData.RowStyles.Add(new RowStyle());
            this.tableUserData.RowStyles.Add(new RowStyle());
            this.tableUserData.RowStyles.Add(new RowStyle());
            this.tableUserData.Size = new System.Drawing.Size(772, 87);
            this.tableUserData.TabIndex = 0;
            // 
            // lblUsersFyzickaOsobaMeno
            // 
            this.lblUsersFyzickaOsobaMeno.Anchor = AnchorStyles.Right;
            this.lblUsersFyzickaOsobaMeno.AutoSize = true;
            this.lblUsersFyzickaOsobaMeno.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUsersFyzickaOsobaMeno.Location = new System.Drawing.Point(28, 7);
            this.lblUsersFyzickaOsobaMeno.Name = "lblUsersFyzickaOsobaMeno";
            this.lblUsersFyzickaOsobaMeno.Size = new System.Drawing.Size(117, 15);
            this.lblUsersFyzickaOsobaMeno.TabIndex = 0;
            this.lblUsersFyzickaOsobaMeno.Text = "Fyzická osoba Meno";
            // 
            // tbUsersFyzickaOsobaMeno
            // 
            this.tbUsersFyzickaOsobaMeno.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tbUsersFyzickaOsobaMeno.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "FyzickaOsobaMeno", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbUsersFyzickaOsobaMeno.Location = new System.Drawing.Point(151, 3);
            this.tbUsersFyzickaOsobaMeno.MaxLength = 255;
            this.tbUsersFyzickaOsobaMeno.Name = "tbUsersFyzickaOsobaMeno";
            this.tbUsersFyzickaOsobaMeno.Size = new System.Drawing.Size(232, 23);
            this.tbUsersFyzickaOsobaMeno.TabIndex = 1;
            // 
            // bsUser
            // 
            this.bsUser.AllowNew = false;
            this.bsUser.DataMember = "User";
            this.bsUser.DataSource = pouzivatel;
            // 
            // pouzivatel
            // 
            pouzivatel.DataSetName = "Pouzivatel";
            pouzivatel.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // lblUsersFyzickaOsobaPriezvisko
            // 
            this.lblUsersFyzickaOsobaPriezvisko.Anchor = AnchorStyles.Right;
            this.lblUsersFyzickaOsobaPriezvisko.AutoSize = true;
            this.lblUsersFyzickaOsobaPriezvisko.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUsersFyzickaOsobaPriezvisko.Location = new System.Drawing.Point(3, 36);
            this.lblUsersFyzickaOsobaPriezvisko.Name = "lblUsersFyzickaOsobaPriezvisko";
            this.lblUsersFyzickaOsobaPriezvisko.Size = new System.Drawing.Size(142, 15);
            this.lblUsersFyzickaOsobaPriezvisko.TabIndex = 2;
            this.lblUsersFyzickaOsobaPriezvisko.Text = "Fyzická osoba Priezvisko";
            // 
            // tbUsersFyzickaOsobaPriezvisko
            // 
            this.tbUsersFyzickaOsobaPriezvisko.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tbUsersFyzickaOsobaPriezvisko.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "FyzickaOsobaPriezvisko", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbUsersFyzickaOsobaPriezvisko.Location = new System.Drawing.Point(151, 32);
            this.tbUsersFyzickaOsobaPriezvisko.MaxLength = 255;
            this.tbUsersFyzickaOsobaPriezvisko.Name = "tbUsersFyzickaOsobaPriezvisko";
            this.tbUsersFyzickaOsobaPriezvisko.Size = new System.Drawing.Size(232, 23);
            this.tbUsersFyzickaOsobaPriezvisko.TabIndex = 3;
            // 
            // lblUsersFyzickaOsobaFunkcia
            // 
            this.lblUsersFyzickaOsobaFunkcia.Anchor = AnchorStyles.Right;
            this.lblUsersFyzickaOsobaFunkcia.AutoSize = true;
            this.lblUsersFyzickaOsobaFunkcia.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUsersFyzickaOsobaFunkcia.Location = new System.Drawing.Point(18, 65);
            this.lblUsersFyzickaOsobaFunkcia.Name = "lblUsersFyzickaOsobaFunkcia";
            this.lblUsersFyzickaOsobaFunkcia.Size = new System.Drawing.Size(127, 15);
            this.lblUsersFyzickaOsobaFunkcia.TabIndex = 4;
            this.lblUsersFyzickaOsobaFunkcia.Text = "Fyzická osoba Funkcia";
            // 
            // tbUsersFyzickaOsobaFunkcia
            // 
            this.tbUsersFyzickaOsobaFunkcia.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tbUsersFyzickaOsobaFunkcia.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "FyzickaOsobaFunkcia", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbUsersFyzickaOsobaFunkcia.Location = new System.Drawing.Point(151, 61);
            this.tbUsersFyzickaOsobaFunkcia.MaxLength = 1023;
            this.tbUsersFyzickaOsobaFunkcia.Name = "tbUsersFyzickaOsobaFunkcia";
            this.tbUsersFyzickaOsobaFunkcia.Size = new System.Drawing.Size(232, 23);
            this.tbUsersFyzickaOsobaFunkcia.TabIndex = 5;
            // 
            // lblUsersOpravnenaOsobaNazov
            // 
            this.lblUsersOpravnenaOsobaNazov.Anchor = AnchorStyles.Right;
            this.lblUsersOpravnenaOsobaNazov.AutoSize = true;
            this.lblUsersOpravnenaOsobaNazov.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUsersOpravnenaOsobaNazov.Location = new System.Drawing.Point(389, 7);
            this.lblUsersOpravnenaOsobaNazov.Name = "lblUsersOpravnenaOsobaNazov";
            this.lblUsersOpravnenaOsobaNazov.Size = new System.Drawing.Size(141, 15);
            this.lblUsersOpravnenaOsobaNazov.TabIndex = 6;
            this.lblUsersOpravnenaOsobaNazov.Text = "Oprávnená osoba Názov";
            // 
            // tbUsersOpravnenaOsobaNazov
            // 
            this.tbUsersOpravnenaOsobaNazov.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tbUsersOpravnenaOsobaNazov.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "OpravnenaOsobaNazov", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbUsersOpravnenaOsobaNazov.Location = new System.Drawing.Point(536, 3);
            this.tbUsersOpravnenaOsobaNazov.MaxLength = 500;
            this.tbUsersOpravnenaOsobaNazov.Name = "tbUsersOpravnenaOsobaNazov";
            this.tbUsersOpravnenaOsobaNazov.Size = new System.Drawing.Size(233, 23);
            this.tbUsersOpravnenaOsobaNazov.TabIndex = 7;
            // 
            // lblUsersOpravnenaOsobaIco
            // 
            this.lblUsersOpravnenaOsobaIco.Anchor = AnchorStyles.Right;
            this.lblUsersOpravnenaOsobaIco.AutoSize = true;
            this.lblUsersOpravnenaOsobaIco.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUsersOpravnenaOsobaIco.Location = new System.Drawing.Point(404, 36);
            this.lblUsersOpravnenaOsobaIco.Name = "lblUsersOpravnenaOsobaIco";
            this.lblUsersOpravnenaOsobaIco.Size = new System.Drawing.Size(126, 15);
            this.lblUsersOpravnenaOsobaIco.TabIndex = 8;
            this.lblUsersOpravnenaOsobaIco.Text = "Oprávnená osoba IČO";
            // 
            // tbUsersOpravnenaOsobaIco
            // 
            this.tbUsersOpravnenaOsobaIco.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tbUsersOpravnenaOsobaIco.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "OpravnenaOsobaIco", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbUsersOpravnenaOsobaIco.Location = new System.Drawing.Point(536, 32);
            this.tbUsersOpravnenaOsobaIco.MaxLength = 12;
            this.tbUsersOpravnenaOsobaIco.Name = "tbUsersOpravnenaOsobaIco";
            this.tbUsersOpravnenaOsobaIco.Size = new System.Drawing.Size(233, 23);
            this.tbUsersOpravnenaOsobaIco.TabIndex = 9;
            this.tbUsersOpravnenaOsobaIco.TextChanged += this.tbUsersOpravnenaOsobaIco_TextChanged;
            this.tbUsersOpravnenaOsobaIco.KeyPress += this.tbUsersOpravnenaOsobaIco_KeyPress;
            this.tbUsersOpravnenaOsobaIco.Validated += this.tbUsersOpravnenaOsobaIco_Validated;
            // 
            // lblUsersUriSchranky
            // 
            this.lblUsersUriSchranky.Anchor = AnchorStyles.Right;
            this.lblUsersUriSchranky.AutoSize = true;
            this.lblUsersUriSchranky.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUsersUriSchranky.Location = new System.Drawing.Point(458, 65);
            this.lblUsersUriSchranky.Name = "lblUsersUriSchranky";
            this.lblUsersUriSchranky.Size = new System.Drawing.Size(72, 15);
            this.lblUsersUriSchranky.TabIndex = 10;
            this.lblUsersUriSchranky.Text = "Uri schránky";
            // 
            // tbUsersUriSchranky
            // 
            this.tbUsersUriSchranky.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tbUsersUriSchranky.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "UriSchranky", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbUsersUriSchranky.Location = new System.Drawing.Point(536, 61);
            this.tbUsersUriSchranky.MaxLength = 21;
            this.tbUsersUriSchranky.Name = "tbUsersUriSchranky";
            this.tbUsersUriSchranky.Size = new System.Drawing.Size(233, 23);
            this.tbUsersUriSchranky.TabIndex = 11;
            this.tbUsersUriSchranky.Enter += this.tbUsersUriSchranky_Enter;
            // 
            // groupEzzk
            // 
            this.groupEzzk.AutoSize = true;
            this.groupEzzk.Controls.Add(this.tableEzzk);
            this.groupEzzk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupEzzk.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupEzzk.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupEzzk.Location = new System.Drawing.Point(3, 132);
            this.groupEzzk.Margin = new Padding(3, 10, 3, 3);
            this.groupEzzk.Name = "groupEzzk";
            this.groupEzzk.Size = new System.Drawing.Size(778, 51);
            this.groupEzzk.TabIndex = 1;
            this.groupEzzk.TabStop = false;
            this.groupEzzk.Text = "Prihlasovacie údaje pre prístup do centrálnej evidencie záznamov";
            // 
            // tableEzzk
            // 
            this.tableEzzk.AutoSize = true;
            this.tableEzzk.ColumnCount = 4;
            this.tableEzzk.ColumnStyles.Add(new ColumnStyle());
            this.tableEzzk.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableEzzk.ColumnStyles.Add(new ColumnStyle());
            this.tableEzzk.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableEzzk.Controls.Add(this.lblEzzkUserName, 0, 0);
            this.tableEzzk.Controls.Add(this.tbEzzkUserName, 1, 0);
            this.tableEzzk.Controls.Add(this.lblEzzkPassword, 2, 0);
            this.tableEzzk.Controls.Add(this.tbEzzkPassword, 3, 0);
            this.tableEzzk.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableEzzk.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableEzzk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableEzzk.Location = new System.Drawing.Point(3, 19);
            this.tableEzzk.Name = "tableEzzk";
            this.tableEzzk.RowCount = 1;
            this.tableEzzk.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableEzzk.Size = new System.Drawing.Size(772, 29);
            this.tableEzzk.TabIndex = 0;
            // 
            // lblEzzkUserName
            // 
            this.lblEzzkUserName.Anchor = AnchorStyles.Right;
            this.lblEzzkUserName.AutoSize = true;
            this.lblEzzkUserName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblEzzkUserName.Location = new System.Drawing.Point(3, 7);
            this.lblEzzkUserName.Name = "lblEzzkUserName";
            this.lblEzzkUserName.Size = new System.Drawing.Size(120, 15);
            this.lblEzzkUserName.TabIndex = 0;
            this.lblEzzkUserName.Text = "Používateľské meno";
            // 
            // tbEzzkUserName
            // 
            this.tbEzzkUserName.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tbEzzkUserName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "EzzkUserName", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbEzzkUserName.Location = new System.Drawing.Point(129, 3);
            this.tbEzzkUserName.Name = "tbEzzkUserName";
            this.tbEzzkUserName.Size = new System.Drawing.Size(295, 23);
            this.tbEzzkUserName.TabIndex = 1;
            // 
            // lblEzzkPassword
            // 
            this.lblEzzkPassword.Anchor = AnchorStyles.Right;
            this.lblEzzkPassword.AutoSize = true;
            this.lblEzzkPassword.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblEzzkPassword.Location = new System.Drawing.Point(430, 7);
            this.lblEzzkPassword.Name = "lblEzzkPassword";
            this.lblEzzkPassword.Size = new System.Drawing.Size(38, 15);
            this.lblEzzkPassword.TabIndex = 2;
            this.lblEzzkPassword.Text = "Heslo";
            // 
            // tbEzzkPassword
            // 
            this.tbEzzkPassword.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tbEzzkPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "EzzkPassword", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbEzzkPassword.Location = new System.Drawing.Point(474, 3);
            this.tbEzzkPassword.Name = "tbEzzkPassword";
            this.tbEzzkPassword.Size = new System.Drawing.Size(295, 23);
            this.tbEzzkPassword.TabIndex = 3;
            // 
            // groupSignCert
            // 
            this.groupSignCert.AutoSize = true;
            this.groupSignCert.Controls.Add(this.tableSignCert);
            this.groupSignCert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupSignCert.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupSignCert.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupSignCert.Location = new System.Drawing.Point(3, 196);
            this.groupSignCert.Margin = new Padding(3, 10, 3, 3);
            this.groupSignCert.Name = "groupSignCert";
            this.groupSignCert.Size = new System.Drawing.Size(778, 138);
            this.groupSignCert.TabIndex = 2;
            this.groupSignCert.TabStop = false;
            this.groupSignCert.Text = "Certifikát pre podpisovanie";
            // 
            // tableSignCert
            // 
            this.tableSignCert.AutoSize = true;
            this.tableSignCert.ColumnCount = 4;
            this.tableSignCert.ColumnStyles.Add(new ColumnStyle());
            this.tableSignCert.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableSignCert.ColumnStyles.Add(new ColumnStyle());
            this.tableSignCert.ColumnStyles.Add(new ColumnStyle());
            this.tableSignCert.Controls.Add(this.lblSignCertUmiestnenie, 0, 0);
            this.tableSignCert.Controls.Add(this.cmbSignCertLocation, 1, 0);
            this.tableSignCert.Controls.Add(this.lblSignCert, 0, 1);
            this.tableSignCert.Controls.Add(this.tbSignCert, 1, 1);
            this.tableSignCert.Controls.Add(this.btnSignCert, 2, 1);
            this.tableSignCert.Controls.Add(this.btnSignCertDel, 3, 1);
            this.tableSignCert.Controls.Add(this.lblSignaturePolicyId, 0, 2);
            this.tableSignCert.Controls.Add(this.tbSignaturePolicyId, 1, 2);
            this.tableSignCert.Controls.Add(this.lblDigestAlgUri, 0, 3);
            this.tableSignCert.Controls.Add(this.tbDigestAlgUri, 1, 3);
            this.tableSignCert.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableSignCert.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableSignCert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableSignCert.Location = new System.Drawing.Point(3, 19);
            this.tableSignCert.Name = "tableSignCert";
            this.tableSignCert.RowCount = 4;
            this.tableSignCert.RowStyles.Add(new RowStyle());
            this.tableSignCert.RowStyles.Add(new RowStyle());
            this.tableSignCert.RowStyles.Add(new RowStyle());
            this.tableSignCert.RowStyles.Add(new RowStyle());
            this.tableSignCert.Size = new System.Drawing.Size(772, 116);
            this.tableSignCert.TabIndex = 0;
            // 
            // lblSignCertUmiestnenie
            // 
            this.lblSignCertUmiestnenie.Anchor = AnchorStyles.Right;
            this.lblSignCertUmiestnenie.AutoSize = true;
            this.lblSignCertUmiestnenie.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSignCertUmiestnenie.Location = new System.Drawing.Point(48, 7);
            this.lblSignCertUmiestnenie.Name = "lblSignCertUmiestnenie";
            this.lblSignCertUmiestnenie.Size = new System.Drawing.Size(140, 15);
            this.lblSignCertUmiestnenie.TabIndex = 0;
            this.lblSignCertUmiestnenie.Text = "Umiestnenie certifikátu";
            // 
            // cmbSignCertLocation
            // 
            this.cmbSignCertLocation.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tableSignCert.SetColumnSpan(this.cmbSignCertLocation, 3);
            this.cmbSignCertLocation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSignCertLocation.FormattingEnabled = true;
            this.cmbSignCertLocation.Items.AddRange(new object[] {
            "v úložisku osobných certifikátov používateľského profilu systému Windows",
            "súbor na disku počítača"});
            this.cmbSignCertLocation.Location = new System.Drawing.Point(194, 3);
            this.cmbSignCertLocation.Name = "cmbSignCertLocation";
            this.cmbSignCertLocation.Size = new System.Drawing.Size(575, 23);
            this.cmbSignCertLocation.TabIndex = 1;
            // 
            // lblSignCert
            // 
            this.lblSignCert.Anchor = AnchorStyles.Right;
            this.lblSignCert.AutoSize = true;
            this.lblSignCert.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSignCert.Location = new System.Drawing.Point(30, 36);
            this.lblSignCert.Name = "lblSignCert";
            this.lblSignCert.Size = new System.Drawing.Size(158, 15);
            this.lblSignCert.TabIndex = 2;
            this.lblSignCert.Text = "Certifikát pre podpisovanie";
            // 
            // tbSignCert
            // 
            this.tbSignCert.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tbSignCert.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "SignCert", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbSignCert.Location = new System.Drawing.Point(194, 32);
            this.tbSignCert.Name = "tbSignCert";
            this.tbSignCert.ReadOnly = true;
            this.tbSignCert.Size = new System.Drawing.Size(513, 23);
            this.tbSignCert.TabIndex = 3;
            // 
            // btnSignCert
            // 
            this.btnSignCert.Anchor = AnchorStyles.Left;
            this.btnSignCert.Location = new System.Drawing.Point(713, 32);
            this.btnSignCert.Name = "btnSignCert";
            this.btnSignCert.Size = new System.Drawing.Size(25, 23);
            this.btnSignCert.TabIndex = 4;
            this.btnSignCert.Text = "...";
            this.btnSignCert.UseVisualStyleBackColor = true;
            this.btnSignCert.Click += this.btnSignCert_Click;
            // 
            // btnSignCertDel
            // 
            this.btnSignCertDel.Anchor = AnchorStyles.Left;
            this.btnSignCertDel.Location = new System.Drawing.Point(744, 32);
            this.btnSignCertDel.Name = "btnSignCertDel";
            this.btnSignCertDel.Size = new System.Drawing.Size(25, 23);
            this.btnSignCertDel.TabIndex = 5;
            this.btnSignCertDel.Text = "X";
            this.btnSignCertDel.UseVisualStyleBackColor = true;
            this.btnSignCertDel.Click += this.btnSignCertDel_Click;
            // 
            // lblSignaturePolicyId
            // 
            this.lblSignaturePolicyId.Anchor = AnchorStyles.Right;
            this.lblSignaturePolicyId.AutoSize = true;
            this.lblSignaturePolicyId.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSignaturePolicyId.Location = new System.Drawing.Point(3, 65);
            this.lblSignaturePolicyId.Name = "lblSignaturePolicyId";
            this.lblSignaturePolicyId.Size = new System.Drawing.Size(185, 15);
            this.lblSignaturePolicyId.TabIndex = 6;
            this.lblSignaturePolicyId.Text = "Identifikátor podpisovej politiky";
            // 
            // tbSignaturePolicyId
            // 
            this.tbSignaturePolicyId.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tableSignCert.SetColumnSpan(this.tbSignaturePolicyId, 3);
            this.tbSignaturePolicyId.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "SignaturePolicyId", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbSignaturePolicyId.Location = new System.Drawing.Point(194, 61);
            this.tbSignaturePolicyId.Name = "tbSignaturePolicyId";
            this.tbSignaturePolicyId.Size = new System.Drawing.Size(575, 23);
            this.tbSignaturePolicyId.TabIndex = 7;
            // 
            // lblDigestAlgUri
            // 
            this.lblDigestAlgUri.Anchor = AnchorStyles.Right;
            this.lblDigestAlgUri.AutoSize = true;
            this.lblDigestAlgUri.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDigestAlgUri.Location = new System.Drawing.Point(4, 94);
            this.lblDigestAlgUri.Name = "lblDigestAlgUri";
            this.lblDigestAlgUri.Size = new System.Drawing.Size(184, 15);
            this.lblDigestAlgUri.TabIndex = 8;
            this.lblDigestAlgUri.Text = "Algoritmus digitálneho odtlačku";
            // 
            // tbDigestAlgUri
            // 
            this.tbDigestAlgUri.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tableSignCert.SetColumnSpan(this.tbDigestAlgUri, 3);
            this.tbDigestAlgUri.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "DigestAlgUri", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbDigestAlgUri.Location = new System.Drawing.Point(194, 90);
            this.tbDigestAlgUri.Name = "tbDigestAlgUri";
            this.tbDigestAlgUri.Size = new System.Drawing.Size(575, 23);
            this.tbDigestAlgUri.TabIndex = 9;
            // 
            // groupTsCert
            // 
            this.groupTsCert.AutoSize = true;
            this.groupTsCert.Controls.Add(this.tableTsCert);
            this.groupTsCert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupTsCert.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupTsCert.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupTsCert.Location = new System.Drawing.Point(3, 347);
            this.groupTsCert.Margin = new Padding(3, 10, 3, 3);
            this.groupTsCert.Name = "groupTsCert";
            this.groupTsCert.Size = new System.Drawing.Size(778, 225);
            this.groupTsCert.TabIndex = 3;
            this.groupTsCert.TabStop = false;
            this.groupTsCert.Text = "Prístup ku službe časovej pečiatky";
            // 
            // tableTsCert
            // 
            this.tableTsCert.AutoSize = true;
            this.tableTsCert.ColumnCount = 6;
            this.tableTsCert.ColumnStyles.Add(new ColumnStyle());
            this.tableTsCert.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableTsCert.ColumnStyles.Add(new ColumnStyle());
            this.tableTsCert.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableTsCert.ColumnStyles.Add(new ColumnStyle());
            this.tableTsCert.ColumnStyles.Add(new ColumnStyle());
            this.tableTsCert.Controls.Add(this.lblTsPoskytovatel, 0, 0);
            this.tableTsCert.Controls.Add(this.tbTsCertLoginName, 1, 2);
            this.tableTsCert.Controls.Add(this.cmbTsPoskytovatel, 1, 0);
            this.tableTsCert.Controls.Add(this.tbTsCertLoginPassword, 3, 2);
            this.tableTsCert.Controls.Add(this.lblTsCertAuthType, 0, 1);
            this.tableTsCert.Controls.Add(this.cmbTsCertAuthType, 1, 1);
            this.tableTsCert.Controls.Add(this.lblTsCertUmiestnenie, 0, 3);
            this.tableTsCert.Controls.Add(this.cmbTsCertLocation, 1, 3);
            this.tableTsCert.Controls.Add(this.lblTsCert, 0, 4);
            this.tableTsCert.Controls.Add(this.tbTsCert, 1, 4);
            this.tableTsCert.Controls.Add(this.btnTsCert, 4, 4);
            this.tableTsCert.Controls.Add(this.btnTsCertDel, 5, 4);
            this.tableTsCert.Controls.Add(this.lblTimestampUrl, 0, 5);
            this.tableTsCert.Controls.Add(this.tbTimestampUrl, 1, 5);
            this.tableTsCert.Controls.Add(this.lblTsaPolicyId, 0, 6);
            this.tableTsCert.Controls.Add(this.tbTsaPolicyId, 1, 6);
            this.tableTsCert.Controls.Add(this.lblTsCertLoginPassword, 2, 2);
            this.tableTsCert.Controls.Add(this.lblTsCertLoginName, 0, 2);
            this.tableTsCert.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableTsCert.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableTsCert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableTsCert.Location = new System.Drawing.Point(3, 19);
            this.tableTsCert.Name = "tableTsCert";
            this.tableTsCert.RowCount = 7;
            this.tableTsCert.RowStyles.Add(new RowStyle());
            this.tableTsCert.RowStyles.Add(new RowStyle());
            this.tableTsCert.RowStyles.Add(new RowStyle());
            this.tableTsCert.RowStyles.Add(new RowStyle());
            this.tableTsCert.RowStyles.Add(new RowStyle());
            this.tableTsCert.RowStyles.Add(new RowStyle());
            this.tableTsCert.RowStyles.Add(new RowStyle());
            this.tableTsCert.Size = new System.Drawing.Size(772, 203);
            this.tableTsCert.TabIndex = 0;
            // 
            // lblTsPoskytovatel
            // 
            this.lblTsPoskytovatel.Anchor = AnchorStyles.Right;
            this.lblTsPoskytovatel.AutoSize = true;
            this.lblTsPoskytovatel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTsPoskytovatel.Location = new System.Drawing.Point(99, 7);
            this.lblTsPoskytovatel.Name = "lblTsPoskytovatel";
            this.lblTsPoskytovatel.Size = new System.Drawing.Size(80, 15);
            this.lblTsPoskytovatel.TabIndex = 0;
            this.lblTsPoskytovatel.Text = "Poskytovateľ";
            // 
            // tbTsCertLoginName
            // 
            this.tbTsCertLoginName.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tbTsCertLoginName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "TsaLoginName", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbTsCertLoginName.Location = new System.Drawing.Point(185, 61);
            this.tbTsCertLoginName.Name = "tbTsCertLoginName";
            this.tbTsCertLoginName.Size = new System.Drawing.Size(236, 23);
            this.tbTsCertLoginName.TabIndex = 5;
            // 
            // cmbTsPoskytovatel
            // 
            this.cmbTsPoskytovatel.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tableTsCert.SetColumnSpan(this.cmbTsPoskytovatel, 5);
            this.cmbTsPoskytovatel.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsUser, "TsaId", true, DataSourceUpdateMode.OnPropertyChanged, "1"));
            this.cmbTsPoskytovatel.DataSource = this.bsTimestampAuthority;
            this.cmbTsPoskytovatel.DisplayMember = "Nazov";
            this.cmbTsPoskytovatel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTsPoskytovatel.FormattingEnabled = true;
            this.cmbTsPoskytovatel.Location = new System.Drawing.Point(185, 3);
            this.cmbTsPoskytovatel.Name = "cmbTsPoskytovatel";
            this.cmbTsPoskytovatel.Size = new System.Drawing.Size(584, 23);
            this.cmbTsPoskytovatel.TabIndex = 1;
            this.cmbTsPoskytovatel.ValueMember = "Id";
            this.cmbTsPoskytovatel.SelectedIndexChanged += this.cmbTsPoskytovatel_SelectedIndexChanged;
            // 
            // bsTimestampAuthority
            // 
            this.bsTimestampAuthority.AllowNew = false;
            this.bsTimestampAuthority.DataMember = "TimestampAuthority";
            this.bsTimestampAuthority.DataSource = konfiguracia;
            // 
            // konfiguracia
            // 
            konfiguracia.DataSetName = "Konfiguracia";
            konfiguracia.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tbTsCertLoginPassword
            // 
            this.tbTsCertLoginPassword.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tbTsCertLoginPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "TsaLoginPassword", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbTsCertLoginPassword.Location = new System.Drawing.Point(471, 61);
            this.tbTsCertLoginPassword.Name = "tbTsCertLoginPassword";
            this.tbTsCertLoginPassword.Size = new System.Drawing.Size(236, 23);
            this.tbTsCertLoginPassword.TabIndex = 7;
            // 
            // lblTsCertAuthType
            // 
            this.lblTsCertAuthType.Anchor = AnchorStyles.Right;
            this.lblTsCertAuthType.AutoSize = true;
            this.lblTsCertAuthType.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTsCertAuthType.Location = new System.Drawing.Point(15, 36);
            this.lblTsCertAuthType.Name = "lblTsCertAuthType";
            this.lblTsCertAuthType.Size = new System.Drawing.Size(164, 15);
            this.lblTsCertAuthType.TabIndex = 2;
            this.lblTsCertAuthType.Text = "Spôsob prihlásenia na server";
            // 
            // cmbTsCertAuthType
            // 
            this.cmbTsCertAuthType.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tableTsCert.SetColumnSpan(this.cmbTsCertAuthType, 5);
            this.cmbTsCertAuthType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsUser, "TsaAuthType", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cmbTsCertAuthType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTsCertAuthType.Enabled = false;
            this.cmbTsCertAuthType.FormattingEnabled = true;
            this.cmbTsCertAuthType.Location = new System.Drawing.Point(185, 32);
            this.cmbTsCertAuthType.Name = "cmbTsCertAuthType";
            this.cmbTsCertAuthType.Size = new System.Drawing.Size(584, 23);
            this.cmbTsCertAuthType.TabIndex = 3;
            this.cmbTsCertAuthType.SelectedIndexChanged += this.cmbTsCertAuthType_SelectedIndexChanged;
            // 
            // lblTsCertUmiestnenie
            // 
            this.lblTsCertUmiestnenie.Anchor = AnchorStyles.Right;
            this.lblTsCertUmiestnenie.AutoSize = true;
            this.lblTsCertUmiestnenie.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTsCertUmiestnenie.Location = new System.Drawing.Point(39, 94);
            this.lblTsCertUmiestnenie.Name = "lblTsCertUmiestnenie";
            this.lblTsCertUmiestnenie.Size = new System.Drawing.Size(140, 15);
            this.lblTsCertUmiestnenie.TabIndex = 8;
            this.lblTsCertUmiestnenie.Text = "Umiestnenie certifikátu";
            // 
            // cmbTsCertLocation
            // 
            this.cmbTsCertLocation.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tableTsCert.SetColumnSpan(this.cmbTsCertLocation, 5);
            this.cmbTsCertLocation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTsCertLocation.FormattingEnabled = true;
            this.cmbTsCertLocation.Items.AddRange(new object[] {
            "v úložisku osobných certifikátov používateľského profilu systému Windows",
            "súbor na disku počítača"});
            this.cmbTsCertLocation.Location = new System.Drawing.Point(185, 90);
            this.cmbTsCertLocation.Name = "cmbTsCertLocation";
            this.cmbTsCertLocation.Size = new System.Drawing.Size(584, 23);
            this.cmbTsCertLocation.TabIndex = 9;
            // 
            // lblTsCert
            // 
            this.lblTsCert.Anchor = AnchorStyles.Right;
            this.lblTsCert.AutoSize = true;
            this.lblTsCert.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTsCert.Location = new System.Drawing.Point(6, 123);
            this.lblTsCert.Name = "lblTsCert";
            this.lblTsCert.Size = new System.Drawing.Size(173, 15);
            this.lblTsCert.TabIndex = 10;
            this.lblTsCert.Text = "Certifikát pre časové pečiatky";
            // 
            // tbTsCert
            // 
            this.tbTsCert.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tableTsCert.SetColumnSpan(this.tbTsCert, 3);
            this.tbTsCert.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "TsSslCert", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbTsCert.Location = new System.Drawing.Point(185, 119);
            this.tbTsCert.Name = "tbTsCert";
            this.tbTsCert.ReadOnly = true;
            this.tbTsCert.Size = new System.Drawing.Size(522, 23);
            this.tbTsCert.TabIndex = 11;
            // 
            // btnTsCert
            // 
            this.btnTsCert.Anchor = AnchorStyles.Left;
            this.btnTsCert.Location = new System.Drawing.Point(713, 119);
            this.btnTsCert.Name = "btnTsCert";
            this.btnTsCert.Size = new System.Drawing.Size(25, 23);
            this.btnTsCert.TabIndex = 12;
            this.btnTsCert.Text = "...";
            this.btnTsCert.UseVisualStyleBackColor = true;
            this.btnTsCert.Click += this.btnTsCert_Click;
            // 
            // btnTsCertDel
            // 
            this.btnTsCertDel.Anchor = AnchorStyles.Left;
            this.btnTsCertDel.Location = new System.Drawing.Point(744, 119);
            this.btnTsCertDel.Name = "btnTsCertDel";
            this.btnTsCertDel.Size = new System.Drawing.Size(25, 23);
            this.btnTsCertDel.TabIndex = 13;
            this.btnTsCertDel.Text = "X";
            this.btnTsCertDel.UseVisualStyleBackColor = true;
            this.btnTsCertDel.Click += this.btnTsCertDel_Click;
            // 
            // lblTimestampUrl
            // 
            this.lblTimestampUrl.Anchor = AnchorStyles.Right;
            this.lblTimestampUrl.AutoSize = true;
            this.lblTimestampUrl.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTimestampUrl.Location = new System.Drawing.Point(3, 152);
            this.lblTimestampUrl.Name = "lblTimestampUrl";
            this.lblTimestampUrl.Size = new System.Drawing.Size(176, 15);
            this.lblTimestampUrl.TabIndex = 14;
            this.lblTimestampUrl.Text = "Adresa servera pre sťahovanie";
            // 
            // tbTimestampUrl
            // 
            this.tbTimestampUrl.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tableTsCert.SetColumnSpan(this.tbTimestampUrl, 5);
            this.tbTimestampUrl.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsTimestampAuthority, "TimestampUrl", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbTimestampUrl.Location = new System.Drawing.Point(185, 148);
            this.tbTimestampUrl.Name = "tbTimestampUrl";
            this.tbTimestampUrl.Size = new System.Drawing.Size(584, 23);
            this.tbTimestampUrl.TabIndex = 15;
            // 
            // lblTsaPolicyId
            // 
            this.lblTsaPolicyId.Anchor = AnchorStyles.Right;
            this.lblTsaPolicyId.AutoSize = true;
            this.lblTsaPolicyId.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTsaPolicyId.Location = new System.Drawing.Point(32, 181);
            this.lblTsaPolicyId.Name = "lblTsaPolicyId";
            this.lblTsaPolicyId.Size = new System.Drawing.Size(147, 15);
            this.lblTsaPolicyId.TabIndex = 16;
            this.lblTsaPolicyId.Text = "Identifikátor TSA politiky";
            // 
            // tbTsaPolicyId
            // 
            this.tbTsaPolicyId.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tableTsCert.SetColumnSpan(this.tbTsaPolicyId, 5);
            this.tbTsaPolicyId.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsTimestampAuthority, "TsaPolicyId", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbTsaPolicyId.Location = new System.Drawing.Point(185, 177);
            this.tbTsaPolicyId.Name = "tbTsaPolicyId";
            this.tbTsaPolicyId.Size = new System.Drawing.Size(584, 23);
            this.tbTsaPolicyId.TabIndex = 17;
            // 
            // lblTsCertLoginPassword
            // 
            this.lblTsCertLoginPassword.Anchor = AnchorStyles.Right;
            this.lblTsCertLoginPassword.AutoSize = true;
            this.lblTsCertLoginPassword.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTsCertLoginPassword.Location = new System.Drawing.Point(427, 65);
            this.lblTsCertLoginPassword.Name = "lblTsCertLoginPassword";
            this.lblTsCertLoginPassword.Size = new System.Drawing.Size(38, 15);
            this.lblTsCertLoginPassword.TabIndex = 6;
            this.lblTsCertLoginPassword.Text = "Heslo";
            // 
            // lblTsCertLoginName
            // 
            this.lblTsCertLoginName.Anchor = AnchorStyles.Right;
            this.lblTsCertLoginName.AutoSize = true;
            this.lblTsCertLoginName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTsCertLoginName.Location = new System.Drawing.Point(65, 65);
            this.lblTsCertLoginName.Name = "lblTsCertLoginName";
            this.lblTsCertLoginName.Size = new System.Drawing.Size(114, 15);
            this.lblTsCertLoginName.TabIndex = 4;
            this.lblTsCertLoginName.Text = "Prihlasovacie meno";
            // 
            // groupVerifyCert
            // 
            this.groupVerifyCert.AutoSize = true;
            this.groupVerifyCert.Controls.Add(this.tableVerifyCert);
            this.groupVerifyCert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupVerifyCert.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupVerifyCert.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupVerifyCert.Location = new System.Drawing.Point(3, 585);
            this.groupVerifyCert.Margin = new Padding(3, 10, 3, 3);
            this.groupVerifyCert.Name = "groupVerifyCert";
            this.groupVerifyCert.Size = new System.Drawing.Size(778, 138);
            this.groupVerifyCert.TabIndex = 4;
            this.groupVerifyCert.TabStop = false;
            this.groupVerifyCert.Text = "Prístup ku službe overenia";
            // 
            // tableVerifyCert
            // 
            this.tableVerifyCert.AutoSize = true;
            this.tableVerifyCert.ColumnCount = 6;
            this.tableVerifyCert.ColumnStyles.Add(new ColumnStyle());
            this.tableVerifyCert.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableVerifyCert.ColumnStyles.Add(new ColumnStyle());
            this.tableVerifyCert.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableVerifyCert.ColumnStyles.Add(new ColumnStyle());
            this.tableVerifyCert.ColumnStyles.Add(new ColumnStyle());
            this.tableVerifyCert.Controls.Add(this.lblVerifyCertUmiestnenie, 0, 2);
            this.tableVerifyCert.Controls.Add(this.tbVerifyLoginName, 1, 1);
            this.tableVerifyCert.Controls.Add(this.cmbVerifyCertLocation, 1, 2);
            this.tableVerifyCert.Controls.Add(this.tbVerifyLoginPassword, 3, 1);
            this.tableVerifyCert.Controls.Add(this.lblVerifyCert, 0, 3);
            this.tableVerifyCert.Controls.Add(this.tbVerifyCert, 1, 3);
            this.tableVerifyCert.Controls.Add(this.lblVerifyAuthType, 0, 0);
            this.tableVerifyCert.Controls.Add(this.cmbVerifyAuthType, 1, 0);
            this.tableVerifyCert.Controls.Add(this.btnVerifyCert, 4, 3);
            this.tableVerifyCert.Controls.Add(this.btnVerifyCertDel, 5, 3);
            this.tableVerifyCert.Controls.Add(this.lblVerifyLoginName, 0, 1);
            this.tableVerifyCert.Controls.Add(this.lblVerifyLoginPassword, 2, 1);
            this.tableVerifyCert.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableVerifyCert.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableVerifyCert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableVerifyCert.Location = new System.Drawing.Point(3, 19);
            this.tableVerifyCert.Name = "tableVerifyCert";
            this.tableVerifyCert.RowCount = 4;
            this.tableVerifyCert.RowStyles.Add(new RowStyle());
            this.tableVerifyCert.RowStyles.Add(new RowStyle());
            this.tableVerifyCert.RowStyles.Add(new RowStyle());
            this.tableVerifyCert.RowStyles.Add(new RowStyle());
            this.tableVerifyCert.Size = new System.Drawing.Size(772, 116);
            this.tableVerifyCert.TabIndex = 0;
            // 
            // lblVerifyCertUmiestnenie
            // 
            this.lblVerifyCertUmiestnenie.Anchor = AnchorStyles.Right;
            this.lblVerifyCertUmiestnenie.AutoSize = true;
            this.lblVerifyCertUmiestnenie.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblVerifyCertUmiestnenie.Location = new System.Drawing.Point(27, 65);
            this.lblVerifyCertUmiestnenie.Name = "lblVerifyCertUmiestnenie";
            this.lblVerifyCertUmiestnenie.Size = new System.Drawing.Size(140, 15);
            this.lblVerifyCertUmiestnenie.TabIndex = 0;
            this.lblVerifyCertUmiestnenie.Text = "Umiestnenie certifikátu";
            // 
            // tbVerifyLoginName
            // 
            this.tbVerifyLoginName.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tbVerifyLoginName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "VerifyLoginName", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbVerifyLoginName.Location = new System.Drawing.Point(173, 32);
            this.tbVerifyLoginName.Name = "tbVerifyLoginName";
            this.tbVerifyLoginName.Size = new System.Drawing.Size(242, 23);
            this.tbVerifyLoginName.TabIndex = 5;
            // 
            // cmbVerifyCertLocation
            // 
            this.cmbVerifyCertLocation.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tableVerifyCert.SetColumnSpan(this.cmbVerifyCertLocation, 5);
            this.cmbVerifyCertLocation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbVerifyCertLocation.FormattingEnabled = true;
            this.cmbVerifyCertLocation.Items.AddRange(new object[] {
            "v úložisku osobných certifikátov používateľského profilu systému Windows",
            "súbor na disku počítača"});
            this.cmbVerifyCertLocation.Location = new System.Drawing.Point(173, 61);
            this.cmbVerifyCertLocation.Name = "cmbVerifyCertLocation";
            this.cmbVerifyCertLocation.Size = new System.Drawing.Size(596, 23);
            this.cmbVerifyCertLocation.TabIndex = 1;
            // 
            // tbVerifyLoginPassword
            // 
            this.tbVerifyLoginPassword.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tbVerifyLoginPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "VerifyLoginPassword", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbVerifyLoginPassword.Location = new System.Drawing.Point(465, 32);
            this.tbVerifyLoginPassword.Name = "tbVerifyLoginPassword";
            this.tbVerifyLoginPassword.Size = new System.Drawing.Size(242, 23);
            this.tbVerifyLoginPassword.TabIndex = 7;
            // 
            // lblVerifyCert
            // 
            this.lblVerifyCert.Anchor = AnchorStyles.Right;
            this.lblVerifyCert.AutoSize = true;
            this.lblVerifyCert.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblVerifyCert.Location = new System.Drawing.Point(32, 94);
            this.lblVerifyCert.Name = "lblVerifyCert";
            this.lblVerifyCert.Size = new System.Drawing.Size(135, 15);
            this.lblVerifyCert.TabIndex = 2;
            this.lblVerifyCert.Text = "Certifikát pre overenie";
            // 
            // tbVerifyCert
            // 
            this.tbVerifyCert.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tableVerifyCert.SetColumnSpan(this.tbVerifyCert, 3);
            this.tbVerifyCert.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "VerifyCert", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbVerifyCert.Location = new System.Drawing.Point(173, 90);
            this.tbVerifyCert.Name = "tbVerifyCert";
            this.tbVerifyCert.ReadOnly = true;
            this.tbVerifyCert.Size = new System.Drawing.Size(534, 23);
            this.tbVerifyCert.TabIndex = 3;
            // 
            // lblVerifyAuthType
            // 
            this.lblVerifyAuthType.Anchor = AnchorStyles.Right;
            this.lblVerifyAuthType.AutoSize = true;
            this.lblVerifyAuthType.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblVerifyAuthType.Location = new System.Drawing.Point(3, 7);
            this.lblVerifyAuthType.Name = "lblVerifyAuthType";
            this.lblVerifyAuthType.Size = new System.Drawing.Size(164, 15);
            this.lblVerifyAuthType.TabIndex = 2;
            this.lblVerifyAuthType.Text = "Spôsob prihlásenia na server";
            // 
            // cmbVerifyAuthType
            // 
            this.cmbVerifyAuthType.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            this.tableVerifyCert.SetColumnSpan(this.cmbVerifyAuthType, 5);
            this.cmbVerifyAuthType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsUser, "VerifyAuthType", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cmbVerifyAuthType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbVerifyAuthType.FormattingEnabled = true;
            this.cmbVerifyAuthType.Location = new System.Drawing.Point(173, 3);
            this.cmbVerifyAuthType.Name = "cmbVerifyAuthType";
            this.cmbVerifyAuthType.Size = new System.Drawing.Size(596, 23);
            this.cmbVerifyAuthType.TabIndex = 3;
            this.cmbVerifyAuthType.SelectedIndexChanged += this.cmbVerifyAuthType_SelectedIndexChanged;
            // 
            // btnVerifyCert
            // 
            this.btnVerifyCert.Anchor = AnchorStyles.Left;
            this.btnVerifyCert.Location = new System.Drawing.Point(713, 90);
            this.btnVerifyCert.Name = "btnVerifyCert";
            this.btnVerifyCert.Size = new System.Drawing.Size(25, 23);
            this.btnVerifyCert.TabIndex = 4;
            this.btnVerifyCert.Text = "...";
            this.btnVerifyCert.UseVisualStyleBackColor = true;
            this.btnVerifyCert.Click += this.btnVerifyCert_Click;
            // 
            // btnVerifyCertDel
            // 
            this.btnVerifyCertDel.Anchor = AnchorStyles.Left;
            this.btnVerifyCertDel.Location = new System.Drawing.Point(744, 90);
            this.btnVerifyCertDel.Name = "btnVerifyCertDel";
            this.btnVerifyCertDel.Size = new System.Drawing.Size(25, 23);
            this.btnVerifyCertDel.TabIndex = 5;
            this.btnVerifyCertDel.Text = "X";
            this.btnVerifyCertDel.UseVisualStyleBackColor = true;
            this.btnVerifyCertDel.Click += this.btnVerifyCertDel_Click;
            // 
            // lblVerifyLoginName
            // 
            this.lblVerifyLoginName.Anchor = AnchorStyles.Right;
            this.lblVerifyLoginName.AutoSize = true;
            this.lblVerifyLoginName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblVerifyLoginName.Location = new System.Drawing.Point(53, 36);
            this.lblVerifyLoginName.Name = "lblVerifyLoginName";
            this.lblVerifyLoginName.Size = new System.Drawing.Size(114, 15);
            this.lblVerifyLoginName.TabIndex = 4;
            this.lblVerifyLoginName.Text = "Prihlasovacie meno";
            // 
            // lblVerifyLoginPassword
            // 
            this.lblVerifyLoginPassword.Anchor = AnchorStyles.Right;
            this.lblVerifyLoginPassword.AutoSize = true;
            this.lblVerifyLoginPassword.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblVerifyLoginPassword.Location = new System.Drawing.Point(421, 36);
            this.lblVerifyLoginPassword.Name = "lblVerifyLoginPassword";
            this.lblVerifyLoginPassword.Size = new System.Drawing.Size(38, 15);
            this.lblVerifyLoginPassword.TabIndex = 6;
            this.lblVerifyLoginPassword.Text = "Heslo";
            // 
            // flowButtons
            // 
            this.flowButtons.AutoSize = true;
            this.flowButtons.Controls.Add(this.btnUserZrusit);
            this.flowButtons.Controls.Add(this.btnUserUlozit);
            this.flowButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowButtons.FlowDirection = FlowDirection.RightToLeft;
            this.flowButtons.Location = new System.Drawing.Point(0, 735);
            this.flowButtons.Name = "flowButtons";
            this.flowButtons.Size = new System.Drawing.Size(784, 33);
            this.flowButtons.TabIndex = 1;
            // 
            // btnUserZrusit
            // 
            this.btnUserZrusit.Location = new System.Drawing.Point(694, 3);
            this.btnUserZrusit.Name = "btnUserZrusit";
            this.btnUserZrusit.Size = new System.Drawing.Size(87, 27);
            this.btnUserZrusit.TabIndex = 1;
            this.btnUserZrusit.Text = "&Zrušiť";
            this.btnUserZrusit.UseVisualStyleBackColor = true;
            this.btnUserZrusit.Click += this.btnUserZrusit_Click;
            // 
            // btnUserUlozit
            // 
            this.btnUserUlozit.Location = new System.Drawing.Point(601, 3);
            this.btnUserUlozit.Name = "btnUserUlozit";
            this.btnUserUlozit.Size = new System.Drawing.Size(87, 27);
            this.btnUserUlozit.TabIndex = 0;
            this.btnUserUlozit.Text = "&Uložiť";
            this.btnUserUlozit.UseVisualStyleBackColor = true;
            this.btnUserUlozit.Click += this.btnUserUlozit_Click;
            // 
            // frmUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(784, 768);
            this.Controls.Add(this.tableUsers);
            this.Controls.Add(this.flowButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmUser";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Používateľský profil pre zaručenú konverziu";
            this.tableUsers.ResumeLayout(false);
            this.tableUsers.PerformLayout();
            this.groupUserData.ResumeLayout(false);
            this.groupUserData.PerformLayout();
            this.tableUserData.ResumeLayout(false);
            this.tableUserData.PerformLayout();
            ((ISupportInitialize)(this.bsUser)).EndInit();
            ((ISupportInitialize)(pouzivatel)).EndInit();
            this.groupEzzk.ResumeLayout(false);
            this.groupEzzk.PerformLayout();
            this.tableEzzk.ResumeLayout(false);
            this.tableEzzk.PerformLayout();
            this.groupSignCert.ResumeLayout(false);
            this.groupSignCert.PerformLayout();
            this.tableSignCert.ResumeLayout(false);
            this.tableSignCert.PerformLayout();
            this.groupTsCert.ResumeLayout(false);
            this.groupTsCert.PerformLayout();
            this.tableTsCert.ResumeLayout(false);
            this.tableTsCert.PerformLayout();
            ((ISupportInitialize)(this.bsTimestampAuthority)).EndInit();
            ((ISupportInitialize)(konfiguracia)).EndInit();
            // Mono's BindingSource refuses a sort until it and its data set are initialized.
            this.bsTimestampAuthority.Sort = "Nazov";
            this.groupVerifyCert.ResumeLayout(false);
            this.groupVerifyCert.PerformLayout();
            this.tableVerifyCert.ResumeLayout(false);
            this.tableVerifyCert.PerformLayout();
            this.flowButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Data.Pouzivatel pouzivatel;
        private Label lblTsPoskytovatel;
        private ComboBox cmbTsPoskytovatel;
        private Data.KonfiguraciaV21.Konfiguracia konfiguracia;
        private BindingSource bsTimestampAuthority;
        private GroupBox groupEzzk;
        private TableLayoutPanel tableEzzk;
        private Label lblEzzkPassword;
        private Label lblEzzkUserName;
        private TextBox tbEzzkUserName;
        private TextBox tbEzzkPassword;
        private Label lblUsersUriSchranky;
        private TextBox tbUsersUriSchranky;
        private Label lblTsCertAuthType;
        private ComboBox cmbTsCertAuthType;
        private TextBox tbTsCertLoginName;
        private Label lblTsCertLoginPassword;
        private Label lblTsCertLoginName;
        private TextBox tbTsCertLoginPassword;
        private TextBox tbVerifyLoginName;
        private TextBox tbVerifyLoginPassword;
        private Label lblVerifyAuthType;
        private ComboBox cmbVerifyAuthType;
        private Label lblVerifyLoginName;
        private Label lblVerifyLoginPassword;
    }
}
