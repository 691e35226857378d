/*
 * A base Windows Forms dialog for choosing a project. The user picks a name from the combo list of
 * active projects, browses for a file, or types an address into the combo and adds it. Every route
 * goes through OpenProjectData, which builds and initializes a DataManagerProject, swaps it into
 * PDM on success, calls the derived class's LoadProjectData, and then rebuilds the list. The
 * caller takes the loaded project through GetPDM, and closing with Cancel destroys whatever PDM
 * still holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoTia.LiveProject.UI;
using ObraRo;

namespace DashBoard
{
	public class BaseSetupDialog : Form
	{
		private IContainer components;
		private ComboBox projectNamesComboBox;
		private Button browseButton;
		private Label selectProjectLabel;
		private OpenFileDialog openFileDialog;
		private Button addFromWebButton;

		/// <summary>
		/// Guard flag that only PopulateFileComboBox sets, while it rebinds the list.
		/// </summary>
		private bool Updating = false;
		/// <summary>
		/// Stays null until the first OpenProjectData call, which is how the DropDown handler knows
		/// the list has never been filled.
		/// </summary>
		private List<string> projectNames;

		/// <summary>
		/// Current project, owned by the dialog until GetPDM hands it over or a Cancel close
		/// destroys it.
		/// </summary>
		protected DataManagerProject PDM;
		/// <summary>
		/// Name or path of the project held in PDM; it changes only on a successful load.
		/// </summary>
		protected string fileName;
		public string FileName
		{
			get { return fileName; }
		}
		public DataManagerProject GetPDM
		{
			get
			{
				// Reading this hands the project to the caller and clears PDM, so a Cancel close
				// won't destroy it afterwards. A second read returns null.
				DataManagerProject tempPDM = PDM;
				PDM = null;
				return tempPDM;
			}
		}

		#region Constructor, Load, Dispose

		public BaseSetupDialog()
		{
			InitializeComponent();
			ObraRo.GraphicsServices.FixScaling(this);

			this.Icon = ApplicationIcons.favicon;
		}

		#endregion

		#region Setup functions

		protected void OpenProjectData(string newProjectName)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (newProjectName != null)
			{
				// Creator gets either a file path or an absolute address, and both go through the
				// same validity check below.
				DataManagerProject newPDM = DataManagerProject.Creator(newProjectName, null);

				newPDM.Initialize();
				if (newPDM.IsValid)
				{
					// The old project is released only once the new one is valid. A failed load
					// keeps the current project and fileName.
					DataManagerProject.Destructor(PDM);
					PDM = newPDM;
					fileName = newProjectName;
					LoadProjectData();
				}
				else
				{
					DataManagerProject.Destructor(newPDM);
				}
			}
			PopulateFileComboBox();
			Cursor.Current = Cursors.Default;
		}

		protected virtual void LoadProjectData()
		{
			// Derived dialogs must override this. OpenProjectData calls it after every successful
			// load.
			throw new MissingMethodException("This method must be overridden by the inheriting class!");
		}

		/// <summary>
		/// A file chosen in the dialog loads at once; cancelling the file dialog does nothing.
		/// </summary>
		private void browseButton_Click(object sender, EventArgs e)
		{
			DialogResult res = openFileDialog.ShowDialog();
			if (res.Equals(DialogResult.OK))
			{
				OpenProjectData(openFileDialog.FileName);
			}
		}

		private void addFromWebButton_Click(object sender, EventArgs e)
		{
			// The combo's editable text doubles as the address box, and the designer makes this
			// button the AcceptButton, so pressing Enter triggers it.
			string newPath = projectNamesComboBox.Text;
			// Only absolute, well-formed addresses are opened.
			if (Uri.IsWellFormedUriString(newPath, UriKind.Absolute))
			{
				OpenProjectData(newPath);
			}
			else
			{
				MessageBoxPlus.Show("Not a valid address. Please try again.");
			}
		}

		private void PopulateFileComboBox()
		{
			// While set, SelectedIndexChanged is ignored, so rebinding the list never reopens a
			// project.
			Updating = true;
			Cursor.Current = Cursors.WaitCursor;
			projectNamesComboBox.BeginUpdate();
			// DataSource is cleared before Items.Clear, since items can't be changed while the
			// list is bound.
			projectNamesComboBox.DataSource = null;
			projectNamesComboBox.Items.Clear();
			// The list is fetched again on each call, so it includes the project that was just
			// loaded.
			projectNames = DataManagerProject.GetActiveProjectNames();
			if (projectNames.Count > 0)
			{
				projectNamesComboBox.DataSource = projectNames;
				// When fileName is not among the names, including before anything has loaded, no
				// item is selected.
				int i = projectNames.IndexOf(fileName);
				if (i != -1)
				{
					projectNamesComboBox.SelectedIndex = i;
					// Keeps fileName equal to the combo text, so the change handler sees no new
					// project.
					fileName = projectNamesComboBox.Text;
				}
			}
			else
			{
				projectNamesComboBox.ResetText();
				projectNamesComboBox.DataSource = null;
			}
			if (projectNames.Count > 0)
			{
				// A temporary auto-sized label measures each name to widen the drop-down to the
				// longest one.
				Label tempLabel = new Label();
				tempLabel.AutoSize = true;
				this.Controls.Add(tempLabel);
				for (int i = 0; i < projectNames.Count; i++)
				{
					tempLabel.Text = projectNames[i];
					if (tempLabel.Width > projectNamesComboBox.DropDownWidth)
					{
						// The width only grows, and the 4-pixel margin is added after the
						// comparison: from 306, a name measuring 320 sets it to 324, and a later
						// name measuring 322 leaves it at 324.
						projectNamesComboBox.DropDownWidth = tempLabel.Width + 4;
					}
				}
				this.Controls.Remove(tempLabel);
			}
			else
			{
				// With no names, the drop-down shrinks back to the combo's own width.
				projectNamesComboBox.DropDownWidth = projectNamesComboBox.Width;
			}
			Cursor.Current = Cursors.Default;
			projectNamesComboBox.EndUpdate();
			Updating = false;
		}

		private void projectNamesComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Updating) return;
			// Empty text or the name already loaded is skipped, so selecting the current project
			// again doesn't reload it.
			if (projectNamesComboBox.Text != string.Empty && fileName != projectNamesComboBox.Text) 
				OpenProjectData(projectNamesComboBox.Text);
		}

		private void projectNamesComboBox_DropDown(object sender, EventArgs e)
		{
			// The list is filled lazily on the first drop-down. Passing null only refreshes it.
			if (projectNames == null)
			{
				OpenProjectData(null);
			}
		}

		private void BaseSetupDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Any other result, such as OK, leaves PDM alive for the caller to collect through
			// GetPDM.
			if (DialogResult == DialogResult.Cancel)
			{
				DataManagerProject.Destructor(PDM);
			}

		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer layout: the project label is hidden, and the file filter also accepts the
		/// .lpsec variant of each project extension.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseSetupDialog));
			this.projectNamesComboBox = new System.Windows.Forms.ComboBox();
			this.browseButton = new System.Windows.Forms.Button();
			this.selectProjectLabel = new System.Windows.Forms.Label();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.addFromWebButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// projectNamesComboBox
			// 
			this.projectNamesComboBox.DropDownWidth = 306;
			this.projectNamesComboBox.FormattingEnabled = true;
			this.projectNamesComboBox.Location = new System.Drawing.Point( 2, 21 );
			this.projectNamesComboBox.Name = "projectNamesComboBox";
			this.projectNamesComboBox.Size = new System.Drawing.Size( 306, 21 );
			this.projectNamesComboBox.TabIndex = 9;
			this.projectNamesComboBox.TabStop = false;
			this.projectNamesComboBox.SelectedIndexChanged += new System.EventHandler(this.projectNamesComboBox_SelectedIndexChanged);
			this.projectNamesComboBox.DropDown += new System.EventHandler(this.projectNamesComboBox_DropDown);
			// 
			// browseButton
			// 
			this.browseButton.Location = new System.Drawing.Point( 220, 48 );
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size( 88, 20 );
			this.browseButton.TabIndex = 8;
			this.browseButton.Text = "Browse for file";
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// selectProjectLabel
			// 
			this.selectProjectLabel.AutoSize = true;
			this.selectProjectLabel.Location = new System.Drawing.Point( 1, 6 );
			this.selectProjectLabel.Name = "selectProjectLabel";
			this.selectProjectLabel.Size = new System.Drawing.Size( 59, 13 );
			this.selectProjectLabel.TabIndex = 7;
			this.selectProjectLabel.Text = "Project file:";
			this.selectProjectLabel.Visible = false;
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "mpp";
			this.openFileDialog.Filter = "MS Project files (*.mpp;*.mpt;*.mpx;*.xml;)|*.mpp;*.mpt;*.mpx;*.xml;*.mpp.lpsec;*." +
				"mpt.lpsec;*.mpx.lpsec;*.xml.lpsec;|All files|*.*";
			// 
			// addFromWebButton
			// 
			this.addFromWebButton.Location = new System.Drawing.Point( 115, 48 );
			this.addFromWebButton.Name = "addFromWebButton";
			this.addFromWebButton.Size = new System.Drawing.Size( 99, 20 );
			this.addFromWebButton.TabIndex = 10;
			this.addFromWebButton.Text = "Add URL above";
			this.addFromWebButton.Click += new System.EventHandler(this.addFromWebButton_Click);
			// 
			// BaseSetupDialog
			// 
			this.AcceptButton = this.addFromWebButton;
			this.ClientSize = new System.Drawing.Size( 312, 266 );
			this.Controls.Add( this.addFromWebButton );
			this.Controls.Add( this.projectNamesComboBox );
			this.Controls.Add( this.browseButton );
			this.Controls.Add( this.selectProjectLabel );
			this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaseSetupDialog";
			this.Text = "BaseSetupDialog";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BaseSetupDialog_FormClosed);
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion
	}
}
