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

        /// <summary>The pages have no visible tabs: the wizard's buttons move between them.</summary>
        public WizardTabs()
        {
            SizeMode = TabSizeMode.Fixed;
            ItemSize = new System.Drawing.Size(0, 1);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            var args = new TabPageChangeEventArgs(SelectedTab, e.TabPage);
            SelectedTabPageChange?.Invoke(this, args);
            e.Cancel |= args.Cancel;
            base.OnSelecting(e);
        }
    }
}
