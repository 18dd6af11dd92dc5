namespace D.Convert.Common
{
    partial class frmEnumCerts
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnumCerts));
            this.tbHeaderText = new System.Windows.Forms.TextBox();
            this.gvCertificates = new System.Windows.Forms.DataGridView();
            this.colSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSubject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIssuer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValidTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCertDataB64 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnShowCert = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ttEnumCerts = new System.Windows.Forms.ToolTip(this.components);
            this.lblFilter = new System.Windows.Forms.Label();
            this.ddlCertificateFilters = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.gvCertificates)).BeginInit();
            this.SuspendLayout();
            // 
            // tbHeaderText
            // 
            this.tbHeaderText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbHeaderText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbHeaderText.Location = new System.Drawing.Point(12, 12);
            this.tbHeaderText.Multiline = true;
            this.tbHeaderText.Name = "tbHeaderText";
            this.tbHeaderText.ReadOnly = true;
            this.tbHeaderText.Size = new System.Drawing.Size(575, 163);
            this.tbHeaderText.TabIndex = 55;
            this.tbHeaderText.TabStop = false;
            this.tbHeaderText.Text = resources.GetString("tbHeaderText.Text");
            // 
            // gvCertificates
            // 
            this.gvCertificates.AllowUserToAddRows = false;
            this.gvCertificates.AllowUserToDeleteRows = false;
            this.gvCertificates.AllowUserToResizeRows = false;
            this.gvCertificates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gvCertificates.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gvCertificates.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gvCertificates.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gvCertificates.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvCertificates.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSerial,
            this.colSubject,
            this.colIssuer,
            this.colValidTo,
            this.colCertDataB64});
            this.gvCertificates.Location = new System.Drawing.Point(12, 208);
            this.gvCertificates.MultiSelect = false;
            this.gvCertificates.Name = "gvCertificates";
            this.gvCertificates.ReadOnly = true;
            this.gvCertificates.RowHeadersVisible = false;
            this.gvCertificates.RowTemplate.Height = 18;
            this.gvCertificates.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvCertificates.Size = new System.Drawing.Size(575, 211);
            this.gvCertificates.StandardTab = true;
            this.gvCertificates.TabIndex = 0;
            this.gvCertificates.DoubleClick += new System.EventHandler(this.gvCertificates_DoubleClick);
            // 
            // colSerial
            // 
            this.colSerial.FillWeight = 80F;
            this.colSerial.HeaderText = "Sériové číslo";
            this.colSerial.Name = "colSerial";
            this.colSerial.ReadOnly = true;
            // 
            // colSubject
            // 
            this.colSubject.HeaderText = "Vydaný pre";
            this.colSubject.Name = "colSubject";
            this.colSubject.ReadOnly = true;
            // 
            // colIssuer
            // 
            this.colIssuer.FillWeight = 120F;
            this.colIssuer.HeaderText = "Vydavateľ";
            this.colIssuer.Name = "colIssuer";
            this.colIssuer.ReadOnly = true;
            // 
            // colValidTo
            // 
            this.colValidTo.FillWeight = 80F;
            this.colValidTo.HeaderText = "Platný do";
            this.colValidTo.Name = "colValidTo";
            this.colValidTo.ReadOnly = true;
            // 
            // colCertDataB64
            // 
            this.colCertDataB64.HeaderText = "CertDataB64";
            this.colCertDataB64.Name = "colCertDataB64";
            this.colCertDataB64.ReadOnly = true;
            this.colCertDataB64.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(431, 425);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.ttEnumCerts.SetToolTip(this.btnOK, "Potvrdiť výber zvoleného certifikátu.");
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnShowCert
            // 
            this.btnShowCert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowCert.Location = new System.Drawing.Point(319, 425);
            this.btnShowCert.Name = "btnShowCert";
            this.btnShowCert.Size = new System.Drawing.Size(106, 23);
            this.btnShowCert.TabIndex = 1;
            this.btnShowCert.Text = "Zobraziť certifikát";
            this.ttEnumCerts.SetToolTip(this.btnShowCert, "Zobraziť detail zvoleného certifikátu v samostatnom okne.");
            this.btnShowCert.UseVisualStyleBackColor = true;
            this.btnShowCert.Click += new System.EventHandler(this.btnShowCert_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(512, 425);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Storno";
            this.ttEnumCerts.SetToolTip(this.btnCancel, "Zavrieť okno bez výberu certifikátu.");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(9, 184);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(142, 13);
            this.lblFilter.TabIndex = 57;
            this.lblFilter.Text = "Filtrovať zoznam certifikátov:";
            // 
            // ddlCertificateFilters
            // 
            this.ddlCertificateFilters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCertificateFilters.FormattingEnabled = true;
            this.ddlCertificateFilters.Location = new System.Drawing.Point(157, 181);
            this.ddlCertificateFilters.Name = "ddlCertificateFilters";
            this.ddlCertificateFilters.Size = new System.Drawing.Size(199, 21);
            this.ddlCertificateFilters.TabIndex = 58;
            this.ddlCertificateFilters.SelectedIndexChanged += new System.EventHandler(this.ddlCertificateFilters_SelectedIndexChanged);
            // 
            // frmEnumCerts
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(599, 460);
            this.Controls.Add(this.ddlCertificateFilters);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnShowCert);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gvCertificates);
            this.Controls.Add(this.tbHeaderText);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(470, 300);
            this.Name = "frmEnumCerts";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Výber certifikátu";
            this.Load += new System.EventHandler(this.frmEnumCerts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvCertificates)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox tbHeaderText;
        private System.Windows.Forms.DataGridView gvCertificates;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnShowCert;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolTip ttEnumCerts;
        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.ComboBox ddlCertificateFilters;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSerial;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSubject;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIssuer;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValidTo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCertDataB64;
    }
}
