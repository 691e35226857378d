/*
 * Lets the user edit the bar style of each task kind while a sample bar previews the result.
 * LoadAll fills the dialog's own style array, and the list box selection picks which entry the
 * controls show and edit. ShowStyle fills the controls with the loading flag set, so the change
 * handlers do not write half-loaded values back. setting_Changed and the field check handler write
 * straight into the selected entry. OK copies the array into the calendar, Set as Default copies
 * it into the shared defaults and saves them, and Reset to Default reloads from the defaults
 * without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Edits the calendar's bar style for each kind of task: bar, line or nothing, its pattern and
    /// colour, shadow, LiveProject status colours, and the fields written in it. The dialog works
    /// on copies, which OK writes into the calendar.
    /// </summary>
    public class CalendarBarStylesDialog : Form
    {
        private CalendarControl calendar;
        /// <summary>
        /// One entry per task kind, indexed like the task type list. Edits stay here until OK or
        /// Set as Default copies them out.
        /// </summary>
        private CalendarTaskStyle[] styles;
        /// <summary>
        /// The checked list is filled from this list in the same order, so item i of the box is
        /// fields[i]; both ShowStyle and the check handler depend on that.
        /// </summary>
        private List<VisibleGanttAttribute> fields;
        /// <summary>
        /// Set while ShowStyle fills the controls. While it is true, the change handlers leave the
        /// style alone.
        /// </summary>
        private bool loading;

        private ListBox taskTypeListBox;
        private ComboBox barTypeComboBox;
        private HatchStyleComboBox patternComboBox;
        private ColorComboBox colorComboBox;
        private CheckBox shadowCheckBox;
        private CheckBox liveProjectColorsCheckBox;
        private CheckedListBox fieldsCheckedListBox;
        private CalendarTaskControl sampleTaskControl;

        /// <summary>
        /// Same order as CalendarControl.TaskType, so the list box index is also the index into the
        /// style array.
        /// </summary>
        private static readonly string[] TaskTypeNames = { "Non-critical Tasks", "Critical Tasks", "Milestone Tasks", "Marked Tasks",
            "Summary Tasks", "Project Summary Tasks", "External Tasks" };

        public CalendarBarStylesDialog(CalendarControl calendar)
        {
            this.calendar = calendar;
            this.fields = DMPTask.GetGanttVisibleFields(null, null);
            // The None entry must be removed before InitializeComponent, which builds the
            // checkable list from fields.
            this.fields.RemoveAll(f => f.Property == "None");
            InitializeComponent();
            GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            // LoadAll comes after InitializeComponent because it selects the first kind in the
            // list box.
            LoadAll(calendar.CalendarTaskStyles);
        }

        private void InitializeComponent()
        {
            this.Text = "Calendar Bar Styles";
            this.ClientSize = new Size(520, 330);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;

            taskTypeListBox = new ListBox();
            taskTypeListBox.SetBounds(10, 10, 160, 270);
            taskTypeListBox.Items.AddRange(TaskTypeNames);
            taskTypeListBox.SelectedIndexChanged += new EventHandler(taskTypeListBox_SelectedIndexChanged);

            AddLabel("Bar type:", 185, 14);
            barTypeComboBox = new ComboBox();
            barTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            barTypeComboBox.Items.AddRange(EnumWrapper<CalendarTaskStyle.BarType>.GetEnums().ToArray());
            barTypeComboBox.SetBounds(270, 10, 120, 21);
            AddLabel("Pattern:", 185, 44);
            patternComboBox = new HatchStyleComboBox();
            patternComboBox.Brushes.AddRange(BrushStyleItem.ProjectBrushes);
            patternComboBox.InitializeDropDown(false);
            patternComboBox.SetBounds(270, 40, 120, 21);
            AddLabel("Color:", 185, 74);
            colorComboBox = new ColorComboBox();
            colorComboBox.InitializeDropDown(false, true);
            colorComboBox.SetBounds(270, 70, 120, 21);
            shadowCheckBox = new CheckBox();
            shadowCheckBox.Text = "Shadow";
            shadowCheckBox.SetBounds(400, 10, 110, 20);
            liveProjectColorsCheckBox = new CheckBox();
            liveProjectColorsCheckBox.Text = "Status colors";
            liveProjectColorsCheckBox.SetBounds(400, 40, 110, 20);
            AddLabel("Fields:", 185, 104);
            fieldsCheckedListBox = new CheckedListBox();
            fieldsCheckedListBox.CheckOnClick = true;
            fieldsCheckedListBox.SetBounds(270, 100, 240, 140);
            foreach (VisibleGanttAttribute field in fields)
                fieldsCheckedListBox.Items.Add(field);
            AddLabel("Sample:", 185, 254);
            sampleTaskControl = new CalendarTaskControl();
            sampleTaskControl.SetBounds(270, 250, 240, 16);

            barTypeComboBox.SelectedIndexChanged += new EventHandler(setting_Changed);
            patternComboBox.SelectedIndexChanged += new EventHandler(setting_Changed);
            colorComboBox.SelectedIndexChanged += new EventHandler(setting_Changed);
            shadowCheckBox.CheckedChanged += new EventHandler(setting_Changed);
            liveProjectColorsCheckBox.CheckedChanged += new EventHandler(setting_Changed);
            fieldsCheckedListBox.ItemCheck += new ItemCheckEventHandler(fieldsCheckedListBox_ItemCheck);

            Button resetButton = AddButton("Reset to Default", 10, 295, 110, new EventHandler(resetToDefaultButton_Click));
            Button defaultButton = AddButton("Set as Default", 126, 295, 110, new EventHandler(setToDefaultButton_Click));
            Button okButton = AddButton("OK", 354, 295, 75, new EventHandler(okButton_Click));
            okButton.DialogResult = DialogResult.OK;
            Button cancelButton = AddButton("Cancel", 435, 295, 75, null);
            cancelButton.DialogResult = DialogResult.Cancel;
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.Controls.AddRange(new Control[] { taskTypeListBox, barTypeComboBox, patternComboBox, colorComboBox, shadowCheckBox,
                liveProjectColorsCheckBox, fieldsCheckedListBox, sampleTaskControl });
        }

        private void AddLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(x, y);
            this.Controls.Add(label);
        }

        private Button AddButton(string text, int x, int y, int width, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(x, y, width, 23);
            if (click != null)
                button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        private void LoadAll(CalendarTaskStyle[] source)
        {
            styles = new CalendarTaskStyle[source.Length];
            for (int i = 0; i < source.Length; i++)
                styles[i] = new CalendarTaskStyle(source[i]);
            // Setting index 0 raises SelectedIndexChanged, which calls ShowStyle. When 0 is
            // already selected, as on Reset to Default, no event fires, so ShowStyle is called
            // directly to show the new entries.
            if (taskTypeListBox.SelectedIndex != 0)
                taskTypeListBox.SelectedIndex = 0;
            else
                ShowStyle();
        }

        private CalendarTaskStyle Current
        {
            // Null while no kind is selected; every handler then returns without changes.
            get { return taskTypeListBox.SelectedIndex >= 0 ? styles[taskTypeListBox.SelectedIndex] : null; }
        }

        private void taskTypeListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowStyle();
        }

        private void ShowStyle()
        {
            CalendarTaskStyle style = Current;
            if (style == null)
                return;
            loading = true;
            // The combo index and the BarType value are treated as the same number, both here and
            // in setting_Changed.
            barTypeComboBox.SelectedIndex = (int)style.Type;
            // The lookup uses a black copy of the style's brush, so the style's own colour does
            // not take part in the match against the pattern list. No match gives -1, which leaves
            // no pattern selected.
            BrushStyleItem pattern = new BrushStyleItem(style.BrushStyle);
            pattern.Color = Color.Black;
            patternComboBox.SelectedIndex = patternComboBox.Brushes.IndexOf(pattern);
            // Colours are compared by ARGB value, so a named colour matches an unnamed one with
            // the same value. A colour not in the list gives -1 and no selection.
            colorComboBox.SelectedIndex = colorComboBox.Colors.FindIndex(c => c.ToArgb() == style.BrushStyle.Color.ToArgb());
            shadowCheckBox.Checked = style.Shadow;
            liveProjectColorsCheckBox.Checked = style.UseLiveProjectColors;
            for (int i = 0; i < fields.Count; i++)
                fieldsCheckedListBox.SetItemChecked(i, style.Fields.Contains(fields[i]));
            loading = false;
            // The sample is given the same style object that the handlers edit, so Invalidate is
            // enough to show later changes.
            sampleTaskControl.Style = style;
            sampleTaskControl.Invalidate();
        }

        private void setting_Changed(object sender, EventArgs e)
        {
            CalendarTaskStyle style = Current;
            if (loading || style == null)
                return;
            if (barTypeComboBox.SelectedIndex >= 0)
                style.Type = (CalendarTaskStyle.BarType)barTypeComboBox.SelectedIndex;
            // The colour is read before the pattern is replaced. Otherwise the fallback would pick
            // up the colour of the new pattern entry instead of the style's old colour.
            Color color = colorComboBox.SelectedIndex >= 0 ? colorComboBox.Colors[colorComboBox.SelectedIndex] : style.BrushStyle.Color;
            if (patternComboBox.SelectedItem != null)
                style.BrushStyle = new BrushStyleItem((BrushStyleItem)patternComboBox.SelectedItem);
            style.BrushStyle.Color = color;
            style.Shadow = shadowCheckBox.Checked;
            style.UseLiveProjectColors = liveProjectColorsCheckBox.Checked;
            sampleTaskControl.Invalidate();
        }

        /// <summary>
        /// Fields keep the order of the list, whatever order they are checked in.
        /// </summary>
        private void fieldsCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            CalendarTaskStyle style = Current;
            if (loading || style == null)
                return;
            // ItemCheck fires before the box records the new state, so the changing item is read
            // from e.NewValue and the others from the box. Example: items 0 and 2 are checked and
            // item 1 is being checked; the rebuilt list is fields 0, 1, 2.
            style.Fields.Clear();
            for (int i = 0; i < fields.Count; i++)
            {
                bool isChecked = (i == e.Index) ? e.NewValue == CheckState.Checked : fieldsCheckedListBox.GetItemChecked(i);
                if (isChecked)
                    style.Fields.Add(fields[i]);
            }
        }

        private void SaveAll(CalendarTaskStyle[] target)
        {
            // Copies up to the shorter of the two arrays. Each target slot gets a new style
            // object, so later edits in the dialog do not reach the target.
            for (int i = 0; i < target.Length && i < styles.Length; i++)
                target[i] = new CalendarTaskStyle(styles[i]);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The button's DialogResult closes the dialog after this handler runs; CalendarControl
            // then lays itself out again.
            SaveAll(calendar.CalendarTaskStyles);
        }

        private void setToDefaultButton_Click(object sender, EventArgs e)
        {
            // The whole default set is saved, including the calendar and day styles that this
            // dialog does not edit.
            SaveAll(CalendarControl.DefaultCalendarTaskStyles);
            CalendarControl.SaveDefaultCalendarSettings();
        }

        private void resetToDefaultButton_Click(object sender, EventArgs e)
        {
            // Discards the edits for every kind, not just the selected one. Nothing reaches the
            // calendar until OK.
            LoadAll(CalendarControl.DefaultCalendarTaskStyles);
        }
    }
}
