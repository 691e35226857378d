/*
 * Shows one transfer as a fixed-size row of two labels, a progress bar and three links. The owner
 * calls refresh whenever the transfer changes, from any thread; refresh moves to the row's thread,
 * rewrites the texts and chooses which controls show. OnEnter and OnLeave only swap the background
 * colour. The links raise events: removal goes to whoever owns this one row, while opening a file
 * or folder goes to static handlers shared by every row.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Melnotia.ByteUtilities;

namespace FileTransferLibrary
{
    /// <summary>
    /// One row of the FileTransferStatusForm: the file name, the state and progress of its
    /// transfer, and links to open the file or its folder and to remove the finished row.
    /// </summary>
    public class FileTransferStatusControl : UserControl
    {
        /// <summary>
        /// Per-row event carrying the row itself, so the owner knows which one to take away.
        /// </summary>
        public delegate void RemoveFileTransferDeleg(FileTransferStatusControl sender);
        public event RemoveFileTransferDeleg RemoveFileTransferEvent;

        //  Raised for every row; the program opens the resource or shows it in its explorer
        public delegate void OpenFileDeleg(IFileTransferResource resource);
        public static event OpenFileDeleg OpenFileEvent;

        /// <summary>
        /// Static like OpenFileEvent, so one subscription serves every row.
        /// </summary>
        public delegate void OpenFolderDeleg(IFileTransferResource resource);
        public static event OpenFolderDeleg OpenFolderEvent;

        /// <summary>
        /// Set once in the constructor and read by refresh and the link handlers.
        /// </summary>
        private FileTransfer fileTransfer;

        private Label nameLabel;
        private Label statusLabel;
        private ProgressBar progressBar;
        private LinkLabel openLinkLabel;
        private LinkLabel openFolderLinkLabel;
        private LinkLabel removeLinkLabel;

        /// <summary>
        /// The transfer must be non-null, because refresh and the link handlers dereference it
        /// without checks.
        /// </summary>
        public FileTransferStatusControl(FileTransfer fileTransfer)
        {
            this.fileTransfer = fileTransfer;
            InitializeComponent();
        }

        public FileTransfer FileTransfer
        {
            get { return fileTransfer; }
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.statusLabel = new Label();
            this.progressBar = new ProgressBar();
            this.openLinkLabel = new LinkLabel();
            this.openFolderLinkLabel = new LinkLabel();
            this.removeLinkLabel = new LinkLabel();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoEllipsis = true;
            this.nameLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.nameLabel.Font = new Font(this.Font, FontStyle.Bold);
            this.nameLabel.Location = new Point(6, 4);
            this.nameLabel.Size = new Size(340, 16);
            this.nameLabel.Click += new EventHandler(this.row_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoEllipsis = true;
            this.statusLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.statusLabel.Location = new Point(6, 22);
            this.statusLabel.Size = new Size(340, 16);
            this.statusLabel.Click += new EventHandler(this.row_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar.Location = new Point(6, 40);
            this.progressBar.Size = new Size(340, 12);
            this.progressBar.Click += new EventHandler(this.row_Click);
            // 
            // openLinkLabel
            // 
            this.openLinkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.openLinkLabel.AutoSize = true;
            this.openLinkLabel.Location = new Point(355, 4);
            this.openLinkLabel.Text = "Open";
            this.openLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.openLinkLabel_LinkClicked);
            // 
            // openFolderLinkLabel
            // 
            this.openFolderLinkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.openFolderLinkLabel.AutoSize = true;
            this.openFolderLinkLabel.Location = new Point(355, 22);
            this.openFolderLinkLabel.Text = "Open folder";
            this.openFolderLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.openFolderLinkLabel_LinkClicked);
            // 
            // removeLinkLabel
            // 
            this.removeLinkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.removeLinkLabel.AutoSize = true;
            this.removeLinkLabel.Location = new Point(355, 40);
            this.removeLinkLabel.Text = "Remove";
            this.removeLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.removeLinkLabel_LinkClicked);
            // 
            // FileTransferStatusControl
            // 
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.openLinkLabel);
            this.Controls.Add(this.openFolderLinkLabel);
            this.Controls.Add(this.removeLinkLabel);
            this.Size = new Size(440, 58);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Shows the state of the transfer. Transfers report from other threads, so the call is
        /// posted to the thread of the row.
        /// </summary>
        public void refresh()
        {
            // BeginInvoke posts refresh to the row's thread and returns at once, so the calling
            // thread never waits. The second pass finds InvokeRequired false and carries on below.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(refresh));
                return;
            }

            string action = fileTransfer.TransferMode == FileTransfer.FileTransferMode.DOWNLOAD ? "Download" : "Publish";
            nameLabel.Text = Path.GetFileName(fileTransfer.LocalPath);
            // Any status other than the three named ones, cancelled included, falls to the default
            // text.
            switch (fileTransfer.TransferStatus)
            {
                case FileTransfer.FileTransferStatus.IN_PROGRESS:
                    // Example: 50 of 200 bytes at 25% reads "Download in progress: 25% (…of…)",
                    // with both sizes formatted by ByteFormatter.
                    statusLabel.Text = string.Format("{0} in progress: {1}% ({2} of {3})", action, fileTransfer.PercentComplete,
                        ByteFormatter.Format(fileTransfer.BytesSent), ByteFormatter.Format(fileTransfer.TotalBytes));
                    break;
                case FileTransfer.FileTransferStatus.COMPLETE:
                    statusLabel.Text = string.Format("{0} complete ({1})", action, ByteFormatter.Format(fileTransfer.TotalBytes));
                    break;
                case FileTransfer.FileTransferStatus.FAILED:
                    statusLabel.Text = action + " failed";
                    break;
                default:
                    statusLabel.Text = action + " cancelled";
                    break;
            }
            bool inProgress = fileTransfer.TransferStatus == FileTransfer.FileTransferStatus.IN_PROGRESS;
            // ProgressBar throws outside its 0–100 range, so the percent is clamped: 105 shows as
            // 100 and -1 as 0.
            progressBar.Value = Math.Max(0, Math.Min(100, fileTransfer.PercentComplete));
            // The bar only shows while running, Open only after success, and Remove at any time
            // except while running.
            progressBar.Visible = inProgress;
            openLinkLabel.Visible = fileTransfer.TransferStatus == FileTransfer.FileTransferStatus.COMPLETE;
            removeLinkLabel.Visible = !inProgress;
        }

        //  Marks this row as the selected one
        public void OnEnter()
        {
            // Called by the owner. Color.Empty in OnLeave puts the row back to its parent's
            // background.
            this.BackColor = SystemColors.GradientInactiveCaption;
        }

        public void OnLeave()
        {
            this.BackColor = Color.Empty;
        }

        //  Clicks on the labels count as clicks on the row
        private void row_Click(object sender, EventArgs e)
        {
            // Raising the row's own Click lets a single handler on the row cover clicks on its
            // labels and bar.
            this.OnClick(e);
        }

        private void openLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Nothing happens when no handler is subscribed.
            if (OpenFileEvent != null) OpenFileEvent(fileTransfer.Resource);
        }

        private void openFolderLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OpenFolderEvent != null) OpenFolderEvent(fileTransfer.Resource);
        }

        private void removeLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The row does not remove itself; the subscriber must take it out of its container.
            if (RemoveFileTransferEvent != null) RemoveFileTransferEvent(this);
        }
    }
}
