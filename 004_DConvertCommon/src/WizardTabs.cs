using System.Windows.Forms;

namespace D.Convert.Common
{
    /// <summary>
    /// The tab control that a wizard's pages sit in, one page a step. Before another page is selected, by the user
    /// or by the wizard, SelectedTabPageChange lets the wizard refuse the change.
    /// </summary>
    public class WizardTabs : TabControl
    {
        public event SelectedTabPageChangeEventHandler SelectedTabPageChange;

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            var args = new TabPageChangeEventArgs(SelectedTab, e.TabPage);
            SelectedTabPageChange?.Invoke(this, args);
            e.Cancel |= args.Cancel;
            base.OnSelecting(e);
        }
    }
}
