/*
 * A user control whose whole surface is one docked, auto-sizing link label; AlertText replaces the
 * label's text, and the label's mouse enter, leave and click are re-raised as the control's own
 * events, so handlers attached to the control still fire.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DashBoard
{
  public class AlertBaseControl : UserControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.LinkLabel linkLabel1;

    /// <summary>
    /// Write-only, so the text cannot be read back here; long text is cut with an ellipsis at the
    /// label's 340 by 250 maximum size.
    /// </summary>
    public string AlertText
    {
      set
      {
        this.linkLabel1.Text = value;
      }
    }

    public AlertBaseControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The label fills the control, so the pointer never reaches the control itself without this
    /// forwarding.
    /// </summary>
    private void linkLabel1_MouseEnter(object sender, System.EventArgs e)
    {
      this.OnMouseEnter(e);
    }

    private void linkLabel1_MouseLeave(object sender, System.EventArgs e)
    {
      this.OnMouseLeave(e);
    }

    private void linkLabel1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      this.OnMouseClick(e);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.linkLabel1 = new System.Windows.Forms.LinkLabel();
      this.SuspendLayout();
      // 
      // linkLabel1
      // 
      this.linkLabel1.AutoEllipsis = true;
      this.linkLabel1.AutoSize = true;
      this.linkLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.linkLabel1.Location = new System.Drawing.Point(0, 0);
      this.linkLabel1.MaximumSize = new System.Drawing.Size(340, 250);
      this.linkLabel1.Name = "linkLabel1";
      this.linkLabel1.Size = new System.Drawing.Size(55, 13);
      this.linkLabel1.TabIndex = 0;
      this.linkLabel1.TabStop = true;
      this.linkLabel1.Text = "linkLabel1";
      this.linkLabel1.MouseLeave += new System.EventHandler(this.linkLabel1_MouseLeave);
      this.linkLabel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.linkLabel1_MouseClick);
      this.linkLabel1.MouseEnter += new System.EventHandler(this.linkLabel1_MouseEnter);
      // 
      // AlertBaseControl
      // 
      this.AutoSize = true;
      this.Controls.Add(this.linkLabel1);
      this.Name = "AlertBaseControl";
      this.Size = new System.Drawing.Size(59, 20);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
