/*
 * Draws a milestone progress chart. For each allowed project source with valid data, Reload
 * collects the milestone tasks and widens the date range to cover their start and finish dates. It
 * then steps across that range by Interval and plots three line series: the cumulative share of
 * milestones whose planned finish, or baseline finish, falls by each step, plus the planned-finish
 * share counted only for completed milestones. Each milestone is worth 100 divided by the
 * milestone count, so the lines climb toward 100 percent. Resizing on screen or for the printer
 * rebuilds the points. Store and Restore write and read the type name, the base settings and an
 * end marker, in that order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dundas;
using Dundas.Charting.WinControl;
using System.Collections.Generic;
using DashBoard.Controls.Dashboards;
using ObraRo;

namespace DashBoard.Controls.Charts
{
	/// <summary>
	/// Summary description for ProjectMilstoneProgressChart.
	/// </summary>
	public class ProjectMilestoneProgressChart : BaseChartControl
	{
		/// <summary>
		/// The four task fields this chart returns to the base class through UsedTaskFields.
		/// </summary>
		static string[] usedTaskFields = new string[]{
														 "TaskActualFinish",
														 "TaskBaselineFinish",
														 "TaskFinish",
														 "TaskMilestone"
		};

		protected override string[] UsedTaskFields
		{
			get { return usedTaskFields;}
		}

		/// <summary>
		/// Milestones from every accepted source. Reload clears and refills this list on each call,
		/// and both of its percentage passes read it.
		/// </summary>
		List<DMPTask> milestones = new List<DMPTask>();

		// designer garbage.
		private System.ComponentModel.IContainer components;
		private Chart chart1;

		/// <summary>
		/// InitializeComponent has to run first, because Initialize passes the designer-created
		/// chart1 to the base class. Default settings are restored only after that.
		/// </summary>
		public ProjectMilestoneProgressChart()
		{
			// required by the designer.
			InitializeComponent();

			Initialize();

			RestoreDefaultSettings(true);
		}

		private void Initialize()
		{
			ShowThreshold = false;
			ThresholdDarken = false;
			Threshold2Darken = false;
			EnableZoom = true;

			HighlightOnMouseOver = false;

			Support3D = false;

			IsTimeline = true;

			ConfigureShowValues(false);

			// Hands the configured chart to the base class after the display flags above are set.
			Initialize(chart1);
		}

		protected override void Reload(bool resetZoom)
		{
			try
			{
				// A rebuild can be triggered by resizing, so this returns early until
				// initialization has finished or once the control is disposed.
				if( IsDisposed || !InitializeCompleted )
					return;

				DateTime now1 = DateTime.Now;

				chart1.Series["Planned"].Points.Clear();
				chart1.Series["Actual"].Points.Clear();
				chart1.Series["Baseline"].Points.Clear();
				milestones.Clear();

				// These start at the opposite extremes so that the first valid date found replaces
				// each of them.
				startDate = DateTime.MaxValue;
				finishDate = DateTime.MinValue;

				// Despite its name, maxStartDate keeps the earliest project start. maxFinishDate
				// keeps the latest project end. Both are used only when no milestones are found.
				DateTime maxStartDate = DateTime.MaxValue;
				DateTime maxFinishDate = DateTime.MinValue;;

				// finds the extents and agregates the tasks.
				DateTime maxPlannedFinish = DateTime.MinValue;
				DateTime maxBaselineFinish = DateTime.MinValue;
				DateTime maxActualFinish = DateTime.MinValue;

				if (sources != null)
				{
					foreach (IProjectDashboardSource source1 in sources)
					{
						if(IsSourceAllowed(source1))
						{
							DataManagerProject dmp = source1.DMP;
							if(dmp.IsValid)
							{
								DateTime startDate1 = dmp.GetProjectStartDate();
								if (startDate1 != DateTime.MinValue)
								{
									if (maxStartDate > startDate1)
										maxStartDate = startDate1;

									if (startDate > startDate1)
										startDate = startDate1;
								}

								DateTime finishDate1 = dmp.GetProjectEndDate();
								if (finishDate1 != DateTime.MinValue)
								{
									// if this is the largest finish we have, keep it
									if (finishDate1 > maxFinishDate)
										maxFinishDate = finishDate1;

									// if it's "off the chart" record that too
									if (finishDate1 > finishDate)
										finishDate = finishDate1;
								}
								
								// get events.
								List<DMPTask> tasks = dmp.GetMilestoneTasks();
								foreach(DMPTask task in tasks)
								{
									// Planned, baseline and actual starts can each pull the chart
									// start earlier. Finishes below can each push the chart end
									// later and also raise the latest finish kept for their own
									// series.
									DMPDateTime date = task.TaskStart;
									if(date.isValid)
									{
										if(startDate > date.Date)
											startDate = date.Date;
									}
									date = task.TaskBaselineStart;
									if(date.isValid)
									{
										if(startDate > date.Date)
											startDate = date.Date;
									}
									date = task.TaskActualStart;
									if(date.isValid)
									{
										if(startDate > date.Date)
											startDate = date.Date;
									}

									date = task.TaskFinish;
									if(date.isValid)
									{
										if(finishDate < date.Date)
											finishDate = date.Date;
									}
									if(date.isValid)
									{
										if(maxPlannedFinish < date.Date)
											maxPlannedFinish = date.Date;
									}

									date = task.TaskBaselineFinish;
									if(date.isValid)
									{
										if(finishDate < date.Date)
											finishDate = date.Date;
									}
									if(date.isValid)
									{
										if(maxBaselineFinish < date.Date)
											maxBaselineFinish = date.Date;
									}
									date = task.TaskActualFinish;
									if(date.isValid)
									{
										if(finishDate < date.Date)
											finishDate = date.Date;
									}
									if(date.isValid)
									{
										if(maxActualFinish < date.Date)
											maxActualFinish = date.Date;
									}
								}
								// add into collection
								milestones.AddRange(tasks);
							}
						}
					}
					// With no milestones, the range falls back to the project dates. If those are
					// missing too, it spans yesterday to tomorrow.
					if (milestones.Count == 0)
					{
						// no status on tasks, have to fudge max dates
						startDate = (maxStartDate != DateTime.MaxValue ? 
							maxStartDate : DateTime.Today - TimeSpan.FromDays(1));
						finishDate = (maxFinishDate != DateTime.MinValue ? 
							maxFinishDate : DateTime.Today + TimeSpan.FromDays(1));
					}

					// error condition, make sure that start < finish.
					if(startDate >= finishDate)
						startDate = finishDate - Interval;

					// update timing
					chart1.ChartAreas[0].AxisX.Minimum = startDate.ToOADate();
					// Before this point, a start that is not before the finish is moved back one
					// Interval, so the stepping loop below runs at least once.
					chart1.ChartAreas[0].AxisX.Maximum = finishDate.ToOADate();

					// no we actually build points.
					double plannedPercentage = 0.0;
					double actualPercentage = 0.0;
					double baselinePercentage = 0.0;
					// For example, 4 milestones give 25 each, and 0 milestones give 0, which
					// avoids a division by zero.
					double taskPercentage = milestones.Count > 0 ? 100.0/milestones.Count : 0;

					// cycle through events
					DateTime currentTime = startDate;
					DateTime lastTime = DateTime.Now;

					// The first pass counts milestones already finished at the chart start. A
					// finish is counted when CompareDateTime against currentTime is not positive.
					// Actual adds a share only for milestones marked complete.
					if(startDate != DateTime.MaxValue)
					{
						foreach(DMPTask task in milestones)
						{
							if(task.TaskFinish.isValid)
							{
								if(DateTimeServices.CompareDateTime(task.TaskFinish.Date,currentTime) <= 0)
								{
									plannedPercentage += taskPercentage;
									if(task.TaskComplete)
										actualPercentage += taskPercentage;
								}
							}
							if(task.TaskBaselineFinish.isValid)
							{
								if(DateTimeServices.CompareDateTime(task.TaskBaselineFinish.Date,currentTime) <= 0)
									baselinePercentage += taskPercentage;
							}
						}
						
						// start the series
						if(plannedPercentage == 0 && actualPercentage == 0 && baselinePercentage == 0)
						{
							// With nothing counted yet, Planned still gets a starting point at
							// zero.
							chart1.Series["Planned"].Points.AddXY(currentTime, plannedPercentage);
						}
						// A series gets starting points only if its latest finish is not before
						// the chart start. The zero point followed by the counted value draws a
						// vertical step at the start. A series with no valid finish dates keeps
						// MinValue as its limit and gets no points.
						if(DateTimeServices.CompareDateTime(currentTime, maxPlannedFinish) <= 0)
						{
							chart1.Series["Planned"].Points.AddXY(currentTime, 0);
							if(plannedPercentage > 0)
							{
								// in case we end at the beginning of a week.
								chart1.Series["Planned"].Points.AddXY(currentTime, plannedPercentage);
							}
						}
						if(DateTimeServices.CompareDateTime(currentTime, maxActualFinish) <= 0)
						{
							chart1.Series["Actual"].Points.AddXY(currentTime, 0);
							if(actualPercentage > 0)
							{
								// in case we end at the beginning of a week.
								chart1.Series["Actual"].Points.AddXY(currentTime, actualPercentage);
							}
						}
						if(DateTimeServices.CompareDateTime(currentTime, maxBaselineFinish) <= 0)
						{
							chart1.Series["Baseline"].Points.AddXY(currentTime, 0);
							if(baselinePercentage > 0)
							{
								// in case we end at the beginning of a week.
								chart1.Series["Baseline"].Points.AddXY(currentTime, baselinePercentage);
							}
						}


						// Each step counts finishes in the interval after currentTime up to
						// lastTime, so no milestone is counted twice.
						while(currentTime < finishDate)
						{
							lastTime = currentTime + Interval;
							// figure new percentages
							foreach(DMPTask task in milestones)
							{
								if(task.TaskFinish.isValid && task.TaskFinish.Date > currentTime 
									&& DateTimeServices.CompareDateTime(task.TaskFinish.Date,lastTime) <= 0)
								{
									plannedPercentage += taskPercentage;
									if(task.TaskComplete)
										actualPercentage += taskPercentage;
								}
								if(task.TaskBaselineFinish.isValid && task.TaskBaselineFinish.Date > currentTime 
									&& DateTimeServices.CompareDateTime(task.TaskBaselineFinish.Date,lastTime) <= 0)
								{
									baselinePercentage += taskPercentage;
								}
							}
							// A point is clamped to its series' latest finish. For example, with a
							// start of Jan 1, a 7-day Interval and a latest planned finish of Jan
							// 10, Planned gets points at Jan 8 and Jan 10, then stops once
							// currentTime reaches Jan 15.
							if(DateTimeServices.CompareDateTime(currentTime,maxPlannedFinish) <= 0)
							{
								if(DateTimeServices.CompareDateTime(lastTime, maxPlannedFinish) <= 0)
									chart1.Series["Planned"].Points.AddXY(lastTime, plannedPercentage);
								else
									chart1.Series["Planned"].Points.AddXY(maxPlannedFinish, plannedPercentage);
							}
							if(DateTimeServices.CompareDateTime(currentTime,maxActualFinish) <= 0)
							{
								if(DateTimeServices.CompareDateTime(lastTime, maxActualFinish) <= 0)
									chart1.Series["Actual"].Points.AddXY(lastTime, actualPercentage);
								else
									chart1.Series["Actual"].Points.AddXY(maxActualFinish, actualPercentage);
							}
							if(DateTimeServices.CompareDateTime(currentTime,maxBaselineFinish) <= 0)
							{
								if(DateTimeServices.CompareDateTime(lastTime, maxBaselineFinish) <= 0)
									chart1.Series["Baseline"].Points.AddXY(lastTime, baselinePercentage);
								else
									chart1.Series["Baseline"].Points.AddXY(maxBaselineFinish, baselinePercentage);
							}
							currentTime = lastTime;
						}
						// The last step can end past finishDate, so the axis is stretched to show
						// the final point.
						chart1.ChartAreas[0].AxisX.Maximum = lastTime.ToOADate();
					}
				}

				// Points are rebuilt first, so the zoom, recalculation and redraw see the new
				// series.
				UpdateZoom(resetZoom);

				chart1.ChartAreas[0].ReCalc();
				chart1.Invalidate();

				TimeSpan timeDelta = DateTime.Now - now1;

				SendTitleChangedEvent();
			}
			catch(Exception ex)
			{
				Logging.Log(ex);
			}
		}

		public override string GetTitle()
		{
			// Uses the single source field, even though Reload reads the sources collection.
			if(source != null)
				return "Milestone Progress - " + GetSourceTitle(source, false);
			return "Milestone Progress";
		}

		protected override void UpdateZoom(bool resetZoom)
		{
			// Zoomed gives an ItemCount of 3 and unzoomed gives 2. MaxItems is 2 in both cases.
			if(chart1.ChartAreas[0].AxisX.View.IsZoomed)
			{
				ItemCount = 3;
				MaxItems = 2;
			}
			else
			{
				ItemCount = 2;
				MaxItems = 2;
			}
		}

		private void chart1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			switch( e.Button )
			{
				case MouseButtons.Left:
					break;
				default:
					break;
			}
		}

		private void chart1_GetToolTipText(object sender, ToolTipEventArgs e)
		{
			// Only data points get text, taken from the point's first Y value with a suffix chosen
			// by series name. Other elements and series names leave the text unchanged.
			if( e.HitTestResult.ChartElementType == ChartElementType.DataPoint )
			{
				switch(e.HitTestResult.Series.Name)
				{
					case "Planned":
						e.Text = e.HitTestResult.Series.Points[e.HitTestResult.PointIndex].GetValueY(0) + " days of planned work.";
						break;
					case "Actual":
						e.Text = e.HitTestResult.Series.Points[e.HitTestResult.PointIndex].GetValueY(0) + " days of actual completed work.";
						break;
					case "Baseline":
						e.Text = e.HitTestResult.Series.Points[e.HitTestResult.PointIndex].GetValueY(0) + " days of planned baseline work.";
						break;
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// Points are rebuilt for the new size, but only once sources exist.
			base.OnResize (e);

			if(sources != null)
				Reload(false);
		}

		protected override void PrinterChartResize(Chart printerChart, Rectangle chartPosition)
		{
			base.PrinterChartResize(printerChart, chartPosition);

			if(sources != null)
				Reload(false);
		}

		protected override int AddContextMenuItems()
		{
			return base.AddContextMenuItems();
		}

		protected override void ContextMenuOpening(object sender, CancelEventArgs e)
		{
			base.ContextMenuOpening(sender, e);
		}

		#region Control Configuration

		protected override void ConfigureMaxWidth()
		{
			ConfigureMaxWidth(120);
		}

		#endregion

		#region Backup Restore

		private enum StoreEnumerations{ENDLIST = 1000};

		public override void Store(ArrayList AL)
		{
			// The order written here must match the order read back in Restore: type name, base
			// data, then the end marker.
			AL.Add(GetType().ToString());
			base.Store(AL);

			AL.Add(StoreEnumerations.ENDLIST);
		}

		public override int Restore(ArrayList AL, int index)
		{
			// If the type name does not match, the original index is returned and nothing counts
			// as consumed.
			int retIndex = index;

			// check type
			if(AL[retIndex++].ToString() != GetType().ToString())
				return index;

			// restore base class
			retIndex = base.Restore(AL, retIndex);

			// restore settings.
			StoreEnumerations storeValue;
			// Skips every entry up to and including ENDLIST. The returned index points just past
			// the marker.
			do
			{
				storeValue = (StoreEnumerations)(int) AL[retIndex++];
			} while((int)storeValue != (int) StoreEnumerations.ENDLIST);

			return retIndex;
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer setup. The series names Planned, Baseline and Actual must match the names
		/// Reload and the tooltip use. The Y axis tops out at 100 and is labeled as a percentage,
		/// and the X values are dates.
		/// </summary>
		private void InitializeComponent()
		{
			Dundas.Charting.WinControl.CalloutAnnotation calloutAnnotation1 = new Dundas.Charting.WinControl.CalloutAnnotation();
			Dundas.Charting.WinControl.CalloutAnnotation calloutAnnotation2 = new Dundas.Charting.WinControl.CalloutAnnotation();
			Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
			Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
			Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Series series3 = new Dundas.Charting.WinControl.Series();
			this.chart1 = new Dundas.Charting.WinControl.Chart();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
			this.SuspendLayout();
			// 
			// chart1
			// 
			this.chart1.AlwaysRecreateHotregions = true;
			this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			// 
			// 
			// 
			calloutAnnotation1.AllowAnchorMoving = false;
			calloutAnnotation1.AxisXName = "Default\\rX";
			calloutAnnotation1.Name = "Expected";
			calloutAnnotation1.SmartLabels.Enabled = true;
			calloutAnnotation1.SmartLabels.HideOverlapped = false;
			calloutAnnotation1.Text = "Expected actual work.";
			calloutAnnotation1.YAxisName = "Default\\rY";
			// 
			// 
			// 
			calloutAnnotation2.AllowAnchorMoving = false;
			calloutAnnotation2.AxisXName = "Default\\rX";
			calloutAnnotation2.Name = "Current";
			calloutAnnotation2.SmartLabels.Enabled = true;
			calloutAnnotation2.SmartLabels.HideOverlapped = false;
			calloutAnnotation2.Text = "Current actual work.";
			calloutAnnotation2.YAxisName = "Default\\rY";
			this.chart1.Annotations.Add(calloutAnnotation1);
			this.chart1.Annotations.Add(calloutAnnotation2);
			this.chart1.BackColor = System.Drawing.Color.Gainsboro;
			this.chart1.BackGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(178)))), ((int)(((byte)(151)))));
			this.chart1.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
			// 
			// 
			// 
			chartArea1.Area3DStyle.Light = Dundas.Charting.WinControl.LightStyle.Realistic;
			chartArea1.Area3DStyle.WallWidth = 0;
			chartArea1.AxisX.LabelStyle.Format = "d";
			chartArea1.AxisX.LabelStyle.Interval = 0D;
			chartArea1.AxisX.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.LineColor = System.Drawing.Color.Gray;
			chartArea1.AxisX.MajorGrid.Interval = 0D;
			chartArea1.AxisX.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
			chartArea1.AxisX.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
			chartArea1.AxisX.MajorTickMark.Enabled = false;
			chartArea1.AxisX.MajorTickMark.Interval = 0D;
			chartArea1.AxisX.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
			chartArea1.AxisX.Margin = false;
			chartArea1.AxisX.MinorTickMark.Size = 2F;
			chartArea1.AxisX.ScrollBar.Buttons = Dundas.Charting.WinControl.ScrollBarButtonStyle.SmallScroll;
			chartArea1.AxisX2.LabelStyle.Interval = 0D;
			chartArea1.AxisX2.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.Interval = 0D;
			chartArea1.AxisX2.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.Interval = 0D;
			chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.Format = "0'%'";
			chartArea1.AxisY.LabelStyle.Interval = 0D;
			chartArea1.AxisY.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LineColor = System.Drawing.Color.Gray;
			chartArea1.AxisY.MajorGrid.Interval = 0D;
			chartArea1.AxisY.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
			chartArea1.AxisY.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
			chartArea1.AxisY.MajorTickMark.Enabled = false;
			chartArea1.AxisY.MajorTickMark.Interval = 0D;
			chartArea1.AxisY.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.Maximum = 100D;
			chartArea1.AxisY.MinorTickMark.Size = 2F;
			chartArea1.AxisY2.LabelStyle.Interval = 0D;
			chartArea1.AxisY2.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.Interval = 0D;
			chartArea1.AxisY2.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.Interval = 0D;
			chartArea1.AxisY2.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(204)))), ((int)(((byte)(179)))));
			chartArea1.BorderColor = System.Drawing.Color.Empty;
			chartArea1.Name = "Default";
			chartArea1.ShadowOffset = 1;
			this.chart1.ChartAreas.Add(chartArea1);
			legend1.Alignment = System.Drawing.StringAlignment.Center;
			legend1.BackColor = System.Drawing.Color.Transparent;
			legend1.Docking = Dundas.Charting.WinControl.LegendDocking.Top;
			legend1.Name = "Default";
			this.chart1.Legends.Add(legend1);
			this.chart1.Location = new System.Drawing.Point(0, 27);
			this.chart1.Name = "chart1";
			this.chart1.Palette = Dundas.Charting.WinControl.ChartColorPalette.None;
			this.chart1.PaletteCustomColors = new System.Drawing.Color[] {
																			 System.Drawing.Color.Gold,
																			 System.Drawing.Color.SteelBlue,
																			 System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(0)))))};
			// 
			// 
			// 
			series1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			series1.BorderWidth = 4;
			series1.ChartType = "Line";
			series1.CustomAttributes = "DrawingStyle=LightToDark";
			series1.LabelFormat = "#.#";
			series1.Name = "Planned";
			series1.PaletteCustomColors = new System.Drawing.Color[0];
			series1.ShadowColor = System.Drawing.Color.Gray;
			series1.ShadowOffset = 1;
			series1.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.No;
			series1.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
			series1.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
			series1.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
			series1.SmartLabels.Enabled = true;
			series1.SmartLabels.MaxMovingDistance = 5;
			series1.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
			// 
			// 
			// 
			series2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			series2.BorderWidth = 2;
			series2.ChartType = "Line";
			series2.Name = "Baseline";
			series2.PaletteCustomColors = new System.Drawing.Color[0];
			series2.ShadowColor = System.Drawing.Color.Gray;
			series2.ShadowOffset = 1;
			series2.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
			// 
			// 
			// 
			series3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			series3.BorderWidth = 3;
			series3.ChartType = "Line";
			series3.CustomAttributes = "DrawingStyle=LightToDark";
			series3.Name = "Actual";
			series3.PaletteCustomColors = new System.Drawing.Color[0];
			series3.ShadowColor = System.Drawing.Color.Gray;
			series3.ShadowOffset = 1;
			series3.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
			series3.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
			series3.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
			series3.SmartLabels.Enabled = true;
			series3.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
			this.chart1.Series.Add(series1);
			this.chart1.Series.Add(series2);
			this.chart1.Series.Add(series3);
			this.chart1.Size = new System.Drawing.Size(367, 265);
			this.chart1.SuppressExceptions = true;
			this.chart1.TabIndex = 4;
			this.chart1.Text = "chart1";
			// 
			// ProjectMilestoneProgressChart
			// 
			this.Controls.Add(this.chart1);
			this.Name = "ProjectMilestoneProgressChart";
			this.Size = new System.Drawing.Size(367, 292);
			this.Controls.SetChildIndex(this.chart1, 0);
			((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
