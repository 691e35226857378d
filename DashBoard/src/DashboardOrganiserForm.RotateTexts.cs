/*
 * Holds static data for the dashboard form's status strip: two fixed arrays of ad definitions, one
 * of ten entries and one of two, apparently picked by account tier. It also declares a monitor
 * selector and a delegate type for passing a file name to a wizard method.
 */
namespace DashBoard
{
    using System.Collections.Generic;
    using FileTransferLibrary;

    public partial class DashboardOrganiserForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each entry pairs a short line with a longer line, a link string and a true flag. Seven
        /// of the ten entries here pass an empty link string, and all ten share the same longer
        /// line.
        /// </summary>
        private static MileMex.StatusStripPlusControl.ADDEFINITION[] rotateTextsFree = new MileMex.StatusStripPlusControl.ADDEFINITION[]
        {
            new MileMex.StatusStripPlusControl.ADDEFINITION("Want to collaborate?", "Click here to sign up for LiveProject Collaboration. FREE, No expiration!", "", true),
            new MileMex.StatusStripPlusControl.ADDEFINITION("Start collaborating with your team in less than 15 minutes.", "Click here to sign up for LiveProject Collaboration. FREE, No expiration!", "http://www.vendor.example/restricted/CreateOrder.aspx", true),
            new MileMex.StatusStripPlusControl.ADDEFINITION("Would you like to share your projects with your team?", "Click here to sign up for LiveProject Collaboration. FREE, No expiration!", "", true),
            new MileMex.StatusStripPlusControl.ADDEFINITION("Click here to upgrade to LiveProject Project Collaboration.", "Click here to sign up for LiveProject Collaboration. FREE, No expiration!", "", true),
            new MileMex.StatusStripPlusControl.ADDEFINITION("Edit tasks in this project?", "Click here to sign up for LiveProject Collaboration. FREE, No expiration!", "http://www.vendor.example/restricted/CreateOrder.aspx", true),
            new MileMex.StatusStripPlusControl.ADDEFINITION("Start collaborating. Sign up for LiveProject Project Collaboration now.", "Click here to sign up for LiveProject Collaboration. FREE, No expiration!", "", true),
            new MileMex.StatusStripPlusControl.ADDEFINITION("Ready to move on to collaboration?", "Click here to sign up for LiveProject Collaboration. FREE, No expiration!", "http://www.vendor.example/restricted/CreateOrder.aspx", true),
            new MileMex.StatusStripPlusControl.ADDEFINITION("Share documents and projects with external companies.", "Click here to sign up for LiveProject Collaboration. FREE, No expiration!", "", true),
            new MileMex.StatusStripPlusControl.ADDEFINITION("Start Collaborating now.", "Click here to sign up for LiveProject Collaboration. FREE, No expiration!", "", true),
            new MileMex.StatusStripPlusControl.ADDEFINITION("Share, View and Collaborate with LiveProject Project Collaboration.", "Click here to sign up for LiveProject Collaboration. FREE, No expiration!", "", true)
        };
        /// <summary>
        /// Both entries carry the same longer line and the same non-empty link. Unlike the free
        /// set, no entry here has an empty link.
        /// </summary>
        private static MileMex.StatusStripPlusControl.ADDEFINITION[] rotateTextsTrial = new MileMex.StatusStripPlusControl.ADDEFINITION[]
        {
            new MileMex.StatusStripPlusControl.ADDEFINITION("Need more licenses?", "Click here to add more licenses to your account.", "http://www.vendor.example/restricted/CreateOrder.aspx", true),
            new MileMex.StatusStripPlusControl.ADDEFINITION("Add more licenses and keep collaborating.", "Click here to add more licenses to your account.", "http://www.vendor.example/restricted/CreateOrder.aspx", true)
        };

        /// <summary>
        /// The values are distinct bits, so they can be combined with bitwise OR and tested with
        /// AND.
        /// </summary>
        private enum Monitors
        {
            None = 0x00,
            Project = 0x01,
            Bugzilla = 0x02,
            /// <summary>
            /// Equals Project | Bugzilla (0x01 | 0x02 = 0x03), so masking All with either member
            /// returns that member.
            /// </summary>
            All = 0x03
        }
        /// <summary>
        /// Matches a method that takes one file name string and returns nothing.
        /// </summary>
        private delegate void ShowGettingStartedWizardDelegate(string filename);
    }
}
