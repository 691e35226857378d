using System;
using System.Drawing;

namespace DashBoard
{
    /// <summary>
    /// A font and colours a Gantt view's table gives one cell: the row of task RowUniqueID in
    /// the column Column. Colours stay Empty unless the plan changes them.
    /// </summary>
    public class DMPFontStyle
    {
        public int RowUniqueID;
        public DMPColumnMapping Column;
        public Font Font;
        public Color TextColor = Color.Empty;
        public Color BackgroundColor = Color.Empty;
    }
}
