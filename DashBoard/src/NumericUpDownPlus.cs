using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// A number box that shows a unit after the number (PostFix, e.g. " %"); the unit is not part
    /// of what the user types.
    /// </summary>
    public class NumericUpDownPlus : NumericUpDown
    {
        private string postFix = string.Empty;

        public string PostFix
        {
            get { return postFix; }
            set
            {
                postFix = value ?? string.Empty;
                UpdateEditText();
            }
        }

        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            if (postFix.Length > 0)
                Text = Text + postFix;
        }

        protected override void ValidateEditText()
        {
            if (postFix.Length > 0 && Text.EndsWith(postFix))
                Text = Text.Substring(0, Text.Length - postFix.Length);
            base.ValidateEditText();
        }
    }
}
