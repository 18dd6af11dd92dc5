using System.IO;
using System.Windows.Forms;

namespace D.Convert.Common
{
    /// <summary>
    /// Read-only view of a text: an error's detail, or an XML file (XSLT, XSD, certificate filter) shown indented.
    /// </summary>
    public partial class XmlView : Form
    {
        public XmlView()
        {
            InitializeComponent();
        }

        public XmlView(string path) : this()
        {
            DisplayText = File.ReadAllText(path).FormatXml();
        }

        public string DisplayText
        {
            get { return tbText.Text; }
            set { tbText.Text = value; }
        }
    }
}
