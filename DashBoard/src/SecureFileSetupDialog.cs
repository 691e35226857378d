using System;
using LiveProjectClassLibrary;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Changes an existing secure file: the passwords and the columns viewers may see. Needs the
    /// current administrator password, which is filled in when this session already knows it.
    /// </summary>
    public class SecureFileSetupDialog : SecureFileWizard
    {
        /// <summary>
        /// resource is the server plan the secure file belongs to, or null for a local one; the
        /// secure file itself is filename either way.
        /// </summary>
        public SecureFileSetupDialog(SecureProjectFile secureProject, LPSResource resource, string filename)
            : base(secureProject, filename)
        {
            this.Text = "Secure file settings - " + IOServices.GetFileName(filename);
        }
    }
}
