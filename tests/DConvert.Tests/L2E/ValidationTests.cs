/*
 * Tests the validation of two L2E form controls, each hosted in a shown Form after the shipped
 * Ciselniky.xml is loaded: the security features grid of ucBezpecnostnePrvky and the fields of
 * ucPovodnyDokument.
 */
using System.Linq;
using System.Windows.Forms;
using D.Convert.Common;
using D.Convert.Data;
using D.Convert.L2EConversion;
using Xunit;

namespace DConvert.Tests.L2E
{
    public class ValidationTests : TestEnv
    {
        [Fact]
        public void A_security_feature_needs_a_positive_sheet_within_the_document_and_free_text_for_Iny()
        {
            Shipped("Ciselniky.xml");
            using (var form = new Form())
            {
                var control = new ucBezpecnostnePrvky();
                form.Controls.Add(control);
                form.Show();
                var grid = (DataGridView)control.Controls.Find("gridBezpecnostnePrvky", true).Single();

                grid.Rows.Add(3, 1, 1, 1, null, 1);
                // The sheet value 3 passes for a document of 3 sheets and is refused for one of 2.
                Assert.Empty(control.ValidateFormData(3));
                Assert.Equal(new[] { "Bezpečnostné prvky pôvodného dokumentu - Výskyt na liste nezodpovedá zadanému počtu listov dokumnetu" }, control.ValidateFormData(2));

                // A value of 7 in the fourth cell makes the row count as incomplete.
                grid.Rows[0].Cells[3].Value = 7;
                Assert.Equal("Doplňte chýbajúce položky v riadku", control.ValidateFormData(3).First());

                // A sheet value of 0 is refused as not positive.
                grid.Rows[0].SetValues(0, 1, 1, 1, null, 1);
                Assert.Equal("Výskyt na liste a výskyt na strane musí byť kladné číslo", control.ValidateFormData(3).First());
            }
        }

        [Fact]
        public void An_original_document_needs_its_name_kind_and_counts_which_a_template_fills_in()
        {
            Shipped("Ciselniky.xml");
            using (var form = new Form())
            {
                var control = new ucPovodnyDokument();
                form.Controls.Add(control);
                form.Show();
                var ciselniky = Settings.Ciselniky;
                control.InitializeForm(ref ciselniky);

                // Left empty, the control names the missing fields first, in this order.
                control.ValidateFormData();
                Assert.True(control.HasErrors);
                Assert.Equal(new[] { "Názov", "Druh dokumentu", "Počet listov", "Počet neprázdnych strán" }, control.ErrorMessages.Take(4));

                // Template 1 fills in every field that was missing.
                control.SablonaId = 1;
                control.ValidateFormData();
                Assert.False(control.HasErrors, string.Join("; ", control.ErrorMessages));
            }
        }
    }
}
