using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using D.Convert.Common;
using D.Convert.Data.E2L;
using ICAVerifyWithZEPClientNET;
using Lorbenia.Zep.AuthorizationInfo;

namespace D.Convert.E2LConversion
{
    partial class Wizard
    {
        public Wizard()
        {
            InitializeComponent();
            // The print page's list of the signed objects; AddFile binds it to a table with these column names.
            gridDokumenty.AutoGenerateColumns = false;
            gridDokumenty.Columns.AddRange(
                new DataGridViewTextBoxColumn { Name = "colId", DataPropertyName = "colId", Visible = false },
                new DataGridViewCheckBoxColumn { Name = "colChecked", DataPropertyName = "colChecked", HeaderText = "Tlačiť" },
                new DataGridViewTextBoxColumn { Name = "colPoradie", HeaderText = "Poradie", ReadOnly = true },
                new DataGridViewLinkColumn { Name = "colNazov", DataPropertyName = "colNazov", HeaderText = "Dokument", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill },
                new DataGridViewTextBoxColumn { Name = "colTyp", DataPropertyName = "colTyp", HeaderText = "Typ", ReadOnly = true, MinimumWidth = 160 },
                new DataGridViewComboBoxColumn { Name = "colDruhDokumentu", DataPropertyName = "colDruhDokumentu", HeaderText = "Druh dokumentu", DataSource = bsDruhDokumentu, DisplayMember = "Value", ValueMember = "Id" },
                new DataGridViewTextBoxColumn { Name = "colValue", DataPropertyName = "colValue", Visible = false });
            gridDokumenty.AsOnWindows();
            gridAutorizacia.AsOnWindows();
            gridTimestamp.AsOnWindows();
            wizardTabs.SelectedTabPageChange += (sender, e) => e.Cancel = !changingStep;
            InitializeOsvedcovaciaDolozkaForm();
            ucFormatPapiera.InitializeForm();
            // Started by a caller with its parameters (the DBridge plug-in), the wizard converts the document that the
            // caller put in its working folder.
            if (Settings.InputParams != null && File.Exists(Path.Combine(Settings.PathToInputDir, "inDataObject.bin")))
            {
                AddFile(Path.Combine(Settings.PathToInputDir, "inDataObject.bin"));
            }
        }

        /// <summary>
        /// Loads the code lists and the users, and shows the converting person (the selected user, once it is set);
        /// the main window calls it again when either changes.
        /// </summary>
        public override void InitializeOsvedcovaciaDolozkaForm()
        {
            ciselniky.Clear();
            ciselniky.Merge(Settings.Ciselniky);
            pouzivatel.Clear();
            pouzivatel.Merge(Settings.Pouzivatel);
            if (SelectedUser == null)
                return;
            cmbPouzivatel.SelectedValue = SelectedUser.Id;
            SetPouzivatelTextBoxes(SelectedUser.Id);
        }

        /// <summary>The signed document being converted.</summary>
        private string ConvertedFilePath { get; set; }

        /// <summary>The signatures of the document.</summary>
        private List<Authorization> Authorizations { get; set; } = new List<Authorization>();

        /// <summary>The signed objects (documents) of the document.</summary>
        private List<AuthObject> AuthObjects { get; set; } = new List<AuthObject>();

        /// <summary>The printed objects: their Id and digest.</summary>
        private Dictionary<Guid, string> DigestValsAndPrintIds { get; set; }

        /// <summary>The logging configuration of the verification libraries, beside the program.</summary>
        private string LogConfigFileName => Path.Combine(Settings.PathToExeFolder, "log4net.config.xml");

        /// <summary>The result of the online verification: Item1 from Verifier, or Item2 from VerifierTL.</summary>
        private Tuple<VerificationReport, VerificationReportTL> VerificationResultTuple { get; set; }

        /// <summary>Whether the verification runs again, at the time of the document's time stamp.</summary>
        private bool IsSecondPass { get; set; }

        /// <summary>The protocol of the verification and what the wizard reads from it.</summary>
        private string VerificationReportXml { get; set; }

        private VerificationReportXmlData ReportData { get; set; }

        /// <summary>The message shown about the verification's outcome.</summary>
        private string Message { get; set; }

        /// <summary>Whether the step that runs in the background (the verification of step 1) has finished.</summary>
        private bool WizardStepSuccess { get; set; }
    }
}
