/*
 * Edits any object in a property grid with OK and Cancel, and Edit wraps showing and disposing the
 * dialog in one call. The grid writes each committed value straight into the object. The dialog
 * result only tells the caller whether the user confirmed, and it reverts nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Edits the browsable properties of a filter or group in a property grid, with OK and
    /// Cancel.
    /// </summary>
    public class ObjectEditDialog : Form
    {
        private PropertyGrid propertyGrid;
        private Button okButton;
        private Button cancelButton;

        public ObjectEditDialog(object selected, string title)
        {
            // The controls are built here in code; there is no separate designer method.
            propertyGrid = new PropertyGrid();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            propertyGrid.Location = new Point(8, 8);
            propertyGrid.Size = new Size(384, 320);
            propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The toolbar is hidden, so the sort and category buttons are not shown.
            propertyGrid.ToolbarVisible = false;
            // The grid edits this object itself, not a copy.
            propertyGrid.SelectedObject = selected;
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(236, 336);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(317, 336);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Enter confirms and Esc cancels.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(400, 368);
            Controls.AddRange(new Control[] { propertyGrid, okButton, cancelButton });
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = title;
            ResumeLayout(false);
        }

        /// <summary>
        /// True when the user confirmed the edits made to selected.
        /// </summary>
        public static bool Edit(object selected, string title)
        {
            // The dialog is disposed as soon as the modal call returns.
            using (ObjectEditDialog dialog = new ObjectEditDialog(selected, title))
            {
                // Cancel changes only the return value; values already entered stay in the object.
                return dialog.ShowDialog() == DialogResult.OK;
            }
        }
    }
}
