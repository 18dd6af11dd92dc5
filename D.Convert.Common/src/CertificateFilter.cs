/*
 * Turns an XML list of certificate filters into objects that describe what each filter requires of
 * a certificate. CertificateFilters parses the whole document and reads each filter's ID,
 * localized names and Default flag. It then hands the outer XML of the filter's Rules element to
 * CertificateFilter, which parses it again into CertificateRule objects. Key-usage names become
 * X509KeyUsageFlags and extended-key-usage names become OID strings. Policy OIDs, policy regexes,
 * QC statement OIDs and issuer and subject values are copied as text. A failure anywhere empties
 * the whole filter set, while a failure inside one filter's rules leaves that filter with Rules
 * set to null.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace D.Convert.Common
{
    /*
        Filtrovanie certifikatov
        https://www.lorbenia.sk/downloads/zep/manual_s_examples/html/d3bd0945-c458-4403-92e5-d72b5e2c5fc9.htm

        <ns0:CertificateFilters xmlns:ns0="http://www.lorbenia.sk/ep/products/dsigner/configuration/certificatefilter/v2.0">
          <ns0:CertificateFilter ID="qualified">
            <ns0:Name xml:lang="EN">Qualified certificates</ns0:Name>
            <ns0:Name xml:lang="SK">Kvalifikované certifikáty</ns0:Name>
            <ns0:Default>true</ns0:Default>
            <ns0:Rules>
              <ns0:Rule>
                <ns0:QCStatementOID>0.4.0.1862.1.1</ns0:QCStatementOID>
              </ns0:Rule>
            </ns0:Rules>
          </ns0:CertificateFilter>
          <ns0:CertificateFilter ID="eidentity">
            <ns0:Name xml:lang="EN">Electronic identity certificates</ns0:Name>
            <ns0:Name xml:lang="SK">Elektronická identita certifikáty</ns0:Name>
            <ns0:Default>true</ns0:Default>
            <ns0:Rules>
              <ns0:Rule>
                <ns0:ExtendedKeyUsageOID>clientAuth</ns0:ExtendedKeyUsageOID>
                <ns0:ExtendedKeyUsageOID>emailProtection</ns0:ExtendedKeyUsageOID>
                <ns0:CertificatePolicyOID>2.5.29.32.0</ns0:CertificatePolicyOID>
                <ns0:CertificatePolicyOIDRegex>^1\.3\.6\.1\.4\.1\.31362\.1\..*$</ns0:CertificatePolicyOIDRegex>
                <ns0:IssuerAttrValue>SK</ns0:IssuerAttrValue>
                <ns0:SubjectAttrValue>SK</ns0:SubjectAttrValue>
              </ns0:Rule>
            </ns0:Rules>
          </ns0:CertificateFilter>
        </ns0:CertificateFilters>
    */
    public class CertificateFilters : Dictionary<string, CertificateFilter>
    {
        /// <summary>
        /// Namespace URI that every element must use. CertificateFilter registers it again under
        /// the same cf2 prefix when it parses rule fragments.
        /// </summary>
        public static string Cf2NS = @"http://www.lorbenia.sk/ep/products/dsigner/configuration/certificatefilter/v2.0";

        public CertificateFilters(string certificateFilters)
            : base()
        {
            try // keby sa nieco pokazilo, aby sme nespadli
            {
                // The string is the XML text itself, read as an element fragment, not a file path.
                // A DOCTYPE makes loading throw, and the catch below turns that into an empty set.
                var reader = new XmlTextReader(certificateFilters, XmlNodeType.Element, null)
                {
                    Normalization = true,
                    DtdProcessing = DtdProcessing.Prohibit
                };

                XmlDocument doc = new XmlDocument();
                doc.Load(reader);
                reader.Close();

                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace("cf2", Cf2NS);

                // The // path finds filter elements at any depth, not only as direct children of
                // the root.
                XmlNodeList nodes = doc.SelectNodes("//cf2:CertificateFilter", nsmgr);
                if (nodes != null)
                {
                    foreach (XmlNode node in nodes)
                    {
                        if (node.Attributes != null)
                        {
                            // A filter without an ID attribute makes this line throw. The catch
                            // then discards every filter, not just this one.
                            string id = node.Attributes["ID"].InnerText;

                            XmlNodeList xNames = node.SelectNodes("cf2:Name", nsmgr);
                            if (xNames != null)
                            {
                                // Language codes are upper-cased to form the keys, so "sk" and
                                // "SK" collide. A duplicate language makes Add throw, which
                                // likewise empties the set.
                                var names = new Dictionary<string, string>(xNames.Count);
                                foreach (XmlNode xName in xNames)
                                {
                                    if (xName.Attributes != null)
                                    {
                                        string lang = xName.Attributes["xml:lang"].InnerText;
                                        string name = xName.InnerText;

                                        names.Add(lang.ToUpper(), name);
                                    }
                                }

                                XmlNode xDf = node.SelectSingleNode("cf2:Default", nsmgr);
                                // A missing Default element means false. The text must parse as a
                                // Boolean ("true" or "false" in any case); otherwise the whole set
                                // is cleared.
                                bool df = (xDf != null && System.Convert.ToBoolean(xDf.InnerText));

                                XmlNode xRules = node.SelectSingleNode("cf2:Rules", nsmgr);
                                // A filter with no Rules element is skipped silently rather than
                                // added with empty rules.
                                if (xRules != null)
                                {
                                    // OuterXml passes the Rules element and its children as a
                                    // standalone string, which CertificateFilter parses again.
                                    string rules = xRules.OuterXml;
                                    // Add throws on a repeated ID, which also clears the set.
                                    Add(id, new CertificateFilter(id, names, df, rules));
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Clears the dictionary so callers get no filters at all instead of the ones
                // parsed before the failure.
                Clear();
            }
        }
    }

    /// <summary>
    /// One named filter, holding its ID, localized names, Default flag and the rules parsed from
    /// its Rules XML.
    /// </summary>
    public class CertificateFilter
    {
        private readonly Dictionary<string, string> _names;

        public CertificateFilter(string id, Dictionary<string, string> names, bool checkedDefault, string rules)
        {
            try
            {
                // Identity fields are set before parsing, so they survive a rule failure; a
                // failure only nulls Rules.
                Id = id;
                _names = names;
                CheckedDefault = checkedDefault;

                XmlDocument doc = new XmlDocument();
                // LoadXml parses the fragment on its own. Malformed text lands in the catch and
                // sets Rules to null.
                doc.LoadXml(rules);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace("cf2", CertificateFilters.Cf2NS);

                // Each Rule element yields one CertificateRule, kept in document order. A Rule
                // with no recognised children still adds an empty rule.
                XmlNodeList xRules = doc.SelectNodes("//cf2:Rule", nsmgr);
                if (xRules != null)
                {
                    foreach (XmlNode xRule in xRules)
                    {
                        var r = new CertificateRule();
                        // Names are compared case-insensitively and each matched name adds one
                        // flag. Unknown names are ignored, and repeating a name adds the flag
                        // twice.
                        XmlNodeList xKeyUsages = xRule.SelectNodes("cf2:KeyUsage", nsmgr);
                        if (xKeyUsages != null)
                        {
                            foreach (XmlNode xKeyUsage in xKeyUsages)
                            {
                                if (string.Equals(xKeyUsage.InnerText, "digitalSignature", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.KeyUsage.Add(X509KeyUsageFlags.DigitalSignature);
                                }

                                if (string.Equals(xKeyUsage.InnerText, "nonRepudiation", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.KeyUsage.Add(X509KeyUsageFlags.NonRepudiation);
                                }

                                if (string.Equals(xKeyUsage.InnerText, "keyEncipherment", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.KeyUsage.Add(X509KeyUsageFlags.KeyEncipherment);
                                }

                                if (string.Equals(xKeyUsage.InnerText, "dataEncipherment", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.KeyUsage.Add(X509KeyUsageFlags.DataEncipherment);
                                }

                                if (string.Equals(xKeyUsage.InnerText, "keyAgreement", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.KeyUsage.Add(X509KeyUsageFlags.KeyAgreement);
                                }

                                if (string.Equals(xKeyUsage.InnerText, "keyCertSign", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.KeyUsage.Add(X509KeyUsageFlags.KeyCertSign);
                                }

                                if (string.Equals(xKeyUsage.InnerText, "cRLSign", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.KeyUsage.Add(X509KeyUsageFlags.CrlSign);
                                }

                                if (string.Equals(xKeyUsage.InnerText, "encipherOnly", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.KeyUsage.Add(X509KeyUsageFlags.EncipherOnly);
                                }

                                if (string.Equals(xKeyUsage.InnerText, "decipherOnly", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.KeyUsage.Add(X509KeyUsageFlags.DecipherOnly);
                                }
                            }
                        }

                        // Only these six names are mapped to OIDs. Any other text, including a
                        // dotted OID, adds nothing.
                        XmlNodeList xExtKeyUsages = xRule.SelectNodes("cf2:ExtendedKeyUsageOID", nsmgr);
                        if (xExtKeyUsages != null)
                        {
                            foreach (XmlNode xExtKeyUsage in xExtKeyUsages)
                            {
                                if (string.Equals(xExtKeyUsage.InnerText, "serverAuth", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.ExtendedKeyUsage.Add("1.3.6.1.5.5.7.3.1");
                                }

                                if (string.Equals(xExtKeyUsage.InnerText, "clientAuth", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.ExtendedKeyUsage.Add("1.3.6.1.5.5.7.3.2");
                                }

                                if (string.Equals(xExtKeyUsage.InnerText, "codeSigning", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.ExtendedKeyUsage.Add("1.3.6.1.5.5.7.3.3");
                                }

                                if (string.Equals(xExtKeyUsage.InnerText, "emailProtection", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.ExtendedKeyUsage.Add("1.3.6.1.5.5.7.3.4");
                                }

                                if (string.Equals(xExtKeyUsage.InnerText, "timeStamping", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.ExtendedKeyUsage.Add("1.3.6.1.5.5.7.3.8");
                                }

                                if (string.Equals(xExtKeyUsage.InnerText, "OCSPSigning", StringComparison.OrdinalIgnoreCase))
                                {
                                    r.ExtendedKeyUsage.Add("1.3.6.1.5.5.7.3.9");
                                }
                            }
                        }

                        // This and the remaining criteria are copied as raw InnerText, without
                        // trimming or validation, one entry per element.
                        XmlNodeList xCertPolicyOid = xRule.SelectNodes("cf2:CertificatePolicyOID", nsmgr);
                        if (xCertPolicyOid != null)
                        {
                            foreach (XmlNode xOid in xCertPolicyOid)
                            {
                                r.CertificatePolicyOid.Add(xOid.InnerText);
                            }
                        }
                        
                        XmlNodeList xCertPolicyOidRegex = xRule.SelectNodes("cf2:CertificatePolicyOIDRegex", nsmgr);
                        if (xCertPolicyOidRegex != null)
                        {
                            foreach (XmlNode xOidRegex in xCertPolicyOidRegex)
                            {
                                r.CertificatePolicyOidRegex.Add(xOidRegex.InnerText);
                            }
                        }

                        XmlNodeList xQcStatementOid = xRule.SelectNodes("cf2:QCStatementOID", nsmgr);
                        if (xQcStatementOid != null)
                        {
                            foreach (XmlNode xOid in xQcStatementOid)
                            {
                                r.QCStatementOid.Add(xOid.InnerText);
                            }
                        }

                        // Issuer and subject values are stored exactly as written, in the order of
                        // their elements.
                        XmlNodeList xIssuerAttrValue = xRule.SelectNodes("cf2:IssuerAttrValue", nsmgr);
                        if (xIssuerAttrValue != null)
                        {
                            foreach (XmlNode xIssVal in xIssuerAttrValue)
                            {
                                r.IssuerAttrValue.Add(xIssVal.InnerText);
                            }
                        }

                        XmlNodeList xSubjectAttrValue = xRule.SelectNodes("cf2:SubjectAttrValue", nsmgr);
                        if (xSubjectAttrValue != null)
                        {
                            foreach (XmlNode xSubjVal in xSubjectAttrValue)
                            {
                                r.SubjectAttrValue.Add(xSubjVal.InnerText);
                            }
                        }

                        Rules.Add(r);
                    }
                }
            }
            catch
            {
                // Any parsing failure replaces the list with null, so users of Rules must check
                // for null as well as for an empty list.
                Rules = null;
            }
        }

        public string Id { get; }

        /// <summary>
        /// Starts empty and becomes null only through the catch in the constructor.
        /// </summary>
        public List<CertificateRule> Rules { get; } = new List<CertificateRule>();

        /// <summary>
        /// Keys were upper-cased by CertificateFilters, so pass "SK" rather than "sk". An unknown
        /// language returns an empty string, not null.
        /// </summary>
        public string GetName(string lang)
        {
            return _names.ContainsKey(lang) ? _names[lang] : "";
        }

        public bool CheckedDefault { get; }
    }

    /// <summary>
    /// Criteria of one rule. Every list starts empty and is filled only from matching child
    /// elements of its Rule.
    /// </summary>
    public class CertificateRule
    {
        public List<string> CertificatePolicyOid = new List<string>();
        public List<string> CertificatePolicyOidRegex = new List<string>();

        /// <summary>
        /// Each listed flag is a separate entry, not part of a combined bit mask.
        /// </summary>
        public List<X509KeyUsageFlags> KeyUsage = new List<X509KeyUsageFlags>();

        public List<string> ExtendedKeyUsage = new List<string>();

        public List<string> QCStatementOid = new List<string>();

        public List<string> IssuerAttrValue = new List<string>();
        public List<string> SubjectAttrValue = new List<string>();
    }
}
