using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DashBoard.Controls;

namespace DashBoard.CustomGantt
{
    /// <summary>
    /// A legend of Gantt bar styles: each style shown in the legend gets its name and a sample
    /// bar, three to a row. Styles whose name starts with '*' are left out.
    /// </summary>
    public class GanttLegendControl : UserControl
    {
        private const int ItemWidth = 180;
        private const int ItemHeight = 20;
        private const int NameWidth = 95;

        public GanttLegendControl()
        {
            this.BackColor = Color.White;
        }

        public void Initialize(List<GanttBarStyleItem> styles)
        {
            SuspendLayout();
            while (Controls.Count > 0)
                Controls[0].Dispose();
            int i = 0;
            if (styles != null)
            {
                foreach (GanttBarStyleItem style in styles)
                {
                    if (!style.ShowInLegend)
                        continue;
                    int x = 5 + (i % 3) * ItemWidth;
                    int y = 5 + (i / 3) * ItemHeight;
                    Label label = new Label();
                    label.Text = style.Name;
                    label.AutoEllipsis = true;
                    label.SetBounds(x, y, NameWidth, ItemHeight - 4);
                    FakeTaskControl sample = new FakeTaskControl();
                    sample.Style = style;
                    sample.SetBounds(x + NameWidth, y + 2, ItemWidth - NameWidth - 10, 12);
                    Controls.Add(label);
                    Controls.Add(sample);
                    i++;
                }
            }
            ResumeLayout();
        }
    }
}
