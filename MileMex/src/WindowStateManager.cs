using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

namespace MileMex
{
    /// <summary>
    /// Keeps a form's normal-state size, location and window state in three properties of another
    /// object, found by name through reflection. A null or empty property name turns off saving and
    /// restoring of that value.
    /// </summary>
    public class WindowStateManager : Component
    {
        private IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        public WindowStateManager()
        {
            // Needed for Windows.Forms Class Composition Designer support
            this.InitializeComponent();
        }

        public WindowStateManager(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            this.InitializeComponent();
        }


        private Form parent = null;
        private object baseInstance = null;
        private Type baseType = null;
        private string sizeProperty;
        private string locationProperty;
        private string windowStateProperty;
        private Size size;
        private Point location;
        private bool storeMinimizedState = false;

        public bool StoreMinimizedState
        {
            set { storeMinimizedState = value; }
            get { return storeMinimizedState; }
        }

        public Size Size
        {
            get { return size; }
        }

        public Point Location
        {
            get { return location; }
        }

        /// <summary>
        /// Call this before the form's Load fires, or nothing is restored. Each call adds the four
        /// handlers again, and a null baseInstance throws at GetType.
        /// </summary>
        public void Register(Form parent, object baseInstance, string sizeProperty,
            string locationProperty, string windowStateProperty)
        {
            this.parent = parent;
            this.baseInstance = baseInstance;
            baseType = baseInstance.GetType();
            this.sizeProperty = sizeProperty;
            this.locationProperty = locationProperty;
            this.windowStateProperty = windowStateProperty;
            parent.SizeChanged += new EventHandler(this.parent_SizeChanged);
            parent.LocationChanged += new EventHandler(this.parent_LocationChanged);
            parent.Load += new EventHandler(parent_Load);
            parent.FormClosing += new FormClosingEventHandler(parent_FormClosing);
        }

        /// <summary>
        /// Size and location are applied before WindowState, so a form restored as maximized still
        /// has the right normal bounds to return to.
        /// </summary>
        private void parent_Load(object sender, EventArgs e) 
        {
            if (sizeProperty != null && sizeProperty != string.Empty)
            {
                // Load size
                object o = GetProperty(sizeProperty);
                if (o != null && o is Size)
                {
                    // We can only set the size of the parent if it has previously been set ie
                    // it was not Size.Empty and the Size object is not negative.
                    size = (Size)o;
                    // Only a size with both sides above zero is applied; anything else keeps the
                    // designer size.
                    if (!size.IsEmpty && size.Height > 0 && size.Width > 0)
                    {
                        parent.Size = size;
                    }
                }
            }            
            // Make sure that our size property is correctly set in case we don't update it later
            size = parent.Size;
            
            if (locationProperty != null && locationProperty != string.Empty)
            {
                // Load location
                object o = GetProperty(locationProperty);
                if (o != null && o is Point)
                {
                    // We can only set the location of the parent if it has previously been set ie
                    // it was not Point.Empty and the Point object is not negative.
                    location = (Point)o;
                    // A stored (0,0) counts as empty and is not applied. Neither is a negative
                    // coordinate, such as a position on a monitor left of or above the primary
                    // one.
                    if (!location.IsEmpty && location.X >= 0 && location.Y >= 0)
                    {
                        // Mono applies a centred StartPosition after Load, over this location.
                        parent.StartPosition = FormStartPosition.Manual;
                        parent.Location = location;
                    }
                }
            }
            // Make sure that our location property is correctly set in case we don't update it later
            location = parent.Location;

            if (windowStateProperty != null && windowStateProperty != string.Empty)
            {
                // Load state
                object o = GetProperty(windowStateProperty);
                if (o != null && o is FormWindowState)
                {
                    // Set last, so that maximizing or minimizing does not replace the size and
                    // location just applied.
                    parent.WindowState = (FormWindowState)o;
                }
            }
        }

        private void parent_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save the state - setting the WindowState to normal for minimized windows and setting 
            // the Size and Location values to match the Size and Location used before minimizing.
            StoreState();
        }

        private void parent_LocationChanged(object sender, EventArgs e)
        {
            // Moves made while maximized or minimized are ignored, so the saved location is always
            // the last normal one.
            if (parent.WindowState == FormWindowState.Normal)
            {
                location = parent.Location;
            }
        }

        private void parent_SizeChanged(object sender, EventArgs e)
        {
            // Same rule as for location: only normal-state sizes are kept.
            if (parent.WindowState == FormWindowState.Normal)
            {
                size = parent.Size;
            }
        }

        /// <summary>
        /// Looks up a public instance property by its exact name. A missing property or a throwing
        /// getter is logged and gives null, which the callers treat as "nothing stored".
        /// </summary>
        private object GetProperty(string property)
        {
            object o = null;
            
            try
            {
                PropertyInfo propertyInfo = baseType.GetProperty(property);
                o = propertyInfo.GetValue(baseInstance, null);
            }
            catch (Exception ex)
            {
                KCLLogging.Log(ex);
            }
        
            return o;
        }

        /// <summary>
        /// The value must match the property's type. Failures are logged and never thrown, so
        /// closing the form is not interrupted.
        /// </summary>
        private void SetProperty(string property, object value)
        {
            try
            {
                PropertyInfo propertyInfo = baseType.GetProperty(property);
                propertyInfo.SetValue(baseInstance, value, null);
            }
            catch (Exception ex)
            {
                KCLLogging.Log(ex);
            }
        }

        /// <summary>
        /// Writes the tracked normal bounds, not the current ones. For example, a form maximized
        /// from 800x600 stores 800x600.
        /// </summary>
        public void StoreState()
        {
            if (sizeProperty != null && sizeProperty != string.Empty)
            {
                SetProperty(sizeProperty, size);
            }

            if (locationProperty != null && locationProperty != string.Empty)
            {
                SetProperty(locationProperty, location);
            }

            if (windowStateProperty != null && windowStateProperty != string.Empty)
            {
                // Unless StoreMinimizedState is set, a form closed while minimized is stored as
                // Normal, so the next start does not open it minimized.
                if (storeMinimizedState || parent.WindowState != FormWindowState.Minimized)
                {
                    // Store the current state.
                    SetProperty(windowStateProperty, parent.WindowState);
                }
                else 
                {
                    // Setting the WindowState to normal has two effects and this is why it is done.
                    // 1. It causes the stored value to be set to normal. So subsequant calls to register
                    // will cause the form to be restored to normal even if it was minimized when the application
                    // is closed.
                    // 2. We can use the fact that the window is not minimized to past event detection of a
                    // minimized window to SizeChanged and LocationChanged.
                    SetProperty(windowStateProperty, FormWindowState.Normal);
                }
            }
        }
    }
}
