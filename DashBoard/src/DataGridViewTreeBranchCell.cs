using System;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
	/// <summary>
	/// A treeview inside a datagridview cell.
	/// </summary>
	/// <remarks>reference
	/// http://msdn2.microsoft.com/en-us/library/system.windows.forms.datagridviewcell_members.aspx
	/// http://en.csharp-online.net/Hosting_%E2%80%93_Controls_in_Grid:Hosting_a_DateTime_Picker_Control_in_Grid
	/// http://forums.asp.net/t/1400086.aspx
	/// http://msdn.microsoft.com/en-us/library/aa730881(VS.80).aspx
	/// </remarks>
	public class DataGridViewTreeBranchCell : DataGridViewTextBoxCell
	{
		//x position of the image
		//two versions, one for Graphics and one for DataGridViewTreeBranchCell. Since DataGridViewTreeBranchCell has styles whereas Graphics does not.
		//these are used for determining where to place the expand symbol.
		//they are also used to determine of if the treebranchimage horizontal boundary
		//is clicked. If it is, then the expand/unexpand event is issued.
		System.Drawing.Point ImagePosition;

		#region Event Handling
		public DataGridViewTreeBranchCell()
		{
		}

		/// <summary>
		/// When a mouse is clicked...
		/// </summary>
		/// <param name="e">recent mouse click event data</param>
		protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
		{
			//we will paint where the hotspot is
			if (this.GetTreeImageRectangle().Contains(e.Location) && this.Value != null)
			{
				ObraRo.Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.Questionaire_Import_Did_Not_Work);
				((TreeBranch)this.Value).ToggleExpansion();
			}
			else
			{
				//redraw the cell, with expanded or not. 
				base.OnMouseClick(e);
			}
		}
		#endregion Event Handling

		//the position of the image of the TB cell where the mouse can click to expand or not to expand
		//the hotspot
		Rectangle GetTreeImageRectangle()
		{
			// The hotspot uses ImagePosition as left after painting, which is relative to the
			// cell's top-left and so matches e.Location. Before the first paint it is (0,0).
			return new Rectangle(ImagePosition, TreeBranch.ImageSize);
		}
		
		/// <summary>
		/// Expose as a public method.
		/// used to paint a datagridview cell with a treedata item (implemented for datatable cells only).
		/// checks for error conditions in the table/cell, and selection/highlighting of a row.
		/// </summary>
		public void PaintCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
			object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
			DataGridViewPaintParts paintParts)
		{
			// This lets code outside the grid's own paint cycle render the cell, since Paint is
			// protected.
			this.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
		}

		/// <summary>
		/// typical version of the paint base cell method, except checks for graphics image to render
		/// if value is a tree branch
		/// </summary>
		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
			object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
			DataGridViewPaintParts paintParts)
		{
			// The type test is exact, so a subclass of TreeBranch, or any cell in edit mode, falls
			// through to plain base rendering.
			if (!IsInEditMode && value != null
					&& value.GetType().Equals(typeof(TreeBranch)))
			{
				TreeBranch TB = (value as TreeBranch);
				bool isPaintContent = false;

				// The flag is read before it is stripped from paintParts for the first base.Paint
				// call.
				if ((paintParts & DataGridViewPaintParts.ContentForeground) != 0)
				{
					isPaintContent = true;
				}

				//paint everything else, including the boredr, error, background, foreground
				//but not the content
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value,
						formattedValue, errorText, cellStyle, advancedBorderStyle,
						paintParts & ~(DataGridViewPaintParts.ContentForeground));

				//paint the cell content, which also includes the text. Wrapped in a test because
				//we don't want to spend the extra time painting if we don't have to.
				if (isPaintContent)
				{
					Rectangle textBounds = cellBounds;
					if (!TB.DisableTree)
					{
						// The image is drawn here in grid coordinates. The call below then
						// rewrites ImagePosition to be cell-relative for hit testing in
						// OnMouseClick.
						ImagePosition = (Point)GetTreeBranchImagePosition(TB, cellBounds);
						//draw the image
						
						if (TB.ShowGraphics && ImagePosition.X + TB.StateImage.Width < cellBounds.Right)
							graphics.DrawImage(TB.StateImage, ImagePosition);
						
						
						//get the position of the text offset from the image
						Point textPosition = GetTreeBranchTextPosition(TB, cellBounds, ref ImagePosition);

						//reduce the text bounds according to the indent + image...
						textBounds.Location = textPosition;
						// The width shrinks by the same amount the text start moved right, so the
						// text still ends at the cell's right edge. For example, a cell at X 100
						// with text at X 146 loses 46 pixels of width.
						textBounds.Width -= (textBounds.Location.X - cellBounds.Location.X);
					}

					//now paint the text in the bounds and give the remainder of the cell to the formatting method
					//the text
					string txt = TB.Text;
					if (TB.ShowParentText)
					{
						// Parent and child texts are joined with a dot, so "A" under "P" shows as
						// "P.A".
						txt = TB.ParentText + "." + TB.Text;
					}
					// The formatted text is painted with only ContentForeground into the narrowed
					// bounds. Background and borders were already painted over the full cell, so
					// only the text moves right.
					base.Paint(graphics, clipBounds, textBounds, rowIndex, cellState,
						value, txt, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);
				}
			}
			else
			{
				//otherwise do the base cell rendering as usual
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value,
						formattedValue, errorText, cellStyle, advancedBorderStyle,
						paintParts);
			}
		}

		/// <summary>
		/// where should the image for this TreeBranch be drawn as a point[x,y]
		/// where 0,0 is the upper left hand corner relative to graphics.
		/// (technically should happen in the content rect [refer to cell borders, position] but
		/// for this simple case we're going to do that)
		/// </summary>
		/// <param name="TB">the item to get the paint position for</param>
		/// <param name="contentBounds">the size of the region into which the item will be drawn</param>
		public PointF GetTreeBranchImagePosition(TreeBranch TB, RectangleF contentBounds)
		{
			// With no branch, the origin is returned and no indent is applied.
			if (TB == null)
				return new Point(0, 0);

			PointF pt = contentBounds.Location;
			//we need to know how far indented the item is.
			pt.X += TreeBranchImageOffset(TB);
			// This centres the image vertically. A cell 22 high with a 16 high image moves it down
			// 3.
			pt.Y += (float)((double)contentBounds.Height / 2d - (double)TB.StateImage.Height / 2d);

			return pt;
		}

		/// <summary>
		/// where should the image for this TreeBranch be drawn as a point[x,y]
		/// where 0,0 is the upper left hand corner relative to graphics.
		/// (technically should happen in the content rect [refer to cell borders, position] but
		/// for this simple case we're going to do that)
		/// </summary>
		/// <param name="TB">the item to get the paint position for</param>
		/// <param name="contentBounds">the size of the region into which the item will be drawn</param>
		public Point GetTreeBranchImagePosition(TreeBranch TB, Rectangle contentBounds)
		{
			if (TB == null)
				return new Point(0, 0);

			Point pt = contentBounds.Location;
			//we need to know how far indented the item is.
			pt.X += TreeBranchImageOffset(TB);
			// The integer cast truncates the offset. Height 21 with a 16 high image gives 2.5,
			// which becomes 2.
			pt.Y += (int)((double)contentBounds.Height / 2d - (double)TB.StateImage.Height / 2d);

			return pt;
		}

		/// <summary>
		/// the amount in pixels position of the image is moved from the beginning of the cell to show indentation
		/// (x) alone.
		/// </summary>
		public int TreeBranchImageOffset(TreeBranch TB)
		{
			//nothing to do
			if (TB == null)
				return 0;

			//otherwise, give the indenttation and padding
			return TB.XIndent + this.Style.Padding.Left + 3;
		}

		/// <summary>
		/// given a Tree Branch and a region, determine where the text goes, relative to the image which should
		/// already have been drawn.
		/// </summary>
		/// <remarks>
		/// Implementation Note for subclasses
		/// be sure to update ImagePosition for hotspot checking
		/// eg
		///  ImagePosition.X = ImagePosition.X - contentBounds.Location.X;
		///	 ImagePosition.Y = ImagePosition.Y - contentBounds.Location.Y;
		///	 return xResult;
		/// </remarks>
		/// <param name="TB">the item that has the tree picture</param>
		/// <param name="contentBounds">the region into which</param>
		public PointF GetTreeBranchTextPosition(TreeBranch TB, RectangleF contentBounds, ref PointF ImagePosition)
		{

			if (TB == null)
				return new Point(0, 0);

			//use a copy so we don't alter the image position by what we think is the cell location
			PointF xResult = ImagePosition;

			// The caller's ImagePosition becomes relative to contentBounds, while xResult keeps
			// the absolute position for placing the text.
			ImagePosition.X = ImagePosition.X - contentBounds.Location.X;
			ImagePosition.Y = ImagePosition.Y - contentBounds.Location.Y;

			//the text we get from the offset
			xResult.X += TreeBranchTextOffsetFromImage(TB);
			//the y position is just where the content rect says
			xResult.Y = contentBounds.Location.Y;

			return xResult;

		}

		/// <summary>
		/// given a Tree Branch and a region, determine where the text goes, relative to the image which should
		/// already have been drawn.
		/// </summary>
		/// <remarks>
		/// Implementation Note for subclasses
		/// be sure to update ImagePosition for hotspot checking
		/// eg
		///  ImagePosition.X = ImagePosition.X - contentBounds.Location.X;
		///	 ImagePosition.Y = ImagePosition.Y - contentBounds.Location.Y;
		///	 return xResult;
		/// </remarks>
		/// <param name="TB">the item that has the tree picture</param>
		/// <param name="contentBounds">the region into which</param>
		public Point GetTreeBranchTextPosition(TreeBranch TB, Rectangle contentBounds, ref Point ImagePosition)
		{

			if (TB == null)
				return new Point(0, 0);

			//use a copy so we don't alter the image position by what we think is the cell location
			Point xResult = ImagePosition;

			// The caller's ImagePosition becomes relative to contentBounds, which OnMouseClick
			// needs because mouse locations are cell-relative. xResult stays absolute for placing
			// the text.
			ImagePosition.X = ImagePosition.X - contentBounds.Location.X;
			ImagePosition.Y = ImagePosition.Y - contentBounds.Location.Y;

			//the text we get from the offset
			xResult.X += TreeBranchTextOffsetFromImage(TB);
			//the y position is just where the content rect says
			xResult.Y = contentBounds.Location.Y;

			return xResult;

		}

		/// <summary>
		/// returns the amount of space to indent the item from outer image plus imagespace
		/// </summary>
		public int TreeBranchTextOffset(TreeBranch TB)
		{
			//nothing to do
			if (TB == null)
				return 0;

			//otherwise let's get the magical image offset which is the shift right due to indentation
			//then add the space due to the image and shift right again
			return TreeBranchImageOffset(TB) + TreeBranchTextOffsetFromImage(TB);
		}

		/// <summary>
		/// returns the amount of space to indent the item from the image
		/// </summary>
		public int TreeBranchTextOffsetFromImage(TreeBranch TB)
		{
			//nothing to do
			if (TB == null)
				return 0;

			//otherwise we want to offset by the image, and 5 more pixels
			//so the image and text aren't cramped together.
			return TB.StateImage.Width + 5;
		}

		/// <summary>
		/// computes the cell size needed for this branch.
		/// this takes into account the cell padding, tree branch image width offset, the text
		/// size offset, to compute a minimum size.
		/// </summary>
		public SizeF GetCellSize(TreeBranch TB, Graphics g, System.Drawing.Font font)
		{
			//if no tb, no size
			if (TB == null)
				return new SizeF(0, 0);

			//first, let's get how much smaller the cell must be to accomodate the indent
			//and enough to accomodate the state image and a little text spacing
			//also adding 35 for the treeview collapse option

			//extra pixels in x needed
			int xExtra = TreeBranchTextOffset(TB) + 35;

			//compute the space needed for the text.
			SizeF result = g.MeasureString(TB.Text, font);

			//add the branch indent
			result.Width += xExtra;

			// With an image offset of 25 and a 16 wide state image, xExtra is 25 + 21 + 35 = 81,
			// added to the measured text width.
			return result;
		}
	}
}
