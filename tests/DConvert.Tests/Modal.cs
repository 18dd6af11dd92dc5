using System;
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
        private Form _last;

        public Modal(params Action<Form>[] steps)
        {
            _timer.Tick += (sender, args) =>
            {
                var newest = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (newest == null || newest == _last || _step >= steps.Length) return;
                _last = newest;
                var step = steps[_step++];
                // Run after this tick, so that a dialog that the step opens does not hold up the timer.
                newest.BeginInvoke(new Action(() => step(newest)));
            };
            _timer.Start();
        }

        /// <summary>Closes the dialog, as its OK or close button does.</summary>
        public static void Close(Form form) => form.Close();

        public void Dispose() => _timer.Dispose();
    }
}
