/*
 * A DataGridView text cell that renders a GraphicalIndicatorsItem value itself and falls back to
 * ordinary text-cell behaviour for any other value. When the value is such an item, Paint draws
 * the standard cell without a focus rectangle and then lets the item draw over it. The mouse
 * handlers show a hand cursor over items flagged IsLink, and a click activates the link.
 * GetCellSize asks the item for its preferred width at the cell's current height.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObraRo;

namespace DashBoard
{
	public class DataGridViewIndicatorsCell : DataGridViewTextBoxCell
	{
		public DataGridViewIndicatorsCell() : base() { }

		protected override void Paint(Graphics graphics, 
			Rectangle clipBounds, Rectangle cellBounds, int rowIndex, 
			DataGridViewElementStates cellState, object value, object formattedValue, 
			string errorText, DataGridViewCellStyle cellStyle, 
			DataGridViewAdvancedBorderStyle advancedBorderStyle, 
			DataGridViewPaintParts paintParts)
		{
			// The test is on the exact runtime type, so a subclass of GraphicalIndicatorsItem
			// takes the fallback path and is painted as plain text.
			if (value != null && (value.GetType().Equals(typeof(GraphicalIndicatorsItem))))
			{
				// Background and borders are painted first, with the Focus part masked out, so the
				// indicators drawn next are not covered by a focus rectangle.
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, 
					cellState, value, formattedValue, errorText, cellStyle, 
					advancedBorderStyle, 
					paintParts & ~(DataGridViewPaintParts.Focus));

				GraphicalIndicatorsItem indicators = value as GraphicalIndicatorsItem;
				indicators.DrawIndicators(graphics, cellBounds, clipBounds);
				return;
			}
			//Fallback
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, 
				formattedValue, errorText, cellStyle, 
				advancedBorderStyle, paintParts);
		}

		protected override void OnMouseEnter(int rowIndex)
		{
			base.OnMouseEnter(rowIndex);
			try
			{
				
				if (Value != null && (Value.GetType().Equals(typeof(GraphicalIndicatorsItem))))
				{
					GraphicalIndicatorsItem indicators=Value as GraphicalIndicatorsItem;
					if (indicators.IsLink && DataGridView != null)
					{
						DataGridView.Cursor = Cursors.Hand;
					}
				}
			}
			catch (Exception ex)
			{
				Logging.Log(ex);
			}
		}

		/// <summary>
		/// The cursor is reset to Default on every leave, whether or not OnMouseEnter had switched
		/// it to the hand.
		/// </summary>
		protected override void OnMouseLeave(int rowIndex)
		{
			base.OnMouseLeave(rowIndex);
			try
			{
				if (DataGridView != null)
				{
					DataGridView.Cursor = Cursors.Default;
				}
			}
			catch (Exception ex)
			{
				Logging.Log(ex);
			}

		}

		protected override void OnClick(DataGridViewCellEventArgs e)
		{
			base.OnClick(e);

			if(Value != null && (Value.GetType().Equals(typeof(GraphicalIndicatorsItem))))
			{
				GraphicalIndicatorsItem indicators = Value as GraphicalIndicatorsItem;
				if (indicators.IsLink)
				{
					indicators.ActivateLink();
				}
			}
		}

		/// <summary>
		/// A null item gives an empty SizeF (0 by 0); otherwise the height is kept and only the
		/// width comes from the item.
		/// </summary>
		public SizeF GetCellSize(GraphicalIndicatorsItem indicators)
		{
			if (indicators == null) return new SizeF();
			
			int width = indicators.GetPreferredWidth(Size.Height);
			return new SizeF(width, Size.Height);
		}
	}
}
