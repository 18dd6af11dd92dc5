using System;
using System.Windows.Forms;
using D.Convert.Common;
using System.Xml.Serialization;
using D.Convert.Naplno.Podpis;
using D.Convert.Data.ReleaseVersion;
using D.Convert.Prevod2to4.NarodnyCiselnik;
using D.Tools;
using D.Convert.L2E;
using D.Convert.Naplno.Prevod;
using l2e.druhypapiera;
using l2e.ciselniky;

using L2DConverterData = L2D.Convert.Data;
using L2DCiselniky = D.Convert.Data.L2D.Ciselniky;
using CiselnikyL4 = L2D.Convert.Data.Ciselniky;
using DokumentyL2D = D.Convert.Data.L2D.Dokumenty;

using CiselnikyL2D = L2D.Convert.Data.Ciselniky;
using DokumentyL2D4 = D.Convert.Data.L2DBiz.Dokumenty;

using CiselnikyD4 = D.Convert.Data.Ciselniky;
using DokumentyD4 = D.Convert.Data.L2EBiz.Dokumenty;
using D.Convert.Data.DokumentyPriprava;
using D.Convert.L2EConversion.Data;
using L2D.Convert.BiznisVrstva.Konvertor;

namespace D.Convert.L2EConversion
{
    public sealed partial class Wizard : WizardControl
    {

        #region Eventhandlers

        /// <summary>
        /// Each of these delegates has the same (object, EventArgs) shape as System.EventHandler,
        /// but they are separate types. A handler delegate of one type cannot be assigned to an
        /// event declared with another without wrapping it, so keep the signatures identical if
        /// they are ever swapped.
        /// </summary>
        public delegate void WizardCancelButtonClickEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised for the Next button; the signature carries no step index, so subscribers must
        /// read the wizard state themselves.
        /// </summary>
        public delegate void WizardNextButtonClickEventHandler(object sender, EventArgs e);
        public delegate void WizardPreviousButtonClickEventHandler(object sender, EventArgs e);
        #endregion

    }
}
