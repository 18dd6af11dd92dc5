using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using D.Convert;
using D.Convert.Common;

namespace DConvert.Tests.Program
{
    /// <summary>
    /// The main window on a data folder of the test's own, with the shipped settings and code lists. Its controls and
    /// handlers are reached by their names, as the designer wires them.
    /// </summary>
    public abstract class MainWindow : TestEnv
    {
        protected MainForm Form;

        protected MainWindow()
        {
            Shipped("Konfiguracia.xml");
            Shipped("Ciselniky.xml");
        }

        /// <summary>Opens the window; the licence refusal that its start shows is closed.</summary>
        protected void Open()
        {
            Form = new MainForm();
            using (new Modal(Press("OK")))
                Form.Show();
        }

        protected T Get<T>(string field) => (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        /// <summary>Runs a handler of the window, as its control's event does.</summary>
        protected void Call(string handler, object sender = null, EventArgs args = null)
        {
            try
            {
                typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new[] { sender, args ?? EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        protected void Select(string tab)
        {
            var page = Get<TabPage>(tab);
            ((TabControl)page.Parent).SelectedTab = page;
        }

        protected static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>Presses the dialog's button with this text (a message box's OK or Yes, a folder dialog's OK).</summary>
        protected static Action<Form> Press(string text) => dialog => All(dialog).OfType<Button>().First(b => b.Text == text).PerformClick();

        /// <summary>Types a path into Mono's open or save dialog and accepts it.</summary>
        protected static Action<Form> Choose(string path) => dialog =>
        {
            All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
            All(dialog).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        };

        /// <summary>The text of a message box (Mono draws it; it is no control of the box).</summary>
        protected static string MessageText(Form box) =>
            (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) ?? box.Text;

        /// <summary>Reads the message (and detail) of the error dialog, and closes it.</summary>
        protected static Action<Form> Error(List<string> messages) => dialog =>
        {
            messages.Add(dialog.Controls.Find("lblMessage", true).Single().Text);
            messages.Add((string)typeof(ErrorForm).GetField("_detail", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            dialog.Close();
        };

        public override void Dispose()
        {
            Form?.Dispose();
            DropLoadedData();
            base.Dispose();
        }
    }
}
