/*
 * Shows a modal dialog listing certificates from the current user's personal store that are
 * time-valid and have a private key. The list can be narrowed by a named filter from
 * ConfigReader.CertFilters. On OK the dialog exposes the chosen certificate's raw bytes, serial
 * number, issuer, subject and expiry. The grid is filled only through
 * ddlCertificateFilters_SelectedIndexChanged, which sets _selectedCertificateRules and calls
 * listCertificates. A certificate passes a filter when at least one rule accepts it, and a rule
 * accepts it only when every check holds: key usages, extended key usages, exact and regex policy
 * OIDs, QC statements, and issuer and subject strings. Each row keeps the certificate as base64 in
 * a hidden column, from which the view and OK buttons rebuild it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace D.Convert.Common
{
    public partial class frmEnumCerts : Form
    {
        /// <summary>
        /// Null means no filtering; set by the combo box handler from the selected filter's Rules.
        /// </summary>
        private List<CertificateRule> _selectedCertificateRules;

        /// <summary>
        /// These selection properties are set only in btnOK_Click and keep their defaults if the
        /// dialog is cancelled.
        /// </summary>
        public byte[] SelectedCertificate { get; private set; }
        public string SerialNumber { get; private set; }
        public string Issuer { get; private set; }
        public string Subject { get; private set; }
        public DateTime ValidTo { get; private set; }

        /// <summary>
        /// Fills the filter combo box with a "-" item for no filter, then one item per configured
        /// filter, and selects a starting filter.
        /// </summary>
        public frmEnumCerts(string defaultFilterId)
        {
            InitializeComponent();
            setText();

            var defaultItem = new ComboboxItem { Key = "-", Value = "Žiadny filter" };
            ddlCertificateFilters.Items.Add(defaultItem);
            // With no filters configured, the combo box shows only the "no filter" item and is
            // disabled.
            if (ConfigReader.CertFilters == null || ConfigReader.CertFilters.Count == 0)
            {
                ddlCertificateFilters.SelectedItem = defaultItem;
                _selectedCertificateRules = null;
                ddlCertificateFilters.Enabled = false;
            }
            else
            {
                ComboboxItem defaultFilterItem = null;
                foreach (string key in ConfigReader.CertFilters.Keys)
                {
                    var c = ConfigReader.CertFilters[key];
                    var name = c.GetName("SK");
                    if (string.IsNullOrWhiteSpace(name))
                    {
                        name = "neznámy názov filtra";
                    }

                    var newItem = new ComboboxItem { Key = key, Value = name };
                    ddlCertificateFilters.Items.Add(newItem);
                    // Among CheckedDefault filters only the first one found is kept, because
                    // defaultFilterItem is then non-null.
                    if (((string.IsNullOrWhiteSpace(defaultFilterId) || !ConfigReader.CertFilters.ContainsKey(defaultFilterId)) && defaultFilterItem == null && c.CheckedDefault) || (!string.IsNullOrWhiteSpace(defaultFilterId) && ConfigReader.CertFilters.ContainsKey(defaultFilterId) && key == defaultFilterId))
                    {
                        defaultFilterItem = newItem;
                    }
                }

                // When nothing qualified, Items[0] is selected, which is the "no filter" item
                // added first.
                if (defaultFilterItem == null)
                {
                    ddlCertificateFilters.SelectedItem = ddlCertificateFilters.Items[0];
                }
                else
                {
                    if (defaultFilterId == "-")
                    {
                        // Setting SelectedItem raises SelectedIndexChanged, which loads the rules
                        // and fills the grid.
                        ddlCertificateFilters.SelectedItem = defaultItem;
                    }
                    else
                    {
                        ddlCertificateFilters.SelectedItem = defaultFilterItem;
                    }
                }
            }

            // Sorting by subject here orders the rows loaded by that first selection. Later filter
            // changes re-apply whichever sort column and direction the grid has at that moment.
            var column = gvCertificates.Columns["colSubject"];
            gvCertificates.Sort(column, ListSortDirection.Ascending);
        }

        private void frmEnumCerts_Load(object sender, EventArgs e)
        {
        }

        private void listCertificates()
        {
            // Both buttons stay disabled until at least one row is added, and also when loading
            // fails.
            btnOK.Enabled = false;
            btnShowCert.Enabled = false;
            gvCertificates.ClearSelection();
            gvCertificates.Rows.Clear();
            try
            {
                var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);

                // The validOnly argument of true also drops certificates that fail chain
                // validation.
                X509Certificate2Collection scope = store.Certificates.Find(X509FindType.FindByTimeValid,
                    DateTime.Now, true);
                foreach (X509Certificate2 cert in scope)
                {
                    // A certificate without a private key cannot authenticate the user, so it is
                    // never listed.
                    if (!cert.HasPrivateKey)
                    {
                        continue;
                    }

                    if (_selectedCertificateRules != null && !checkCertificateRules(cert))
                    {
                        continue;
                    }

                    // Values follow the designer's column order: serial, subject, issuer,
                    // valid-to, and the base64 raw data in the hidden column.
                    gvCertificates.Rows.Add(cert.SerialNumber, cert.GetCertSubject(),
                        cert.GetCertIssuer(), cert.NotAfter, System.Convert.ToBase64String(cert.GetRawCertData()));
                }

                store.Close();
                btnOK.Enabled = gvCertificates.Rows.Count > 0;
                btnShowCert.Enabled = gvCertificates.Rows.Count > 0;
            }
            catch (Exception ep)
            {
                ErrorForm.Show("Chyba pri načítaní zoznamu certifikátov", ep);
            }
        }

        /// <summary>
        /// Rules are combined with OR, and checks within a rule with AND. A filter whose rule list
        /// is empty accepts no certificate, so the grid stays empty.
        /// </summary>
        private bool checkCertificateRules(X509Certificate2 cert)
        {
            foreach (var rule in _selectedCertificateRules)
            {
                if (
                    checkKeyUsage(cert, rule.KeyUsage)
                    && checkExtendedKeyUsage(cert, rule.ExtendedKeyUsage)
                    && checkCertificatePolicies(cert, rule.CertificatePolicyOid)
                    && checkCertificatePoliciesRegex(cert, rule.CertificatePolicyOidRegex)
                    && checkQcStatements(cert, rule.QCStatementOid)
                    && checkIssuerStr(cert, rule.IssuerAttrValue)
                    && checkSubjStr(cert, rule.SubjectAttrValue)
                )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Every listed string must pass CertUtils.CheckSubject; an empty list accepts any
        /// certificate.
        /// </summary>
        private static bool checkSubjStr(X509Certificate2 cert, IEnumerable<string> subjStr)
        {
            foreach (var str in subjStr)
            {
                if (!CertUtils.CheckSubject(cert, str))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool checkIssuerStr(X509Certificate2 cert, IEnumerable<string> issuerStr)
        {
            foreach (var str in issuerStr)
            {
                if (!CertUtils.CheckIssuer(cert, str))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Every listed QC statement OID must appear among the certificate's QC statements.
        /// </summary>
        private static bool checkQcStatements(X509Certificate2 cert, IEnumerable<string> qc)
        {
            var certQcs = CertUtils.GetCertificateQCStatements(cert);
            foreach (var qcVal in qc)
            {
                if (!certQcs.Contains(qcVal))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Exact match: each required policy OID must appear in the certificate's policy list.
        /// </summary>
        private static bool checkCertificatePolicies(X509Certificate2 cert, IEnumerable<string> certPolicies)
        {
            var certCertificatePolicies = CertUtils.GetCertificatePolicies(cert);
            foreach (var certPolicy in certPolicies)
            {
                if (!certCertificatePolicies.Contains(certPolicy))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Each pattern must match at least one policy OID of the certificate. IsMatch finds
        /// partial matches, so the pattern 1\.2 accepts the OID 1.2.3 unless the pattern is
        /// anchored. Each regex has a one-minute match timeout.
        /// </summary>
        private static bool checkCertificatePoliciesRegex(X509Certificate2 cert, List<string> certPolicies)
        {
            if (cert == null)
            {
                throw new ArgumentNullException("cert");
            }

            if (certPolicies == null)
            {
                throw new ArgumentNullException("certPolicies");
            }

            if (certPolicies.Count == 0)
            {
                return true;
            }

            var certCertificatePolicies = CertUtils.GetCertificatePolicies(cert);
            foreach (var certPolicy in certPolicies)
            {
                var re = new Regex(certPolicy, RegexOptions.None, TimeSpan.FromMinutes(1));
                var found = false;
                foreach (var certificatePolicy in certCertificatePolicies)
                {
                    if (!re.IsMatch(certificatePolicy))
                    {
                        continue;
                    }

                    found = true;
                    break;
                }

                if (!found)
                {
                    return false;
                }
            }

            return true;
        }

        private static bool checkKeyUsage(X509Certificate2 cert, IReadOnlyCollection<X509KeyUsageFlags> kus)
        {
            if (kus == null || kus.Count == 0)
            {
                return true;
            }

            var keyUsage = (X509KeyUsageExtension)cert.Extensions["2.5.29.15"];
            if (keyUsage == null)
            {
                return false;
            }

            foreach (var ku in kus)
            {
                if ((keyUsage.KeyUsages & ku) == 0)
                {
                    return false;
                }
            }

            return true;
        }

        private static bool checkExtendedKeyUsage(X509Certificate2 cert, IReadOnlyCollection<string> ekus)
        {
            if (ekus == null || ekus.Count == 0)
            {
                return true;
            }

            var extendedKeyUsage = (X509EnhancedKeyUsageExtension)cert.Extensions["2.5.29.37"];
            if (extendedKeyUsage == null)
            {
                return false;
            }

            var usages = new List<string>();
            foreach (var oid in extendedKeyUsage.EnhancedKeyUsages)
            {
                usages.Add(oid.Value);
            }

            foreach (var certEku in ekus)
            {
                if (!usages.Contains(certEku))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the certificate from the hidden base64 cell and shows the Windows certificate
        /// viewer owned by this form.
        /// </summary>
        private void btnShowCert_Click(object sender, EventArgs e)
        {
            if (gvCertificates.SelectedRows.Count <= 0)
            {
                return;
            }

            X509Certificate2UI.DisplayCertificate(
                new X509Certificate2(
                    System.Convert.FromBase64String(gvCertificates.SelectedRows[0].Cells["colCertDataB64"].Value.ToString())),
                Handle);
        }

        /// <summary>
        /// Setting DialogResult closes the modal form once this handler returns, so the properties
        /// set below are ready when ShowDialog returns.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (gvCertificates.Rows.Count <= 0 || gvCertificates.SelectedRows.Count <= 0)
            {
                return;
            }

            DialogResult = DialogResult.OK;
            SelectedCertificate = System.Convert.FromBase64String(gvCertificates.SelectedRows[0].Cells["colCertDataB64"].Value.ToString());
            SerialNumber = gvCertificates.SelectedRows[0].Cells["colSerial"].Value.ToString();
            Issuer = gvCertificates.SelectedRows[0].Cells["colIssuer"].Value.ToString();
            Subject = gvCertificates.SelectedRows[0].Cells["colSubject"].Value.ToString();
            // The expiry is parsed back from the cell's NotAfter value as text, so formatting and
            // parsing both use the current culture.
            ValidTo = DateTime.Parse(gvCertificates.SelectedRows[0].Cells["colValidTo"].Value.ToString());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void gvCertificates_DoubleClick(object sender, EventArgs e)
        {
            // A double-click acts exactly like OK, including the guard against having no
            // selection.
            btnOK_Click(null, null);
        }

        private void ddlCertificateFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedFilter = (ComboboxItem)ddlCertificateFilters.SelectedItem;
            // The "-" key stands for "no filter"; any other key must exist in
            // ConfigReader.CertFilters.
            _selectedCertificateRules = selectedFilter.Key != "-"
                                            ? ConfigReader.CertFilters[selectedFilter.Key].Rules
                                            : null;
            // The sort column and direction are saved before listCertificates clears the rows,
            // then re-applied to the new rows.
            var sortedColumn = gvCertificates.SortedColumn;
            var sortOrder = gvCertificates.SortOrder;
            listCertificates();
            if (sortedColumn != null && gvCertificates.Rows.Count > 0)
            {
                gvCertificates.Sort(sortedColumn,
                                                sortOrder == SortOrder.Ascending
                                                    ? ListSortDirection.Ascending
                                                    : ListSortDirection.Descending);
                // Selects the first row so that OK and view act on a visible choice.
                gvCertificates.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Sets captions and tooltips after InitializeComponent has run, overriding the designer's
        /// texts for these controls.
        /// </summary>
        private void setText()
        {
            colSubject.HeaderText = "Vydaný pre";
            colIssuer.HeaderText = "Vydavateľ";
            colValidTo.HeaderText = "Platný do";
            colCertDataB64.HeaderText = "Dáta";

            btnOK.Text = "OK";
            ttEnumCerts.SetToolTip(btnOK, "Potvrdiť výber zvoleného certifikátu.");
            btnShowCert.Text = "Zobraziť certifikát";
            ttEnumCerts.SetToolTip(btnShowCert, "Zobraziť detail zvoleného certifikátu v samostatnom okne.");
            btnCancel.Text = "Storno";
            ttEnumCerts.SetToolTip(btnCancel, "Zavrieť okno bez výberu certifikátu.");
            lblFilter.Text = "Filtrovať zoznam certifikátov";

            this.Text = "Výber certifikátu";
        }
    }

    /// <summary>
    /// Key holds a CertFilters key or "-", and ToString returns Value so the combo box shows the
    /// display name.
    /// </summary>
    public class ComboboxItem
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public override string ToString()
        {
            return Value;
        }
    }
}
