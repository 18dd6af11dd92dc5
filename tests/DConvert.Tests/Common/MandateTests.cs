using System.Collections.Generic;
using D.Convert.Common;
using Lorbenia.Zep.AuthorizationInfo;
using Xunit;
using Rule = Lorbenia.Zep.AuthorizationInfo.SignatureCertificateInfo.CertRule;
using RuleType = Lorbenia.Zep.AuthorizationInfo.SignatureCertificateInfo.CertRuleType;

namespace DConvert.Tests.Common
{
    public class MandateTests
    {
        /// <summary>
        /// Builds a rule of type Person; the mandate itself is a Word rule.
        /// </summary>
        private static Rule Person(string key, string value) => new Rule { Type = RuleType.Person, Key = key, Value = value };

        [Fact]
        public void Mandatary_mandant_and_mandate_are_read_from_the_certificate_rules()
        {
            var info = new SignatureCertificateInfo
            {
                Mandatary = new List<Rule> { Person("SERIALNUMBER", "PNOSK-8001011234"), Person("G", "Ján"), Person("SN", "Novák"), Person("O", "Úrad") },
                MandateInfo = new SignatureCertificateInfo.MandateInformation
                {
                    Client = new List<Rule> { Person("SERIALNUMBER", "MANDANT NTRSK-12345678"), Person("O", "MANDANT Firma s.r.o.") },
                    Mandate = new List<Rule> { new Rule { Type = RuleType.Word, Key = "M", Value = "konateľ" } },
                },
            };

            Assert.Equal("Meno: Ján Novák RČ: 8001011234", info.GetMandatar());
            Assert.Equal("IČO: 12345678  Názov: Firma s.r.o.", info.GetMandant());
            Assert.Equal("konateľ", info.GetMandat());
        }

        [Fact]
        public void A_legal_person_without_a_name_is_shown_by_its_organisation()
        {
            var info = new SignatureCertificateInfo
            {
                Mandatary = new List<Rule> { Person("2.5.4.97", "VATSK-2020123456"), Person("CN", "Pečať úradu"), Person("O", "Úrad") },
            };

            // With no G or SN, O gives the name and CN is not shown; VATSK-2020123456 gives DIČ
            // 2020123456. With no MandateInfo, GetMandat is null.
            Assert.Equal("DIČ: 2020123456  Názov: Úrad", info.GetMandatar());
            Assert.Null(info.GetMandat());
        }
    }
}
