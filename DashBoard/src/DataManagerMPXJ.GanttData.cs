/*
 * Converts the Gantt chart views read through MPXJ into the dashboard's own view model.
 * GetGanttData walks the project's views; for each GanttChartView it builds a DMPGanttView, adds
 * it to a fresh DMPGanttData, and records a default task table in a fresh DMPTableData. Both new
 * objects replace the shared ganttData and tableData fields. Names, menu flags, bar styles, bar
 * style exceptions and table font styles are copied only under a premium license; timescale tiers,
 * link style, bar height and the display flags are copied for every Gantt view. The remaining
 * private methods are one-way converters from MPXJ enums, colors and task fields to the
 * dashboard's drawing types, each falling back to a blank or default value when the input is null
 * or unmatched.
 */
using System;
using System.Drawing;

namespace DashBoard
{
	internal partial class DataManagerMPXJ : DataManagerProject
	{
		private DMPGanttData GetGanttData()
		{
			// Cancellation is checked once, before any work; a cancel raised while the loop below
			// runs is not seen here. The exception goes back to whoever started loading.
			if (userCancelledLoading)
			{
				throw new Exception("User cancelled loading.");
			}
			// Both fields are replaced on every call, so data from an earlier load is discarded
			// even when the file has no views.
			this.ganttData = new DMPGanttData();
            this.tableData = new DMPTableData();
			// Premium licenses get the built-in default views first, so the file's own views are
			// appended after them.
			if (LicenseController.IsPremium())
			{
				ganttData.AddDefaultGanttViews(this);
			}

			// getViews returns a Java list, so it is walked with size() and get() rather than
			// foreach.
			java.util.List views = mpx.getViews();
			if (views == null)
			{
				// no views, nothing to do
				return ganttData;
			}

			// Only the first view that is shown in the menu sets the project-wide default task
			// table. The flag is cleared afterwards so later menu views cannot overwrite it; views
			// with ShowInMenu false never set it.
			bool setDefaultList = true;
			for (int i = 0; i < views.size(); i++)
			{
			// Views of any other type are skipped without adding anything.
			if (views.get(i) is global::net.sf.mpxj.mpp.GanttChartView)
			{
				DMPGanttView ganttView = new DMPGanttView();
				global::net.sf.mpxj.mpp.GanttChartView viewFromMPXJ = (global::net.sf.mpxj.mpp.GanttChartView) views.get(i);
				// Identity, menu flag, table names and all style lists are copied only for premium
				// licenses; otherwise these members keep whatever defaults DMPGanttView gives
				// them.
				if (LicenseController.IsPremium())
				{
					// getID returns a boxed Java number; NumberUtility.getInt turns it into a
					// plain int.
					ganttView.ID = global::net.sf.mpxj.utility.NumberUtility.getInt(viewFromMPXJ.getID());
					ganttView.Name = viewFromMPXJ.getName();
					ganttView.DMP = this;
					ganttView.ShowInMenu = viewFromMPXJ.getShowInMenu();
                    if (setDefaultList && ganttView.ShowInMenu)
                    {
                        this.tableData.DefaultTaskTable = viewFromMPXJ.getTableName();
                        setDefaultList = false;
                    }
                    // Each view also keeps its own table name, independent of the project-wide
                    // default set above.
                    ganttView.DefaultTaskTable = viewFromMPXJ.getTableName();
					// BarStyles
					global::net.sf.mpxj.mpp.GanttBarStyle[] mpxjBarStyles = viewFromMPXJ.getBarStyles();
					// When the file has no bar styles, BarStyles is left untouched rather than set
					// to an empty list.
					if (mpxjBarStyles != null && mpxjBarStyles.Length > 0)
					{
						System.Collections.Generic.List<GanttBarStyleItem> barStyles = new System.Collections.Generic.List<GanttBarStyleItem>();
						foreach (global::net.sf.mpxj.mpp.GanttBarStyle style in mpxjBarStyles)
						{
							GanttBarStyleItem styleItem = ConvertGanttBarStyle(style);
							// ConvertGanttBarStyle returns null for a style whose From or To field
							// is not an accepted task property. Those are dropped, so the
							// converted list can be shorter than the MPXJ array.
							if (styleItem != null)
							{
								barStyles.Add(styleItem);
							}
						}
						ganttView.BarStyles = barStyles;
					}
					// BarStyleExceptions
					global::net.sf.mpxj.mpp.GanttBarStyleException[] mpxjBarStyleExceptions = viewFromMPXJ.getBarStyleExceptions();
					if (mpxjBarStyleExceptions != null && mpxjBarStyleExceptions.Length > 0)
					{
						System.Collections.Generic.List<DashBoard.CustomGantt.GanttBarStyleExceptionItem> barStyleExceptions = new System.Collections.Generic.List<DashBoard.CustomGantt.GanttBarStyleExceptionItem>();
						foreach (global::net.sf.mpxj.mpp.GanttBarStyleException style in mpxjBarStyleExceptions)
						{
							// An exception names its base style by index. Indexes outside the
							// converted list are dropped instead of throwing: with 3 converted
							// styles, index 3 or -1 is skipped, and index 2 uses the third style
							// as its base.
							if (style.getBarStyleIndex() >= 0 && style.getBarStyleIndex() < ganttView.BarStyles.Count)
							{
								barStyleExceptions.Add(ConvertGanttBarStyleException(style, ganttView.BarStyles[style.getBarStyleIndex()]));
							}
						}
						ganttView.BarStyleExceptions = barStyleExceptions;
					}
					// Task font styles
					global::net.sf.mpxj.mpp.TableFontStyle[] mpxjTaskFontStyles = viewFromMPXJ.getTableFontStyles();
					if (mpxjTaskFontStyles != null && mpxjTaskFontStyles.Length > 0)
					{
						System.Collections.Generic.List<DMPFontStyle> taskFonts = new System.Collections.Generic.List<DMPFontStyle>();
						foreach (global::net.sf.mpxj.mpp.TableFontStyle tableFontStyle in mpxjTaskFontStyles)
						{
							// ConvertFontStyle never returns null, so each MPXJ entry yields
							// exactly one item, an empty one for a null entry.
							taskFonts.Add(ConvertFontStyle(tableFontStyle));
						}
						ganttView.TableFontStyles = taskFonts;
					}
				}
				// Timescale formatting
				global::net.sf.mpxj.mpp.TimescaleTier firstTimeScale = viewFromMPXJ.getTimescaleBottomTier();
				global::net.sf.mpxj.mpp.TimescaleTier secondTimeScale = viewFromMPXJ.getTimescaleMiddleTier();
				global::net.sf.mpxj.mpp.TimescaleTier thirdTimeScale = viewFromMPXJ.getTimescaleTopTier();
				// MPXJ's bottom, middle and top tiers fill the view's bottom, middle and top
				// slots. If the bottom tier is missing or set to NONE, or the view's middle header
				// is disabled, everything shifts down one: middle becomes bottom and top becomes
				// middle. thirdTimeScale is not cleared by the shift, so afterwards the top tier
				// fills both the middle and the top slot.
				if (firstTimeScale == null || firstTimeScale.getUnits() == global::net.sf.mpxj.mpp.TimescaleUnits.NONE || !ganttView.MiddleTimescaleHeaderEnabled)
				{
					firstTimeScale = secondTimeScale;
					secondTimeScale = thirdTimeScale;
				}
				// A tier that is null or NONE leaves that slot's units, alignment, count, format
				// and tick lines at their defaults.
				if (firstTimeScale != null && firstTimeScale.getUnits() != global::net.sf.mpxj.mpp.TimescaleUnits.NONE)
				{
					global::net.sf.mpxj.mpp.TimescaleUnits units = firstTimeScale.getUnits();
					if (units != null)
					{
						ganttView.BottomTimescaleUnits = ConvertTimescaleUnits(units);
					}
					ganttView.BottomAlignment = ConvertTimescaleAlignment(firstTimeScale.getAlignment());
					ganttView.BottomUnitCount = firstTimeScale.getCount();
					global::net.sf.mpxj.mpp.TimescaleFormat format = firstTimeScale.getFormat();
					// The format lookup reads the units assigned just above, so it has to run
					// after them; if the units were null, the slot's earlier value is used
					// instead.
					if (format != null)
					{
						ganttView.BottomFormat = GanttDateTimeFormatter.GetFormatInfo(format.getName(),
							ganttView.BottomTimescaleUnits);
					}
					ganttView.BottomTickLines = firstTimeScale.getTickLines();
				}
				if (secondTimeScale != null && secondTimeScale.getUnits() != global::net.sf.mpxj.mpp.TimescaleUnits.NONE)
				{
					global::net.sf.mpxj.mpp.TimescaleUnits units = secondTimeScale.getUnits();
					if (units != null)
					{
						ganttView.MiddleTimescaleUnits = ConvertTimescaleUnits(units);
					}
					ganttView.MiddleAlignment = ConvertTimescaleAlignment(secondTimeScale.getAlignment());
					ganttView.MiddleUnitCount = secondTimeScale.getCount();
					global::net.sf.mpxj.mpp.TimescaleFormat format = secondTimeScale.getFormat();
					if (format != null)
					{
						ganttView.MiddleFormat = GanttDateTimeFormatter.GetFormatInfo(format.getName(),
							ganttView.MiddleTimescaleUnits);
					}
					ganttView.MiddleTickLines = secondTimeScale.getTickLines();
				}
				if (thirdTimeScale != null && thirdTimeScale.getUnits() != global::net.sf.mpxj.mpp.TimescaleUnits.NONE)
				{
					global::net.sf.mpxj.mpp.TimescaleUnits units = thirdTimeScale.getUnits();
					if (units != null)
					{
						ganttView.TopTimescaleUnits = ConvertTimescaleUnits(units);
					}
					ganttView.TopAlignment = ConvertTimescaleAlignment(thirdTimeScale.getAlignment());
					ganttView.TopUnitCount = thirdTimeScale.getCount();
					global::net.sf.mpxj.mpp.TimescaleFormat format = thirdTimeScale.getFormat();
					if (format != null)
					{
						ganttView.TopFormat = GanttDateTimeFormatter.GetFormatInfo(format.getName(),
							ganttView.TopTimescaleUnits);
					}
					ganttView.TopTickLines = thirdTimeScale.getTickLines();
				}
				// Properties cannot be passed by ref, so the six tier values are copied into
				// locals, adjusted together by ValidateTimeScaleTiers, and written back. This runs
				// even when no tier was read, so the default values are validated too.
				GanttInterfaceHelperClass.ZOOMUNIT topTimeScaleUnit = ganttView.TopTimescaleUnits;
				int topTimeScaleUnitCount = ganttView.TopUnitCount;
				GanttInterfaceHelperClass.ZOOMUNIT middleTimeScaleUnit = ganttView.MiddleTimescaleUnits;
				int middleTimeScaleUnitCount = ganttView.MiddleUnitCount;
				GanttInterfaceHelperClass.ZOOMUNIT bottomTimeScaleUnit = ganttView.BottomTimescaleUnits;
				int bottomTimeScaleUnitCount = ganttView.BottomUnitCount;
				GanttDateTimeFormatter.ValidateTimeScaleTiers(ref topTimeScaleUnit, ref topTimeScaleUnitCount,
					ref middleTimeScaleUnit, ref middleTimeScaleUnitCount, ref bottomTimeScaleUnit, ref bottomTimeScaleUnitCount,
					true);
				ganttView.TopTimescaleUnits = topTimeScaleUnit;
				ganttView.TopUnitCount = topTimeScaleUnitCount;
				ganttView.MiddleTimescaleUnits = middleTimeScaleUnit;
				ganttView.MiddleUnitCount = middleTimeScaleUnitCount;
				ganttView.BottomTimescaleUnits = bottomTimeScaleUnit;
				ganttView.BottomUnitCount = bottomTimeScaleUnitCount;
				// Link style
				ganttView.BarLinkStyle = ConvertLinkStyle(viewFromMPXJ.getLinkStyle());
				// Bar height
				ganttView.BarHeight = viewFromMPXJ.getGanttBarHeight();
				// Summary rollup
				ganttView.HideRollupBarsWhenSummaryExpanded = viewFromMPXJ.getHideRollupBarsWhenSummaryExpanded();
				// Always roll up
				ganttView.AlwaysRollUp = viewFromMPXJ.getAlwaysRollupGanttBars();
				// Date format
				if (viewFromMPXJ.getBarDateFormat() != null)
				{
					// Stores the format's getValue() result rather than the MPXJ enum object
					// itself.
					ganttView.DateFormat = viewFromMPXJ.getBarDateFormat().getValue();
				}
				// Round bars to whole days
				ganttView.RoundBarsToWholeDays = viewFromMPXJ.getRoundBarsToWholeDays();
				// Show bar splits
				ganttView.ShowBarSplits = viewFromMPXJ.getShowBarSplits();
				// Show drawings
				ganttView.ShowDrawings = viewFromMPXJ.getShowDrawings();
				// Added after every property is set, under both license levels.
				ganttData.AddGanttView(ganttView);
			}
            }
            // The rebuilt tableData is not part of the return value; callers reach it only through
            // the field.
            return ganttData;
        }

        /// <summary>
        /// Builds one per-cell font override, with RowUniqueID and Column naming the cell. Text and
        /// background colors are set only when the file marks them as changed, so unchanged ones
        /// keep the DMPFontStyle defaults.
        /// </summary>
        private DMPFontStyle ConvertFontStyle(global::net.sf.mpxj.mpp.TableFontStyle tableFontStyle)
		{
			DMPFontStyle fontSettings = new DMPFontStyle();
			// A null input still produces a new, empty DMPFontStyle, never null.
			if (tableFontStyle != null)
			{
				fontSettings.RowUniqueID = tableFontStyle.getRowUniqueID();
				fontSettings.Column = GetTaskField(tableFontStyle.getFieldType());
				if (tableFontStyle.getColorChanged())
				{
					fontSettings.TextColor = ConvertColorType(tableFontStyle.getColor());
				}
				if (tableFontStyle.getBackgroundColorChanged())
				{
					fontSettings.BackgroundColor = ConvertColorType(tableFontStyle.getBackgroundColor());
				}
				// Flags are OR-ed onto Regular, whose value is 0; for example, bold plus underline
				// gives Bold | Underline.
				FontStyle fontStyle = FontStyle.Regular;
				if (tableFontStyle.getBold())
				{
					fontStyle |= FontStyle.Bold;
				}
				if (tableFontStyle.getItalic())
				{
					fontStyle |= FontStyle.Italic;
				}
				if (tableFontStyle.getUnderline())
				{
					fontStyle |= FontStyle.Underline;
				}
				// Any failure while reading the font base or creating the Font leaves Font unset,
				// but keeps the position and colors already copied.
				try
				{
					global::net.sf.mpxj.mpp.FontBase fb = tableFontStyle.getFontBase();
					if (fb != null)
					{
						fontSettings.Font = new Font(fb.getName(), fb.getSize(), fontStyle);
					}
				}
				catch
				{ // possible cast exceptions, do nothing
				}
			}
			return fontSettings;
		}

		/// <summary>
		/// Returns null when the style is null, or when its From or To field maps to a property
		/// that DMPTask does not accept as a bar endpoint; GetGanttData drops those nulls. A From
		/// or To field that maps to nothing keeps the item's default endpoint.
		/// </summary>
		private GanttBarStyleItem ConvertGanttBarStyle(global::net.sf.mpxj.mpp.GanttBarStyle style)
		{
			if (style == null)
			{
				return null;
			}

			GanttBarStyleItem gbsd = new GanttBarStyleItem();

			gbsd.Name = style.getName();
			gbsd.Row = style.getRow();

			// Showtasks.
			object[] criteriaObject = style.getShowForTasks().toArray();
			if (criteriaObject != null && criteriaObject.Length > 0)
			{
				// Clearing first discards whatever conditions a new item starts with, so the
				// result holds exactly the file's criteria.
				gbsd.Conditions.Clear();
				for (int j = 0; j < criteriaObject.Length; j++)
				{
					gbsd.Conditions.Add(ConvertGanttBarCriteria((global::net.sf.mpxj.mpp.GanttBarShowForTasks) criteriaObject[j]));
				}
			}
			else
			{
				// no defined conditions, apply to all tasks
				gbsd.Conditions.Clear();
				gbsd.Conditions.Add(GanttBarStyleItem.GanttConditions.ALL);
			}

			VisibleGanttAttribute vga = ConvertTaskFieldToGanttAttribute(style.getFromField());
			if (vga != null)
			{
				if (!DMPTask.IsValidFromToProperty(vga))
				{
					return null;
				}
				gbsd.FromField = vga;

			}

			vga = ConvertTaskFieldToGanttAttribute(style.getToField());
			if (vga != null)
			{
				if (!DMPTask.IsValidFromToProperty(vga))
				{
					return null;
				}
				gbsd.ToField = vga;
			}

			// Style definitions
			gbsd.StartStyle = ConvertGanttBarStartEndStyle(style.getStartShape(), style.getStartType(), style.getStartColor());
			gbsd.MiddleStyle = ConvertGanttBarMiddleStyle(style.getMiddleShape(), style.getMiddlePattern(), style.getMiddleColor());
			gbsd.EndStyle = ConvertGanttBarStartEndStyle(style.getEndShape(), style.getEndType(), style.getEndColor());

			// Various text definitions
			gbsd.LeftText = ConvertTaskFieldToGanttAttribute(style.getLeftText());
			gbsd.RightText = ConvertTaskFieldToGanttAttribute(style.getRightText());
			gbsd.TopText = ConvertTaskFieldToGanttAttribute(style.getTopText());
			gbsd.BottomText = ConvertTaskFieldToGanttAttribute(style.getBottomText());
			gbsd.InsideText = ConvertTaskFieldToGanttAttribute(style.getInsideText());

			return gbsd;
		}

		/// <summary>
		/// Builds a per-task override on top of baseStyle for the task given by TaskUniqueID. All
		/// three bar parts and all five text slots are overwritten from the exception itself, so a
		/// null MPXJ value here gives a blank part or a null text rather than the base style's
		/// value.
		/// </summary>
		private DashBoard.CustomGantt.GanttBarStyleExceptionItem ConvertGanttBarStyleException(
			global::net.sf.mpxj.mpp.GanttBarStyleException style, GanttBarStyleItem baseStyle)
		{
			DashBoard.CustomGantt.GanttBarStyleExceptionItem gbsei = new DashBoard.
				CustomGantt.GanttBarStyleExceptionItem(baseStyle);

			gbsei.TaskUniqueID = style.getTaskUniqueID();
			gbsei.BaseStyleIndex = style.getBarStyleIndex();

            // Style definitions
			gbsei.StartStyle = ConvertGanttBarStartEndStyle(style.getStartShape(), style.getStartType(), style.getStartColor());
			gbsei.MiddleStyle = ConvertGanttBarMiddleStyle(style.getMiddleShape(), style.getMiddlePattern(), style.getMiddleColor());
			gbsei.EndStyle = ConvertGanttBarStartEndStyle(style.getEndShape(), style.getEndType(), style.getEndColor());

			// Various text definitions
			gbsei.LeftText = ConvertTaskFieldToGanttAttribute(style.getLeftText());
			gbsei.RightText = ConvertTaskFieldToGanttAttribute(style.getRightText());
			gbsei.TopText = ConvertTaskFieldToGanttAttribute(style.getTopText());
			gbsei.BottomText = ConvertTaskFieldToGanttAttribute(style.getBottomText());
			gbsei.InsideText = ConvertTaskFieldToGanttAttribute(style.getInsideText());

			return gbsei;
		}

		/// <summary>
		/// Combines shape, fill pattern and color; each converter falls back to a default on null,
		/// so a complete item is always returned.
		/// </summary>
		private GanttMiddleStyleItem ConvertGanttBarMiddleStyle(global::net.sf.mpxj.mpp.GanttBarMiddleShape shape,
			global::net.sf.mpxj.mpp.ChartPattern pattern, java.awt.Color color)
		{
			GanttMiddleStyleItem gmsd = new GanttMiddleStyleItem();
			gmsd.Shape = ConvertGanttMiddleBarShape(shape);
			gmsd.Style = ConvertGanttMiddleBarPattern(pattern);
			gmsd.Color = ConvertColorType(color);
			return gmsd;
		}

		/// <summary>
		/// Maps MPXJ fill patterns to GDI+ hatch styles. The dotted variants map by density (light
		/// 25%, dotted 50%, heavy 70%), and checkered maps to 30%. SOLID and TRANSPARENT use the
		/// two-flag constructor instead of a hatch; null or any unlisted pattern gets the
		/// parameterless constructor.
		/// </summary>
		private BrushStyleItem ConvertGanttMiddleBarPattern(global::net.sf.mpxj.mpp.ChartPattern pattern)
		{
			// Compared by reference against MPXJ's enum constants, so a null pattern matches none
			// of them.
			if (pattern == global::net.sf.mpxj.mpp.ChartPattern.BACKSLASH)
			{
				return new BrushStyleItem(System.Drawing.Drawing2D.HatchStyle.LightDownwardDiagonal);
			}
			else if (pattern == global::net.sf.mpxj.mpp.ChartPattern.CHECKERED)
			{
				return new BrushStyleItem(System.Drawing.Drawing2D.HatchStyle.Percent30);
			}
			else if (pattern == global::net.sf.mpxj.mpp.ChartPattern.DOTTED)
			{
				return new BrushStyleItem(System.Drawing.Drawing2D.HatchStyle.Percent50);
			}
			else if (pattern == global::net.sf.mpxj.mpp.ChartPattern.FORWARDSLASH)
			{
				return new BrushStyleItem(System.Drawing.Drawing2D.HatchStyle.LightUpwardDiagonal);
			}
			else if (pattern == global::net.sf.mpxj.mpp.ChartPattern.GRID)
			{
				return new BrushStyleItem(System.Drawing.Drawing2D.HatchStyle.SmallGrid);
			}
			else if (pattern == global::net.sf.mpxj.mpp.ChartPattern.HEAVYDOTTED)
			{
				return new BrushStyleItem(System.Drawing.Drawing2D.HatchStyle.Percent70);
			}
			else if (pattern == global::net.sf.mpxj.mpp.ChartPattern.HORIZONTALSTRIPE)
			{
				return new BrushStyleItem(System.Drawing.Drawing2D.HatchStyle.LightHorizontal);
			}
			else if (pattern == global::net.sf.mpxj.mpp.ChartPattern.LIGHTDOTTED)
			{
				return new BrushStyleItem(System.Drawing.Drawing2D.HatchStyle.Percent25);
			}
			else if (pattern == global::net.sf.mpxj.mpp.ChartPattern.SOLID)
			{
				return new BrushStyleItem(true, false);
			}
			else if (pattern == global::net.sf.mpxj.mpp.ChartPattern.TRANSPARENT)
			{
				return new BrushStyleItem(false, false);
			}
			else if (pattern == global::net.sf.mpxj.mpp.ChartPattern.VERTICALSTRIPE)
			{
				return new BrushStyleItem(System.Drawing.Drawing2D.HatchStyle.LightVertical);
			}
			return new BrushStyleItem();
		}

		/// <summary>
		/// Null or any unlisted shape returns BLANK, the same as NONE. The THINROUNDED shapes map
		/// to the matching _FRAMED positions, and ROUNDED maps to FULL_FRAMED.
		/// </summary>
		private GanttMiddleStyleItem.GanttMiddleShape ConvertGanttMiddleBarShape(global::net.sf.mpxj.mpp.GanttBarMiddleShape shape)
		{
			if (shape == global::net.sf.mpxj.mpp.GanttBarMiddleShape.BOTTOMLINE)
			{
				return GanttMiddleStyleItem.GanttMiddleShape.BOTTOM;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarMiddleShape.BOTTOMTHINROUNDED)
			{
				return GanttMiddleStyleItem.GanttMiddleShape.BOTTOM_FRAMED;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarMiddleShape.MIDDLELINE)
			{
				return GanttMiddleStyleItem.GanttMiddleShape.MIDDLE;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarMiddleShape.MIDDLETHINROUNDED)
			{
				return GanttMiddleStyleItem.GanttMiddleShape.MIDDLE_FRAMED;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarMiddleShape.NONE)
			{
				return GanttMiddleStyleItem.GanttMiddleShape.BLANK;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarMiddleShape.ROUNDED)
			{
				return GanttMiddleStyleItem.GanttMiddleShape.FULL_FRAMED;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarMiddleShape.TOPLINE)
			{
				return GanttMiddleStyleItem.GanttMiddleShape.TOP;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarMiddleShape.TOPTHINROUNDED)
			{
				return GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED;
			}
			return GanttMiddleStyleItem.GanttMiddleShape.BLANK;
		}

		/// <summary>
		/// Shared by bar starts and ends, and by both regular styles and per-task exceptions.
		/// </summary>
		private GanttEndStyleItem ConvertGanttBarStartEndStyle(global::net.sf.mpxj.mpp.GanttBarStartEndShape shape, 
			global::net.sf.mpxj.mpp.GanttBarStartEndType type, java.awt.Color color)
		{
			GanttEndStyleItem gesi = new GanttEndStyleItem();
			gesi.Shape = ConvertGanttBarStartEndShape(shape);
			gesi.Type = ConvertGanttBarStartEndType(type);
			gesi.Color = ConvertColorType(color);
			return gesi;
		}

		/// <summary>
		/// Null gives Color.Empty. System.Drawing.Color equality compares known-color identity as
		/// well as ARGB, so a FromArgb red never equals Color.Red; returning the named constant
		/// whenever the ARGB matches one of these sixteen basic colors lets such comparisons
		/// succeed. Example: Java (255,0,0) with alpha 255 has a ToArgb() equal to
		/// Color.Red.ToArgb(), so Color.Red is returned. Any other value, including a partly
		/// transparent red, comes back as the unnamed FromArgb color.
		/// </summary>
		private System.Drawing.Color ConvertColorType(java.awt.Color color)
		{
			if (color == null)
			{
				return System.Drawing.Color.Empty;
			}
			// Java color components are 0–255 ints, the same range FromArgb expects, so no scaling
			// is needed.
			Color convertedColor = Color.FromArgb(color.getAlpha(), color.getRed(),
				color.getGreen(), color.getBlue());

			int argb = convertedColor.ToArgb();
			if (argb == System.Drawing.Color.Aqua.ToArgb())
			{
				return System.Drawing.Color.Aqua;
			}
			if (argb == System.Drawing.Color.Black.ToArgb())
			{
				return System.Drawing.Color.Black;
			}
			if (argb == System.Drawing.Color.Blue.ToArgb())
			{
				return System.Drawing.Color.Blue;
			}
			if (argb == System.Drawing.Color.Fuchsia.ToArgb())
			{
				return System.Drawing.Color.Fuchsia;
			}
			if (argb == System.Drawing.Color.Gray.ToArgb())
			{
				return System.Drawing.Color.Gray;
			}
			if (argb == System.Drawing.Color.Green.ToArgb())
			{
				return System.Drawing.Color.Green;
			}
			if (argb == System.Drawing.Color.Lime.ToArgb())
			{
				return System.Drawing.Color.Lime;
			}
			if (argb == System.Drawing.Color.Maroon.ToArgb())
			{
				return System.Drawing.Color.Maroon;
			}
			if (argb == System.Drawing.Color.Navy.ToArgb())
			{
				return System.Drawing.Color.Navy;
			}
			if (argb == System.Drawing.Color.Olive.ToArgb())
			{
				return System.Drawing.Color.Olive;
			}
			if (argb == System.Drawing.Color.Purple.ToArgb())
			{
				return System.Drawing.Color.Purple;
			}
			if (argb == System.Drawing.Color.Red.ToArgb())
			{
				return System.Drawing.Color.Red;
			}
			if (argb == System.Drawing.Color.Silver.ToArgb())
			{
				return System.Drawing.Color.Silver;
			}
			if (argb == System.Drawing.Color.Teal.ToArgb())
			{
				return System.Drawing.Color.Teal;
			}
			if (argb == System.Drawing.Color.White.ToArgb())
			{
				return System.Drawing.Color.White;
			}
			if (argb == System.Drawing.Color.Yellow.ToArgb())
			{
				return System.Drawing.Color.Yellow;
			}
			return convertedColor;
		}

		/// <summary>
		/// Null or any unlisted type defaults to SOLID, so the DASHED and SOLID fallback branches
		/// give the only non-framed results.
		/// </summary>
		private GanttEndStyleItem.GanttEndType ConvertGanttBarStartEndType(global::net.sf.mpxj.mpp.GanttBarStartEndType type)
		{
			if (type == global::net.sf.mpxj.mpp.GanttBarStartEndType.DASHED)
			{
				return GanttEndStyleItem.GanttEndType.DASHED;
			}
			else if (type == global::net.sf.mpxj.mpp.GanttBarStartEndType.FRAMED)
			{
				return GanttEndStyleItem.GanttEndType.FRAMED;
			}
			else if (type == global::net.sf.mpxj.mpp.GanttBarStartEndType.SOLID)
			{
				return GanttEndStyleItem.GanttEndType.SOLID;
			}
			return GanttEndStyleItem.GanttEndType.SOLID;
		}

		/// <summary>
		/// Mostly one-to-one: homeplate shapes become square arrows, pointers become arrows and
		/// arrows become triangles, with the circled and mini variants mapped to their matching
		/// forms. Null or any unlisted shape gives BLANK.
		/// </summary>
		private GanttEndStyleItem.GanttEndShape ConvertGanttBarStartEndShape(global::net.sf.mpxj.mpp.GanttBarStartEndShape shape)
		{
			if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.NONE)
			{
				return GanttEndStyleItem.GanttEndShape.BLANK;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.NORTHHOMEPLATE)
			{
				return GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_UP;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.SOUTHHOMEPLATE)
			{
				return GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.DIAMOND)
			{
				return GanttEndStyleItem.GanttEndShape.DIAMOND;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.DIAMONDCIRCLED)
			{
				return GanttEndStyleItem.GanttEndShape.CIRCLE_DIAMOND_CENTER;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.UPARROW)
			{
				return GanttEndStyleItem.GanttEndShape.TRIANGLE_UP;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.DOWNARROW)
			{
				return GanttEndStyleItem.GanttEndShape.TRIANGLE_DOWN;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.RIGHTARROW)
			{
				return GanttEndStyleItem.GanttEndShape.TRIANGLE_RIGHT;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.LEFTARROW)
			{
				return GanttEndStyleItem.GanttEndShape.TRIANGLE_LEFT;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.UPARROWCIRCLED)
			{
				return GanttEndStyleItem.GanttEndShape.TRIANGLE_UP_IN_CIRCLE;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.DOWNARROWCIRCLED)
			{
				return GanttEndStyleItem.GanttEndShape.TRIANGLE_DOWN_IN_CIRCLE;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.UPPOINTER)
			{
				return GanttEndStyleItem.GanttEndShape.ARROW_UP;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.DOWNPOINTER)
			{
				return GanttEndStyleItem.GanttEndShape.ARROW_DOWN;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.UPPOINTERCIRCLED)
			{
				return GanttEndStyleItem.GanttEndShape.ARROW_UP_IN_CIRCLE;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.DOWNPOINTERCIRCLED)
			{
				return GanttEndStyleItem.GanttEndShape.ARROW_DOWN_IN_CIRCLE;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.SOUTHMINIHOMEPLATE)
			{
				return GanttEndStyleItem.GanttEndShape.SMALL_SQUARE_ARROW_DOWN;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.NORTHMINIHOMEPLATE)
			{
				return GanttEndStyleItem.GanttEndShape.SMALL_SQUARE_ARROW_UP;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.VERTICALBAR)
			{
				return GanttEndStyleItem.GanttEndShape.NARROW_RECTANGLE;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.SQUARE)
			{
				return GanttEndStyleItem.GanttEndShape.SQUARE;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.CIRCLE)
			{
				return GanttEndStyleItem.GanttEndShape.CIRCLE;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.STAR)
			{
				return GanttEndStyleItem.GanttEndShape.STAR;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.LEFTBRACKET)
			{
				return GanttEndStyleItem.GanttEndShape.LEFTBRACKET;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.RIGHTBRACKET)
			{
				return GanttEndStyleItem.GanttEndShape.RIGHTBRACKET;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.LEFTGRADIENT)
			{
				return GanttEndStyleItem.GanttEndShape.LEFTGRADIENT;
			}
			else if (shape == global::net.sf.mpxj.mpp.GanttBarStartEndShape.RIGHTGRADIENT)
			{
				return GanttEndStyleItem.GanttEndShape.RIGHTGRADIENT;
			}
			return GanttEndStyleItem.GanttEndShape.BLANK;
		}

		/// <summary>
		/// Resolves an MPXJ task field to a displayable DMPTask property. GetTaskField supplies a
		/// column mapping, then reflection tries alternateProperty first and falls back to property
		/// when the alternate name is missing or not found on DMPTask. Returns null for a null
		/// field, an unmapped field, or a name with no matching public property.
		/// </summary>
		private VisibleGanttAttribute ConvertTaskFieldToGanttAttribute(global::net.sf.mpxj.TaskField field)
		{
			if (field != null)
			{
				DMPColumnMapping dmpColumn = GetTaskField(field, true);
				if (dmpColumn != null)
				{
					System.Reflection.PropertyInfo pi;
					if (dmpColumn.alternateProperty != null)
					{
						pi = typeof(DMPTask).GetProperty(dmpColumn.alternateProperty);
						if (pi != null)
						{
							return VisibleGanttAttribute.GetVisibleGanttField(pi);
						}
					}
					pi = typeof(DMPTask).GetProperty(dmpColumn.property);
					if (pi != null)
					{
						return VisibleGanttAttribute.GetVisibleGanttField(pi);
					}
				}
			}
			return null;
		}
	}
}
