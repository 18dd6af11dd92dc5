/*
 * Checks ErrorForm.Show with two Modal handlers. The first reads the message label and clicks the
 * detail button. The second takes the text of the XmlView that opens, then closes that view and
 * the error form so that Show returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using D.Convert.Common;
using Xunit;

namespace DConvert.Tests.Common
{
    public class ErrorFormTests : TestEnv
    {
        [Fact]
        public void Shows_the_message_and_its_detail_with_the_program_and_system_info()
        {
            // Set inside the dialog handlers and checked only after Show has returned, once both
            // forms are closed.
            string message = null, detail = null;
            using (new Modal(
                form =>
                {
                    message = form.Controls.Find("lblMessage", true).Single().Text;
                    ((Button)form.Controls.Find("btnDetail", true).Single()).PerformClick();
                },
                view => { detail = ((XmlView)view).DisplayText; view.Close(); Application.OpenForms.Cast<Form>().First(f => f is ErrorForm).Close(); }))
            {
                ErrorForm.Show("Chyba pri práci", new InvalidOperationException("príčina"));
            }

            Assert.Equal("Chyba pri práci", message);
            Assert.Contains("InvalidOperationException: príčina", detail);
            Assert.Contains("DataPath: " + Settings.PathToAppData, detail);
            Assert.Contains("System info:", detail);
        }
    }
}
