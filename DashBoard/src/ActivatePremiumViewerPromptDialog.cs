using System;
using System.Drawing;
using System.Windows.Forms;

using LiveProjectClassLibrary;
using ObraRo;
using MelnoTia.LiveProject.Localization;


namespace DashBoard
{
	/// <summary>
	/// Prompts the user to activate the Premium Viewer.
	/// </summary>
	public partial class ActivatePremiumViewerPromptDialog : Form
	{
		#region CONSTRUCTORS =====================================================================
        /// <summary>
		/// Constructor
		/// </summary>
		public ActivatePremiumViewerPromptDialog()
		{
			// The using block disposes the registration dialog once ShowDialog returns, because a
			// form shown modally is not disposed when it closes.
			InitializeComponent();
			
			//----Re-form
			// Change the locations of labels from those set by VS2005 to the scaled positions.
			ObraRo.GraphicsServices.FixScaling(this);
            Icon = DashBoard.Properties.Resources.favicon;

            // With no close box the prompt ends only through its buttons: "Use Free Viewer" and
            // Esc give Cancel, and a completed activation gives OK.
            ControlBox = false;
        }
		#endregion CONSTRUCTORS --------------------------------------------------------------------------


        #region EVENT OVERRIDES ==================================================================
        // OnShown
        // Sets the TopMost property to true and then to false to ensure that the form displays on 
        // top of all of its children, and that the parent doesn't appear on top. This also includes
        // the DataManagerProject form, which causes the DMP window to appear momentarily paint on top
        // fornt of the opening DMP window, before moving to the back.
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            TopMost = true;
            TopMost = false;
        }
        #endregion EVENT OVERRIDES -----------------------------------------------------------------


        #region EVENTS ===========================================================================

        #region BUTTONS ---------------------------------------------------------------------------
        // activatePremiumButton_Click
        // Activate your LiveProject Premium viewer.
        private void activatePremiumButton_Click(object sender, EventArgs e)
        {
            using (RegisterLiveProjectDialog d = new RegisterLiveProjectDialog())
            {
                d.ShowDialog(this);
                // The licence state is checked instead of d's result, because registration may be
                // cancelled or fail; setting DialogResult closes this modal prompt only once the
                // premium licence is active.
                if (LicenseController.IsPremium())
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LicenseController.LearnMore();
        }

        private void trialLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (RequestTrialLicenseDialog dialog = new RequestTrialLicenseDialog())
            {
                // Tags the request with this prompt as its origin, the same string that is passed
                // to Purchase.
                dialog.Source = "ActivatePremiumViewerPrompt";
                dialog.ShowDialog(this);
            }
        }

        private void buyLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LicenseController.Purchase("ActivatePremiumViewerPrompt");
        }

        #endregion -----------------------------------------------------------------------------------

        #endregion EVENTS --------------------------------------------------------------------------


    }
}
