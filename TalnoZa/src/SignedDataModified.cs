using System.Xml.Serialization;

namespace TalnoZa
{
    /// <summary>
    /// A signature of a ZEPf as the service changed it (for example with a time stamp added); the
    /// native library puts it back into the ZEPf in place of the signature of the same file name.
    /// </summary>
    [XmlType(Namespace = "http://webservice.zep.verifysigsvc.dortelor.cz/")]
    public partial class SignedDataModified
    {
        public string fileName;
        [XmlElement(DataType = "base64Binary")]
        public byte[] contentInfo;
    }
}
