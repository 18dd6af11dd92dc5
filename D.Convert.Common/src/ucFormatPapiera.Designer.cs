namespace D.Convert.Common {
	partial class ucFormatPapiera {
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
			this.pnlFormatPapiera = new System.Windows.Forms.Panel();
			this.gridFormatPapiera = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.bsFormatPapiera = new System.Windows.Forms.BindingSource(this.components);
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.flowButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			this.gbFormatPapiera = new System.Windows.Forms.GroupBox();
			this.pnlFormatPapiera.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridFormatPapiera)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsFormatPapiera)).BeginInit();
			this.flowButtons.SuspendLayout();
			this.gbFormatPapiera.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlFormatPapiera
			// 
			this.pnlFormatPapiera.Controls.Add(this.gridFormatPapiera);
			this.pnlFormatPapiera.Controls.Add(this.flowButtons);
			this.pnlFormatPapiera.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFormatPapiera.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.pnlFormatPapiera.ForeColor = System.Drawing.SystemColors.ControlText;
			this.pnlFormatPapiera.Location = new System.Drawing.Point(3, 19);
			this.pnlFormatPapiera.Name = "pnlFormatPapiera";
			this.pnlFormatPapiera.Size = new System.Drawing.Size(394, 228);
			this.pnlFormatPapiera.TabIndex = 0;
			// 
			// gridFormatPapiera
			// 
			this.gridFormatPapiera.AllowUserToAddRows = false;
			this.gridFormatPapiera.AllowUserToDeleteRows = false;
			this.gridFormatPapiera.AllowUserToResizeRows = false;
			this.gridFormatPapiera.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridFormatPapiera.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Column1,
			this.Column2,
			this.Column3});
			this.gridFormatPapiera.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridFormatPapiera.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.gridFormatPapiera.Location = new System.Drawing.Point(0, 0);
			this.gridFormatPapiera.MultiSelect = false;
			this.gridFormatPapiera.Name = "gridFormatPapiera";
			this.gridFormatPapiera.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.gridFormatPapiera.Size = new System.Drawing.Size(361, 228);
			this.gridFormatPapiera.TabIndex = 0;
			this.gridFormatPapiera.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridFormatPapiera_CellEnter);
			this.gridFormatPapiera.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridFormatPapiera_CellValidated);
			this.gridFormatPapiera.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridFormatPapiera_CellValueChanged);
			this.gridFormatPapiera.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridFormatPapiera_CurrentCellDirtyStateChanged);
			this.gridFormatPapiera.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridFormatPapiera_EditingControlShowing);
			this.gridFormatPapiera.SelectionChanged += new System.EventHandler(this.gridFormatPapiera_SelectionChanged);
			// 
			// Column1
			// 
			this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Column1.DataSource = this.bsFormatPapiera;
			this.Column1.DisplayMember = "Value";
			this.Column1.HeaderText = "Formát papiera";
			this.Column1.Name = "Column1";
			this.Column1.ValueMember = "Id";
			this.Column1.Width = 130;
			// 
			// bsFormatPapiera
			// 
			this.bsFormatPapiera.DataMember = "FormatPapiera";
			this.bsFormatPapiera.DataSource = typeof(D.Convert.Data.Ciselniky);
			// 
			// Column2
			// 
			this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Column2.HeaderText = "Iný Formát";
			this.Column2.MaxInputLength = 10;
			this.Column2.Name = "Column2";
			// 
			// Column3
			// 
			this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Column3.HeaderText = "Počet listov daného formátu";
			this.Column3.MaxInputLength = 5;
			this.Column3.Name = "Column3";
			// 
			// flowButtons
			// 
			this.flowButtons.AutoSize = true;
			this.flowButtons.Controls.Add(this.btnAdd);
			this.flowButtons.Controls.Add(this.btnDel);
			this.flowButtons.Dock = System.Windows.Forms.DockStyle.Right;
			this.flowButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowButtons.Location = new System.Drawing.Point(361, 0);
			this.flowButtons.Name = "flowButtons";
			this.flowButtons.Size = new System.Drawing.Size(33, 228);
			this.flowButtons.TabIndex = 1;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(3, 3);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(27, 27);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "+";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDel
			// 
			this.btnDel.Enabled = false;
			this.btnDel.Location = new System.Drawing.Point(3, 36);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(27, 27);
			this.btnDel.TabIndex = 1;
			this.btnDel.Text = "-";
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// gbFormatPapiera
			// 
			this.gbFormatPapiera.Controls.Add(this.pnlFormatPapiera);
			this.gbFormatPapiera.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbFormatPapiera.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.gbFormatPapiera.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.gbFormatPapiera.Location = new System.Drawing.Point(0, 0);
			this.gbFormatPapiera.Name = "gbFormatPapiera";
			this.gbFormatPapiera.Size = new System.Drawing.Size(400, 250);
			this.gbFormatPapiera.TabIndex = 0;
			this.gbFormatPapiera.TabStop = false;
			this.gbFormatPapiera.Text = "Formát pôvodného dokumentu";
			// 
			// ucFormatPapiera
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbFormatPapiera);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.Name = "ucFormatPapiera";
			this.Size = new System.Drawing.Size(400, 250);
			this.Leave += new System.EventHandler(this.ucFormatPapiera_Leave);
			this.pnlFormatPapiera.ResumeLayout(false);
			this.pnlFormatPapiera.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridFormatPapiera)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsFormatPapiera)).EndInit();
			this.flowButtons.ResumeLayout(false);
			this.gbFormatPapiera.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox gbFormatPapiera;
		private System.Windows.Forms.FlowLayoutPanel flowButtons;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Panel pnlFormatPapiera;
		private System.Windows.Forms.BindingSource bsFormatPapiera;
		private System.Windows.Forms.DataGridView gridFormatPapiera;
		private System.Windows.Forms.DataGridViewComboBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
	}
}
