/*
 * Drives an ucFormatPapiera hosted in a shown Form. An empty mandatory control fails with its
 * section text. Rows set from a FormatyPapieraDataTable pass only when their sheet counts add up
 * to the document's total. A row whose count is cleared in the grid gives the count message.
 */
using System.Linq;
using System.Windows.Forms;
using D.Convert.Common;
using D.Convert.Data;
using Xunit;

namespace DConvert.Tests.Common
{
    public class FormatPapieraTests : TestEnv
    {
        [Fact]
        public void Validation_needs_a_format_its_sheets_and_the_right_sum()
        {
            Shipped("Ciselniky.xml");
            using (var form = new Form())
            {
                var control = new ucFormatPapiera { SectionText = "Formát papiera", PovinnyPrvok = true };
                form.Controls.Add(control);
                form.Show();

                Assert.Equal(new[] { "Formát papiera" }, control.ValidateFormData(2));

                var a4 = Settings.Ciselniky.FormatPapiera.First(f => f.Value == "A4").Id;
                var iny = Settings.Ciselniky.FormatPapiera.First(f => f.Value == "Iný").Id;
                var data = new Ciselniky.FormatyPapieraDataTable();
                // 2 sheets of A4 plus 1 of the other format with its text B5: a total of 3 passes
                // and a total of 5 is refused.
                data.AddFormatyPapieraRow(1, a4, null, 2);
                data.AddFormatyPapieraRow(1, iny, "B5", 1);
                control.SetData(data.ToList());
                Assert.Empty(control.ValidateFormData(3));
                Assert.Contains("nezodpovedá celkovému počtu listov dokumentu (5)", control.ValidateFormData(5).Single());

                var grid = (DataGridView)control.Controls.Find("gridFormatPapiera", true).Single();
                grid[2, 0].Value = null;
                Assert.Equal("Formát papiera - Zadajte počet listov", control.ValidateFormData().Single());
            }
        }
    }
}
