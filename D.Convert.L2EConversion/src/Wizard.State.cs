using System.Collections.Generic;
using System.IO;
using D.Convert.Common;

namespace D.Convert.L2EConversion
{
    partial class Wizard
    {
        public Wizard()
        {
            InitializeComponent();
            _povodneDokumenty.Add(ucPovodnyDokument1);
            InitializeOsvedcovaciaDolozkaForm();
            // Started by a caller with its parameters (the DBridge plug-in), the wizard takes the document that the caller
            // put in its working folder as its scanned file.
            if (Settings.InputParams != null && File.Exists(Path.Combine(Settings.PathToInputDir, "inDataObject.bin")))
            {
                listFiles.Items.Add(Path.Combine(Settings.PathToInputDir, "inDataObject.bin"));
            }
        }

        /// <summary>One page per original document in paper form, the first one from the designer.</summary>
        private readonly List<ucPovodnyDokument> _povodneDokumenty = new List<ucPovodnyDokument>();

        /// <summary>Set while the wizard itself changes the page; the user cannot pick a page.</summary>
        private bool _zmenaKroku;

        /// <summary>The conversion record XML that is handed to the signing component.</summary>
        private string XmlPrePodpisanie { get; set; }

        /// <summary>The signed record: enveloped XAdES XML, or an ASiC container as Base64.</summary>
        private string SignedConversionRecord { get; set; }

        private string SignerIdentification { get; set; }

        private string _signingCert;

        /// <summary>SHA-256 of each scanned file, by its path.</summary>
        private readonly Dictionary<string, byte[]> _filesHash = new Dictionary<string, byte[]>();
    }
}
