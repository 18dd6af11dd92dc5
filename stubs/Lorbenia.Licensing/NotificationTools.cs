// Stand-in for the maker's licence notifications (Lorbenia.Commerce.Tools, Lorbenia.Licensing.Common, Lorbenia.Common): plain messages about the licence.
using System;
using System.Windows.Forms;
using Lorbenia.Common;
using Lorbenia.Licensing.Common;

namespace Lorbenia.Commerce.Tools
{
    public static class NotificationTools
    {
        public static string LicenseActivationText => Texts.Activation;

        public static void ShowLicenseExpiredModal(DateTime expiredOn, IWin32Window owner) =>
            Messages.Show(owner, string.Format(Texts.Expired, expiredOn));

        public static void ShowLicenseExpiringModal(int days, IWin32Window owner) =>
            Messages.Show(owner, string.Format(Texts.Expiring, days));
    }
}

namespace Lorbenia.Licensing.Common
{
    internal static class Texts
    {
        public const string NoLicense = "Pre aplikáciu {0} nie je k dispozícii platná licencia.";
        public const string Activation = "Licenciu aktivujete zadaním licenčného čísla.";
        public const string Expired = "Platnosť licencie skončila {0:d. M. yyyy}.";
        public const string Expiring = "Platnosť licencie skončí o {0} dní.";
    }
}

namespace Lorbenia.Common
{
    internal static class Messages
    {
        public static void Show(IWin32Window owner, string text) =>
            MessageBox.Show(owner, text, "Licencia", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
}
