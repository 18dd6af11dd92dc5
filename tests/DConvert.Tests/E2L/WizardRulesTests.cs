/*
 * Tests rules of the E2L wizard through its non-public members: Call invokes a method by name and
 * Control reads a field by name, both by reflection. Each test that builds a wizard first loads
 * the shipped Ciselniky.xml and hosts the wizard in a shown Form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using D.Convert.E2LConversion;
using Lorbenia.Zep.AuthorizationInfo;
using Xunit;

namespace DConvert.Tests.E2L
{
    public class WizardRulesTests : TestEnv
    {
        /// <summary>
        /// Searches both instance and static non-public methods, so wizard may be null for a static
        /// one; exceptions thrown inside arrive wrapped in TargetInvocationException.
        /// </summary>
        static object Call(object wizard, string method, params object[] args) =>
            typeof(Wizard).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(wizard, args);

        static T Control<T>(Wizard wizard, string name) => (T)typeof(Wizard).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);

        /// <summary>
        /// The unknown type gets a fixed word, while PAdES_B expects the type name itself followed
        /// by a period.
        /// </summary>
        [Theory]
        [InlineData("XadesZepT", "EN: Electronic signature with time, SK: Elektronický podpis s časovou pečiatkou.")]
        [InlineData("Unknown", "neznáme.")]
        [InlineData("PAdES_B", "PAdES_B.")]
        public void The_signature_type_is_described_in_both_languages(string type, string description)
        {
            // A null target works here only because the method is static.
            Assert.Equal(description, Call(null, "GetAutorizacneUdaje", type));
        }

        [Fact]
        public void Authorizations_need_a_state_and_a_valid_verification_time_and_the_signer_an_id()
        {
            Shipped("Ciselniky.xml");
            using (var form = new Form())
            {
                var wizard = new Wizard();
                form.Controls.Add(wizard);
                form.Show();
                var grid = Control<DataGridView>(wizard, "gridAutorizacia");
                int row = grid.Rows.Add();
                grid.Rows[row].Cells["ColStavOverenia"].Value = 1;
                // A state is set, but the time text is not a date.
                grid.Rows[row].Cells["ColCasOverenia"].Value = "včera";

                // The one slot receives the method's message, because Invoke writes out and ref
                // arguments back into the array.
                var args = new object[] { null };
                Assert.False((bool)Call(wizard, "ValidateConversionData1", args));
                Assert.Contains("nie je platný dátum a čas", (string)args[0]);
                // The missing signer id is reported last, named by the text of the lblIdOsoby
                // label.
                Assert.EndsWith(Control<Label>(wizard, "lblIdOsoby").Text, (string)args[0]);

                grid.Rows[row].Cells["ColCasOverenia"].Value = DateTime.Now.ToString();
                Control<TextBox>(wizard, "tbIdOsoby").Text = "Meno: Ján Novák";
                // With a real time and an id, validation passes; the message becomes the failure
                // text if it does not.
                Assert.True((bool)Call(wizard, "ValidateConversionData1", args), (string)args[0]);
            }
        }

        [Fact]
        public void A_row_added_by_hand_below_the_number_of_authorizations_but_beyond_those_shown_shows_no_signer()
        {
            Shipped("Ciselniky.xml");
            using (var form = new Form())
            {
                var wizard = new Wizard();
                form.Controls.Add(wizard);
                form.Show();
                // Two authorizations, of which only the second covers the printed document: the grid shows one.
                var printed = new AuthObject { Id = Guid.NewGuid(), DigestValue = "AA==" };
                // Sets a non-public instance property of the wizard by reflection.
                void Set(string property, object value) => typeof(Wizard).GetProperty(property, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(wizard, value);
                Set("Authorizations", new List<Authorization> { new Authorization { AuthorizedObjects = { new AuthObject { DigestValue = "AQ==" } } }, new Authorization { AuthorizedObjects = { printed } } });
                Set("DigestValsAndPrintIds", new Dictionary<Guid, string> { [printed.Id] = printed.DigestValue });
                var grid = Control<DataGridView>(wizard, "gridAutorizacia");
                // This is the one row that the grid shows.
                grid.Rows.Add();

                // Adds a row by hand through the button's handler, with no sender.
                Call(wizard, "btnGridAutorizaciaAdd_Click", null, EventArgs.Empty);
                // The current cell moves to the added second row: index 1 is below the two
                // authorizations but beyond the one row shown.
                grid.CurrentCell = grid.Rows[1].Cells["ColCasOverenia"];
                Assert.Equal(1, grid.CurrentCellAddress.Y);
                Assert.Equal("", Control<TextBox>(wizard, "tbIdOsoby").Text);
            }
        }
    }
}
