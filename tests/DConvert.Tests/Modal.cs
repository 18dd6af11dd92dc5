using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DConvert.Tests
{
    /// <summary>
    /// Answers the modal dialogs that a call opens: each step runs on the newest open form once it is shown, from a
    /// WinForms timer, while the call waits in ShowDialog.
    /// </summary>
    public sealed class Modal : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 100 };
        private int _step;
        private readonly HashSet<Form> _answered = new HashSet<Form>();

        public Modal(params Action<Form>[] steps)
        {
            _timer.Tick += (sender, args) =>
            {
                var newest = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (newest == null || _answered.Contains(newest) || _step >= steps.Length) return;
                _answered.Add(newest);
                // ErrorForm is one form, shown again for each error: each showing is answered.
                newest.FormClosed += Forget;
                var step = steps[_step++];
                // Run after this tick, so that a dialog that the step opens does not hold up the timer.
                newest.BeginInvoke(new Action(() => step(newest)));
            };
            _timer.Start();
        }

        private void Forget(object sender, FormClosedEventArgs e)
        {
            ((Form)sender).FormClosed -= Forget;
            _answered.Remove((Form)sender);
        }

        /// <summary>Closes the dialog, as its OK or close button does.</summary>
        public static void Close(Form form) => form.Close();

        public void Dispose() => _timer.Dispose();
    }
}
