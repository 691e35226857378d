using System.Collections;
using System.Windows.Forms;

namespace DashBoard.Forms
{
    /// <summary>
    /// A colour dialog that keeps the user's custom colours between uses and sessions (setting
    /// CustomColors) once SaveCustomColors is called.
    /// </summary>
    public class ColorDialogPlus : ColorDialog
    {
        public ColorDialogPlus()
        {
            ArrayList stored = Properties.Settings.Default.CustomColors;
            if (stored != null && stored.Count > 0)
                CustomColors = (int[])stored.ToArray(typeof(int));
        }

        public void SaveCustomColors()
        {
            Properties.Settings.Default.CustomColors = new ArrayList(CustomColors);
        }
    }
}
