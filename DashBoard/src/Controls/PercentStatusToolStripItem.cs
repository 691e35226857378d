/*
 * Hosts a PercentStatusButton in a tool strip, either a new one or one passed in, and exposes it
 * through PercentStatus; a private component container is created at construction and disposed
 * along with the item.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace DashBoard.Controls
{
    public class PercentStatusToolStripItem : ToolStripControlHost
    {
        private System.ComponentModel.IContainer components;
        
        public PercentStatusToolStripItem()
            : base(new PercentStatusButton())
        {
            this.InitializeComponent();
        }

        public PercentStatusToolStripItem(PercentStatusButton button) : base(button)
        {
            this.InitializeComponent();
        }

        public PercentStatusButton PercentStatus
        {
            // The `as` cast yields null if the hosted control is not a PercentStatusButton.
            get { return Control as PercentStatusButton; }
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose(); 
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
