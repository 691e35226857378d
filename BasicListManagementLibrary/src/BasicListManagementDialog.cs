/*
 * Lets a user keep an ArrayList of BasicListManagementObject items in a dialog that hosts a
 * BasicListManagementControl with add, edit, copy, delete and close buttons. A click in the
 * control goes back to the dialog's virtual handler. The handler runs the object's own Edit and,
 * only when that returns true, calls AddCreated or UpdatedObject on the control to change and
 * redraw the list. The dialog and control share the caller's ArrayList, so every add and delete
 * lands in it directly.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BasicListManagementLibrary
{
    /// <summary>
    /// A dialog managing a list of BasicListManagementObjects of one type: add, edit, copy, delete.
    /// The list given is changed in place. Subclasses override the handlers to edit their own way.
    /// </summary>
    public class BasicListManagementDialog : Form
    {
        protected HelpProvider helpProvider1 = new HelpProvider();
        protected BasicListManagementControl basicListManagementControl1;
        /// <summary>
        /// Must be a BasicListManagementObject type with a public parameterless constructor,
        /// because AddObjectEventHandler builds new items with Activator.CreateInstance and casts
        /// the result.
        /// </summary>
        protected Type objectType;

        public BasicListManagementDialog(ArrayList AL, Type objectType, string title, string objectName)
        {
            this.objectType = objectType;
            Text = title;
            if (ConfigurationSettings.Icon != null)
                Icon = ConfigurationSettings.Icon;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 300);
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            // Passing this dialog lets the control route its buttons to the virtual handlers
            // below, so a subclass's overrides take effect.
            basicListManagementControl1 = new BasicListManagementControl(this, AL, objectName);
            basicListManagementControl1.Dock = DockStyle.Fill;
            Controls.Add(basicListManagementControl1);
        }

        /// <summary>The object selected in the list, or null.</summary>
        public object GetHighlighted()
        {
            return basicListManagementControl1.Highlighted;
        }

        public virtual void AddObjectEventHandler()
        {
            BasicListManagementObject o = (BasicListManagementObject)Activator.CreateInstance(objectType);
            // A cancelled edit returns false and the new object is dropped, so the list only gains
            // objects the user confirmed.
            if (o.Edit())
                basicListManagementControl1.AddCreated(o);
        }

        public virtual void UpdateObjectEventHandler(object O)
        {
            // Edit changes the object in place; on true the list is refilled so its new text
            // shows.
            if (((BasicListManagementObject)O).Edit())
                basicListManagementControl1.UpdatedObject();
        }

        public virtual void CopyObjectEventHandler(object O)
        {
            BasicListManagementObject o = ((BasicListManagementObject)O).Copy();
            // The copy is edited before it is added; cancelling drops it.
            if (o.Edit())
                basicListManagementControl1.AddCreated(o);
        }

        public virtual void DeleteObjectEvent(object O)
        {
            basicListManagementControl1.Remove(O);
        }
    }

    /// <summary>
    /// The list and its buttons inside a BasicListManagementDialog.
    /// </summary>
    public class BasicListManagementControl : UserControl
    {
        private readonly BasicListManagementDialog owner;
        private readonly ArrayList list;
        private readonly ListBox listBox = new ListBox();
        private readonly Button addButton = new Button(), editButton = new Button(), copyButton = new Button(),
            deleteButton = new Button(), closeButton = new Button();

        public BasicListManagementControl(BasicListManagementDialog owner, ArrayList list, string objectName)
        {
            this.owner = owner;
            this.list = list;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Right;
            buttons.FlowDirection = FlowDirection.TopDown;
            buttons.Width = 110;
            Setup(addButton, "&Add " + objectName, delegate { owner.AddObjectEventHandler(); });
            // The edit click and the double-click below both check editButton.Enabled, so they act
            // only on a highlighted object that is editable; copy and delete do nothing without a
            // selection.
            Setup(editButton, "&Edit " + objectName, delegate { if (editButton.Enabled) owner.UpdateObjectEventHandler(Highlighted); });
            Setup(copyButton, "&Copy " + objectName, delegate { if (Highlighted != null) owner.CopyObjectEventHandler(Highlighted); });
            Setup(deleteButton, "&Delete " + objectName, delegate { if (Highlighted != null) owner.DeleteObjectEvent(Highlighted); });
            Setup(closeButton, "Close", delegate { owner.Close(); });
            // Esc presses the close button, which closes the dialog.
            owner.CancelButton = closeButton;
            buttons.Controls.AddRange(new Control[] { addButton, editButton, copyButton, deleteButton, closeButton });
            listBox.Dock = DockStyle.Fill;
            listBox.DoubleClick += delegate { if (editButton.Enabled) owner.UpdateObjectEventHandler(Highlighted); };
            // Every selection change re-evaluates which buttons apply to the highlighted object.
            listBox.SelectedIndexChanged += delegate { EnableButtons(); };
            Controls.Add(listBox);
            Controls.Add(buttons);
            // Starts with the first object selected, or none for an empty list.
            Fill(list.Count > 0 ? list[0] : null);
        }

        private void Setup(Button b, string text, EventHandler click)
        {
            b.Text = text;
            b.Width = 100;
            b.Click += click;
        }

        public object Highlighted
        {
            // The ListBox holds the same objects as the list, so this is one of them, or null with
            // nothing selected.
            get { return listBox.SelectedItem; }
        }

        /// <summary>Adds an object the dialog created to the list and selects it.</summary>
        public void AddCreated(object o)
        {
            list.Add(o);
            Fill(o);
        }

        /// <summary>Shows the list again after the highlighted object was edited.</summary>
        public void UpdatedObject()
        {
            // Rebuilding the items makes the ListBox show each object's current text, and the
            // edited object stays selected.
            Fill(Highlighted);
        }

        public void Remove(object o)
        {
            int i = list.IndexOf(o);
            list.Remove(o);
            // The index is taken before removal so the selection moves to the object that took the
            // removed one's place, or to the new last one: removing index 2 of 3 leaves 2 objects,
            // and Math.Min(2, 1) selects index 1.
            Fill(list.Count == 0 ? null : list[Math.Min(i, list.Count - 1)]);
        }

        private void Fill(object selected)
        {
            // Items are rebuilt from the list each time, so the ListBox mirrors the ArrayList's
            // order and contents.
            listBox.Items.Clear();
            foreach (object o in list)
                listBox.Items.Add(o);
            // A null argument clears the selection, and the buttons are re-evaluated afterwards
            // even when the selection did not change.
            listBox.SelectedItem = selected;
            EnableButtons();
        }

        private void EnableButtons()
        {
            // Objects of any other type count as nothing highlighted and disable copy, edit and
            // delete.
            BasicListManagementObject o = Highlighted as BasicListManagementObject;
            copyButton.Enabled = o != null;
            editButton.Enabled = o != null && o.isEditable;
            deleteButton.Enabled = o != null && !o.isReadOnly;
        }
    }
}
