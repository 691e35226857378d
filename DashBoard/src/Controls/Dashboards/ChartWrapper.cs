using System;
using System.Drawing;
using System.Windows.Forms;

using DashBoard.Controls.Charts;

namespace DashBoard.Controls.Dashboards
{
	/// <summary>
	/// A chart shown on a dashboard. While the chart is maximized it remembers the column and
	/// position it came from, so it can be put back there. Dragging the chart's tool strip moves
	/// the chart between the columns of its container.
	/// </summary>
	public class ChartWrapper
	{
		private BaseChartControl chart;
		private ColumnFlowContrainer container;
		private FlowLayoutPanel restoreColumn;
		private int restoreIndex = -1;
		private Rectangle dragBox = Rectangle.Empty;

		public ChartWrapper(BaseChartControl chart)
		{
			this.chart = chart;
			foreach (Control c in chart.Controls)
			{
				if (c is ToolStrip)
				{
					c.MouseDown += new MouseEventHandler(toolStrip_MouseDown);
					c.MouseMove += new MouseEventHandler(toolStrip_MouseMove);
					c.MouseUp += new MouseEventHandler(toolStrip_MouseUp);
				}
			}
		}

		public BaseChartControl Chart
		{
			get { return chart; }
		}

		public bool IsMaximized
		{
			get { return container != null; }
		}

		/// <summary>
		/// Takes the chart out of the container that holds it and lets it fill the host.
		/// </summary>
		public void Maximize(Control host, params ColumnFlowContrainer[] containers)
		{
			foreach (ColumnFlowContrainer c in containers)
			{
				restoreColumn = c.RemoveItem(chart, ref restoreIndex);
				if (restoreColumn != null)
				{
					container = c;
					break;
				}
			}
			if (container == null) return;
			chart.Dock = DockStyle.Fill;
			host.Controls.Add(chart);
		}

		/// <summary>
		/// Puts the chart back where it stood before it was maximized.
		/// </summary>
		public void Restore(Control host)
		{
			host.Controls.Remove(chart);
			chart.Dock = DockStyle.None;
			container.AddItem(restoreColumn, chart, restoreIndex);
			container = null;
			restoreColumn = null;
		}

		private void toolStrip_MouseDown(object sender, MouseEventArgs e)
		{
			// A drag starts once the mouse leaves a small box around the press, so clicks on the
			// tool strip's buttons still work.
			if (e.Button == MouseButtons.Left && !IsMaximized && ((ToolStrip)sender).GetItemAt(e.Location) == null)
			{
				Size dragSize = SystemInformation.DragSize;
				dragBox = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
			}
		}

		private void toolStrip_MouseMove(object sender, MouseEventArgs e)
		{
			if (dragBox != Rectangle.Empty && !dragBox.Contains(e.Location))
			{
				dragBox = Rectangle.Empty;
				chart.DoDragDrop(new DragDropControlWrapper(chart), DragDropEffects.Move);
			}
		}

		private void toolStrip_MouseUp(object sender, MouseEventArgs e)
		{
			dragBox = Rectangle.Empty;
		}
	}
}
