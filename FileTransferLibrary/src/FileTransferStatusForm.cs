/*
 * Shows file transfers as stacked status rows in a scrolling panel inside one shared window.
 * Creator builds that window, either on a background STA thread with its own message loop or,
 * under Mono, on the caller's thread. The static show, SetToTop and SetFocus methods take locks
 * and hand their work to the form's thread with BeginInvoke. OnLoad fills the rows from
 * FileTransferWatcher.FileTransfers and then sets handleCreationSyncEvent, which ShowFileTransfer
 * waits on. The form starts transparent, minimized and out of the taskbar, and closing it by the
 * user only hides it. Rows are kept newest-first in fileTransferControls and positioned by
 * CalculateLocations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;	
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace FileTransferLibrary
{
	public class FileTransferStatusForm : Form
	{
		#region GlobalVariables

		//arbitrary handleCreation variables
		private ManualResetEvent handleCreationSyncEvent	= new ManualResetEvent(false);
		
		//first time Form is show to the user:
		private bool firstTimeShown						= true;

		//Control drawing synchronization
		private bool calculateLocationsInProgress	= false;

		// the file transfers currently displayed
		private List<FileTransferStatusControl> fileTransferControls	= new List<FileTransferStatusControl>();

		// thread synchronization objects
		private static object ShowFileTransferLock		= new object();
		/// <summary>
		/// Guards reads of fileTransferForm in the static methods; ShowFileTransfer takes
		/// ShowFileTransferLock first and this lock second.
		/// </summary>
		private static object FileTransferFormLock		= new object();

		#endregion
		
		#region singleton implementation
		
		/// <summary>
		/// Points at the same form as fileTransferForm; ShowFileTransferDialog uses it to set
		/// bringToFront.
		/// </summary>
		public static FileTransferStatusForm Instance;
		private static FileTransferStatusForm fileTransferForm;
		
		#endregion
		
		// private constructor
		private FileTransferStatusForm()
		{
			InitializeComponent();	
			
			ObraRo.GraphicsServices.FixScaling(this);
			this.Icon							= ConfigurationSettings.Icon;
			this.Visible						= false;
			
			// Saves and restores size, location and window state under these three setting keys.
			windowStateManager1.Register(this, ConfigurationSettings.Instance,
				"FileTransferStatusFormSize", "FileTransferStatusFormLocation", "FileTransferStatusFormWindowState" );

			helpProvider1.SetHelpKeyword(this, "FileTransferStatus.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
		}
		
		#region dispose
			
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region FormEvents

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// User, owner, MDI and unknown closes are cancelled and the window is hidden, so the
			// single instance stays alive for later shows; other reasons, such as application
			// exit, really close it.
			if ( e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.FormOwnerClosing || e.CloseReason == CloseReason.MdiFormClosing || e.CloseReason == CloseReason.None )
			{
				e.Cancel = true;
				this.Visible = false;
			}
			else
				base.OnFormClosing(e);		
		}

		// Mono raises Load again at the first Show after the form has hidden itself below, which
		// would add every row twice; the rows are loaded only the first time.
		private bool loaded = false;

		protected override void OnLoad(EventArgs e)
		{
			if (loaded) return;
			loaded = true;
			// initialize the Form
			base.OnLoad(e);
			this.Visible = false;
			// Mono maps the window after Load even so: hide it again once the show is over.
			this.BeginInvoke(new MethodInvoker(Hide));

			// load file transfers
			lock ( FileTransferWatcher.FileTransfersLock )
			{
				// add the rows on the dialog thread
				foreach (FileTransfer fileTransfer in FileTransferWatcher.FileTransfers)
				{
					// Each AddRow inserts at index 0, so the last transfer in the watcher's list
					// ends up as the top row; the watcher lock keeps the collection unchanged
					// while it is read.
					AddRow( fileTransfer );
				}
			}
			// Releases any ShowFileTransfer caller blocked on this event.
			if ( handleCreationSyncEvent != null ) handleCreationSyncEvent.Set();
		}
		
		#endregion
		
		#region InitializeComponent
		#pragma warning disable 1591
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button clearHistoryButton;
		private System.Windows.Forms.Panel fileTransferPanel;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private MileMex.WindowStateManager windowStateManager1;
		private System.Windows.Forms.Button okButton;
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTransferStatusForm));
			this.clearHistoryButton = new System.Windows.Forms.Button();
			this.fileTransferPanel = new System.Windows.Forms.Panel();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.okButton = new System.Windows.Forms.Button();
			this.windowStateManager1 = new MileMex.WindowStateManager(this.components);
			this.SuspendLayout();
			// 
			// clearHistoryButton
			// 
			this.clearHistoryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.clearHistoryButton.Location = new System.Drawing.Point(12, 264);
			this.clearHistoryButton.Name = "clearHistoryButton";
			this.clearHistoryButton.Size = new System.Drawing.Size(82, 23);
			this.clearHistoryButton.TabIndex = 1;
			this.clearHistoryButton.Text = "Clear History";
			this.clearHistoryButton.UseVisualStyleBackColor = true;
			this.clearHistoryButton.Click += new System.EventHandler(this.clearHistoryButton_Click);
			// 
			// fileTransferPanel
			// 
			this.fileTransferPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.fileTransferPanel.AutoScroll = true;
			this.fileTransferPanel.BackColor = System.Drawing.Color.White;
			this.fileTransferPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.fileTransferPanel.Location = new System.Drawing.Point(12, 12);
			this.fileTransferPanel.Name = "fileTransferPanel";
			this.fileTransferPanel.Size = new System.Drawing.Size(445, 246);
			this.fileTransferPanel.TabIndex = 2;
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.okButton.Location = new System.Drawing.Point(382, 264);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// windowStateManager1
			// 
			this.windowStateManager1.StoreMinimizedState = false;
			// 
			// FileTransferStatusForm
			// 
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ClientSize = new System.Drawing.Size(469, 291);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.fileTransferPanel);
			this.Controls.Add(this.clearHistoryButton);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(325, 200);
			this.Name = "FileTransferStatusForm";
			this.Opacity = 0D;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "File Transfers";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.ResumeLayout(false);
		}
		#pragma warning restore 1591
		#endregion

		#region thread management methods
		public static void Creator()
		{
			// Mono's X11 driver serves one display to every thread, and a second message loop can
			// take the events the first one waits for; under Mono the form lives on the caller's
			// thread and loop. Show runs OnLoad, which hides the form again.
			if (Type.GetType("Mono.Runtime") != null)
			{
				fileTransferForm = new FileTransferStatusForm();
				Instance = fileTransferForm;
				fileTransferForm.Show();
				return;
			}
			// Background, so this thread does not keep the process alive; STA is required for a
			// Windows Forms message loop. Creator returns before the form exists, and show calls
			// made before then do nothing.
			Thread newThread = new Thread(new ThreadStart(StartFileTransferForm));
			newThread.IsBackground = true;
			newThread.SetApartmentState(ApartmentState.STA);
			newThread.Start();
		}

		protected static void StartFileTransferForm()
		{
			fileTransferForm = new FileTransferStatusForm();
			Instance = fileTransferForm;
			// Runs the form's message loop on this thread until the form really closes.
			System.Windows.Forms.Application.Run(fileTransferForm);
		}
		#endregion

		#region the Show functions
		public static void ShowFileTransferDialog()
		{
			// Set before showing, so ShowTransferForm raises the window above other windows.
			if ( Instance != null )
				Instance.bringToFront = true;
			ShowFileTransfer( null );
		}

		public static void ShowFileTransfer()
		{
			ShowFileTransfer( null );
		}

		public static void ShowFileTransfer(FileTransfer fileTransfer)
		{
			lock (ShowFileTransferLock)
			{
				lock (FileTransferFormLock)
				{
					if (fileTransferForm != null)
					{
						if (fileTransferForm.handleCreationSyncEvent != null)
						{
							// Blocks the caller while it holds both locks, until OnLoad has loaded
							// the rows.
							fileTransferForm.handleCreationSyncEvent.WaitOne();
						}
						// Only one call to this method at a time
						fileTransferForm.ShowTransferForm();
						if (fileTransfer != null)
						{
							// Both this and ShowTransferForm are posted to the form thread in call
							// order, so the window is shown before the row is added.
							fileTransferForm.AddFileTransfer(fileTransfer);
						}
					}
				}
			}
		}

		private void ShowTransferForm()
		{
			if (this.InvokeRequired)
			{
				// Reposts itself to the form thread and returns at once.
				this.BeginInvoke(new MethodInvoker(ShowTransferForm));
			}
			else
			{
				if (firstTimeShown)
				{
					firstTimeShown = false;
					// The first show undoes the hidden start state set in InitializeComponent.
					this.Opacity = 100;
					this.ShowInTaskbar = true;
					this.WindowState = FormWindowState.Normal;
				}
				if (!this.Visible)
				{
					this.Show();
					this.BringToFront();
				}
				// if we are a custom dialog then bring us to the front
				if (bringToFront)
				{
					bringToFront = false;
					// Turning TopMost on and then off raises the window over other applications
					// without leaving it pinned on top.
					this.TopMost = true;
					this.TopMost = false;
				}
			}
		}
		#endregion

		#region SetToTop and SetFocus
		// selects the current file transfer and sets it to the top of the display
		public static void SetToTop(FileTransfer fileTransfer)
		{
			lock (FileTransferFormLock)
			{
				if ( fileTransferForm != null && ! fileTransferForm.IsDisposed )
					fileTransferForm.SetToTop1(fileTransfer);
			}
		}

		private delegate void SetToTopDeleg(FileTransfer fileTransfer);
		private void SetToTop1(FileTransfer fileTransfer)
		{
			if (this.InvokeRequired)
				this.BeginInvoke(new SetToTopDeleg(SetToTop1), new object[] { fileTransfer });
			else
			{
				FileTransferStatusControl fileTransferControl = null;
				// Marks the matching row as entered and every other row as left; if several rows
				// share the transfer, the last match is the one moved.
				fileTransferControls.ForEach(delegate(FileTransferStatusControl control)
				                             	{
				                             		if (control.FileTransfer == fileTransfer)
				                             		{
				                             			fileTransferControl = control;
				                             			control.OnEnter();
				                             		}
				                             		else
				                             			control.OnLeave();
				                             	});

				if (fileTransferControl != null)
				{
					// Moves the row to the front of the list, which is the top of the panel after
					// relayout.
					fileTransferControls.Remove(fileTransferControl);
					fileTransferControls.Insert(0, fileTransferControl);
					CalculateLocations();
					// scroll to top
					fileTransferPanel.VerticalScroll.Value = 0;
				}
			}
		}
		
		public static void SetFocus(FileTransfer fileTransfer)
		{
			lock (FileTransferFormLock)
			{
				if ( fileTransferForm != null && ! fileTransferForm.IsDisposed )
					fileTransferForm.SetFocus1(fileTransfer);
			}
		}
		
		private delegate void SetFocus1Deleg(FileTransferStatusControl sender);
		/// <summary>
		/// Selects one row, scrolls it into view and deselects the rest.
		/// </summary>
		private void SetFocus(FileTransferStatusControl sender)
		{
			if ( this.InvokeRequired )
				this.BeginInvoke(new SetFocus1Deleg(SetFocus), new object[] { sender } );
			else
			{
				foreach ( FileTransferStatusControl control in fileTransferControls )
				{
					if ( control == sender )
					{
						control.OnEnter();
						fileTransferPanel.ScrollControlIntoView(control);
					}
					else
						control.OnLeave();
				}
			}
		}

		private delegate void SetFocus2Deleg(FileTransfer fileTransfer);
		private void SetFocus1(FileTransfer fileTransfer)
		{
			// The delegate binds to the static SetFocus(FileTransfer), which takes the lock again
			// and calls back here on the form thread.
			if ( this.InvokeRequired )
				this.BeginInvoke(new SetFocus2Deleg(SetFocus), new object[] { fileTransfer } );
			else
			{
				foreach ( FileTransferStatusControl control in fileTransferControls )
				{
					if ( control.FileTransfer == fileTransfer )
					{
						control.OnEnter();
						fileTransferPanel.ScrollControlIntoView(control);
					}
					else
						control.OnLeave();
				}
			}
		}
		#endregion

		#region AddFileTransfer, AddRow
		private delegate void AddFileTransferDeleg(FileTransfer fileTransfer);
		private void AddFileTransfer(FileTransfer fileTransfer)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new AddFileTransferDeleg(AddFileTransfer), new object[] { fileTransfer });
			}
			else
			{
				AddRow(fileTransfer);
			}
		}

		/// <summary>
		/// Runs on the form thread: from OnLoad or through AddFileTransfer.
		/// </summary>
		private void AddRow(FileTransfer fileTransfer)
		{
			//Create new status control and set appropriate properties
			FileTransferStatusControl control = new FileTransferStatusControl(fileTransfer);
			Application.DoEvents();
			// Reading Handle creates the row's window handle before its events are wired and it is
			// refreshed.
			IntPtr H = control.Handle;
			control.RemoveFileTransferEvent += new FileTransferStatusControl.RemoveFileTransferDeleg(OnRemoveFileTransferEvent);
			control.Resize += fileTransferControl_Resize;
			control.Click += fileTransferControl_Click;

			control.refresh();

			// Gives the transfer a reference back to its row.
			fileTransfer.TransferControl = control;

			//Recalculate existing control locations
			fileTransferControls.Insert(0, control);
			// Lays out the rows before the new one is added to the panel.
			CalculateLocations();

			//Add new status control to display
			control.Anchor = control.Anchor | AnchorStyles.Right | AnchorStyles.Left;
			fileTransferPanel.Controls.Add(control);
			// Makes the new row the selected one and scrolls it into view.
			SetFocus(control);
		}
		#endregion

		#region FileTransferControl Event Handlers
		private void fileTransferControl_Click(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
				this.BeginInvoke(new EventHandler(fileTransferControl_Click));
			else
				this.SetFocus((FileTransferStatusControl)sender);
		}

		private void fileTransferControl_Resize(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
				this.BeginInvoke(new EventHandler(fileTransferControl_Resize));
			else
				CalculateLocations();
		}

		/// <summary>
		/// Runs on the thread that raised the row's event. It takes the row off the panel, drops
		/// the transfer from the watcher and the row from the list, disposes the row and lays out
		/// the remaining rows again.
		/// </summary>
		private void OnRemoveFileTransferEvent(FileTransferStatusControl sender)
		{
			fileTransferPanel.Controls.Remove(sender);
			FileTransferWatcher.RemoveFileTransfer(sender.FileTransfer);
			fileTransferControls.Remove(sender);
			sender.Dispose();
			CalculateLocations();

		}
		#endregion

		#region CalculateLocations

		/// <summary>
		/// Stacks rows from the top at full client width, offset by the current scroll. With scroll
		/// 30 and rows 40 high, the rows land at y -30, 10 and 50.
		/// </summary>
		private void CalculateLocations()
		{
			// Setting Width raises a row's Resize, whose handler calls back here; the flag makes
			// that nested call return at once.
			if (calculateLocationsInProgress)
				return;
			calculateLocationsInProgress = true;
			int topPos = -fileTransferPanel.VerticalScroll.Value;
			foreach (FileTransferStatusControl control in fileTransferControls)
			{
				control.Location = new Point(0, topPos);
				control.Width = fileTransferPanel.ClientRectangle.Width;
				topPos += control.Height;
			}

			calculateLocationsInProgress = false;
		}
		#endregion

		#region ClearFileTransferHistory
		public void ClearFileTransferHistory()
		{
			int ind = 0;
			// Checks Count rows. A removal shifts the next row into position ind, so ind advances
			// only past in-progress rows. For [done, in progress, done], both done rows are
			// removed and the in-progress row is kept.
			for (int val = fileTransferControls.Count; val > 0; val--)
			{
				FileTransferStatusControl control = fileTransferControls[ind];
				if (control.FileTransfer.TransferStatus != FileTransfer.FileTransferStatus.IN_PROGRESS)
				{
					OnRemoveFileTransferEvent(control);
				}
				else
					ind++;
			}
		}

		#endregion

		#region cheezwiz
		/// <summary>
		/// One-shot flag: set by ShowFileTransferDialog, cleared when ShowTransferForm acts on it.
		/// </summary>
		private bool bringToFront;

		private void okButton_Click(object sender, EventArgs e)
		{
			// Hides the window instead of closing it, like OnFormClosing, so the form can be shown
			// again.
			Visible = false;
		}
		#endregion

		private void clearHistoryButton_Click(object sender, EventArgs e)
		{
			// Removes every row whose transfer is not in progress.
			ClearFileTransferHistory();
		}
	}
}
