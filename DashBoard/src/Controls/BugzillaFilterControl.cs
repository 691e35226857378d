/*
 * Edits a BugzillaFilter by copying its fields into a form of text boxes, search-type combo boxes
 * and checked lists, and later copying them back. Initialize fills the lists and combo boxes with
 * the only values the form offers. LoadFilter then marks the filter's values among those items,
 * and SaveFilter rebuilds the filter from what is typed, selected or checked. Both work in place
 * on the single filter object held in the field, reached through the Filter property. Text pasted
 * on the Advanced tab switches off the Standard tab, and a save raises FilterSavedEvent after the
 * form has been written back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DashBoard;
using MelnoTia.LiveProject.Localization;
using System.Collections.Generic;

namespace DashBoard.Controls
{
	/// <summary>
	/// A control for editing a Bugzilla filter.
	/// </summary>
	public class BugzillaFilterControl : UserControl
	{
		/// <summary>
		/// Shared by LoadFilter and SaveFilter. The setter stores the caller's own object, so
		/// SaveFilter changes that object rather than a copy.
		/// </summary>
		private BugzillaFilter filter;

		private Label statusLabel;
		private Label commentsLabel;
		private TextBox commentsTextBox;
		private GroupBox searchGroupBox;
		private GroupBox alternativeSearchGroupBox;
		private Label filterNameLabel;
		private TextBox filterNameTextBox;
		private Label alternativeSearchLabel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Label bugzillaURLlabel;
		private TextBox bugzillaURLTextBox;
		/// <summary>
		/// Holds the Standard page and the Advanced page, which has the pasted-URL box.
		/// </summary>
		private TabControl advancedSearchTabControl;
		/// <summary>
		/// bugzillaURLTextBox_TextChanged disables and enables this page, depending on whether the
		/// URL box holds text.
		/// </summary>
		private TabPage basicSearchTabPage;
		private TabPage tabPage2;
		private Label basicSearchLabel;
		private Label summaryLabel;
		private TextBox summaryTextBox;
		private ComboBox commentsSearchTypeComboBox;
		private ComboBox summarySearchTypeComboBox;
		private CheckedListBox statusCheckedListBox;
		private Label productLabel;
		private TextBox productTextBox;
		private Label componentLabel;
		private TextBox componentTextBox;
		private TextBox versionTextBox;
		private Label versionLabel;
		private Label resolutionLabel;
		private CheckedListBox resolutionCheckedListBox;
		private Label severityLabel;
		private CheckedListBox severityCheckedListBox;
		private Label priorityLabel;
		private CheckedListBox priorityCheckedListBox;
		private ComboBox bugNumberSearchTypeComboBox;
		private Label bugNumbersLabel;
		private TextBox bugNumbersTextBox;
		private Label commaSeperatedLabel;
		private GreyLineControl greyLineControl3;
		private GreyLineControl greyLineControl2;
		private GreyLineControl greyLineControl4;
		private Label commaSeperatedLabel3;
		private Label commaSeperatedLabel2;
		private Label commaSeperatedLabel1;
		private Label commaSeperatedLabel4;
		private TextBox targetTextBox;
		private Label targetLabel;
		private ComboBox whiteboardSearchTypeComboBox;
		private TextBox whiteboardTextBox;
		private Label whiteboardLabel;
		private ComboBox urlSearchTypeComboBox;
		private TextBox urlTextBox;
		private Label urlLabel;
		private ComboBox keywordsSearchTypeComboBox;
		private TextBox keywordsTextBox;
		private Label keywordsLabel;
		private CheckedListBox osCheckedListBox;
		private Label osLabel;
		private CheckedListBox hardwareCheckedListBox;
		private Label hardwareLabel;
		private GreyLineControl greyLineControl5;
		/// <summary>
		/// Its range is 0 to 999999999, as set in InitializeComponent.
		/// </summary>
		private NumericUpDown votesNumericUpDown;
		private Label votesLabel;
		private Label label2;
		private ToolTip toolTip1;
		private GroupBox groupBox1;
		private TextBox changeValueTextBox;
		private Label label4;
		private CheckedListBox changeTypeCheckedListBox;
		private Label label3;
		private Label label1;
		private TextBox dateEndTextBox;
		private Label andLabel;
		private TextBox dateStartTextBox;
		private Label bugsChangedLabel;
		private GroupBox groupBox2;
		private CheckedListBox email2CheckedListBox;
		private CheckedListBox email1CheckedListBox;
		private ComboBox email2SearchTypeComboBox;
		private ComboBox email1SearchTypeComboBox;
		private TextBox email2TextBox;
		private Label reportedByLabel;
		private TextBox email1TextBox;
		private Label assignedToLabel;

		/// <summary>
		/// The filter defining what the user searches for.
		/// </summary>
		public BugzillaFilter Filter
		{
			// Reading this property first copies the form into the filter, so every read
			// overwrites the filter's fields with what is on screen. The filter must have been set
			// first; with the parameterless constructor it stays null until Filter is assigned.
			get
			{
				SaveFilter();
				return filter;
			}
			set
			{
				// The field is set before LoadFilter, which reads from it.
				filter = value;
				LoadFilter();
			}
		}


		/// <summary>
		/// Constructor
		/// </summary>
		public BugzillaFilterControl()
		{
			InitializeComponent();
			// With this constructor the lists are filled here, so a filter assigned later through
			// Filter still finds its values among the items.
			Initialize();
		}


		/// <summary>
		/// Constructor
		/// </summary>
		public BugzillaFilterControl(BugzillaFilter filter)
		{
			InitializeComponent();
			// Initialize must run before Filter is set, because LoadFilter matches the filter's
			// values against the items that Initialize adds to the lists and combo boxes.
			Initialize();

			// Goes through the property setter, which stores the filter and then calls LoadFilter.
			Filter = filter;
		}


		/// <summary>
		/// Initialise the user interface
		/// </summary>
		private void Initialize()
		{
			// These items are the only values the form can select or check, and LoadFilter finds
			// saved values by looking them up here.
			summarySearchTypeComboBox.Items.AddRange(BugzillaFilter.SummarySearchTypes);
			commentsSearchTypeComboBox.Items.AddRange(BugzillaFilter.CommentsSearchTypes);
			urlSearchTypeComboBox.Items.AddRange(BugzillaFilter.URLSearchTypes);
			whiteboardSearchTypeComboBox.Items.AddRange(BugzillaFilter.WhiteboardSearchTypes);
			keywordsSearchTypeComboBox.Items.AddRange(BugzillaFilter.KeywordsSearchTypes);
			bugNumberSearchTypeComboBox.Items.AddRange(BugzillaFilter.NumbersSearchTypes);
			// Both email combo boxes are filled from the same EmailSearchTypes array, while each
			// role list gets its own array.
			email1SearchTypeComboBox.Items.AddRange(BugzillaFilter.EmailSearchTypes);
			email1CheckedListBox.Items.AddRange(BugzillaFilter.Email1Types);
			email2SearchTypeComboBox.Items.AddRange(BugzillaFilter.EmailSearchTypes);
			email2CheckedListBox.Items.AddRange(BugzillaFilter.Email2Types);
			statusCheckedListBox.Items.AddRange(BugzillaFilter.StatusTypes);
			resolutionCheckedListBox.Items.AddRange(BugzillaFilter.ResolutionTypes);
			severityCheckedListBox.Items.AddRange(BugzillaFilter.SeverityTypes);
			priorityCheckedListBox.Items.AddRange(BugzillaFilter.PriorityTypes);
			hardwareCheckedListBox.Items.AddRange(BugzillaFilter.HardwareTypes);
			osCheckedListBox.Items.AddRange(BugzillaFilter.OSTypes);
			changeTypeCheckedListBox.Items.AddRange(BugzillaFilter.ChangeTypes);
		}


		/// <summary>
		/// Save the filters settings
		/// </summary>
		private void SaveFilter()
		{
			// Save all the bugzilla filters from the UI

			// Name
			filter.FilterName = filterNameTextBox.Text;

			// Summary
			filter.Summary = summaryTextBox.Text;
			// The summary, comments, URL, whiteboard and keywords combo boxes use DropDownList
			// style. Their SelectedItem can only be one of the items Initialize added, or null
			// when nothing is chosen.
			filter.SummarySearchType = (BugzillaFilter.SearchType)summarySearchTypeComboBox.SelectedItem;

			// Comments
			filter.Comments = commentsTextBox.Text;
			filter.CommentsSearchType = (BugzillaFilter.SearchType)commentsSearchTypeComboBox.SelectedItem;

			// URL
			filter.URL = urlTextBox.Text;
			filter.URLSearchType = (BugzillaFilter.SearchType)urlSearchTypeComboBox.SelectedItem;

			// Whiteboard
			filter.Whiteboard = whiteboardTextBox.Text;
			filter.WhiteboardSearchType = (BugzillaFilter.SearchType)whiteboardSearchTypeComboBox.SelectedItem;

			// Keywords
			filter.Keywords = keywordsTextBox.Text;
			filter.KeywordsSearchType = (BugzillaFilter.SearchType)keywordsSearchTypeComboBox.SelectedItem;

			// Split the product names up into a list
			filter.Product.Clear();
			// One separator array serves all four comma-separated boxes below.
			string [] seperators = {","};
			// Empty pieces are dropped before trimming, so "Core,,Firefox" gives two names. A
			// piece of spaces only is kept and trimmed to an empty string.
			string [] values = productTextBox.Text.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
			foreach (string value in values)
			{
				filter.Product.Add(value.Trim());
			}

			// Split the component names up into a list
			filter.Component.Clear();
			values = componentTextBox.Text.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
			foreach (string value in values)
			{
				filter.Component.Add(value.Trim());
			}

			// Split the version names up into a list
			filter.Version.Clear();
			values = versionTextBox.Text.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
			foreach (string value in values)
			{
				filter.Version.Add(value.Trim());
			}

			// Split the target version names up into a list
			filter.Target.Clear();
			values = targetTextBox.Text.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
			foreach (string value in values)
			{
				filter.Target.Add(value.Trim());
			}

			// Copy the status to the filter
			filter.Status.Clear();
			// Items are added in list order, so the saved order follows the list and not the order
			// in which the user checked them. With nothing checked, the list stays empty.
			for (int i = 0; i < statusCheckedListBox.Items.Count; ++i)
			{
				if (statusCheckedListBox.GetItemChecked(i) == true)
				{
					// This cast must match the element type of the array given to this list in
					// Initialize.
					filter.Status.Add((string)statusCheckedListBox.Items[i]);
				}
			}

			// Copy the resolution to the filter
			filter.Resolution.Clear();
			for (int i = 0; i < resolutionCheckedListBox.Items.Count; ++i)
			{
				if (resolutionCheckedListBox.GetItemChecked(i) == true)
				{
					filter.Resolution.Add((string)resolutionCheckedListBox.Items[i]);
				}
			}

			// Copy the severity to the filter
			filter.Severity.Clear();
			for (int i = 0; i < severityCheckedListBox.Items.Count; ++i)
			{
				if (severityCheckedListBox.GetItemChecked(i) == true)
				{
					filter.Severity.Add((string)severityCheckedListBox.Items[i]);
				}
			}

			// Copy the priority to the filter
			filter.Priority.Clear();
			for (int i = 0; i < priorityCheckedListBox.Items.Count; ++i)
			{
				if (priorityCheckedListBox.GetItemChecked(i) == true)
				{
					filter.Priority.Add((string)priorityCheckedListBox.Items[i]);
				}
			}

			// Copy the hardware to the filter
			filter.Hardware.Clear();
			for (int i = 0; i < hardwareCheckedListBox.Items.Count; ++i)
			{
				if (hardwareCheckedListBox.GetItemChecked(i) == true)
				{
					// Hardware, OS, email role and change type items are cast to SearchType, so
					// their source arrays in Initialize must hold that type.
					filter.Hardware.Add((BugzillaFilter.SearchType)hardwareCheckedListBox.Items[i]);
				}
			}

			// Copy the OS to the filter
			filter.OS.Clear();
			for (int i = 0; i < osCheckedListBox.Items.Count; ++i)
			{
				if (osCheckedListBox.GetItemChecked(i) == true)
				{
					filter.OS.Add((BugzillaFilter.SearchType)osCheckedListBox.Items[i]);
				}
			}

			// Email 1
			filter.Email1 = email1TextBox.Text;

			// The role checks and the email text are saved separately, so an email with no roles
			// checked still keeps its text.
			filter.Email1Type.Clear();
			for (int i = 0; i < email1CheckedListBox.Items.Count; ++i)
			{
				if (email1CheckedListBox.GetItemChecked(i) == true)
				{
					filter.Email1Type.Add((BugzillaFilter.SearchType)email1CheckedListBox.Items[i]);
				}
			}

			filter.Email1SearchType = (BugzillaFilter.SearchType)email1SearchTypeComboBox.SelectedItem;


			// Email 2
			filter.Email2 = email2TextBox.Text;

			filter.Email2Type.Clear();
			for (int i = 0; i < email2CheckedListBox.Items.Count; ++i)
			{
				if (email2CheckedListBox.GetItemChecked(i) == true)
				{
					filter.Email2Type.Add((BugzillaFilter.SearchType)email2CheckedListBox.Items[i]);
				}
			}

			filter.Email2SearchType = (BugzillaFilter.SearchType)email2SearchTypeComboBox.SelectedItem;

			// Bug Numbers/Votes
			filter.Numbers = bugNumbersTextBox.Text;
			// The bug-number text is stored whole, commas included, unlike the product and version
			// boxes, which are split into lists.
			filter.NumbersSearchType = (BugzillaFilter.SearchType)bugNumberSearchTypeComboBox.SelectedItem;
			// The control's Maximum is 999999999, so the decimal always fits in an int.
			filter.Votes = (int)votesNumericUpDown.Value;

			// Change Information
			filter.DateFrom = dateStartTextBox.Text;
			filter.DateTo = dateEndTextBox.Text;

			filter.ChangeType.Clear();
			for (int i = 0; i < changeTypeCheckedListBox.Items.Count; ++i)
			{
				if (changeTypeCheckedListBox.GetItemChecked(i) == true)
				{
					filter.ChangeType.Add((BugzillaFilter.SearchType)changeTypeCheckedListBox.Items[i]);
				}
			}

			// The new value is saved as text even when no change type is checked.
			filter.ChangeValue = changeValueTextBox.Text;

			// Alternative Search
			filter.AdvancedSearchURL = bugzillaURLTextBox.Text;
		}


		/// <summary>
		/// Load the filters settings
		/// </summary>
		private void LoadFilter()
		{
			// Load all the bugzilla filters into the UI

			// Name
			filterNameTextBox.Text = filter.FilterName;

			// Summary
			summaryTextBox.Text = filter.Summary;
			// The selection is matched by Equals against the items Initialize added.
			summarySearchTypeComboBox.SelectedItem = filter.SummarySearchType;

			// Comments
			commentsTextBox.Text = filter.Comments;
			commentsSearchTypeComboBox.SelectedItem = filter.CommentsSearchType;

			// URL
			urlTextBox.Text = filter.URL;
			urlSearchTypeComboBox.SelectedItem = filter.URLSearchType;

			// Whiteboard
			whiteboardTextBox.Text = filter.Whiteboard;
			whiteboardSearchTypeComboBox.SelectedItem = filter.WhiteboardSearchType;

			// Keywords
			keywordsTextBox.Text = filter.Keywords;
			keywordsSearchTypeComboBox.SelectedItem = filter.KeywordsSearchType;

			// The four boxes are emptied first because the loops below append to them. Without
			// this, a second load would add the names after the old ones.
			productTextBox.Text = string.Empty;
			componentTextBox.Text = string.Empty;
			versionTextBox.Text = string.Empty;
			targetTextBox.Text = string.Empty;

			// Product names
			foreach (string product in filter.Product)
			{
				// The first name is written alone so the text never starts with a separator. An
				// empty list leaves the box empty.
				if (productTextBox.Text == string.Empty)
				{
					productTextBox.Text = product;
				}
				else
				{
					// Names are joined with ", " so that SaveFilter's split and trim return the
					// same list, e.g. [Core, Firefox] becomes "Core, Firefox" and then Core and
					// Firefox again.
					productTextBox.Text += ", " + product;
				}
			}

			// Component names
			foreach (string component in filter.Component)
			{
				if (componentTextBox.Text == string.Empty)
				{
					componentTextBox.Text = component;
				}
				else
				{
					componentTextBox.Text += ", " + component;
				}
			}

			// Version names
			foreach (string version in filter.Version)
			{
				if (versionTextBox.Text == string.Empty)
				{
					versionTextBox.Text = version;
				}
				else
				{
					versionTextBox.Text += ", " + version;
				}
			}

			// Target names
			foreach (string target in filter.Target)
			{
				if (targetTextBox.Text == string.Empty)
				{
					targetTextBox.Text = target;
				}
				else
				{
					targetTextBox.Text += ", " + target;
				}
			}

			// Status
			statusCheckedListBox.ClearSelected();
			UncheckAll(statusCheckedListBox);
			foreach (string status in filter.Status)
			{
				// IndexOf compares with Equals, so a saved string must match an item exactly,
				// including case.
				int index = statusCheckedListBox.Items.IndexOf(status);

				// A saved value that is not offered in the list is skipped. The next SaveFilter
				// then drops it from the filter, because the list is rebuilt from checked items
				// only.
				if (index != -1)
				{
					statusCheckedListBox.SetItemChecked(index, true);
				}
			}

			// Resolution
			resolutionCheckedListBox.ClearSelected();
			UncheckAll(resolutionCheckedListBox);
			foreach (string resolution in filter.Resolution)
			{
				int index = resolutionCheckedListBox.Items.IndexOf(resolution);

				if (index != -1)
				{
					resolutionCheckedListBox.SetItemChecked(index, true);
				}
			}

			// Severity
			severityCheckedListBox.ClearSelected();
			UncheckAll(severityCheckedListBox);
			foreach (string severity in filter.Severity)
			{
				int index = severityCheckedListBox.Items.IndexOf(severity);

				if (index != -1)
				{
					severityCheckedListBox.SetItemChecked(index, true);
				}
			}

			// Priority
			priorityCheckedListBox.ClearSelected();
			UncheckAll(priorityCheckedListBox);
			foreach (string priority in filter.Priority)
			{
				int index = priorityCheckedListBox.Items.IndexOf(priority);

				if (index != -1)
				{
					priorityCheckedListBox.SetItemChecked(index, true);
				}
			}

			// Hardware
			hardwareCheckedListBox.ClearSelected();
			UncheckAll(hardwareCheckedListBox);
			// These lists hold SearchType values, which are matched against the SearchType items
			// Initialize added to the hardware, OS, email role and change type lists.
			foreach (BugzillaFilter.SearchType hardware in filter.Hardware)
			{
				int index = hardwareCheckedListBox.Items.IndexOf(hardware);

				if (index != -1)
				{
					hardwareCheckedListBox.SetItemChecked(index, true);
				}
			}

			// OS
			osCheckedListBox.ClearSelected();
			UncheckAll(osCheckedListBox);
			foreach (BugzillaFilter.SearchType os in filter.OS)
			{
				int index = osCheckedListBox.Items.IndexOf(os);

				if (index != -1)
				{
					osCheckedListBox.SetItemChecked(index, true);
				}
			}

			// Email 1
			email1CheckedListBox.ClearSelected();
			UncheckAll(email1CheckedListBox);
			foreach (BugzillaFilter.SearchType email1 in filter.Email1Type)
			{
				int index = email1CheckedListBox.Items.IndexOf(email1);

				if (index != -1)
				{
					email1CheckedListBox.SetItemChecked(index, true);
				}
			}

			// Email 2
			email2CheckedListBox.ClearSelected();
			UncheckAll(email2CheckedListBox);
			foreach (BugzillaFilter.SearchType email2 in filter.Email2Type)
			{
				int index = email2CheckedListBox.Items.IndexOf(email2);

				if(index != -1)
				{
					email2CheckedListBox.SetItemChecked(index, true);
				}
			}

			email1TextBox.Text = filter.Email1;
			email1SearchTypeComboBox.SelectedItem = filter.Email1SearchType;
			email2TextBox.Text = filter.Email2;
			email2SearchTypeComboBox.SelectedItem = filter.Email2SearchType;

			// Bug numbers (And votes)
			bugNumbersTextBox.Text = filter.Numbers;
			bugNumberSearchTypeComboBox.SelectedItem = filter.NumbersSearchType;
			// NumericUpDown throws if Votes is outside its range of 0 to 999999999.
			votesNumericUpDown.Value = filter.Votes;

			// Change information
			dateStartTextBox.Text = filter.DateFrom;
			dateEndTextBox.Text = filter.DateTo;

			changeTypeCheckedListBox.ClearSelected();
			UncheckAll(changeTypeCheckedListBox);
			foreach (BugzillaFilter.SearchType changeType in filter.ChangeType)
			{
				int index = changeTypeCheckedListBox.Items.IndexOf(changeType);

				if (index != -1)
				{
					changeTypeCheckedListBox.SetItemChecked(index, true);
				}
			}

			// The URL box is set last, after the standard fields. Its TextChanged handler then
			// runs and disables the Standard tab when the saved URL is not empty.
			changeValueTextBox.Text = filter.ChangeValue;


			// Alternative Search
			bugzillaURLTextBox.Text = filter.AdvancedSearchURL;
		}


		/// <summary>
		/// Remove the check from every item in the list
		/// </summary>
		private void UncheckAll(CheckedListBox list)
		{
			// Goes by index over every item, so an empty list does nothing.
			for (int i = 0; i < list.Items.Count; ++i)
			{
				list.SetItemChecked(i, false);
			}
		}


		/// <summary>
		/// The user has clicked save, so the filter is saved and listeners are notified
		/// </summary>
		private void saveButton_Click(object sender, System.EventArgs e)
		{
			// The form is copied into the filter before listeners run, so they see the saved
			// values.
			SaveFilter();

			// The event is null when there are no subscribers.
			if (FilterSavedEvent != null)
			{
				// Handlers run in turn before the click handler returns.
				FilterSavedEvent();
			}
		}

		/// <summary>
		/// Handlers get no arguments. A handler that reads Filter runs SaveFilter again, which
		/// writes the same screen values a second time.
		/// </summary>
		public delegate void FilterSavedEventHandler();
		public event FilterSavedEventHandler FilterSavedEvent;

		/// <summary>
		/// Any text here overrides the standard search, so the standard tab is disabled while the
		/// box is not empty. Only text whose last path segment contains buglist.cgi is accepted.
		/// That segment is then kept, and the part before it is discarded.
		/// </summary>
		private void bugzillaURLTextBox_TextChanged(object sender, EventArgs e)
		{
			// Any change runs this handler, including assignments from code, such as LoadFilter
			// setting the saved URL.
			if (bugzillaURLTextBox.Text != string.Empty)
			{
				basicSearchTabPage.Enabled = false;

				// With no slash, start is 0 and the whole text is the short part. For
				// "x/y/buglist.cgi?q", start is 4, longURL is "x/y/" and shortURL is
				// "buglist.cgi?q". A slash inside the query moves the split past buglist.cgi, so
				// such text is flagged as an error.
				int start = bugzillaURLTextBox.Text.LastIndexOf("/") + 1;
				string longURL = bugzillaURLTextBox.Text.Substring(0, start);
				string shortURL = bugzillaURLTextBox.Text.Substring(start);

				// A trailing slash leaves shortURL empty, which is treated as an error.
				if ((shortURL == string.Empty) || (shortURL.Contains("buglist.cgi") == false))
				{
					// Highlight an error in the text box
					bugzillaURLTextBox.BackColor = DashBoard.Properties.Settings.Default.TextFieldErrorColor;
					// On this path the standard tab stays disabled, and the text is kept exactly
					// as typed.
					return;
				}

				// Restores the system window color after an earlier error highlight. When the
				// assignment below changes the text, this handler runs again on the short part.
				// That part has no slash, so it passes the same check and is kept as it is.
				bugzillaURLTextBox.BackColor = Color.FromName("Window");

				// Save only the last part of the URL
				bugzillaURLTextBox.Text = shortURL;
			}
			else
			{
				// Clearing the box gives control back to the standard search.
				basicSearchTabPage.Enabled = true;
				// The same reset runs for an empty box, so an error color left by invalid text
				// goes away when the box is cleared.
				bugzillaURLTextBox.BackColor = Color.FromName("Window");
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only for an explicit Dispose. components owns toolTip1, which
			// InitializeComponent created with it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call runs in both cases, and on an explicit Dispose it also disposes the
			// child controls.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BugzillaFilterControl));
			this.statusLabel = new System.Windows.Forms.Label();
			this.commentsLabel = new System.Windows.Forms.Label();
			this.commentsTextBox = new System.Windows.Forms.TextBox();
			this.searchGroupBox = new System.Windows.Forms.GroupBox();
			this.advancedSearchTabControl = new System.Windows.Forms.TabControl();
			this.basicSearchTabPage = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.votesNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.votesLabel = new System.Windows.Forms.Label();
			this.osCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.osLabel = new System.Windows.Forms.Label();
			this.hardwareCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.hardwareLabel = new System.Windows.Forms.Label();
			this.keywordsSearchTypeComboBox = new System.Windows.Forms.ComboBox();
			this.keywordsTextBox = new System.Windows.Forms.TextBox();
			this.keywordsLabel = new System.Windows.Forms.Label();
			this.whiteboardSearchTypeComboBox = new System.Windows.Forms.ComboBox();
			this.whiteboardTextBox = new System.Windows.Forms.TextBox();
			this.whiteboardLabel = new System.Windows.Forms.Label();
			this.urlSearchTypeComboBox = new System.Windows.Forms.ComboBox();
			this.urlTextBox = new System.Windows.Forms.TextBox();
			this.urlLabel = new System.Windows.Forms.Label();
			this.commaSeperatedLabel4 = new System.Windows.Forms.Label();
			this.targetTextBox = new System.Windows.Forms.TextBox();
			this.targetLabel = new System.Windows.Forms.Label();
			this.commaSeperatedLabel3 = new System.Windows.Forms.Label();
			this.commaSeperatedLabel2 = new System.Windows.Forms.Label();
			this.commaSeperatedLabel1 = new System.Windows.Forms.Label();
			this.commaSeperatedLabel = new System.Windows.Forms.Label();
			this.bugNumbersTextBox = new System.Windows.Forms.TextBox();
			this.bugNumberSearchTypeComboBox = new System.Windows.Forms.ComboBox();
			this.bugNumbersLabel = new System.Windows.Forms.Label();
			this.priorityCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.priorityLabel = new System.Windows.Forms.Label();
			this.severityCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.severityLabel = new System.Windows.Forms.Label();
			this.resolutionCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.resolutionLabel = new System.Windows.Forms.Label();
			this.versionTextBox = new System.Windows.Forms.TextBox();
			this.versionLabel = new System.Windows.Forms.Label();
			this.componentTextBox = new System.Windows.Forms.TextBox();
			this.componentLabel = new System.Windows.Forms.Label();
			this.productTextBox = new System.Windows.Forms.TextBox();
			this.productLabel = new System.Windows.Forms.Label();
			this.statusCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.commentsSearchTypeComboBox = new System.Windows.Forms.ComboBox();
			this.summarySearchTypeComboBox = new System.Windows.Forms.ComboBox();
			this.summaryTextBox = new System.Windows.Forms.TextBox();
			this.summaryLabel = new System.Windows.Forms.Label();
			this.basicSearchLabel = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.alternativeSearchGroupBox = new System.Windows.Forms.GroupBox();
			this.alternativeSearchLabel = new System.Windows.Forms.Label();
			this.bugzillaURLTextBox = new System.Windows.Forms.TextBox();
			this.bugzillaURLlabel = new System.Windows.Forms.Label();
			this.filterNameLabel = new System.Windows.Forms.Label();
			this.filterNameTextBox = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.changeValueTextBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.changeTypeCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dateEndTextBox = new System.Windows.Forms.TextBox();
			this.andLabel = new System.Windows.Forms.Label();
			this.dateStartTextBox = new System.Windows.Forms.TextBox();
			this.bugsChangedLabel = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.email2CheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.email1CheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.email2SearchTypeComboBox = new System.Windows.Forms.ComboBox();
			this.email1SearchTypeComboBox = new System.Windows.Forms.ComboBox();
			this.email2TextBox = new System.Windows.Forms.TextBox();
			this.reportedByLabel = new System.Windows.Forms.Label();
			this.email1TextBox = new System.Windows.Forms.TextBox();
			this.assignedToLabel = new System.Windows.Forms.Label();
			this.greyLineControl5 = new GreyLineControl();
			this.greyLineControl4 = new GreyLineControl();
			this.greyLineControl3 = new GreyLineControl();
			this.greyLineControl2 = new GreyLineControl();
			this.searchGroupBox.SuspendLayout();
			this.advancedSearchTabControl.SuspendLayout();
			this.basicSearchTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.votesNumericUpDown)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.alternativeSearchGroupBox.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusLabel
			// 
			this.statusLabel.AutoSize = true;
			this.statusLabel.Location = new System.Drawing.Point(6, 360);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(40, 13);
			this.statusLabel.TabIndex = 13;
			this.statusLabel.Text = "Status:";
			// 
			// commentsLabel
			// 
			this.commentsLabel.AutoSize = true;
			this.commentsLabel.Location = new System.Drawing.Point(6, 74);
			this.commentsLabel.Name = "commentsLabel";
			this.commentsLabel.Size = new System.Drawing.Size(59, 13);
			this.commentsLabel.TabIndex = 11;
			this.commentsLabel.Text = "Comments:";
			// 
			// commentsTextBox
			// 
			this.commentsTextBox.Location = new System.Drawing.Point(6, 90);
			this.commentsTextBox.Name = "commentsTextBox";
			this.commentsTextBox.Size = new System.Drawing.Size(570, 20);
			this.commentsTextBox.TabIndex = 5;
			this.toolTip1.SetToolTip(this.commentsTextBox, "Bugs have comments added to them by Bugzilla users. You can\r\nsearch for some text" +
                    " in those comments.");
			// 
			// searchGroupBox
			// 
			this.searchGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.searchGroupBox.Controls.Add(this.advancedSearchTabControl);
			this.searchGroupBox.Location = new System.Drawing.Point(0, 46);
			this.searchGroupBox.Name = "searchGroupBox";
			this.searchGroupBox.Size = new System.Drawing.Size(815, 807);
			this.searchGroupBox.TabIndex = 1;
			this.searchGroupBox.TabStop = false;
			this.searchGroupBox.Text = "Search";
			// 
			// advancedSearchTabControl
			// 
			this.advancedSearchTabControl.Controls.Add(this.basicSearchTabPage);
			this.advancedSearchTabControl.Controls.Add(this.tabPage2);
			this.advancedSearchTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedSearchTabControl.Location = new System.Drawing.Point(3, 16);
			this.advancedSearchTabControl.Name = "advancedSearchTabControl";
			this.advancedSearchTabControl.SelectedIndex = 0;
			this.advancedSearchTabControl.Size = new System.Drawing.Size(809, 788);
			this.advancedSearchTabControl.TabIndex = 2;
			// 
			// basicSearchTabPage
			// 
			this.basicSearchTabPage.AutoScroll = true;
			this.basicSearchTabPage.Controls.Add(this.groupBox2);
			this.basicSearchTabPage.Controls.Add(this.groupBox1);
			this.basicSearchTabPage.Controls.Add(this.label2);
			this.basicSearchTabPage.Controls.Add(this.votesNumericUpDown);
			this.basicSearchTabPage.Controls.Add(this.votesLabel);
			this.basicSearchTabPage.Controls.Add(this.osCheckedListBox);
			this.basicSearchTabPage.Controls.Add(this.osLabel);
			this.basicSearchTabPage.Controls.Add(this.hardwareCheckedListBox);
			this.basicSearchTabPage.Controls.Add(this.hardwareLabel);
			this.basicSearchTabPage.Controls.Add(this.keywordsSearchTypeComboBox);
			this.basicSearchTabPage.Controls.Add(this.keywordsTextBox);
			this.basicSearchTabPage.Controls.Add(this.keywordsLabel);
			this.basicSearchTabPage.Controls.Add(this.whiteboardSearchTypeComboBox);
			this.basicSearchTabPage.Controls.Add(this.whiteboardTextBox);
			this.basicSearchTabPage.Controls.Add(this.whiteboardLabel);
			this.basicSearchTabPage.Controls.Add(this.urlSearchTypeComboBox);
			this.basicSearchTabPage.Controls.Add(this.urlTextBox);
			this.basicSearchTabPage.Controls.Add(this.urlLabel);
			this.basicSearchTabPage.Controls.Add(this.commaSeperatedLabel4);
			this.basicSearchTabPage.Controls.Add(this.targetTextBox);
			this.basicSearchTabPage.Controls.Add(this.targetLabel);
			this.basicSearchTabPage.Controls.Add(this.commaSeperatedLabel3);
			this.basicSearchTabPage.Controls.Add(this.commaSeperatedLabel2);
			this.basicSearchTabPage.Controls.Add(this.commaSeperatedLabel1);
			this.basicSearchTabPage.Controls.Add(this.greyLineControl5);
			this.basicSearchTabPage.Controls.Add(this.greyLineControl4);
			this.basicSearchTabPage.Controls.Add(this.greyLineControl3);
			this.basicSearchTabPage.Controls.Add(this.greyLineControl2);
			this.basicSearchTabPage.Controls.Add(this.commaSeperatedLabel);
			this.basicSearchTabPage.Controls.Add(this.bugNumbersTextBox);
			this.basicSearchTabPage.Controls.Add(this.bugNumberSearchTypeComboBox);
			this.basicSearchTabPage.Controls.Add(this.bugNumbersLabel);
			this.basicSearchTabPage.Controls.Add(this.priorityCheckedListBox);
			this.basicSearchTabPage.Controls.Add(this.priorityLabel);
			this.basicSearchTabPage.Controls.Add(this.severityCheckedListBox);
			this.basicSearchTabPage.Controls.Add(this.severityLabel);
			this.basicSearchTabPage.Controls.Add(this.resolutionCheckedListBox);
			this.basicSearchTabPage.Controls.Add(this.resolutionLabel);
			this.basicSearchTabPage.Controls.Add(this.versionTextBox);
			this.basicSearchTabPage.Controls.Add(this.versionLabel);
			this.basicSearchTabPage.Controls.Add(this.componentTextBox);
			this.basicSearchTabPage.Controls.Add(this.componentLabel);
			this.basicSearchTabPage.Controls.Add(this.productTextBox);
			this.basicSearchTabPage.Controls.Add(this.productLabel);
			this.basicSearchTabPage.Controls.Add(this.statusCheckedListBox);
			this.basicSearchTabPage.Controls.Add(this.commentsSearchTypeComboBox);
			this.basicSearchTabPage.Controls.Add(this.summarySearchTypeComboBox);
			this.basicSearchTabPage.Controls.Add(this.summaryTextBox);
			this.basicSearchTabPage.Controls.Add(this.summaryLabel);
			this.basicSearchTabPage.Controls.Add(this.basicSearchLabel);
			this.basicSearchTabPage.Controls.Add(this.statusLabel);
			this.basicSearchTabPage.Controls.Add(this.commentsTextBox);
			this.basicSearchTabPage.Controls.Add(this.commentsLabel);
			this.basicSearchTabPage.Location = new System.Drawing.Point(4, 22);
			this.basicSearchTabPage.Name = "basicSearchTabPage";
			this.basicSearchTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.basicSearchTabPage.Size = new System.Drawing.Size(801, 762);
			this.basicSearchTabPage.TabIndex = 0;
			this.basicSearchTabPage.Text = "Standard";
			this.basicSearchTabPage.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(675, 704);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 13);
			this.label2.TabIndex = 78;
			this.label2.Text = "votes.";
			// 
			// votesNumericUpDown
			// 
			this.votesNumericUpDown.Location = new System.Drawing.Point(614, 702);
			this.votesNumericUpDown.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
			this.votesNumericUpDown.Name = "votesNumericUpDown";
			this.votesNumericUpDown.Size = new System.Drawing.Size(55, 20);
			this.votesNumericUpDown.TabIndex = 35;
			this.votesNumericUpDown.ThousandsSeparator = true;
			this.toolTip1.SetToolTip(this.votesNumericUpDown, "Some bugs can be voted for, and you can limit your search to bugs\r\nwith more than" +
                    " a certain number of votes.");
			// 
			// votesLabel
			// 
			this.votesLabel.AutoSize = true;
			this.votesLabel.Location = new System.Drawing.Point(492, 704);
			this.votesLabel.Name = "votesLabel";
			this.votesLabel.Size = new System.Drawing.Size(116, 13);
			this.votesLabel.TabIndex = 76;
			this.votesLabel.Text = "Only bugs with at least:";
			// 
			// osCheckedListBox
			// 
			this.osCheckedListBox.CheckOnClick = true;
			this.osCheckedListBox.FormattingEnabled = true;
			this.osCheckedListBox.Location = new System.Drawing.Point(661, 376);
			this.osCheckedListBox.Name = "osCheckedListBox";
			this.osCheckedListBox.Size = new System.Drawing.Size(129, 109);
			this.osCheckedListBox.TabIndex = 22;
			this.osCheckedListBox.ThreeDCheckBoxes = true;
			this.toolTip1.SetToolTip(this.osCheckedListBox, "The operating system the bug was observed on.");
			// 
			// osLabel
			// 
			this.osLabel.AutoSize = true;
			this.osLabel.Location = new System.Drawing.Point(658, 360);
			this.osLabel.Name = "osLabel";
			this.osLabel.Size = new System.Drawing.Size(25, 13);
			this.osLabel.TabIndex = 75;
			this.osLabel.Text = "OS:";
			// 
			// hardwareCheckedListBox
			// 
			this.hardwareCheckedListBox.CheckOnClick = true;
			this.hardwareCheckedListBox.FormattingEnabled = true;
			this.hardwareCheckedListBox.Location = new System.Drawing.Point(560, 376);
			this.hardwareCheckedListBox.Name = "hardwareCheckedListBox";
			this.hardwareCheckedListBox.Size = new System.Drawing.Size(95, 109);
			this.hardwareCheckedListBox.TabIndex = 21;
			this.hardwareCheckedListBox.ThreeDCheckBoxes = true;
			this.toolTip1.SetToolTip(this.hardwareCheckedListBox, "The hardware platform the bug was observed on.");
			// 
			// hardwareLabel
			// 
			this.hardwareLabel.AutoSize = true;
			this.hardwareLabel.Location = new System.Drawing.Point(557, 360);
			this.hardwareLabel.Name = "hardwareLabel";
			this.hardwareLabel.Size = new System.Drawing.Size(56, 13);
			this.hardwareLabel.TabIndex = 73;
			this.hardwareLabel.Text = "Hardware:";
			// 
			// keywordsSearchTypeComboBox
			// 
			this.keywordsSearchTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.keywordsSearchTypeComboBox.FormattingEnabled = true;
			this.keywordsSearchTypeComboBox.Location = new System.Drawing.Point(582, 206);
			this.keywordsSearchTypeComboBox.Name = "keywordsSearchTypeComboBox";
			this.keywordsSearchTypeComboBox.Size = new System.Drawing.Size(208, 21);
			this.keywordsSearchTypeComboBox.TabIndex = 12;
			this.toolTip1.SetToolTip(this.keywordsSearchTypeComboBox, "The type of keyword search you would like.");
			// 
			// keywordsTextBox
			// 
			this.keywordsTextBox.Location = new System.Drawing.Point(6, 207);
			this.keywordsTextBox.Name = "keywordsTextBox";
			this.keywordsTextBox.Size = new System.Drawing.Size(570, 20);
			this.keywordsTextBox.TabIndex = 11;
			this.toolTip1.SetToolTip(this.keywordsTextBox, "You can add keywords from a defined list to bugs, in order to\r\ntag and group them" +
                    ".");
			// 
			// keywordsLabel
			// 
			this.keywordsLabel.AutoSize = true;
			this.keywordsLabel.Location = new System.Drawing.Point(6, 191);
			this.keywordsLabel.Name = "keywordsLabel";
			this.keywordsLabel.Size = new System.Drawing.Size(56, 13);
			this.keywordsLabel.TabIndex = 10;
			this.keywordsLabel.TabStop = true;
			this.keywordsLabel.Text = "Keywords:";
			// 
			// whiteboardSearchTypeComboBox
			// 
			this.whiteboardSearchTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.whiteboardSearchTypeComboBox.FormattingEnabled = true;
			this.whiteboardSearchTypeComboBox.Location = new System.Drawing.Point(582, 167);
			this.whiteboardSearchTypeComboBox.Name = "whiteboardSearchTypeComboBox";
			this.whiteboardSearchTypeComboBox.Size = new System.Drawing.Size(208, 21);
			this.whiteboardSearchTypeComboBox.TabIndex = 9;
			this.toolTip1.SetToolTip(this.whiteboardSearchTypeComboBox, "The type of whiteboard search you would like.");
			// 
			// whiteboardTextBox
			// 
			this.whiteboardTextBox.Location = new System.Drawing.Point(6, 168);
			this.whiteboardTextBox.Name = "whiteboardTextBox";
			this.whiteboardTextBox.Size = new System.Drawing.Size(570, 20);
			this.whiteboardTextBox.TabIndex = 9;
			this.toolTip1.SetToolTip(this.whiteboardTextBox, "Each bug has a free-form single line text entry box for adding\r\ntags and status in" +
                    "formation.");
			// 
			// whiteboardLabel
			// 
			this.whiteboardLabel.AutoSize = true;
			this.whiteboardLabel.Location = new System.Drawing.Point(6, 152);
			this.whiteboardLabel.Name = "whiteboardLabel";
			this.whiteboardLabel.Size = new System.Drawing.Size(65, 13);
			this.whiteboardLabel.TabIndex = 68;
			this.whiteboardLabel.Text = "Whiteboard:";
			// 
			// urlSearchTypeComboBox
			// 
			this.urlSearchTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.urlSearchTypeComboBox.FormattingEnabled = true;
			this.urlSearchTypeComboBox.Location = new System.Drawing.Point(582, 129);
			this.urlSearchTypeComboBox.Name = "urlSearchTypeComboBox";
			this.urlSearchTypeComboBox.Size = new System.Drawing.Size(208, 21);
			this.urlSearchTypeComboBox.TabIndex = 8;
			this.toolTip1.SetToolTip(this.urlSearchTypeComboBox, "The type of URL search you would like.");
			// 
			// urlTextBox
			// 
			this.urlTextBox.Location = new System.Drawing.Point(6, 129);
			this.urlTextBox.Name = "urlTextBox";
			this.urlTextBox.Size = new System.Drawing.Size(570, 20);
			this.urlTextBox.TabIndex = 7;
			this.toolTip1.SetToolTip(this.urlTextBox, "Bugs can have a URL associated with them - for example, a pointer\r\nto a web site " +
                    "where the problem is seen.");
			// 
			// urlLabel
			// 
			this.urlLabel.AutoSize = true;
			this.urlLabel.Location = new System.Drawing.Point(6, 113);
			this.urlLabel.Name = "urlLabel";
			this.urlLabel.Size = new System.Drawing.Size(54, 13);
			this.urlLabel.TabIndex = 65;
			this.urlLabel.Text = "The URL:";
			// 
			// commaSeperatedLabel4
			// 
			this.commaSeperatedLabel4.AutoSize = true;
			this.commaSeperatedLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.commaSeperatedLabel4.Location = new System.Drawing.Point(538, 327);
			this.commaSeperatedLabel4.Name = "commaSeperatedLabel4";
			this.commaSeperatedLabel4.Size = new System.Drawing.Size(100, 12);
			this.commaSeperatedLabel4.TabIndex = 62;
			this.commaSeperatedLabel4.Text = "(comma-seperated list)";
			// 
			// targetTextBox
			// 
			this.targetTextBox.Location = new System.Drawing.Point(401, 307);
			this.targetTextBox.Name = "targetTextBox";
			this.targetTextBox.Size = new System.Drawing.Size(389, 20);
			this.targetTextBox.TabIndex = 16;
			this.toolTip1.SetToolTip(this.targetTextBox, "The target_milestone field is used to define when the engineer\r\nthe bug is assigne" +
                    "d to expects to fix it.");
			// 
			// targetLabel
			// 
			this.targetLabel.AutoSize = true;
			this.targetLabel.Location = new System.Drawing.Point(401, 291);
			this.targetLabel.Name = "targetLabel";
			this.targetLabel.Size = new System.Drawing.Size(41, 13);
			this.targetLabel.TabIndex = 61;
			this.targetLabel.Text = "Target:";
			// 
			// commaSeperatedLabel3
			// 
			this.commaSeperatedLabel3.AutoSize = true;
			this.commaSeperatedLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.commaSeperatedLabel3.Location = new System.Drawing.Point(153, 327);
			this.commaSeperatedLabel3.Name = "commaSeperatedLabel3";
			this.commaSeperatedLabel3.Size = new System.Drawing.Size(100, 12);
			this.commaSeperatedLabel3.TabIndex = 59;
			this.commaSeperatedLabel3.Text = "(comma-seperated list)";
			// 
			// commaSeperatedLabel2
			// 
			this.commaSeperatedLabel2.AutoSize = true;
			this.commaSeperatedLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.commaSeperatedLabel2.Location = new System.Drawing.Point(538, 273);
			this.commaSeperatedLabel2.Name = "commaSeperatedLabel2";
			this.commaSeperatedLabel2.Size = new System.Drawing.Size(100, 12);
			this.commaSeperatedLabel2.TabIndex = 58;
			this.commaSeperatedLabel2.Text = "(comma-seperated list)";
			// 
			// commaSeperatedLabel1
			// 
			this.commaSeperatedLabel1.AutoSize = true;
			this.commaSeperatedLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.commaSeperatedLabel1.Location = new System.Drawing.Point(153, 273);
			this.commaSeperatedLabel1.Name = "commaSeperatedLabel1";
			this.commaSeperatedLabel1.Size = new System.Drawing.Size(100, 12);
			this.commaSeperatedLabel1.TabIndex = 57;
			this.commaSeperatedLabel1.Text = "(comma-seperated list)";
			// 
			// commaSeperatedLabel
			// 
			this.commaSeperatedLabel.AutoSize = true;
			this.commaSeperatedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.commaSeperatedLabel.Location = new System.Drawing.Point(312, 724);
			this.commaSeperatedLabel.Name = "commaSeperatedLabel";
			this.commaSeperatedLabel.Size = new System.Drawing.Size(100, 12);
			this.commaSeperatedLabel.TabIndex = 46;
			this.commaSeperatedLabel.Text = "(comma-seperated list)";
			// 
			// bugNumbersTextBox
			// 
			this.bugNumbersTextBox.Location = new System.Drawing.Point(222, 701);
			this.bugNumbersTextBox.Name = "bugNumbersTextBox";
			this.bugNumbersTextBox.Size = new System.Drawing.Size(264, 20);
			this.bugNumbersTextBox.TabIndex = 34;
			this.toolTip1.SetToolTip(this.bugNumbersTextBox, "You can limit your search to a specific set of bugs.");
			// 
			// bugNumberSearchTypeComboBox
			// 
			this.bugNumberSearchTypeComboBox.FormattingEnabled = true;
			this.bugNumberSearchTypeComboBox.Location = new System.Drawing.Point(6, 701);
			this.bugNumberSearchTypeComboBox.Name = "bugNumberSearchTypeComboBox";
			this.bugNumberSearchTypeComboBox.Size = new System.Drawing.Size(121, 21);
			this.bugNumberSearchTypeComboBox.TabIndex = 33;
			this.toolTip1.SetToolTip(this.bugNumberSearchTypeComboBox, "You can limit your search to a specific set of bugs.");
			// 
			// bugNumbersLabel
			// 
			this.bugNumbersLabel.AutoSize = true;
			this.bugNumbersLabel.Location = new System.Drawing.Point(133, 704);
			this.bugNumbersLabel.Name = "bugNumbersLabel";
			this.bugNumbersLabel.Size = new System.Drawing.Size(83, 13);
			this.bugNumbersLabel.TabIndex = 43;
			this.bugNumbersLabel.Text = "bugs numbered:";
			// 
			// priorityCheckedListBox
			// 
			this.priorityCheckedListBox.CheckOnClick = true;
			this.priorityCheckedListBox.FormattingEnabled = true;
			this.priorityCheckedListBox.Location = new System.Drawing.Point(492, 376);
			this.priorityCheckedListBox.Name = "priorityCheckedListBox";
			this.priorityCheckedListBox.Size = new System.Drawing.Size(62, 109);
			this.priorityCheckedListBox.TabIndex = 20;
			this.priorityCheckedListBox.ThreeDCheckBoxes = true;
			this.toolTip1.SetToolTip(this.priorityCheckedListBox, "Engineers prioritise their bugs using this field.");
			// 
			// priorityLabel
			// 
			this.priorityLabel.AutoSize = true;
			this.priorityLabel.Location = new System.Drawing.Point(489, 360);
			this.priorityLabel.Name = "priorityLabel";
			this.priorityLabel.Size = new System.Drawing.Size(41, 13);
			this.priorityLabel.TabIndex = 41;
			this.priorityLabel.Text = "Priority:";
			// 
			// severityCheckedListBox
			// 
			this.severityCheckedListBox.CheckOnClick = true;
			this.severityCheckedListBox.FormattingEnabled = true;
			this.severityCheckedListBox.Location = new System.Drawing.Point(330, 376);
			this.severityCheckedListBox.Name = "severityCheckedListBox";
			this.severityCheckedListBox.Size = new System.Drawing.Size(156, 109);
			this.severityCheckedListBox.TabIndex = 19;
			this.severityCheckedListBox.ThreeDCheckBoxes = true;
			this.toolTip1.SetToolTip(this.severityCheckedListBox, "How severe the bug is, or whether it\'s an enhancement.");
			// 
			// severityLabel
			// 
			this.severityLabel.AutoSize = true;
			this.severityLabel.Location = new System.Drawing.Point(327, 360);
			this.severityLabel.Name = "severityLabel";
			this.severityLabel.Size = new System.Drawing.Size(48, 13);
			this.severityLabel.TabIndex = 39;
			this.severityLabel.Text = "Severity:";
			// 
			// resolutionCheckedListBox
			// 
			this.resolutionCheckedListBox.CheckOnClick = true;
			this.resolutionCheckedListBox.FormattingEnabled = true;
			this.resolutionCheckedListBox.Location = new System.Drawing.Point(168, 376);
			this.resolutionCheckedListBox.Name = "resolutionCheckedListBox";
			this.resolutionCheckedListBox.Size = new System.Drawing.Size(156, 109);
			this.resolutionCheckedListBox.TabIndex = 18;
			this.resolutionCheckedListBox.ThreeDCheckBoxes = true;
			this.toolTip1.SetToolTip(this.resolutionCheckedListBox, "If a bug is in a resolved state, then one of these reasons will\r\nbe given for its" +
                    " resolution.");
			// 
			// resolutionLabel
			// 
			this.resolutionLabel.AutoSize = true;
			this.resolutionLabel.Location = new System.Drawing.Point(165, 360);
			this.resolutionLabel.Name = "resolutionLabel";
			this.resolutionLabel.Size = new System.Drawing.Size(60, 13);
			this.resolutionLabel.TabIndex = 37;
			this.resolutionLabel.Text = "Resolution:";
			// 
			// versionTextBox
			// 
			this.versionTextBox.Location = new System.Drawing.Point(6, 307);
			this.versionTextBox.Name = "versionTextBox";
			this.versionTextBox.Size = new System.Drawing.Size(389, 20);
			this.versionTextBox.TabIndex = 15;
			this.toolTip1.SetToolTip(this.versionTextBox, "The version field defines the version of the software the bug\r\nwas found in.");
			// 
			// versionLabel
			// 
			this.versionLabel.AutoSize = true;
			this.versionLabel.Location = new System.Drawing.Point(6, 291);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(45, 13);
			this.versionLabel.TabIndex = 35;
			this.versionLabel.Text = "Version:";
			// 
			// componentTextBox
			// 
			this.componentTextBox.Location = new System.Drawing.Point(401, 250);
			this.componentTextBox.Name = "componentTextBox";
			this.componentTextBox.Size = new System.Drawing.Size(389, 20);
			this.componentTextBox.TabIndex = 14;
			this.toolTip1.SetToolTip(this.componentTextBox, "Components are second-level categories; each belongs to a\r\nparticular Product.");
			// 
			// componentLabel
			// 
			this.componentLabel.AutoSize = true;
			this.componentLabel.Location = new System.Drawing.Point(401, 234);
			this.componentLabel.Name = "componentLabel";
			this.componentLabel.Size = new System.Drawing.Size(64, 13);
			this.componentLabel.TabIndex = 33;
			this.componentLabel.Text = "Component:";
			// 
			// productTextBox
			// 
			this.productTextBox.Location = new System.Drawing.Point(6, 250);
			this.productTextBox.Name = "productTextBox";
			this.productTextBox.Size = new System.Drawing.Size(389, 20);
			this.productTextBox.TabIndex = 13;
			this.toolTip1.SetToolTip(this.productTextBox, "Bugs are categorised into Products and Components. Product is the\r\ntop-level categ" +
                    "orisation.");
			// 
			// productLabel
			// 
			this.productLabel.AutoSize = true;
			this.productLabel.Location = new System.Drawing.Point(6, 234);
			this.productLabel.Name = "productLabel";
			this.productLabel.Size = new System.Drawing.Size(47, 13);
			this.productLabel.TabIndex = 31;
			this.productLabel.Text = "Product:";
			// 
			// statusCheckedListBox
			// 
			this.statusCheckedListBox.CheckOnClick = true;
			this.statusCheckedListBox.FormattingEnabled = true;
			this.statusCheckedListBox.Location = new System.Drawing.Point(6, 376);
			this.statusCheckedListBox.Name = "statusCheckedListBox";
			this.statusCheckedListBox.Size = new System.Drawing.Size(156, 109);
			this.statusCheckedListBox.TabIndex = 17;
			this.statusCheckedListBox.ThreeDCheckBoxes = true;
			this.toolTip1.SetToolTip(this.statusCheckedListBox, "A bug may be in any of a number of states.");
			// 
			// commentsSearchTypeComboBox
			// 
			this.commentsSearchTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.commentsSearchTypeComboBox.FormattingEnabled = true;
			this.commentsSearchTypeComboBox.Location = new System.Drawing.Point(582, 89);
			this.commentsSearchTypeComboBox.Name = "commentsSearchTypeComboBox";
			this.commentsSearchTypeComboBox.Size = new System.Drawing.Size(208, 21);
			this.commentsSearchTypeComboBox.TabIndex = 6;
			this.toolTip1.SetToolTip(this.commentsSearchTypeComboBox, "The type of comment search you would like.");
			// 
			// summarySearchTypeComboBox
			// 
			this.summarySearchTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.summarySearchTypeComboBox.FormattingEnabled = true;
			this.summarySearchTypeComboBox.Location = new System.Drawing.Point(582, 50);
			this.summarySearchTypeComboBox.Name = "summarySearchTypeComboBox";
			this.summarySearchTypeComboBox.Size = new System.Drawing.Size(208, 21);
			this.summarySearchTypeComboBox.TabIndex = 4;
			this.toolTip1.SetToolTip(this.summarySearchTypeComboBox, "The type of summary search you would like.");
			// 
			// summaryTextBox
			// 
			this.summaryTextBox.Location = new System.Drawing.Point(6, 51);
			this.summaryTextBox.Name = "summaryTextBox";
			this.summaryTextBox.Size = new System.Drawing.Size(570, 20);
			this.summaryTextBox.TabIndex = 3;
			this.toolTip1.SetToolTip(this.summaryTextBox, "The bug summary is a short sentence which succinctly describes\r\nwhat the bug is ab" +
                    "out.");
			// 
			// summaryLabel
			// 
			this.summaryLabel.AutoSize = true;
			this.summaryLabel.Location = new System.Drawing.Point(6, 35);
			this.summaryLabel.Name = "summaryLabel";
			this.summaryLabel.Size = new System.Drawing.Size(53, 13);
			this.summaryLabel.TabIndex = 21;
			this.summaryLabel.Text = "Summary:";
			// 
			// basicSearchLabel
			// 
			this.basicSearchLabel.AutoSize = true;
			this.basicSearchLabel.Location = new System.Drawing.Point(6, 3);
			this.basicSearchLabel.Name = "basicSearchLabel";
			this.basicSearchLabel.Size = new System.Drawing.Size(158, 13);
			this.basicSearchLabel.TabIndex = 19;
			this.basicSearchLabel.Text = "Enter your search criteria below:";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.alternativeSearchGroupBox);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(801, 762);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Advanced";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// alternativeSearchGroupBox
			// 
			this.alternativeSearchGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.alternativeSearchGroupBox.Controls.Add(this.alternativeSearchLabel);
			this.alternativeSearchGroupBox.Controls.Add(this.bugzillaURLTextBox);
			this.alternativeSearchGroupBox.Controls.Add(this.bugzillaURLlabel);
			this.alternativeSearchGroupBox.Location = new System.Drawing.Point(6, 3);
			this.alternativeSearchGroupBox.Name = "alternativeSearchGroupBox";
			this.alternativeSearchGroupBox.Size = new System.Drawing.Size(789, 91);
			this.alternativeSearchGroupBox.TabIndex = 15;
			this.alternativeSearchGroupBox.TabStop = false;
			this.alternativeSearchGroupBox.Text = "Alternative Search";
			// 
			// alternativeSearchLabel
			// 
			this.alternativeSearchLabel.AutoSize = true;
			this.alternativeSearchLabel.Location = new System.Drawing.Point(6, 16);
			this.alternativeSearchLabel.Name = "alternativeSearchLabel";
			this.alternativeSearchLabel.Size = new System.Drawing.Size(516, 13);
			this.alternativeSearchLabel.TabIndex = 5;
			this.alternativeSearchLabel.Text = "Perform a search in Bugzilla and copy the resulting URL below. Setting this will " +
                "override the standard search.";
			// 
			// bugzillaURLTextBox
			// 
			this.bugzillaURLTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bugzillaURLTextBox.Location = new System.Drawing.Point(6, 56);
			this.bugzillaURLTextBox.Name = "bugzillaURLTextBox";
			this.bugzillaURLTextBox.Size = new System.Drawing.Size(777, 20);
			this.bugzillaURLTextBox.TabIndex = 3;
			this.bugzillaURLTextBox.TextChanged += new System.EventHandler(this.bugzillaURLTextBox_TextChanged);
			// 
			// bugzillaURLlabel
			// 
			this.bugzillaURLlabel.AutoSize = true;
			this.bugzillaURLlabel.Location = new System.Drawing.Point(6, 40);
			this.bugzillaURLlabel.Name = "bugzillaURLlabel";
			this.bugzillaURLlabel.Size = new System.Drawing.Size(161, 13);
			this.bugzillaURLlabel.TabIndex = 7;
			this.bugzillaURLlabel.Text = "Paste browser search URL here:";
			// 
			// filterNameLabel
			// 
			this.filterNameLabel.AutoSize = true;
			this.filterNameLabel.Location = new System.Drawing.Point(6, 4);
			this.filterNameLabel.Name = "filterNameLabel";
			this.filterNameLabel.Size = new System.Drawing.Size(61, 13);
			this.filterNameLabel.TabIndex = 17;
			this.filterNameLabel.Text = "Filter name:";
			// 
			// filterNameTextBox
			// 
			this.filterNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.filterNameTextBox.Location = new System.Drawing.Point(6, 20);
			this.filterNameTextBox.Name = "filterNameTextBox";
			this.filterNameTextBox.Size = new System.Drawing.Size(583, 20);
			this.filterNameTextBox.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.changeValueTextBox);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.changeTypeCheckedListBox);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.dateEndTextBox);
			this.groupBox1.Controls.Add(this.andLabel);
			this.groupBox1.Controls.Add(this.dateStartTextBox);
			this.groupBox1.Controls.Add(this.bugsChangedLabel);
			this.groupBox1.Location = new System.Drawing.Point(390, 505);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(400, 191);
			this.groupBox1.TabIndex = 79;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Bug Changes";
			// 
			// changeValueTextBox
			// 
			this.changeValueTextBox.Location = new System.Drawing.Point(232, 155);
			this.changeValueTextBox.Name = "changeValueTextBox";
			this.changeValueTextBox.Size = new System.Drawing.Size(163, 20);
			this.changeValueTextBox.TabIndex = 85;
			this.toolTip1.SetToolTip(this.changeValueTextBox, "The value the field defined above changed to during that time.");
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(102, 158);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(121, 13);
			this.label4.TabIndex = 90;
			this.label4.Text = "And the new value was:";
			// 
			// changeTypeCheckedListBox
			// 
			this.changeTypeCheckedListBox.CheckOnClick = true;
			this.changeTypeCheckedListBox.FormattingEnabled = true;
			this.changeTypeCheckedListBox.Location = new System.Drawing.Point(232, 58);
			this.changeTypeCheckedListBox.Name = "changeTypeCheckedListBox";
			this.changeTypeCheckedListBox.Size = new System.Drawing.Size(163, 79);
			this.changeTypeCheckedListBox.TabIndex = 84;
			this.changeTypeCheckedListBox.ThreeDCheckBoxes = true;
			this.toolTip1.SetToolTip(this.changeTypeCheckedListBox, "You can search for specific types of change - this field define\r\nwhich field you " +
                    "are interested in changes for.");
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 58);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(220, 13);
			this.label3.TabIndex = 89;
			this.label3.Text = "Where one or more of the following changed:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(210, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(137, 12);
			this.label1.TabIndex = 88;
			this.label1.Text = "(YYYY-MM-DD or relative dates)";
			// 
			// dateEndTextBox
			// 
			this.dateEndTextBox.Location = new System.Drawing.Point(294, 19);
			this.dateEndTextBox.Name = "dateEndTextBox";
			this.dateEndTextBox.Size = new System.Drawing.Size(100, 20);
			this.dateEndTextBox.TabIndex = 83;
			this.toolTip1.SetToolTip(this.dateEndTextBox, resources.GetString("dateEndTextBox.ToolTip"));
			// 
			// andLabel
			// 
			this.andLabel.AutoSize = true;
			this.andLabel.Location = new System.Drawing.Point(263, 22);
			this.andLabel.Name = "andLabel";
			this.andLabel.Size = new System.Drawing.Size(25, 13);
			this.andLabel.TabIndex = 87;
			this.andLabel.Text = "and";
			// 
			// dateStartTextBox
			// 
			this.dateStartTextBox.Location = new System.Drawing.Point(158, 19);
			this.dateStartTextBox.Name = "dateStartTextBox";
			this.dateStartTextBox.Size = new System.Drawing.Size(100, 20);
			this.dateStartTextBox.TabIndex = 82;
			this.toolTip1.SetToolTip(this.dateStartTextBox, resources.GetString("dateStartTextBox.ToolTip"));
			// 
			// bugsChangedLabel
			// 
			this.bugsChangedLabel.AutoSize = true;
			this.bugsChangedLabel.Location = new System.Drawing.Point(6, 22);
			this.bugsChangedLabel.Name = "bugsChangedLabel";
			this.bugsChangedLabel.Size = new System.Drawing.Size(146, 13);
			this.bugsChangedLabel.TabIndex = 86;
			this.bugsChangedLabel.Text = "Only bugs changed between:";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.email2CheckedListBox);
			this.groupBox2.Controls.Add(this.email1CheckedListBox);
			this.groupBox2.Controls.Add(this.email2SearchTypeComboBox);
			this.groupBox2.Controls.Add(this.email1SearchTypeComboBox);
			this.groupBox2.Controls.Add(this.email2TextBox);
			this.groupBox2.Controls.Add(this.reportedByLabel);
			this.groupBox2.Controls.Add(this.email1TextBox);
			this.groupBox2.Controls.Add(this.assignedToLabel);
			this.groupBox2.Location = new System.Drawing.Point(6, 505);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(378, 190);
			this.groupBox2.TabIndex = 80;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Email";
			// 
			// email2CheckedListBox
			// 
			this.email2CheckedListBox.CheckOnClick = true;
			this.email2CheckedListBox.FormattingEnabled = true;
			this.email2CheckedListBox.Location = new System.Drawing.Point(189, 30);
			this.email2CheckedListBox.Name = "email2CheckedListBox";
			this.email2CheckedListBox.Size = new System.Drawing.Size(183, 94);
			this.email2CheckedListBox.TabIndex = 34;
			this.email2CheckedListBox.ThreeDCheckBoxes = true;
			this.toolTip1.SetToolTip(this.email2CheckedListBox, "Every bug has people associated with it in different roles.\r\nHere, you can search" +
                    " on what people are in what role.\r\n\r\nSelect the type of role(s) to seach for."+
                    "");
			// 
			// email1CheckedListBox
			// 
			this.email1CheckedListBox.CheckOnClick = true;
			this.email1CheckedListBox.FormattingEnabled = true;
			this.email1CheckedListBox.Location = new System.Drawing.Point(6, 30);
			this.email1CheckedListBox.Name = "email1CheckedListBox";
			this.email1CheckedListBox.Size = new System.Drawing.Size(177, 94);
			this.email1CheckedListBox.TabIndex = 31;
			this.email1CheckedListBox.ThreeDCheckBoxes = true;
			this.toolTip1.SetToolTip(this.email1CheckedListBox, "Every bug has people associated with it in different roles.\r\nHere, you can search" +
                    " on what people are in what role.\r\n\r\nSelect the type of role(s) to seach for."+
                    "");
			// 
			// email2SearchTypeComboBox
			// 
			this.email2SearchTypeComboBox.FormattingEnabled = true;
			this.email2SearchTypeComboBox.Location = new System.Drawing.Point(189, 130);
			this.email2SearchTypeComboBox.Name = "email2SearchTypeComboBox";
			this.email2SearchTypeComboBox.Size = new System.Drawing.Size(183, 21);
			this.email2SearchTypeComboBox.TabIndex = 35;
			this.toolTip1.SetToolTip(this.email2SearchTypeComboBox, "Every bug has people associated with it in different roles.\r\nHere, you can search" +
                    " on what people are in what role.\r\n\r\nSelect how to search for the email."+
                    "");
			// 
			// email1SearchTypeComboBox
			// 
			this.email1SearchTypeComboBox.FormattingEnabled = true;
			this.email1SearchTypeComboBox.Location = new System.Drawing.Point(6, 130);
			this.email1SearchTypeComboBox.Name = "email1SearchTypeComboBox";
			this.email1SearchTypeComboBox.Size = new System.Drawing.Size(177, 21);
			this.email1SearchTypeComboBox.TabIndex = 32;
			this.toolTip1.SetToolTip(this.email1SearchTypeComboBox, "Every bug has people associated with it in different roles.\r\nHere, you can search" +
                    " on what people are in what role.\r\n\r\nSelect how to search for the email."+
                    "");
			// 
			// email2TextBox
			// 
			this.email2TextBox.Location = new System.Drawing.Point(189, 157);
			this.email2TextBox.Name = "email2TextBox";
			this.email2TextBox.Size = new System.Drawing.Size(183, 20);
			this.email2TextBox.TabIndex = 36;
			this.toolTip1.SetToolTip(this.email2TextBox, "Every bug has people associated with it in different roles.\r\nHere, you can search" +
                    " on what people are in what role.\r\n\r\nSelect the email(s) to search for."+
                    "");
			// 
			// reportedByLabel
			// 
			this.reportedByLabel.AutoSize = true;
			this.reportedByLabel.Location = new System.Drawing.Point(192, 14);
			this.reportedByLabel.Name = "reportedByLabel";
			this.reportedByLabel.Size = new System.Drawing.Size(38, 13);
			this.reportedByLabel.TabIndex = 30;
			this.reportedByLabel.Text = "Email:";
			// 
			// email1TextBox
			// 
			this.email1TextBox.Location = new System.Drawing.Point(6, 157);
			this.email1TextBox.Name = "email1TextBox";
			this.email1TextBox.Size = new System.Drawing.Size(177, 20);
			this.email1TextBox.TabIndex = 33;
			this.toolTip1.SetToolTip(this.email1TextBox, "Every bug has people associated with it in different roles.\r\nHere, you can search" +
                    " on what people are in what role.\r\n\r\nSelect the email(s) to search for."+
                    "");
			// 
			// assignedToLabel
			// 
			this.assignedToLabel.AutoSize = true;
			this.assignedToLabel.Location = new System.Drawing.Point(6, 14);
			this.assignedToLabel.Name = "assignedToLabel";
			this.assignedToLabel.Size = new System.Drawing.Size(38, 13);
			this.assignedToLabel.TabIndex = 29;
			this.assignedToLabel.Text = "Email:";
			// 
			// greyLineControl5
			// 
			this.greyLineControl5.Location = new System.Drawing.Point(6, 739);
			this.greyLineControl5.Name = "greyLineControl5";
			this.greyLineControl5.Size = new System.Drawing.Size(784, 15);
			this.greyLineControl5.TabIndex = 51;
			// 
			// greyLineControl4
			// 
			this.greyLineControl4.Location = new System.Drawing.Point(6, 491);
			this.greyLineControl4.Name = "greyLineControl4";
			this.greyLineControl4.Size = new System.Drawing.Size(784, 15);
			this.greyLineControl4.TabIndex = 50;
			// 
			// greyLineControl3
			// 
			this.greyLineControl3.Location = new System.Drawing.Point(6, 19);
			this.greyLineControl3.Name = "greyLineControl3";
			this.greyLineControl3.Size = new System.Drawing.Size(783, 15);
			this.greyLineControl3.TabIndex = 49;
			// 
			// greyLineControl2
			// 
			this.greyLineControl2.Location = new System.Drawing.Point(6, 342);
			this.greyLineControl2.Name = "greyLineControl2";
			this.greyLineControl2.Size = new System.Drawing.Size(783, 15);
			this.greyLineControl2.TabIndex = 48;
			// 
			// BugzillaFilterControl
			// 
			this.Controls.Add(this.searchGroupBox);
			this.Controls.Add(this.filterNameTextBox);
			this.Controls.Add(this.filterNameLabel);
			this.DoubleBuffered = true;
			this.Name = "BugzillaFilterControl";
			this.Size = new System.Drawing.Size(815, 856);
			this.searchGroupBox.ResumeLayout(false);
			this.advancedSearchTabControl.ResumeLayout(false);
			this.basicSearchTabPage.ResumeLayout(false);
			this.basicSearchTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.votesNumericUpDown)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.alternativeSearchGroupBox.ResumeLayout(false);
			this.alternativeSearchGroupBox.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
