/*
 * Loads the Gantt source's bar styles as copies into a grid. Each row holds one style object in
 * its Tag, and every edit is written back into that object. The current row decides which style
 * the bar and text combo boxes show and change. The loading flag keeps the write-back handlers
 * quiet while controls are filled by code. OK collects the Tag objects in grid order into
 * BarStyles, Set as Default hands the same list to the source, and Reset to Default refills the
 * grid from the source's defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard.CustomGantt
{
    /// <summary>
    /// Edits the Gantt bar styles: one grid row per style (name, appearance, the tasks it is
    /// shown for, bar row and the fields its bar runs between), and below it the shapes, pattern
    /// and colours of the selected style's start, middle and end, and the fields written around
    /// its bar. The dialog works on copies; BarStyles holds the result after OK.
    /// </summary>
    public class GanttBarStylesDialog : Form
    {
        private IGantt source;
        /// <summary>
        /// The visible fields, or an empty list when the source returns null. Their order fixes the
        /// item indices in the From/To columns and the text combo boxes. The text handlers treat
        /// entry 0 as "None".
        /// </summary>
        private List<VisibleGanttAttribute> fields;
        private List<GanttBarStyleItem> barStyles = new List<GanttBarStyleItem>();
        /// <summary>
        /// True while the grid or combo boxes are filled by code. The change handlers return early
        /// while it is set.
        /// </summary>
        private bool loading;

        private DataGridView stylesGrid;
        private Button insertButton;
        private Button deleteButton;
        private GanttEndStyleComboBox startShapeComboBox;
        private ComboBox startTypeComboBox;
        private ColorComboBox startColorComboBox;
        private GanttMiddleStyleComboBox middleShapeComboBox;
        private HatchStyleComboBox middlePatternComboBox;
        private ColorComboBox middleColorComboBox;
        private GanttEndStyleComboBox endShapeComboBox;
        private ComboBox endTypeComboBox;
        private ColorComboBox endColorComboBox;
        /// <summary>
        /// In TextNames order: Left, Right, Top, Bottom, Inside. ShowStyle and
        /// textComboBox_SelectedIndexChanged index their five-element arrays in the same order.
        /// </summary>
        private ComboBox[] textComboBoxes;
        private Button okButton;
        private Button cancelButton;
        private Button setToDefaultButton;
        private Button resetToDefaultButton;

        /// <summary>
        /// These constants must follow the column order of the AddRange in InitializeComponent and
        /// the cell order of Rows.Insert in AddRow.
        /// </summary>
        private const int NameColumn = 0, AppearanceColumn = 1, ConditionsColumn = 2, RowColumn = 3, FromColumn = 4, ToColumn = 5;
        private static readonly string[] TextNames = { "Left:", "Right:", "Top:", "Bottom:", "Inside:" };

        public GanttBarStylesDialog(IGantt source)
        {
            this.source = source;
            // Read before InitializeComponent, because building the From/To columns and the text
            // combo boxes fills them from this list.
            this.fields = source.GetListOfVisibleFields() ?? new List<VisibleGanttAttribute>();
            InitializeComponent();
            GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            LoadStyles(source.GetBarStyles());
        }

        /// <summary>
        /// The edited styles, in grid order.
        /// </summary>
        public List<GanttBarStyleItem> BarStyles
        {
            // Stays the empty list from the field initialiser until OK is clicked.
            get { return barStyles; }
        }

        #region Layout
        /// <summary>
        /// From/To cells hold field display strings, while the text combo boxes hold the field
        /// objects themselves. The Row column offers "1" to "4" as strings, matching
        /// style.Row.ToString(). Every ComboBox in the bars group shares one handler that rewrites
        /// the whole start, middle and end of the style.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Text = "Bar Styles";
            this.ClientSize = new Size(760, 520);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;

            stylesGrid = new DataGridView();
            stylesGrid.SetBounds(10, 10, 650, 290);
            stylesGrid.AllowUserToAddRows = false;
            stylesGrid.AllowUserToDeleteRows = false;
            stylesGrid.RowHeadersVisible = false;
            stylesGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            stylesGrid.MultiSelect = false;
            stylesGrid.EditMode = DataGridViewEditMode.EditOnEnter;

            DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
            nameColumn.HeaderText = "Name";
            nameColumn.Width = 130;
            DataGridViewColumn appearanceColumn = new DataGridViewColumn(new DataGridViewGanttAppearanceCell());
            appearanceColumn.HeaderText = "Appearance";
            appearanceColumn.ReadOnly = true;
            appearanceColumn.Width = 110;
            DataGridViewColumn conditionsColumn = new DataGridViewColumn(new DataGridViewGanttConditionsCell());
            conditionsColumn.HeaderText = "Show For ... Tasks";
            conditionsColumn.Width = 170;
            DataGridViewComboBoxColumn rowColumn = new DataGridViewComboBoxColumn();
            rowColumn.HeaderText = "Row";
            rowColumn.Items.AddRange(new object[] { "1", "2", "3", "4" });
            rowColumn.Width = 45;
            DataGridViewComboBoxColumn fromColumn = new DataGridViewComboBoxColumn();
            fromColumn.HeaderText = "From";
            fromColumn.Width = 95;
            DataGridViewComboBoxColumn toColumn = new DataGridViewComboBoxColumn();
            toColumn.HeaderText = "To";
            toColumn.Width = 95;
            foreach (VisibleGanttAttribute field in fields)
            {
                fromColumn.Items.Add(field.ToString());
                toColumn.Items.Add(field.ToString());
            }
            stylesGrid.Columns.AddRange(new DataGridViewColumn[] { nameColumn, appearanceColumn, conditionsColumn, rowColumn, fromColumn, toColumn });
            stylesGrid.CurrentCellChanged += new EventHandler(stylesGrid_CurrentCellChanged);
            stylesGrid.CellValueChanged += new DataGridViewCellEventHandler(stylesGrid_CellValueChanged);
            stylesGrid.CurrentCellDirtyStateChanged += new EventHandler(stylesGrid_CurrentCellDirtyStateChanged);
            stylesGrid.DataError += new DataGridViewDataErrorEventHandler(stylesGrid_DataError);

            insertButton = AddButton("Insert Row", 670, 10, insertButton_Click);
            deleteButton = AddButton("Delete Row", 670, 40, deleteButton_Click);

            GroupBox barsGroupBox = new GroupBox();
            barsGroupBox.Text = "Bars";
            barsGroupBox.SetBounds(10, 310, 450, 160);
            AddLabel(barsGroupBox, "Start", 70, 18);
            AddLabel(barsGroupBox, "Middle", 215, 18);
            AddLabel(barsGroupBox, "End", 330, 18);
            AddLabel(barsGroupBox, "Shape:", 8, 42);
            AddLabel(barsGroupBox, "Type / Pattern:", 8, 72);
            AddLabel(barsGroupBox, "Color:", 8, 102);

            startShapeComboBox = new GanttEndStyleComboBox();
            startShapeComboBox.SetBounds(100, 40, 100, 21);
            startShapeComboBox.InitializeDropDown(true);
            startTypeComboBox = NewTypeComboBox(100);
            startColorComboBox = NewColorComboBox(100);
            middleShapeComboBox = new GanttMiddleStyleComboBox();
            middleShapeComboBox.SetBounds(210, 40, 100, 21);
            middleShapeComboBox.InitializeDropDown(true);
            middlePatternComboBox = new HatchStyleComboBox();
            middlePatternComboBox.SetBounds(210, 70, 100, 21);
            middlePatternComboBox.Brushes.AddRange(BrushStyleItem.ProjectBrushes);
            middlePatternComboBox.InitializeDropDown(false);
            middleColorComboBox = NewColorComboBox(210);
            endShapeComboBox = new GanttEndStyleComboBox();
            endShapeComboBox.SetBounds(320, 40, 100, 21);
            endShapeComboBox.InitializeDropDown(true);
            endTypeComboBox = NewTypeComboBox(320);
            endColorComboBox = NewColorComboBox(320);
            barsGroupBox.Controls.AddRange(new Control[] { startShapeComboBox, startTypeComboBox, startColorComboBox,
                middleShapeComboBox, middlePatternComboBox, middleColorComboBox, endShapeComboBox, endTypeComboBox, endColorComboBox });
            foreach (Control c in barsGroupBox.Controls)
                if (c is ComboBox)
                    ((ComboBox)c).SelectedIndexChanged += new EventHandler(barComboBox_SelectedIndexChanged);

            GroupBox textGroupBox = new GroupBox();
            textGroupBox.Text = "Text";
            textGroupBox.SetBounds(470, 310, 280, 160);
            textComboBoxes = new ComboBox[TextNames.Length];
            for (int i = 0; i < TextNames.Length; i++)
            {
                AddLabel(textGroupBox, TextNames[i], 8, 22 + i * 27);
                ComboBox comboBox = new ComboBox();
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.SetBounds(70, 18 + i * 27, 195, 21);
                foreach (VisibleGanttAttribute field in fields)
                    comboBox.Items.Add(field);
                comboBox.SelectedIndexChanged += new EventHandler(textComboBox_SelectedIndexChanged);
                textComboBoxes[i] = comboBox;
                textGroupBox.Controls.Add(comboBox);
            }

            resetToDefaultButton = AddButton("Reset to Default", 10, 482, resetToDefaultButton_Click);
            resetToDefaultButton.Width = 110;
            setToDefaultButton = AddButton("Set as Default", 130, 482, setToDefaultButton_Click);
            setToDefaultButton.Width = 110;
            okButton = AddButton("OK", 590, 482, okButton_Click);
            okButton.DialogResult = DialogResult.OK;
            cancelButton = AddButton("Cancel", 670, 482, null);
            cancelButton.DialogResult = DialogResult.Cancel;
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;

            this.Controls.Add(stylesGrid);
            this.Controls.Add(barsGroupBox);
            this.Controls.Add(textGroupBox);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds the button straight to the form with a width of 75, which callers widen afterwards.
        /// A null handler is allowed, as for Cancel.
        /// </summary>
        private Button AddButton(string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(x, y, 75, 23);
            if (click != null)
                button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        private static void AddLabel(Control parent, string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(x, y);
            parent.Controls.Add(label);
        }

        /// <summary>
        /// The handlers cast the selected index straight to GanttEndType. Item i must therefore be
        /// the enum value i, in order from zero.
        /// </summary>
        private static ComboBox NewTypeComboBox(int x)
        {
            ComboBox comboBox = new ComboBox();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.SetBounds(x, 70, 100, 21);
            comboBox.Items.AddRange(EnumWrapper<GanttEndStyleItem.GanttEndType>.GetEnums().ToArray());
            return comboBox;
        }

        private static ColorComboBox NewColorComboBox(int x)
        {
            ColorComboBox comboBox = new ColorComboBox();
            comboBox.SetBounds(x, 100, 100, 21);
            comboBox.InitializeDropDown(false, true);
            return comboBox;
        }
        #endregion

        #region Rows
        /// <summary>
        /// Each style goes in through the copy constructor, so edits never touch the list it came
        /// from. With loading set, the inserts do not trigger write-back. A null list leaves an
        /// empty grid and disabled bar and text controls.
        /// </summary>
        private void LoadStyles(List<GanttBarStyleItem> styles)
        {
            loading = true;
            stylesGrid.Rows.Clear();
            if (styles != null)
                foreach (GanttBarStyleItem style in styles)
                    AddRow(stylesGrid.Rows.Count, new GanttBarStyleItem(style));
            loading = false;
            ShowStyle(SelectedStyle);
        }

        private void AddRow(int index, GanttBarStyleItem style)
        {
            // The Appearance cell receives the style object itself. The Tag stores the same
            // object, so the cell and the handlers share it.
            stylesGrid.Rows.Insert(index, style.Name, style, style.GetConditionsAsString(), style.Row.ToString(), FieldText(style.FromField), FieldText(style.ToField));
            stylesGrid.Rows[index].Tag = style;
        }

        /// <summary>
        /// Returns null when the field is null or not among the visible fields, which leaves the
        /// combo cell empty.
        /// </summary>
        private string FieldText(VisibleGanttAttribute field)
        {
            int i = field == null ? -1 : fields.IndexOf(field);
            return i >= 0 ? fields[i].ToString() : null;
        }

        /// <summary>
        /// Matches the first field whose display text equals the cell text. A non-string or null
        /// value matches nothing and gives null.
        /// </summary>
        private VisibleGanttAttribute FieldFromText(object text)
        {
            return fields.Find(f => f.ToString() == (text as string));
        }

        private GanttBarStyleItem SelectedStyle
        {
            get
            {
                // Null when the grid has no current row, for example when it is empty.
                return stylesGrid.CurrentRow != null ? (GanttBarStyleItem)stylesGrid.CurrentRow.Tag : null;
            }
        }

        /// <summary>
        /// Writes a grid cell's value into the row's style.
        /// </summary>
        private void stylesGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 belongs to the header row.
            if (loading || e.RowIndex < 0)
                return;
            DataGridViewRow row = stylesGrid.Rows[e.RowIndex];
            GanttBarStyleItem style = (GanttBarStyleItem)row.Tag;
            object value = row.Cells[e.ColumnIndex].Value;
            switch (e.ColumnIndex)
            {
                case NameColumn:
                    style.Name = value == null ? string.Empty : value.ToString();
                    break;
                case ConditionsColumn:
                    // The cell text is split on commas and empty pieces are dropped, so empty text
                    // gives an empty condition list.
                    List<EnumWrapper<GanttBarStyleItem.GanttConditions>> conditions = EnumWrapper<GanttBarStyleItem.GanttConditions>.ParseFromStrings(
                        (value == null ? string.Empty : value.ToString()).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                    style.Conditions = conditions.ConvertAll(c => c.obj);
                    break;
                case RowColumn:
                    // The combo only offers "1" to "4", so "3" becomes Row 3.
                    style.Row = int.Parse((string)value);
                    break;
                case FromColumn:
                    style.FromField = FieldFromText(value);
                    break;
                case ToColumn:
                    style.ToField = FieldFromText(value);
                    break;
            }
            // Repaints the row so the Appearance cell draws the changed style.
            stylesGrid.InvalidateRow(e.RowIndex);
        }

        private void stylesGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Combo box choices are committed at once, so the style follows the choice.
            if (stylesGrid.IsCurrentCellDirty && stylesGrid.CurrentCell is DataGridViewComboBoxCell)
                stylesGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void stylesGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Stops the grid from throwing when a cell holds a value it cannot show or convert.
            e.ThrowException = false;
        }

        private void stylesGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            ShowStyle(SelectedStyle);
        }

        private void insertButton_Click(object sender, EventArgs e)
        {
            // Inserts above the current row, or at the end when there is none. The new style
            // starts from the default constructor.
            int index = stylesGrid.CurrentRow != null ? stylesGrid.CurrentRow.Index : stylesGrid.Rows.Count;
            AddRow(index, new GanttBarStyleItem());
            // Moving the current cell raises CurrentCellChanged, which shows the new style's
            // settings below.
            stylesGrid.CurrentCell = stylesGrid.Rows[index].Cells[NameColumn];
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (stylesGrid.CurrentRow != null)
                stylesGrid.Rows.Remove(stylesGrid.CurrentRow);
        }
        #endregion

        #region Bar and text settings of the selected style
        /// <summary>
        /// Sets loading while it fills the controls. Otherwise each SelectedIndex assignment would
        /// fire a handler that rewrites the style from half-filled controls. With no style, the
        /// controls are only disabled.
        /// </summary>
        private void ShowStyle(GanttBarStyleItem style)
        {
            loading = true;
            bool enabled = style != null;
            foreach (Control c in new Control[] { startShapeComboBox, startTypeComboBox, startColorComboBox, middleShapeComboBox, middlePatternComboBox,
                middleColorComboBox, endShapeComboBox, endTypeComboBox, endColorComboBox })
                c.Enabled = enabled;
            foreach (ComboBox c in textComboBoxes)
                c.Enabled = enabled;
            if (style != null)
            {
                // Shape and type enum values are used directly as item indices, mirroring the
                // casts in barComboBox_SelectedIndexChanged.
                startShapeComboBox.SelectedIndex = (int)style.StartStyle.Shape;
                startTypeComboBox.SelectedIndex = (int)style.StartStyle.Type;
                SelectColor(startColorComboBox, style.StartStyle.Color);
                middleShapeComboBox.SelectedIndex = (int)style.MiddleStyle.Shape;
                BrushStyleItem pattern = new BrushStyleItem(style.MiddleStyle.Style);
                // The copy used for the lookup has its colour forced to black before IndexOf. When
                // no entry matches, IndexOf gives -1 and the box shows no selection.
                pattern.Color = Color.Black;
                middlePatternComboBox.SelectedIndex = middlePatternComboBox.Brushes.IndexOf(pattern);
                SelectColor(middleColorComboBox, style.MiddleStyle.Color);
                endShapeComboBox.SelectedIndex = (int)style.EndStyle.Shape;
                endTypeComboBox.SelectedIndex = (int)style.EndStyle.Type;
                SelectColor(endColorComboBox, style.EndStyle.Color);
                VisibleGanttAttribute[] texts = { style.LeftText, style.RightText, style.TopText, style.BottomText, style.InsideText };
                for (int i = 0; i < texts.Length; i++)
                    textComboBoxes[i].SelectedIndex = texts[i] == null ? (fields.Count > 0 ? 0 : -1) : fields.IndexOf(texts[i]);
            }
            loading = false;
        }

        private static void SelectColor(ColorComboBox comboBox, Color color)
        {
            // Compares ARGB values, so a named colour and an unnamed colour with the same value
            // match. No match gives -1.
            comboBox.SelectedIndex = comboBox.Colors.FindIndex(c => c.ToArgb() == color.ToArgb());
        }

        private static Color GetColor(ColorComboBox comboBox, Color current)
        {
            // With no selection the style keeps its current colour rather than taking a default.
            return comboBox.SelectedIndex >= 0 ? comboBox.Colors[comboBox.SelectedIndex] : current;
        }

        private void barComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            GanttBarStyleItem style = SelectedStyle;
            if (loading || style == null)
                return;
            // Any single change rewrites all nine settings from the controls. A box with no
            // selection (index -1) leaves its value unchanged.
            if (startShapeComboBox.SelectedIndex >= 0)
                style.StartStyle.Shape = (GanttEndStyleItem.GanttEndShape)startShapeComboBox.SelectedIndex;
            if (startTypeComboBox.SelectedIndex >= 0)
                style.StartStyle.Type = (GanttEndStyleItem.GanttEndType)startTypeComboBox.SelectedIndex;
            style.StartStyle.Color = GetColor(startColorComboBox, style.StartStyle.Color);
            if (middleShapeComboBox.SelectedIndex >= 0)
                style.MiddleStyle.Shape = (GanttMiddleStyleItem.GanttMiddleShape)middleShapeComboBox.SelectedIndex;
            if (middlePatternComboBox.SelectedItem != null)
                style.MiddleStyle.Style = new BrushStyleItem((BrushStyleItem)middlePatternComboBox.SelectedItem);
            style.MiddleStyle.Color = GetColor(middleColorComboBox, style.MiddleStyle.Color);
            if (endShapeComboBox.SelectedIndex >= 0)
                style.EndStyle.Shape = (GanttEndStyleItem.GanttEndShape)endShapeComboBox.SelectedIndex;
            if (endTypeComboBox.SelectedIndex >= 0)
                style.EndStyle.Type = (GanttEndStyleItem.GanttEndType)endTypeComboBox.SelectedIndex;
            style.EndStyle.Color = GetColor(endColorComboBox, style.EndStyle.Color);
            stylesGrid.InvalidateRow(stylesGrid.CurrentRow.Index);
        }

        /// <summary>
        /// The first field entry is "None", which leaves that side of the bar without text.
        /// </summary>
        private void textComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            GanttBarStyleItem style = SelectedStyle;
            if (loading || style == null)
                return;
            VisibleGanttAttribute[] texts = new VisibleGanttAttribute[textComboBoxes.Length];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = textComboBoxes[i].SelectedIndex > 0 ? fields[textComboBoxes[i].SelectedIndex] : null;
            style.LeftText = texts[0];
            style.RightText = texts[1];
            style.TopText = texts[2];
            style.BottomText = texts[3];
            style.InsideText = texts[4];
        }
        #endregion

        private List<GanttBarStyleItem> GetStyles()
        {
            // EndEdit first commits a cell still being edited, such as a half-typed name, into its
            // style.
            stylesGrid.EndEdit();
            List<GanttBarStyleItem> styles = new List<GanttBarStyleItem>();
            // Returns the grid's own Tag objects in row order, not copies.
            foreach (DataGridViewRow row in stylesGrid.Rows)
                styles.Add((GanttBarStyleItem)row.Tag);
            return styles;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // BarStyles now holds the same objects the grid edits.
            barStyles = GetStyles();
        }

        private void setToDefaultButton_Click(object sender, EventArgs e)
        {
            // Passes the objects the grid is still editing. The dialog stays open afterwards.
            source.SetDefaultBarStyles(GetStyles());
        }

        private void resetToDefaultButton_Click(object sender, EventArgs e)
        {
            // Replaces every row, including unsaved edits, with copies of the source's defaults.
            // BarStyles changes only on OK.
            LoadStyles(source.GetDefaultBarStyles());
        }
    }
}
