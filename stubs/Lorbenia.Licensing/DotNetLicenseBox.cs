// Stand-in for the maker's licence box (Lorbenia.Licensing.Client): with no licence server and no licence files it can read, no licence validates, migrates or activates.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorbenia.Common;
using Lorbenia.Licensing.Client.Dol;
using Lorbenia.Licensing.Common;

namespace Lorbenia.Licensing.Client
{
    public class DotNetLicenseBox
    {
        private readonly LicenseBoxConfiguration _configuration;

        public DotNetLicenseBox(LicenseBoxConfiguration configuration)
        {
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        /// <summary>The window that the box's messages belong to.</summary>
        public IWin32Window Owner { get; set; }

        /// <summary>True only after a licence has validated, which never happens here.</summary>
        public bool IsValid { get; private set; }

        public bool ValidateLicense(out List<LicenseParameters> licenseParameters)
        {
            licenseParameters = new List<LicenseParameters>();
            IsValid = false;
            return IsValid;
        }

        /// <summary>Moves a licence of an earlier version over; there is none to move.</summary>
        public bool MigrateLicense() => false;

        /// <summary>Online activation; the stand-in has no licence server to ask, so it is refused.</summary>
        public bool ActivateLicense(string licenseNumber, string activationText) => false;

        /// <summary>Whether to warn that the licence runs out, and in how many days; with no licence there is nothing to warn of.</summary>
        public (bool, int) DaysUntilLicenseExpiredNotify() => (false, 0);

        public DateTime GetMostRecentLicenseExpirationDate() => DateTime.MinValue;

        public void ShowLicenseStatus() => Messages.Show(Owner, string.Format(Texts.NoLicense, _configuration.Product?.Name));
    }
}

namespace Lorbenia.Licensing.Client.Dol
{
    public class LicenseBoxConfiguration
    {
        public int DaysLeftToShowWarning { get; set; }
        public ProductDefinition Product { get; set; }
        public string PublicKey { get; set; }
        public string CommunicationEncryptionKey { get; set; }
        public string EshopUrl { get; set; }
        public string LicenseFilesPath { get; set; }
        public Localization.SupportedLanguages Language { get; set; }
        public bool OfflineModeDisabled { get; set; }
    }

    public class ProductDefinition
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public string EncryptionKey { get; set; }
        public string PersistenceKey { get; set; }
    }

    public class LicenseParameters
    {
        /// <summary>What the licence grants, as text (the program looks for "L2E" and "E2L").</summary>
        public string UserData { get; set; }

        /// <summary>The stand-in cannot check a licence's signature, so it holds none valid.</summary>
        public bool IsValid() => false;
    }
}

namespace Lorbenia.Licensing.Localization
{
    public enum SupportedLanguages
    {
        sk
    }
}
