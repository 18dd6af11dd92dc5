using System;
using System.Xml.Serialization;

namespace D.Convert.Data
{
    // Parameters that a calling application hands to the program (inParams.xml) and the results it
    // gets back (OutParams.xml), as XmlSerializer classes in the style of xsd.exe output.

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/Params.xsd")]
    [XmlRoot("InputParams", Namespace = "http://tempuri.org/Params.xsd", IsNullable = false)]
    public partial class InputParamsCType
    {
        public InputParamsCTypeConversionType ConversionType { get; set; }

        public UserProfileCType UserProfile { get; set; }

        public ExpectedOutputCType ExpectedOutput { get; set; }
    }

    /// <summary>LocalToExternal starts the E2L wizard, ExternalToLocal the L2E wizard.</summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/Params.xsd")]
    public enum InputParamsCTypeConversionType
    {
        LocalToExternal,
        ExternalToLocal
    }

    /// <summary>The person whose user profile is preselected.</summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/Params.xsd")]
    public partial class UserProfileCType
    {
        public string Name { get; set; }

        public string Surname { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/Params.xsd")]
    public partial class ExpectedOutputCType
    {
        public string OutputDirectory { get; set; }

        [XmlElement("WriteToOutput")]
        public ExpectedOutputCTypeWriteToOutput[] WriteToOutput { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/Params.xsd")]
    public enum ExpectedOutputCTypeWriteToOutput
    {
        B64
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/Params.xsd")]
    [XmlRoot("OutputParams", Namespace = "http://tempuri.org/Params.xsd", IsNullable = false)]
    public partial class OutputParamsCType
    {
        /// <summary>The conversion clause (E2L) in Base64.</summary>
        public string ConversionCertificateB64 { get; set; }
    }
}
