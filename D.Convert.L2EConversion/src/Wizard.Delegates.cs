/*
 * Declares three delegate types, nested in the wizard class, for handling clicks on its cancel,
 * next and previous buttons.
 */
using System;
using System.Windows.Forms;
using D.Convert.Common;
using System.Xml.Serialization;

namespace D.Convert.L2EConversion
{
    public sealed partial class Wizard : WizardControl
    {

        #region Eventhandlers

        /// <summary>
        /// The three signatures match, so one method fits all, yet the types differ: an instance of
        /// one won't assign to another.
        /// </summary>
        public delegate void WizardCancelButtonClickEventHandler(object sender, EventArgs e);
        public delegate void WizardNextButtonClickEventHandler(object sender, EventArgs e);
        public delegate void WizardPreviousButtonClickEventHandler(object sender, EventArgs e);
        #endregion

    }
}
