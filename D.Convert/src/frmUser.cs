/*
 * Edits one user profile in a dialog: personal and organisation data, the login for the central
 * records service, and the certificates and login methods used for signing, timestamping and
 * verification. The constructor binds bsUser either to a fresh row filled by SetDefaultData or to
 * the row passed in, and copies that row's certificate identities into private fields. Choosing a
 * timestamp provider sets its authorization type, and that choice shows, hides and clears the
 * certificate or login controls of its section. On save, ValidateUsers and a name check against
 * the signing certificate must both pass. A new row is then built from the controls and those
 * fields and exposed through Pouzivatel with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Mime;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using D.Convert.Common;
using D.Convert.Data;
using D.Convert.Data.KonfiguraciaV21;
using Lorbenia.Commerce.Tools;
using Extensions = D.Convert.Common.Extensions;

namespace D.Convert
{
    internal sealed partial class frmUser : Form
    {
        /// <summary>
        /// Row id of the profile being edited; it stays 0 for a new profile. The save handler
        /// copies it into the new row only when it is above 0.
        /// </summary>
        private readonly int _id;

        /// <summary>
        /// Identity of the chosen signing certificate. tbSignCert shows only a display string or a
        /// file path, so these three fields are what get saved. They are set together by the picker
        /// and cleared together by the X button.
        /// </summary>
        private string _signCertSubject;
        private string _signCertIssuer;
        private string _signCertSerial;

        /// <summary>
        /// Identity of the timestamp service certificate. SetTsAuthorizationControls also nulls
        /// these when the provider does not use certificate login.
        /// </summary>
        private string _tsCertSubject;
        private string _tsCertIssuer;
        private string _tsCertSerial;

        /// <summary>
        /// Identity of the verification service certificate. SetVerifyAuthorizationControls nulls
        /// these when login is not by certificate.
        /// </summary>
        private string _verifyCertSubject;
        private string _verifyCertIssuer;
        private string _verifyCertSerial;

        /// <summary>
        /// Builds the starting row for a new profile in its own UserDataTable and binds bsUser to
        /// it, so every bound control shows these defaults.
        /// </summary>
        private void SetDefaultData()
        {
            var userTable = new Pouzivatel.UserDataTable();
            // Arguments are positional and must follow the column order of the UserRow, as the
            // trailing comments show. TsaId 1 and its auth type both come from the provider with
            // Id 1 in the settings. First throws if no provider has that id.
            bsUser.DataSource = userTable.AddUserRow(
                string.Empty, // FyzickaOsobaMeno
                string.Empty, // FyzickaOsobaPriezvisko
                string.Empty, // FyzickaOsobaFunkcia
                string.Empty, // OpravnenaOsobaNazov
                string.Empty, // OpravnenaOsobaIco
                string.Empty, // UriSchranky
                string.Empty, // SignCert
                string.Empty, // SignCertName
                string.Empty, // SignCertIssuer
                string.Empty, // SignCertSerial
                (int)Common.Settings.CertSearchLocation.WindowsUserProfile, // SignCertLocation
                "urn:oid:1.3.158.36061701.1.2.3", // SignaturePolicyId
                "sha256", // DigestAlgUri
                string.Empty, // TsSslCert
                string.Empty, // TsSslCertName
                string.Empty, // TsSslCertIssuer
                string.Empty, // TsSslCertSerial
                (int)Common.Settings.CertSearchLocation.WindowsUserProfile, // TsSslCertLocation
                1, //TsaId
                Common.Settings.Konfiguracia.TimestampAuthority.First(tsa => tsa.Id == 1).AuthType, //TsaAuthType
                null, // TsaLoginName
                null, // TsaLoginPassword
                (int)Common.Settings.AuthorizationType.Certificate, //VerifyAuthType
                null, // VerifyLoginName
                null, // VerifyLoginPassword
                string.Empty, // VerifyCert
                string.Empty, // VerifyCertName
                string.Empty, // VerifyCertIssuer
                string.Empty, // VerifyCertSerial
                (int)Common.Settings.CertSearchLocation.WindowsUserProfile, // VerifyCertLocation
                "EZZK", // EzzkAppId
                string.Empty, // EzzkUserName
                string.Empty // EzzkPassword
            );
        }

        /// <summary>
        /// The three location combos and their labels are hidden and disabled, so the location set
        /// in the constructor is the one used by the pickers and the one saved.
        /// </summary>
        private void SetAccessToControls()
        {
            cmbSignCertLocation.Enabled = cmbSignCertLocation.Visible = lblSignCertUmiestnenie.Visible = false;
            cmbTsCertLocation.Enabled = cmbTsCertLocation.Visible = lblTsCertUmiestnenie.Visible = false;
            // These two boxes are bound to the selected timestamp provider in the shared
            // configuration, not to the user row. Making them read-only keeps edits here from
            // changing provider data.
            tbTimestampUrl.ReadOnly = tbTsaPolicyId.ReadOnly = true;
            cmbVerifyCertLocation.Enabled = cmbVerifyCertLocation.Visible = lblVerifyCertUmiestnenie.Visible = false;
        }

        /// <summary>
        /// Result for the caller. It is set to a new row only by a successful save and to null by
        /// Zrušiť, so it is meaningful only when DialogResult is OK.
        /// </summary>
        public Pouzivatel.UserRow Pouzivatel { get; private set; }

        /// <summary>
        /// Pass null to create a profile, or an existing row to edit it. The edited row is bound
        /// for display only; saving builds a new row and does not modify the one passed in.
        /// </summary>
        public frmUser(Pouzivatel.UserRow pouzivatel = null)
        {
            InitializeComponent();
            // Must run after InitializeComponent and before bsUser gets its data source, so the
            // auth-type combos have items when the bound SelectedValue is pushed in.
            InitializeAuthTypeCombos();
            // Starts as Cancel, so closing the window any other way than through Uložiť reports
            // Cancel.
            DialogResult = DialogResult.Cancel;
            // Replaces the empty designer data set with the loaded configuration, so the provider
            // combo lists the configured timestamp authorities.
            bsTimestampAuthority.DataSource = Common.Settings.Konfiguracia;
            this.SetActiveControlColor(Color.LightCyan);
            tbEzzkPassword.SetPasswordTextboxOnFocus();
            tbTsCertLoginPassword.SetPasswordTextboxOnFocus();
            tbVerifyLoginPassword.SetPasswordTextboxOnFocus();

            if (pouzivatel == null)
            {
                // Location combos are set before the data is bound. An unknown location value
                // makes the setter throw, so a row whose location is neither WindowsUserProfile
                // nor File makes the constructor throw.
                SignCertLocation = Common.Settings.CertSearchLocation.WindowsUserProfile;
                TsCertLocation = Common.Settings.CertSearchLocation.WindowsUserProfile;
                VerifyCertLocation = Common.Settings.CertSearchLocation.WindowsUserProfile;
                SetDefaultData();
            }
            else
            {
                _id = pouzivatel.Id;
                SignCertLocation = (Common.Settings.CertSearchLocation)pouzivatel.SignCertLocation;
                TsCertLocation = (Common.Settings.CertSearchLocation)pouzivatel.TsSslCertLocation;
                VerifyCertLocation = (Common.Settings.CertSearchLocation)pouzivatel.VerifyCertLocation;

                // Copied from the row because the text boxes hold only display text or a path.
                // Without this, saving an unchanged profile would write null identities.
                _signCertSubject = pouzivatel.SignCertName;
                _signCertIssuer = pouzivatel.SignCertIssuer;
                _signCertSerial = pouzivatel.SignCertSerial;

                _tsCertSubject = pouzivatel.TsSslCertName;
                _tsCertIssuer = pouzivatel.TsSslCertIssuer;
                _tsCertSerial = pouzivatel.TsSslCertSerial;

                _verifyCertSubject = pouzivatel.VerifyCertName;
                _verifyCertIssuer = pouzivatel.VerifyCertIssuer;
                _verifyCertSerial = pouzivatel.VerifyCertSerial;

                // Binding last pushes the row into all bound controls. The bound provider and
                // auth-type values can raise the SelectedIndexChanged handlers, which set up the
                // section visibility.
                bsUser.DataSource = pouzivatel;
            }
            // Runs after binding so the visibility and read-only settings it makes are the ones
            // left in place.
            SetAccessToControls();
        }

        /// <summary>
        /// Maps the combo's index to a location: index 0 is WindowsUserProfile and index 1 is File.
        /// Any other index, including -1 when nothing is selected, throws. The setter maps back the
        /// same way and throws for Card or any other value.
        /// </summary>
        private Common.Settings.CertSearchLocation SignCertLocation
        {
            get
            {
                return cmbSignCertLocation.SelectedIndex switch
                {
                    0 => Common.Settings.CertSearchLocation.WindowsUserProfile,
                    1 => Common.Settings.CertSearchLocation.File,
                    _ => throw new Exception("Neznáme umiestnenie certifikátu.")
                };
            }
            set
            {
                switch (value)
                {
                    case Common.Settings.CertSearchLocation.WindowsUserProfile:
                        cmbSignCertLocation.SelectedIndex = 0;
                        break;
                    case Common.Settings.CertSearchLocation.File:
                        cmbSignCertLocation.SelectedIndex = 1;
                        break;
                    default:
                        throw new Exception("Neznáme umiestnenie certifikátu.");
                }
            }
        }

        /// <summary>
        /// Same index-to-location mapping as SignCertLocation, applied to the timestamp certificate
        /// combo.
        /// </summary>
        private Common.Settings.CertSearchLocation TsCertLocation
        {
            get
            {
                return cmbTsCertLocation.SelectedIndex switch
                {
                    0 => Common.Settings.CertSearchLocation.WindowsUserProfile,
                    1 => Common.Settings.CertSearchLocation.File,
                    _ => throw new Exception("Neznáme umiestnenie certifikátu.")
                };
            }
            set
            {
                switch (value)
                {
                    case Common.Settings.CertSearchLocation.WindowsUserProfile:
                        cmbTsCertLocation.SelectedIndex = 0;
                        break;
                    case Common.Settings.CertSearchLocation.File:
                        cmbTsCertLocation.SelectedIndex = 1;
                        break;
                    default:
                        throw new Exception("Neznáme umiestnenie certifikátu.");
                }
            }
        }

        /// <summary>
        /// Same index-to-location mapping as SignCertLocation, applied to the verification
        /// certificate combo.
        /// </summary>
        private Common.Settings.CertSearchLocation VerifyCertLocation
        {
            get
            {
                return cmbVerifyCertLocation.SelectedIndex switch
                {
                    0 => Common.Settings.CertSearchLocation.WindowsUserProfile,
                    1 => Common.Settings.CertSearchLocation.File,
                    _ => throw new Exception("Neznáme umiestnenie certifikátu.")
                };
            }
            set
            {
                switch (value)
                {
                    case Common.Settings.CertSearchLocation.WindowsUserProfile:
                        cmbVerifyCertLocation.SelectedIndex = 0;
                        break;
                    case Common.Settings.CertSearchLocation.File:
                        cmbVerifyCertLocation.SelectedIndex = 1;
                        break;
                    default:
                        throw new Exception("Neznáme umiestnenie certifikátu.");
                }
            }
        }

        /// <summary>
        /// Fills both auth-type combos from the AuthorizationType fields that carry a
        /// DescriptionAttribute. The first argument of the attribute is the display text.
        /// </summary>
        private void InitializeAuthTypeCombos()
        {
            var fieldInfo = typeof(Common.Settings.AuthorizationType).GetFields().Where(f => f.CustomAttributes.Any(c => c.AttributeType == typeof(DescriptionAttribute))).ToArray();
            var dict = new Dictionary<int, string>();
            // Each key is the field's position among the described fields, not its enum value. The
            // bound TsaAuthType and VerifyAuthType integers line up with the keys only while these
            // positions match the enum's numbers.
            for (var i = 0; i < fieldInfo.Length; i++)
            {
                dict.Add(i, fieldInfo[i].CustomAttributes.First(a => a.AttributeType == typeof(DescriptionAttribute)).ConstructorArguments[0]
                    .Value.ToString());
            }

            cmbTsCertAuthType.DataSource = new BindingSource(dict, null);
            cmbTsCertAuthType.DisplayMember = "Value";
            cmbTsCertAuthType.ValueMember = "Key";

            // Drops the first described entry, key 0, from the verification list. The save and
            // validation code treat Anonymous as 0, so this hides anonymous login for
            // verification.
            dict.Remove(0);
            cmbVerifyAuthType.DataSource = new BindingSource(dict, null);
            cmbVerifyAuthType.DisplayMember = "Value";
            cmbVerifyAuthType.ValueMember = "Key";
        }

        /// <summary>
        /// Shows only the controls for the chosen login method of the timestamp service and clears
        /// values from the others. Cleared text boxes write through their OnPropertyChanged
        /// bindings, so the hidden credentials do not survive in the bound row.
        /// </summary>
        private void SetTsAuthorizationControls(Common.Settings.AuthorizationType authorizationType)
        {
            // Layout is suspended so the many visibility changes cause one relayout instead of one
            // per control.
            SuspendLayout();
            switch (authorizationType)
            {
                case Common.Settings.AuthorizationType.Anonymous:
                    lblTsCert.Visible = tbTsCert.Visible = btnTsCert.Visible = btnTsCertDel.Visible = false;
                    lblTsCertLoginName.Visible = tbTsCertLoginName.Visible = false;
                    lblTsCertLoginPassword.Visible = tbTsCertLoginPassword.Visible = false;
                    // Nulls both the displayed text and the saved identity fields; otherwise a
                    // certificate chosen earlier would still be written on save.
                    tbTsCert.Text = _tsCertSubject = _tsCertIssuer = _tsCertSerial = null;
                    tbTsCertLoginName.Text = tbTsCertLoginPassword.Text = null;
                    break;
                case Common.Settings.AuthorizationType.Certificate:
                    lblTsCert.Visible = tbTsCert.Visible = btnTsCert.Visible = btnTsCertDel.Visible = true;
                    lblTsCertLoginName.Visible = tbTsCertLoginName.Visible = false;
                    lblTsCertLoginPassword.Visible = tbTsCertLoginPassword.Visible = false;
                    tbTsCertLoginName.Text = tbTsCertLoginPassword.Text = null;
                    break;
                case Common.Settings.AuthorizationType.LoginPassword:
                    lblTsCert.Visible = tbTsCert.Visible = btnTsCert.Visible = btnTsCertDel.Visible = false;
                    lblTsCertLoginName.Visible = tbTsCertLoginName.Visible = true;
                    lblTsCertLoginPassword.Visible = tbTsCertLoginPassword.Visible = true;
                    tbTsCert.Text = _tsCertSubject = _tsCertIssuer = _tsCertSerial = null;
                    break;
                default:
                    // Reached only for an enum value outside the three handled ones, for example
                    // an integer cast from stored data.
                    throw new ArgumentOutOfRangeException();
            }
            ResumeLayout();
        }

        /// <summary>
        /// Same show, hide and clear rules as SetTsAuthorizationControls, applied to the
        /// verification section and its certificate fields.
        /// </summary>
        private void SetVerifyAuthorizationControls(Common.Settings.AuthorizationType authorizationType)
        {
            SuspendLayout();
            switch (authorizationType)
            {
                case Common.Settings.AuthorizationType.Anonymous:
                    lblVerifyCert.Visible = tbVerifyCert.Visible = btnVerifyCert.Visible = btnVerifyCertDel.Visible = false;
                    lblVerifyLoginName.Visible = tbVerifyLoginName.Visible = false;
                    lblVerifyLoginPassword.Visible = tbVerifyLoginPassword.Visible = false;
                    tbVerifyCert.Text = _verifyCertSubject = _verifyCertIssuer = _verifyCertSerial = null;
                    tbVerifyLoginName.Text = tbVerifyLoginPassword.Text = null;
                    break;
                case Common.Settings.AuthorizationType.Certificate:
                    lblVerifyCert.Visible = tbVerifyCert.Visible = btnVerifyCert.Visible = btnVerifyCertDel.Visible = true;
                    lblVerifyLoginName.Visible = tbVerifyLoginName.Visible = false;
                    lblVerifyLoginPassword.Visible = tbVerifyLoginPassword.Visible = false;
                    tbVerifyLoginName.Text = tbVerifyLoginPassword.Text = null;
                    break;
                case Common.Settings.AuthorizationType.LoginPassword:
                    lblVerifyCert.Visible = tbVerifyCert.Visible = btnVerifyCert.Visible = btnVerifyCertDel.Visible = false;
                    lblVerifyLoginName.Visible = tbVerifyLoginName.Visible = true;
                    lblVerifyLoginPassword.Visible = tbVerifyLoginPassword.Visible = true;
                    tbVerifyCert.Text = _verifyCertSubject = _verifyCertIssuer = _verifyCertSerial = null;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            ResumeLayout();
        }

        /// <summary>
        /// Saves only after validation and the name check both pass; either failure shows an error
        /// and leaves the dialog open with nothing changed.
        /// </summary>
        private void btnUserUlozit_Click(object sender, EventArgs e)
        {
            if (!ValidateUsers(out var validateErrors))
            {
                ErrorForm.Show("Vyplňte správne zvýraznené položky.", validateErrors, false);
                return;
            }

            // Collects the lowercase words of first name and surname, split on spaces with empty
            // entries dropped. For example, "Ján" and "Nováková" give ["ján", "nováková"].
            var fmNames = tbUsersFyzickaOsobaMeno.Text.ToLower().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            fmNames.AddRange(tbUsersFyzickaOsobaPriezvisko.Text.ToLower().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList());
            // The subject text of the signing certificate is split the same way. It is non-null
            // here only when a certificate was picked or loaded from the row.
            var certNames = _signCertSubject.ToLower().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            foreach (var name in fmNames)
            {
                // A name word matches when some certificate word starts with it, ignoring
                // diacritics. For example, "novak" matches "nováková" because the first five
                // characters compare equal under IgnoreNonSpace. Every name word must match, or
                // saving stops.
                if (certNames.Any(certName =>
                    string.Compare(certName, 0, name, 0, name.Length, CultureInfo.CurrentCulture,
                        CompareOptions.IgnoreNonSpace) == 0))
                {
                    // Removes a certificate word exactly equal to the name word, when there is
                    // one.
                    certNames.Remove(name);
                }
                else
                {
                    ErrorForm.Show("Zadané meno a/alebo priezvisko sa nezhoduje s držiteľom vybratého certifikátu", null, false);
                    return;
                }
            }

            // The row is built in a new standalone table, so the bound row is left untouched. An
            // empty timestamp certificate or a whitespace-only timestamp login becomes null.
            // Passwords are stored exactly as typed, without trimming.
            var pouzivatel = new Pouzivatel.UserDataTable().AddUserRow(
                tbUsersFyzickaOsobaMeno.Text.Trim(),
                tbUsersFyzickaOsobaPriezvisko.Text.Trim(),
                tbUsersFyzickaOsobaFunkcia.Text.Trim(),
                tbUsersOpravnenaOsobaNazov.Text.Trim(),
                tbUsersOpravnenaOsobaIco.Text.Trim(),
                tbUsersUriSchranky.Text.Trim(),
                tbSignCert.Text.Trim(), _signCertSubject, _signCertIssuer, _signCertSerial, (int)SignCertLocation,
                tbSignaturePolicyId.Text.Trim(),
                tbDigestAlgUri.Text.Trim(),
                string.IsNullOrEmpty(tbTsCert.Text) ? null : tbTsCert.Text.Trim(), _tsCertSubject, _tsCertIssuer, _tsCertSerial, (int)TsCertLocation, 
                (int)cmbTsPoskytovatel.SelectedValue,
                (int)cmbTsCertAuthType.SelectedValue,
                string.IsNullOrWhiteSpace(tbTsCertLoginName.Text) ? null : tbTsCertLoginName.Text.Trim(),
                tbTsCertLoginPassword.Text,
                (int)cmbVerifyAuthType.SelectedValue,
                tbVerifyLoginName.Text.Trim(), tbVerifyLoginPassword.Text,
                tbVerifyCert.Text.Trim(), _verifyCertSubject, _verifyCertIssuer, _verifyCertSerial, (int)VerifyCertLocation,
                "EZZK", tbEzzkUserName.Text.Trim(), tbEzzkPassword.Text);

            // Only an edited profile carries its id over; a new profile keeps whatever id the
            // fresh table assigns.
            if (_id > 0)
            {
                pouzivatel.Id = _id;
            }

            Pouzivatel = pouzivatel;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Clears the result so a caller reading Pouzivatel after Cancel gets null.
        /// </summary>
        private void btnUserZrusit_Click(object sender, EventArgs e)
        {
            Pouzivatel = null;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Lets the user pick the signing certificate either from the Windows profile store or from
        /// a .cer/.der file, depending on SignCertLocation. Cancelling either dialog returns and
        /// keeps the previous choice.
        /// </summary>
        private void btnSignCert_Click(object sender, EventArgs e)
        {
            switch (SignCertLocation)
            {
                case Common.Settings.CertSearchLocation.WindowsUserProfile:
                    // certificatefilter.xml next to the executable is read only when the filter
                    // list is still null or empty, so it is loaded at most once while filters
                    // exist.
                    if (File.Exists(Path.Combine(Common.Settings.PathToExeFolder, "certificatefilter.xml")))
                    {
                        if (ConfigReader.CertFilters == null || ConfigReader.CertFilters.Count == 0)
                        {
                            ConfigReader.CertFilters = new CertificateFilters(File.ReadAllText(Path.Combine(Common.Settings.PathToExeFolder, "certificatefilter.xml")));
                        }
                    }
                    // The string argument is passed to the certificate list dialog as given;
                    // frmEnumCerts decides what it does with it.
                    var eCs = new frmEnumCerts("SK MQC Zaručená konverzia");
                    if (eCs.ShowDialog() != DialogResult.OK) return;
                    _signCertSubject = eCs.Subject;
                    _signCertIssuer = eCs.Issuer;
                    _signCertSerial = eCs.SerialNumber;
                    // Shows subject, issuer, serial number and the validity end in day. month.
                    // year form; the separate fields hold the values that are saved.
                    tbSignCert.Text =
                        $@"{eCs.Subject} - {eCs.Issuer}, {eCs.SerialNumber}, platný do {eCs.ValidTo:d. M. yyyy}";
                    break;
                case Common.Settings.CertSearchLocation.File:
                    openFileDialog.Filter = @"súbory certifikátov|*.cer; *.der";
                    if (!string.IsNullOrWhiteSpace(tbSignCert.Text))
                    {
                        // Pre-fills the dialog with the current text, which in this mode is the
                        // path chosen earlier.
                        openFileDialog.FileName = tbSignCert.Text;
                    }

                    if (openFileDialog.ShowDialog() != DialogResult.OK) return;

                    // The whole file is read and parsed; an unreadable file or one that is not a
                    // certificate throws from here.
                    var cert = new X509Certificate2(File.ReadAllBytes(openFileDialog.FileName));
                    // The sign certificate goes through the GetCertSubject and GetCertIssuer
                    // extensions; the name check on save splits this subject text.
                    _signCertSubject = cert.GetCertSubject();
                    _signCertIssuer = cert.GetCertIssuer();
                    _signCertSerial = cert.SerialNumber;

                    tbSignCert.Text = openFileDialog.FileName;
                    break;
                // Card location does nothing here, and SignCertLocation's getter never returns
                // Card.
                case Common.Settings.CertSearchLocation.Card:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Clears the display and all three identity fields together so a later save writes no
        /// stale certificate.
        /// </summary>
        private void btnSignCertDel_Click(object sender, EventArgs e)
        {
            tbSignCert.Clear();
            _signCertSubject = _signCertIssuer = _signCertSerial = null;
        }

        /// <summary>
        /// Same two pickers as btnSignCert_Click for the timestamp certificate. In the file branch,
        /// subject and issuer come straight from the X509Certificate2 properties.
        /// </summary>
        private void btnTsCert_Click(object sender, EventArgs e)
        {
            switch (TsCertLocation)
            {
                case Common.Settings.CertSearchLocation.WindowsUserProfile:
                    if (File.Exists(Path.Combine(Common.Settings.PathToExeFolder, "certificatefilter.xml")))
                    {
                        if (ConfigReader.CertFilters == null || ConfigReader.CertFilters.Count == 0)
                        {
                            ConfigReader.CertFilters = new CertificateFilters(File.ReadAllText(Path.Combine(Common.Settings.PathToExeFolder, "certificatefilter.xml")));
                        }
                    }
                    var eCs = new frmEnumCerts("-");
                    if (eCs.ShowDialog() != DialogResult.OK) return;

                    _tsCertSubject = eCs.Subject;
                    _tsCertIssuer = eCs.Issuer;
                    _tsCertSerial = eCs.SerialNumber;
                    tbTsCert.Text =
                        $@"{eCs.Subject} - {eCs.Issuer}, {eCs.SerialNumber}, platný do {eCs.ValidTo:d. M. yyyy}";
                    break;
                case Common.Settings.CertSearchLocation.File:
                    openFileDialog.Filter = @"súbory certifikátov|*.cer; *.der";
                    if (!string.IsNullOrWhiteSpace(tbTsCert.Text))
                    {
                        openFileDialog.FileName = tbTsCert.Text;
                    }

                    if (openFileDialog.ShowDialog() != DialogResult.OK) return;

                    var cert = new X509Certificate2(File.ReadAllBytes(openFileDialog.FileName));
                    _tsCertSubject = cert.Subject;
                    _tsCertIssuer = cert.Issuer;
                    _tsCertSerial = cert.SerialNumber;

                    tbTsCert.Text = openFileDialog.FileName;
                    break;
                case Common.Settings.CertSearchLocation.Card:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Clears the timestamp certificate text and its identity fields together.
        /// </summary>
        private void btnTsCertDel_Click(object sender, EventArgs e)
        {
            tbTsCert.Clear();
            _tsCertSubject = _tsCertIssuer = _tsCertSerial = null;
        }

        /// <summary>
        /// Same two pickers as btnTsCert_Click for the verification certificate.
        /// </summary>
        private void btnVerifyCert_Click(object sender, EventArgs e)
        {
            switch (VerifyCertLocation)
            {
                case Common.Settings.CertSearchLocation.WindowsUserProfile:
                    if (File.Exists(Path.Combine(Common.Settings.PathToExeFolder, "certificatefilter.xml")))
                    {
                        if (ConfigReader.CertFilters == null || ConfigReader.CertFilters.Count == 0)
                        {
                            ConfigReader.CertFilters = new CertificateFilters(File.ReadAllText(Path.Combine(Common.Settings.PathToExeFolder, "certificatefilter.xml")));
                        }
                    }
                    var eCs = new frmEnumCerts("-");
                    if (eCs.ShowDialog() != DialogResult.OK) return;

                    _verifyCertSubject = eCs.Subject;
                    _verifyCertIssuer = eCs.Issuer;
                    _verifyCertSerial = eCs.SerialNumber;
                    tbVerifyCert.Text =
                        $@"{eCs.Subject} - {eCs.Issuer}, {eCs.SerialNumber}, platný do {eCs.ValidTo:d. M. yyyy}";
                    break;
                case Common.Settings.CertSearchLocation.File:
                    openFileDialog.Filter = @"súbory certifikátov|*.cer; *.der";
                    if (!string.IsNullOrWhiteSpace(tbVerifyCert.Text))
                    {
                        openFileDialog.FileName = tbVerifyCert.Text;
                    }

                    if (openFileDialog.ShowDialog() != DialogResult.OK) return;

                    var cert = new X509Certificate2(File.ReadAllBytes(openFileDialog.FileName));
                    _verifyCertSubject = cert.Subject;
                    _verifyCertIssuer = cert.Issuer;
                    _verifyCertSerial = cert.SerialNumber;

                    tbVerifyCert.Text = openFileDialog.FileName;
                    break;
                case Common.Settings.CertSearchLocation.Card:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Clears the verification certificate text and its identity fields together.
        /// </summary>
        private void btnVerifyCertDel_Click(object sender, EventArgs e)
        {
            tbVerifyCert.Clear();
            _verifyCertSubject = _verifyCertIssuer = _verifyCertSerial = null;
        }

        /// <summary>
        /// When a provider is chosen, copies its AuthType into the auth-type combo, which is
        /// disabled so the provider alone decides it. That assignment raises
        /// cmbTsCertAuthType_SelectedIndexChanged.
        /// </summary>
        private void cmbTsPoskytovatel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when nothing is selected or the selected row is not a TimestampAuthorityRow
            // of this type.
            if ((((DataRowView)cmbTsPoskytovatel.SelectedItem)?.Row as
                    Data.KonfiguraciaV31.Konfiguracia.TimestampAuthorityRow) is not
                { } selectedPoskytovatel)
            {
                return;
            }

            if (selectedPoskytovatel != null)
                cmbTsCertAuthType.SelectedValue = selectedPoskytovatel.AuthType;

        }

        /// <summary>
        /// SelectedValue may be null or not an int while data sources and bindings are being set
        /// up; those calls are skipped.
        /// </summary>
        private void cmbTsCertAuthType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(cmbTsCertAuthType.SelectedValue is int)) return;

            SetTsAuthorizationControls((Common.Settings.AuthorizationType)cmbTsCertAuthType.SelectedValue);
        }

        /// <summary>
        /// Same guard as the timestamp handler before switching the verification controls.
        /// </summary>
        private void cmbVerifyAuthType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(cmbVerifyAuthType.SelectedValue is int)) return;

            SetVerifyAuthorizationControls((Common.Settings.AuthorizationType)cmbVerifyAuthType.SelectedValue);
        }

        private void tbUsersOpravnenaOsobaIco_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void tbUsersOpravnenaOsobaIco_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Normalizes the IČO after editing: it trims, strips whitespace and pads with leading
        /// zeros to 8 or 12 characters. For example, "12345" becomes "00012345" and a 9-digit value
        /// gets three zeros to reach 12.
        /// </summary>
        private void tbUsersOpravnenaOsobaIco_Validated(object sender, EventArgs e)
        {
            var value = tbUsersOpravnenaOsobaIco.Text.Trim().RemoveWhiteSpaces();

            // An empty value is left for ValidateUsers to report.
            if (string.IsNullOrEmpty(value))
                return;

            // Stops once the length is exactly 8 or at least 12; a value longer than 12 is not
            // changed here.
            while ((value.Length > 8 && value.Length < 12) || value.Length < 8)
                value = "0" + value;

            // The text is replaced only when the padded value is all digits of length 8 or 12;
            // other input stays as typed so validation can flag it.
            if (Regex.IsMatch(value, "^([0-9]{8}|[0-9]{12})$"))
                tbUsersOpravnenaOsobaIco.Text = value;

        }

        /// <summary>
        /// Suggests a box URI from the IČO when the URI field is entered while empty; a filled
        /// field is never overwritten.
        /// </summary>
        private void tbUsersUriSchranky_Enter(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(tbUsersUriSchranky.Text))
                return;

            if (!string.IsNullOrWhiteSpace(tbUsersOpravnenaOsobaIco.Text))
                tbUsersUriSchranky.Text = $"ico://sk/{tbUsersOpravnenaOsobaIco.Text.TrimStart('0')}";
        }

        /// <summary>
        /// Checks required fields, adds each failing label's text to validateErrors on its own
        /// line, and colours that label red. Labels that pass are reset to the default colour, so
        /// earlier highlights disappear. It returns true only when no error text was added.
        /// </summary>
        private bool ValidateUsers(out string validateErrors)
        {
            validateErrors = string.Empty;

            var defaultColor = DefaultForeColor;
            var errorColor = Color.Firebrick;

            if (string.IsNullOrWhiteSpace(tbUsersFyzickaOsobaMeno.Text.Trim()))
            {
                validateErrors += lblUsersFyzickaOsobaMeno.Text;
                lblUsersFyzickaOsobaMeno.ForeColor = errorColor;
            }
            else
            {
                lblUsersFyzickaOsobaMeno.ForeColor = defaultColor;
            }

            if (string.IsNullOrWhiteSpace(tbUsersFyzickaOsobaPriezvisko.Text.Trim()))
            {
                validateErrors += Environment.NewLine + lblUsersFyzickaOsobaPriezvisko.Text;
                lblUsersFyzickaOsobaPriezvisko.ForeColor = errorColor;
            }
            else
            {
                lblUsersFyzickaOsobaPriezvisko.ForeColor = defaultColor;
            }

            if (string.IsNullOrWhiteSpace(tbUsersFyzickaOsobaFunkcia.Text.Trim()))
            {
                validateErrors += Environment.NewLine + lblUsersFyzickaOsobaFunkcia.Text;
                lblUsersFyzickaOsobaFunkcia.ForeColor = errorColor;
            }
            else
            {
                lblUsersFyzickaOsobaFunkcia.ForeColor = defaultColor;
            }
            if (string.IsNullOrWhiteSpace(tbUsersOpravnenaOsobaNazov.Text.Trim()))
            {
                validateErrors += Environment.NewLine + lblUsersOpravnenaOsobaNazov.Text;
                lblUsersOpravnenaOsobaNazov.ForeColor = errorColor;
            }
            else
            {
                lblUsersOpravnenaOsobaNazov.ForeColor = defaultColor;
            }
            // IČO must be exactly 8 or 12 digits after trimming; an empty value gets only the
            // label name, a malformed one also gets the rule.
            if (string.IsNullOrEmpty(tbUsersOpravnenaOsobaIco.Text.Trim()))
            {
                validateErrors += Environment.NewLine + lblUsersOpravnenaOsobaIco.Text;
                lblUsersOpravnenaOsobaIco.ForeColor = errorColor;
            }
            else if (!Regex.IsMatch(tbUsersOpravnenaOsobaIco.Text.Trim(), "^([0-9]{8}|[0-9]{12})$"))
            {
                validateErrors += Environment.NewLine + lblUsersOpravnenaOsobaIco.Text + " musí obsahovať 8 alebo 12 číslic";
                lblUsersOpravnenaOsobaIco.ForeColor = errorColor;
            }
            else
            {
                lblUsersOpravnenaOsobaIco.ForeColor = defaultColor;
            }

            if (!string.IsNullOrWhiteSpace(tbUsersUriSchranky.Text.Trim()) && !Regex.IsMatch(tbUsersUriSchranky.Text, @"^ico://sk/\d{6,12}$", RegexOptions.IgnoreCase))
            {
                validateErrors += Environment.NewLine + lblUsersUriSchranky.Text + " musí byť v tvare 'ico://sk/[číselná hodnota 6-12 znakov]'";
                lblUsersUriSchranky.ForeColor = errorColor;
            }
            else
            {
                lblUsersUriSchranky.ForeColor = defaultColor;
            }
            if (string.IsNullOrWhiteSpace(tbEzzkUserName.Text.Trim()))
            {
                validateErrors += Environment.NewLine + lblEzzkUserName.Text;
                lblEzzkUserName.ForeColor = errorColor;
            }
            else
            {
                lblEzzkUserName.ForeColor = defaultColor;
            }

            if (string.IsNullOrWhiteSpace(tbEzzkPassword.Text.Trim()))
            {
                validateErrors += Environment.NewLine + lblEzzkPassword.Text;
                lblEzzkPassword.ForeColor = errorColor;
            }
            else
            {
                lblEzzkPassword.ForeColor = defaultColor;
            }
            if (string.IsNullOrWhiteSpace(tbSignCert.Text.Trim()))
            {
                validateErrors += Environment.NewLine + lblSignCert.Text;
                lblSignCert.ForeColor = errorColor;
            }
            else
            {
                lblSignCert.ForeColor = defaultColor;
            }

            if (string.IsNullOrWhiteSpace(tbSignaturePolicyId.Text.Trim()))
            {
                validateErrors += Environment.NewLine + lblSignaturePolicyId.Text;
                lblSignaturePolicyId.ForeColor = errorColor;
            }
            else
            {
                lblSignaturePolicyId.ForeColor = defaultColor;
            }
            if (string.IsNullOrWhiteSpace(tbDigestAlgUri.Text.Trim()))
            {
                validateErrors += Environment.NewLine + lblDigestAlgUri.Text;
                lblDigestAlgUri.ForeColor = errorColor;
            }
            else
            {
                lblDigestAlgUri.ForeColor = defaultColor;
            }

            // Which timestamp fields are required depends on the provider's auth type: nothing
            // extra for anonymous, the certificate for certificate login, or name and password for
            // login. Values not listed add no errors.
            switch ((int)cmbTsCertAuthType.SelectedValue)
            {
                case (int)Common.Settings.AuthorizationType.Anonymous:
                    break;
                case (int)Common.Settings.AuthorizationType.Certificate:
                    if (string.IsNullOrWhiteSpace(tbTsCert.Text.Trim()))
                    {
                        validateErrors += Environment.NewLine + lblTsCert.Text;
                        lblTsCert.ForeColor = errorColor;
                    }
                    else
                    {
                        lblTsCert.ForeColor = defaultColor;
                    }
                    break;
                case (int)Common.Settings.AuthorizationType.LoginPassword:
                    if (string.IsNullOrWhiteSpace(tbTsCertLoginName.Text.Trim()))
                    {
                        validateErrors += Environment.NewLine + lblTsCertLoginName.Text;
                        lblTsCertLoginName.ForeColor = errorColor;
                    }
                    else
                    {
                        lblTsCertLoginName.ForeColor = defaultColor;
                    }
                    if (string.IsNullOrWhiteSpace(tbTsCertLoginPassword.Text.Trim()))
                    {
                        validateErrors += Environment.NewLine + lblTsCertLoginPassword.Text;
                        lblTsCertLoginPassword.ForeColor = errorColor;
                    }
                    else
                    {
                        lblTsCertLoginPassword.ForeColor = defaultColor;
                    }

                    break;
            }

            // URL and TSA policy come from the selected provider and are read-only here; an empty
            // one still blocks saving.
            if (string.IsNullOrWhiteSpace(tbTimestampUrl.Text.Trim()))
            {
                validateErrors += Environment.NewLine + lblTimestampUrl.Text;
                lblTimestampUrl.ForeColor = errorColor;
            }
            else
            {
                lblTimestampUrl.ForeColor = defaultColor;
            }
            if (string.IsNullOrWhiteSpace(tbTsaPolicyId.Text.Trim()))
            {
                validateErrors += Environment.NewLine + lblTsaPolicyId.Text;
                lblTsaPolicyId.ForeColor = errorColor;
            }
            else
            {
                lblTsaPolicyId.ForeColor = defaultColor;
            }
            // The verification combo has no anonymous entry, so only certificate and login modes
            // are checked.
            switch ((int)cmbVerifyAuthType.SelectedValue)
            {
                case (int)Common.Settings.AuthorizationType.Certificate:
                    if (string.IsNullOrWhiteSpace(tbVerifyCert.Text.Trim()))
                    {
                        validateErrors += Environment.NewLine + lblVerifyCert.Text;
                        lblVerifyCert.ForeColor = errorColor;
                    }
                    else
                    {
                        lblVerifyCert.ForeColor = defaultColor;
                    }

                    break;
                case (int)Common.Settings.AuthorizationType.LoginPassword:
                    if (string.IsNullOrWhiteSpace(tbVerifyLoginName.Text.Trim()))
                    {
                        validateErrors += Environment.NewLine + lblVerifyLoginName.Text;
                        lblVerifyLoginName.ForeColor = errorColor;
                    }
                    else
                    {
                        lblVerifyLoginName.ForeColor = defaultColor;
                    }
                    if (string.IsNullOrWhiteSpace(tbVerifyLoginPassword.Text.Trim()))
                    {
                        validateErrors += Environment.NewLine + lblVerifyLoginPassword.Text;
                        lblVerifyLoginPassword.ForeColor = errorColor;
                    }
                    else
                    {
                        lblVerifyLoginPassword.ForeColor = defaultColor;
                    }
                    break;
            }

            // Any added text, even from one failing field, makes the result false.
            return (string.IsNullOrEmpty(validateErrors));
        }
    }
}
