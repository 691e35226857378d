/*
 * A small user control that shows an exit image in a picture box and swaps between a hover bitmap
 * and an idle bitmap as the mouse enters and leaves. Clicks on the picture box are passed on to
 * ClickEvent subscribers, with this control as the sender. InitializeComponent must run first in
 * the constructor so that the picture box exists before its image is replaced.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DashBoard
{
    public class TopRightButtonControl : System.Windows.Forms.UserControl
    {
        private PictureBox TopRightPictureBox;
        /// <summary>
        /// new Bitmap makes a separate copy of the resource image, so MakeTransparent changes only
        /// this control's copy.
        /// </summary>
        private Bitmap TopRightBitmap = new Bitmap(DashBoard.Properties.Resources.ExitBitmap);
        private Bitmap TopRightBitmapIdle = new Bitmap(DashBoard.Properties.Resources.ExitBitmapIdle);
        public TopRightButtonControl()
        {
            InitializeComponent();
            // The pixel at column 0, row 10 is taken as the background colour, and every pixel of
            // that colour becomes transparent, so the bitmap must be at least 11 pixels tall.
            this.TopRightBitmap.MakeTransparent(this.TopRightBitmap.GetPixel(0, 10));
            this.TopRightBitmapIdle.MakeTransparent(this.TopRightBitmapIdle.GetPixel(0, 10));
            // Shows the idle image at start, replacing the hover image set by the designer.
            TopRightPictureBox.Image = TopRightBitmapIdle;
            this.Region = TopRightPictureBox.Region;
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }

        private IContainer components;
        
        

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
            this.TopRightPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.TopRightPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // TopRightPictureBox
            // 
            this.TopRightPictureBox.Image = DashBoard.Properties.Resources.ExitBitmap;
            this.TopRightPictureBox.Location = new System.Drawing.Point(0, 0);
            this.TopRightPictureBox.Name = "TopRightPictureBox";
            this.TopRightPictureBox.Size = new System.Drawing.Size(12, 13);
            this.TopRightPictureBox.TabIndex = 0;
            this.TopRightPictureBox.TabStop = false;
            this.TopRightPictureBox.MouseLeave += new System.EventHandler(this.TopRightPictureBox_MouseLeave);
            this.TopRightPictureBox.Click += new System.EventHandler(this.pictureBox1_Click);
            this.TopRightPictureBox.MouseEnter += new System.EventHandler(this.TopRightPictureBox_MouseEnter);
            // 
            // TopRightButtonControl
            // 
            this.Controls.Add(this.TopRightPictureBox);
            this.Name = "TopRightButtonControl";
            this.Size = new System.Drawing.Size(14, 15);
            ((System.ComponentModel.ISupportInitialize)(this.TopRightPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        private EventHandler clickHandlers;
        public event EventHandler ClickEvent
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // a handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                clickHandlers += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                clickHandlers -= value;
            }
        }
        #endregion

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // With no subscribers the delegate is null, and a click does nothing.
            if (clickHandlers != null)
            {
                clickHandlers(this, e);
            }
        }

        private void TopRightPictureBox_MouseEnter(object sender, EventArgs e)
        {
            TopRightPictureBox.Image = TopRightBitmap;
        }

        private void TopRightPictureBox_MouseLeave(object sender, EventArgs e)
        {
            TopRightPictureBox.Image = TopRightBitmapIdle;

        }
    }
}
