namespace D.Convert.L2EConversion {
    sealed partial class ucPovodnyDokument {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lblNadpis = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.formatyPapiera = new D.Convert.Common.ucFormatPapiera();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbSablona = new System.Windows.Forms.ComboBox();
            this.bsTypFormulara = new System.Windows.Forms.BindingSource(this.components);
            this.lblSablona = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblNazovPovodnehoDokumentu = new System.Windows.Forms.Label();
            this.tbNazovPovodnehoDokumentu = new System.Windows.Forms.TextBox();
            this.lblPocetListov = new System.Windows.Forms.Label();
            this.tbPocetListov = new System.Windows.Forms.TextBox();
            this.lblPocetStran = new System.Windows.Forms.Label();
            this.tbPocetStran = new System.Windows.Forms.TextBox();
            this.lblDruhDokumentu = new System.Windows.Forms.Label();
            this.cmbDruhDokumentu = new System.Windows.Forms.ComboBox();
            this.bsDruhDokumentu = new System.Windows.Forms.BindingSource(this.components);
            this.bezpecnostnePrvky = new D.Convert.L2EConversion.ucBezpecnostnePrvky();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsTypFormulara)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDruhDokumentu)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNadpis
            // 
            this.lblNadpis.AutoSize = true;
            this.lblNadpis.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNadpis.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNadpis.Location = new System.Drawing.Point(9, 12);
            this.lblNadpis.Margin = new System.Windows.Forms.Padding(12);
            this.lblNadpis.Name = "lblNadpis";
            this.lblNadpis.Size = new System.Drawing.Size(589, 25);
            this.lblNadpis.TabIndex = 0;
            this.lblNadpis.Text = "Krok 2 - Vyplňte údaje pôvodného dokumentu č. 1 v listinnej podobe";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.formatyPapiera, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.bezpecnostnePrvky, 0, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 52);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(982, 576);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // formatyPapiera
            // 
            this.formatyPapiera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formatyPapiera.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formatyPapiera.Location = new System.Drawing.Point(3, 131);
            this.formatyPapiera.Name = "formatyPapiera";
            this.formatyPapiera.PovinnyPrvok = true;
            this.formatyPapiera.Size = new System.Drawing.Size(976, 218);
            this.formatyPapiera.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.cmbSablona, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblSablona, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(976, 29);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // cmbSablona
            // 
            this.cmbSablona.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSablona.DataSource = this.bsTypFormulara;
            this.cmbSablona.DisplayMember = "Nazov";
            this.cmbSablona.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSablona.DropDownWidth = 100;
            this.cmbSablona.FormattingEnabled = true;
            this.cmbSablona.Location = new System.Drawing.Point(153, 3);
            this.cmbSablona.Name = "cmbSablona";
            this.cmbSablona.Size = new System.Drawing.Size(820, 23);
            this.cmbSablona.TabIndex = 1;
            this.cmbSablona.ValueMember = "Id";
            this.cmbSablona.SelectedIndexChanged += new System.EventHandler(this.cmbSablona_SelectedIndexChanged);
            // 
            // bsTypFormulara
            // 
            this.bsTypFormulara.AllowNew = false;
            this.bsTypFormulara.DataMember = "TypFormulara";
            this.bsTypFormulara.DataSource = typeof(Convert.Data.Ciselniky);
            // 
            // lblSablona
            // 
            this.lblSablona.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblSablona.AutoSize = true;
            this.lblSablona.Location = new System.Drawing.Point(3, 7);
            this.lblSablona.Name = "lblSablona";
            this.lblSablona.Size = new System.Drawing.Size(144, 15);
            this.lblSablona.TabIndex = 0;
            this.lblSablona.Text = "Šablóna typov formulárov";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 5;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.lblNazovPovodnehoDokumentu, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tbNazovPovodnehoDokumentu, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblPocetListov, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tbPocetListov, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblPocetStran, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.tbPocetStran, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblDruhDokumentu, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.cmbDruhDokumentu, 1, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 38);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(976, 87);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // lblNazovPovodnehoDokumentu
            // 
            this.lblNazovPovodnehoDokumentu.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblNazovPovodnehoDokumentu.AutoSize = true;
            this.lblNazovPovodnehoDokumentu.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNazovPovodnehoDokumentu.Location = new System.Drawing.Point(64, 7);
            this.lblNazovPovodnehoDokumentu.Name = "lblNazovPovodnehoDokumentu";
            this.lblNazovPovodnehoDokumentu.Size = new System.Drawing.Size(42, 15);
            this.lblNazovPovodnehoDokumentu.TabIndex = 0;
            this.lblNazovPovodnehoDokumentu.Text = "Názov";
            // 
            // tbNazovPovodnehoDokumentu
            // 
            this.tbNazovPovodnehoDokumentu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.SetColumnSpan(this.tbNazovPovodnehoDokumentu, 4);
            this.tbNazovPovodnehoDokumentu.Location = new System.Drawing.Point(112, 3);
            this.tbNazovPovodnehoDokumentu.MaxLength = 255;
            this.tbNazovPovodnehoDokumentu.Name = "tbNazovPovodnehoDokumentu";
            this.tbNazovPovodnehoDokumentu.Size = new System.Drawing.Size(861, 23);
            this.tbNazovPovodnehoDokumentu.TabIndex = 1;
            // 
            // lblPocetListov
            // 
            this.lblPocetListov.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPocetListov.AutoSize = true;
            this.lblPocetListov.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPocetListov.Location = new System.Drawing.Point(34, 65);
            this.lblPocetListov.Name = "lblPocetListov";
            this.lblPocetListov.Size = new System.Drawing.Size(72, 15);
            this.lblPocetListov.TabIndex = 4;
            this.lblPocetListov.Text = "Počet listov";
            // 
            // tbPocetListov
            // 
            this.tbPocetListov.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPocetListov.Location = new System.Drawing.Point(112, 61);
            this.tbPocetListov.MaxLength = 5;
            this.tbPocetListov.Name = "tbPocetListov";
            this.tbPocetListov.Size = new System.Drawing.Size(74, 23);
            this.tbPocetListov.TabIndex = 5;
            this.tbPocetListov.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbPocetListov.TextChanged += new System.EventHandler(this.tbNumericTextbox_TextChanged);
            this.tbPocetListov.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AllowNumbersOnly_KeyPress);
            // 
            // lblPocetStran
            // 
            this.lblPocetStran.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPocetStran.AutoSize = true;
            this.lblPocetStran.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPocetStran.Location = new System.Drawing.Point(192, 65);
            this.lblPocetStran.Name = "lblPocetStran";
            this.lblPocetStran.Size = new System.Drawing.Size(144, 15);
            this.lblPocetStran.TabIndex = 6;
            this.lblPocetStran.Text = "Počet neprázdnych strán";
            // 
            // tbPocetStran
            // 
            this.tbPocetStran.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPocetStran.Location = new System.Drawing.Point(342, 61);
            this.tbPocetStran.MaxLength = 5;
            this.tbPocetStran.Name = "tbPocetStran";
            this.tbPocetStran.Size = new System.Drawing.Size(74, 23);
            this.tbPocetStran.TabIndex = 7;
            this.tbPocetStran.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbPocetStran.TextChanged += new System.EventHandler(this.tbNumericTextbox_TextChanged);
            this.tbPocetStran.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AllowNumbersOnly_KeyPress);
            // 
            // lblDruhDokumentu
            // 
            this.lblDruhDokumentu.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDruhDokumentu.AutoSize = true;
            this.lblDruhDokumentu.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDruhDokumentu.Location = new System.Drawing.Point(3, 36);
            this.lblDruhDokumentu.Name = "lblDruhDokumentu";
            this.lblDruhDokumentu.Size = new System.Drawing.Size(103, 15);
            this.lblDruhDokumentu.TabIndex = 2;
            this.lblDruhDokumentu.Text = "Druh dokumentu";
            // 
            // cmbDruhDokumentu
            // 
            this.cmbDruhDokumentu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.SetColumnSpan(this.cmbDruhDokumentu, 4);
            this.cmbDruhDokumentu.DataSource = this.bsDruhDokumentu;
            this.cmbDruhDokumentu.DisplayMember = "Value";
            this.cmbDruhDokumentu.FormattingEnabled = true;
            this.cmbDruhDokumentu.Location = new System.Drawing.Point(112, 32);
            this.cmbDruhDokumentu.Name = "cmbDruhDokumentu";
            this.cmbDruhDokumentu.Size = new System.Drawing.Size(861, 23);
            this.cmbDruhDokumentu.TabIndex = 3;
            this.cmbDruhDokumentu.ValueMember = "Id";
            // 
            // bsDruhDokumentu
            // 
            this.bsDruhDokumentu.DataMember = "DruhPovodnehoDokumentu";
            this.bsDruhDokumentu.DataSource = typeof(Convert.Data.Ciselniky);
            // 
            // bezpecnostnePrvky
            // 
            this.bezpecnostnePrvky.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bezpecnostnePrvky.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bezpecnostnePrvky.Location = new System.Drawing.Point(3, 355);
            this.bezpecnostnePrvky.Name = "bezpecnostnePrvky";
            this.bezpecnostnePrvky.PovinnyPrvok = false;
            this.bezpecnostnePrvky.Size = new System.Drawing.Size(976, 218);
            this.bezpecnostnePrvky.TabIndex = 3;
            // 
            // ucPovodnyDokument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblNadpis);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "ucPovodnyDokument";
            this.Size = new System.Drawing.Size(982, 628);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsTypFormulara)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDruhDokumentu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblNadpis;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblSablona;
        private System.Windows.Forms.ComboBox cmbSablona;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label lblNazovPovodnehoDokumentu;
        internal System.Windows.Forms.TextBox tbNazovPovodnehoDokumentu;
        private System.Windows.Forms.Label lblPocetListov;
        internal System.Windows.Forms.TextBox tbPocetListov;
        private System.Windows.Forms.Label lblPocetStran;
        internal System.Windows.Forms.TextBox tbPocetStran;
        private D.Convert.Common.ucFormatPapiera formatyPapiera;
        private System.Windows.Forms.Label lblDruhDokumentu;
        internal System.Windows.Forms.ComboBox cmbDruhDokumentu;
        private System.Windows.Forms.BindingSource bsDruhDokumentu;
        private System.Windows.Forms.BindingSource bsTypFormulara;
        private ucBezpecnostnePrvky bezpecnostnePrvky;
    }
}
