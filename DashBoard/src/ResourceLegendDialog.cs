/*
 * A fixed tool window that lists six colour swatches. Each swatch is a read-only text box painted
 * with a colour read from the application settings and captioned with what that colour marks. The
 * constructor builds the designer layout first because AddEntry appends into legendPanel, which
 * exists only after InitializeComponent. The top-down flow panel stacks the entries in the order
 * they are added.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// The colours of the resource views: the suggestion states the rows and cells are painted in,
    /// taken from the colour settings.
    /// </summary>
    public class ResourceLegendDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel legendPanel;
        private Button okButton;

        public ResourceLegendDialog()
        {
            InitializeComponent();
            // Runs right after InitializeComponent so that scaling adjusts the controls the
            // designer code placed.
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            Properties.Settings settings = Properties.Settings.Default;
            AddEntry(settings.ColorTransactions, "Resource with a pending suggestion");
            AddEntry(settings.ColorAcceptedTransaction, "Suggestion accepted");
            AddEntry(settings.ColorRejectedTransaction, "Suggestion rejected");
            AddEntry(settings.ColorConflictedTransaction, "Suggestions in conflict");
            AddEntry(settings.ColorErrorTransaction, "Suggestion that could not be applied");
            AddEntry(settings.ColorNoteCorner, "Cell corner: the value has notes");
        }

        private void AddEntry(Color color, string text)
        {
            TextBox entry = new TextBox();
            entry.BackColor = color;
            entry.ReadOnly = true;
            // TabStop false keeps keyboard focus off the swatches, and ReadOnly prevents editing
            // them.
            entry.TabStop = false;
            entry.Text = text;
            entry.Width = 267;
            legendPanel.Controls.Add(entry);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Close also ends the form when it is shown modelessly, where the button's
            // DialogResult alone would not close it.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.legendPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // legendPanel
            // 
            this.legendPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.legendPanel.Location = new System.Drawing.Point(12, 12);
            this.legendPanel.Name = "legendPanel";
            this.legendPanel.Size = new System.Drawing.Size(275, 170);
            this.legendPanel.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(212, 190);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // ResourceLegendDialog
            // 
            this.ClientSize = new System.Drawing.Size(299, 225);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.legendPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ResourceLegendDialog";
            this.Text = "LiveProject Resource Legend";
            this.ResumeLayout(false);
        }
    }
}
