/*
 * Shows a help pane in which grouped link labels on a fixed-width left side drive an embedded web
 * browser on the right. The constructor builds the layout and then walks the control tree to
 * attach one shared click handler to every link label. That handler either wraps a help file name
 * in the help page address, with tracking parameters, or opens a full address unchanged. Every
 * navigation then passes through the Navigating handler, which cancels any host outside a fixed
 * list and sends top-level navigations back to a getting-started page. Both handlers build the
 * utm_source value from the same two install-source settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LiveProjectClassLibrary;
using ObraRo;

namespace DashBoard
{
    public class HelpSheetControl : UserControl
    {
        IContainer components;
        SplitContainer splitContainer1;
        FlowLayoutPanel flowLayoutPanel1;
        GroupBox groupBox1;
        GroupBox groupBox2;
        WebBrowser WebBrowser1;
        /// <summary>
        /// Each link label stores its target in MelnoTiaHelpURL, set in InitializeComponent; the
        /// value is either a help file name such as "Printing" or a full address starting with
        /// "http".
        /// </summary>
        LinkLabelMelnoTia linkLabelMelnoTia6;
        LinkLabelMelnoTia linkLabelMelnoTia5;
        LinkLabelMelnoTia linkLabelMelnoTia4;
        LinkLabelMelnoTia linkLabelMelnoTia3;
        LinkLabelMelnoTia linkLabelMelnoTia8;
        LinkLabelMelnoTia linkLabelMelnoTia7;
        GroupBox groupBox4;
        LinkLabelMelnoTia linkLabelMelnoTia11;
        LinkLabelMelnoTia linkLabelMelnoTia12;
        LinkLabelMelnoTia linkLabelMelnoTia13;
        LinkLabelMelnoTia linkLabelMelnoTia14;
        GroupBox groupBox3;
        LinkLabelMelnoTia linkLabelMelnoTia2;
        LinkLabelMelnoTia linkLabelMelnoTia15;
        LinkLabelMelnoTia linkLabelMelnoTia16;
        LinkLabelMelnoTia linkLabelMelnoTia17;
        GroupBox groupBox5;
        LinkLabelMelnoTia linkLabelMelnoTia18;
        LinkLabelMelnoTia linkLabelMelnoTia19;
        LinkLabelMelnoTia linkLabelMelnoTia20;
        LinkLabelMelnoTia linkLabelMelnoTia21;
        LinkLabelMelnoTia linkLabelMelnoTia22;
        LinkLabelMelnoTia linkLabelMelnoTia23;
        GroupBox Demonstrations;
        LinkLabelMelnoTia linkLabelMelnoTia24;
        LinkLabelMelnoTia linkLabelMelnoTia1;
        LinkLabelMelnoTia linkLabelMelnoTia25;
        LinkLabelMelnoTia linkLabelMelnoTia26;
        LinkLabelMelnoTia linkLabelMelnoTia27;

        public HelpSheetControl()
        {
            try
            {
                InitializeComponent();

                // InitializeComponent has already set this same start address, so this line only
                // assigns it again when BasicViewer is off.
                if (!Properties.Settings.Default.BasicViewer)
                {
                    WebBrowser1.Url = new Uri("http://www.helpcenter.example/Help/LiveProjectHelp.aspx?HelpFile=LiveProjectHelpTab");
                }

                // This must run after InitializeComponent, because the link labels do not exist
                // before it.
                FindLinkLabelControls(Controls);
            }
            catch (Exception exception)
            {
                // Any exception here is logged and swallowed, so the control is still created; if
                // the failure comes before the tree walk, the labels have no click handler.
                Logging.Log(exception);
            }
        }

        void FindLinkLabelControls(Control.ControlCollection Cs)
        {
            foreach (Control control in Cs)
            {
                // This is an exact type match, so a subclass of LinkLabelMelnoTia would not get the
                // click handler. The search does not descend into a link label's own children.
                if (control.GetType() == typeof(LinkLabelMelnoTia))
                {
                    ((LinkLabelMelnoTia)control).LinkClicked += new LinkLabelLinkClickedEventHandler(LinkClicked);
                }
                else if (control.Controls.Count > 0)
                {
                    // The labels sit four levels down (split container, panel, flow panel, group
                    // box), so the walk must recurse through every container rather than scan only
                    // the top-level Controls.
                    FindLinkLabelControls(control.Controls);
                }
            }
        }

        string LiveProjectHelpURLParameters
        {
            // This has no leading "&", so callers add the separator themselves.
            get { return "utm_medium=Helptab&utm_campaign=Help"; }
        }

        void LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This value is filled only on the help-file path; full addresses are sent without
            // tracking parameters.
            string utmsourceLiveProjectSource = string.Empty;

            // A link with an empty help value does nothing.
            if (((LinkLabelMelnoTia)sender).MelnoTiaHelpURL.Equals(string.Empty))
            {
                return;
            }

            // A value without an "http" prefix is a help file name and gets wrapped in the help
            // page URL. A full URL is opened as is, but the host check still applies to it.
            if (!((LinkLabelMelnoTia)sender).MelnoTiaHelpURL.StartsWith("http"))
            {
                // If both settings are empty, the suffix is just "c_", giving utm_source=LP_c_.
                if (!string.IsNullOrEmpty(Properties.Settings.Default.OriginalSourceOfLiveProject))
                    utmsourceLiveProjectSource = "o_" + Properties.Settings.Default.OriginalSourceOfLiveProject;
                else
                    utmsourceLiveProjectSource = "c_" + Properties.Settings.Default.CurrentSourceOfLiveProject;

                // For example, "Printing" with original source "X" gives
                // ...?HelpFile=Printing&utm_medium=Helptab&utm_campaign=Help&utm_source=LP_o_X.
                WebBrowser1.Navigate("http://www.helpcenter.example/Help/LiveProjectHelp.aspx?HelpFile="
                                     + ((LinkLabelMelnoTia)sender).MelnoTiaHelpURL + "&" + LiveProjectHelpURLParameters +
                                     "&utm_source=LP_" + utmsourceLiveProjectSource);
                // The return keeps the help file name from also being navigated to as a raw
                // address below.
                return;
            }

            // This relies on the Navigating handler below to block hosts outside its list.
            WebBrowser1.Navigate(((LinkLabelMelnoTia)sender).MelnoTiaHelpURL);
        }

        private void WebBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string utmsourceLiveProjectSource = string.Empty;

            try
            {
                // The original install source takes precedence over the current one. The "o_" or
                // "c_" prefix records which of the two was used.
                if (!string.IsNullOrEmpty(Properties.Settings.Default.OriginalSourceOfLiveProject))
                    utmsourceLiveProjectSource = "o_" + Properties.Settings.Default.OriginalSourceOfLiveProject;
                else
                    utmsourceLiveProjectSource = "c_" + Properties.Settings.Default.CurrentSourceOfLiveProject;

                // The two help hosts must match exactly, while the other entries use Contains, so
                // any host holding those strings passes; for example, a subdomain of a listed
                // translation host is allowed.
                if (! (e.Url.Host.Equals("www.helpcenter.example") || e.Url.Host.Equals("forum.helpcenter.example") || e.Url.Host.Contains("googleadservices.com") || e.Url.Host.Contains("googleanalytics.com") || e.Url.Host.Contains("translate.google.com") || e.Url.Host.Contains("translate.googleapis.com") ))
                {
                    e.Cancel = true;
                    // An empty TargetFrameName means the top-level page is navigating, so only
                    // that case redirects; a blocked frame is just cancelled. The redirect goes to
                    // an allowed host, so it passes this check and cannot loop.
                    if (string.IsNullOrEmpty(e.TargetFrameName))
                        WebBrowser1.Navigate("http://www.helpcenter.example/Help/LiveProjectHelp.aspx?HelpFile=GettingStarted&" + LiveProjectHelpURLParameters +
                                             "&utm_source=LP_" + utmsourceLiveProjectSource);
                }
            }
            catch (Exception exception)
            {
                // If an exception is thrown before Cancel is set, it is logged and the navigation
                // goes ahead.
                Logging.Log(exception);
            }
        }

        /// <summary>
        /// The designer attaches this empty handler to label 26 alongside the shared LinkClicked
        /// handler, so it adds no behavior.
        /// </summary>
        private void linkLabelMelnoTia26_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        #region Component Designer generated code       
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls, including the browser, whether or not
            // components is null.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.linkLabelMelnoTia27 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia26 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia1 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia23 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia22 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia18 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia19 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia20 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia21 = new DashBoard.LinkLabelMelnoTia();
            this.Demonstrations = new System.Windows.Forms.GroupBox();
            this.linkLabelMelnoTia24 = new DashBoard.LinkLabelMelnoTia();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.linkLabelMelnoTia25 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia6 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia5 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia4 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia3 = new DashBoard.LinkLabelMelnoTia();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.linkLabelMelnoTia11 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia12 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia13 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia14 = new DashBoard.LinkLabelMelnoTia();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.linkLabelMelnoTia8 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia7 = new DashBoard.LinkLabelMelnoTia();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.linkLabelMelnoTia2 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia15 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia16 = new DashBoard.LinkLabelMelnoTia();
            this.linkLabelMelnoTia17 = new DashBoard.LinkLabelMelnoTia();
            this.WebBrowser1 = new System.Windows.Forms.WebBrowser();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.Demonstrations.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.flowLayoutPanel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.WebBrowser1);
            this.splitContainer1.Size = new System.Drawing.Size(1043, 720);
            this.splitContainer1.SplitterDistance = 265;
            this.splitContainer1.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.groupBox5);
            this.flowLayoutPanel1.Controls.Add(this.Demonstrations);
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox4);
            this.flowLayoutPanel1.Controls.Add(this.groupBox2);
            this.flowLayoutPanel1.Controls.Add(this.groupBox3);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(263, 718);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.linkLabelMelnoTia27);
            this.groupBox5.Controls.Add(this.linkLabelMelnoTia26);
            this.groupBox5.Controls.Add(this.linkLabelMelnoTia1);
            this.groupBox5.Controls.Add(this.linkLabelMelnoTia23);
            this.groupBox5.Controls.Add(this.linkLabelMelnoTia22);
            this.groupBox5.Controls.Add(this.linkLabelMelnoTia18);
            this.groupBox5.Controls.Add(this.linkLabelMelnoTia19);
            this.groupBox5.Controls.Add(this.linkLabelMelnoTia20);
            this.groupBox5.Controls.Add(this.linkLabelMelnoTia21);
            this.groupBox5.Location = new System.Drawing.Point(3, 3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(240, 231);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "How do I...";
            // 
            // linkLabelMelnoTia27
            // 
            this.linkLabelMelnoTia27.AutoSize = true;
            this.linkLabelMelnoTia27.MelnoTiaHelpURL = "http://forum.helpcenter.example/index.php?showtopic=35";
            this.linkLabelMelnoTia27.LaunchBrowser = false;
            this.linkLabelMelnoTia27.Location = new System.Drawing.Point(10, 205);
            this.linkLabelMelnoTia27.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia27.Name = "linkLabelMelnoTia27";
            this.linkLabelMelnoTia27.Size = new System.Drawing.Size(127, 13);
            this.linkLabelMelnoTia27.TabIndex = 13;
            this.linkLabelMelnoTia27.TabStop = true;
            this.linkLabelMelnoTia27.Text = "Find latest release notes?";
            // 
            // linkLabelMelnoTia26
            // 
            this.linkLabelMelnoTia26.AutoSize = true;
            this.linkLabelMelnoTia26.MelnoTiaHelpURL = "HowToActivateLiveProject";
            this.linkLabelMelnoTia26.LaunchBrowser = false;
            this.linkLabelMelnoTia26.Location = new System.Drawing.Point(8, 21);
            this.linkLabelMelnoTia26.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia26.Name = "linkLabelMelnoTia26";
            this.linkLabelMelnoTia26.Size = new System.Drawing.Size(102, 13);
            this.linkLabelMelnoTia26.TabIndex = 12;
            this.linkLabelMelnoTia26.TabStop = true;
            this.linkLabelMelnoTia26.Text = "Activate LiveProject";
            this.linkLabelMelnoTia26.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMelnoTia26_LinkClicked);
            // 
            // linkLabelMelnoTia1
            // 
            this.linkLabelMelnoTia1.AutoSize = true;
            this.linkLabelMelnoTia1.MelnoTiaHelpURL = "HowToSort";
            this.linkLabelMelnoTia1.LaunchBrowser = false;
            this.linkLabelMelnoTia1.Location = new System.Drawing.Point(10, 182);
            this.linkLabelMelnoTia1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia1.Name = "linkLabelMelnoTia1";
            this.linkLabelMelnoTia1.Size = new System.Drawing.Size(127, 13);
            this.linkLabelMelnoTia1.TabIndex = 11;
            this.linkLabelMelnoTia1.TabStop = true;
            this.linkLabelMelnoTia1.Text = "Sort and find information?";
            // 
            // linkLabelMelnoTia23
            // 
            this.linkLabelMelnoTia23.AutoSize = true;
            this.linkLabelMelnoTia23.MelnoTiaHelpURL = "Installation";
            this.linkLabelMelnoTia23.LaunchBrowser = false;
            this.linkLabelMelnoTia23.Location = new System.Drawing.Point(9, 159);
            this.linkLabelMelnoTia23.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia23.Name = "linkLabelMelnoTia23";
            this.linkLabelMelnoTia23.Size = new System.Drawing.Size(169, 13);
            this.linkLabelMelnoTia23.TabIndex = 10;
            this.linkLabelMelnoTia23.TabStop = true;
            this.linkLabelMelnoTia23.Text = "Install LiveProject in my company?";
            // 
            // linkLabelMelnoTia22
            // 
            this.linkLabelMelnoTia22.AutoSize = true;
            this.linkLabelMelnoTia22.MelnoTiaHelpURL = "HowToResetPassword";
            this.linkLabelMelnoTia22.LaunchBrowser = false;
            this.linkLabelMelnoTia22.Location = new System.Drawing.Point(9, 113);
            this.linkLabelMelnoTia22.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia22.Name = "linkLabelMelnoTia22";
            this.linkLabelMelnoTia22.Size = new System.Drawing.Size(105, 13);
            this.linkLabelMelnoTia22.TabIndex = 9;
            this.linkLabelMelnoTia22.TabStop = true;
            this.linkLabelMelnoTia22.Text = "Reset my password?";
            // 
            // linkLabelMelnoTia18
            // 
            this.linkLabelMelnoTia18.AutoSize = true;
            this.linkLabelMelnoTia18.MelnoTiaHelpURL = "HowToRestrictUsers";
            this.linkLabelMelnoTia18.LaunchBrowser = false;
            this.linkLabelMelnoTia18.Location = new System.Drawing.Point(9, 136);
            this.linkLabelMelnoTia18.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia18.Name = "linkLabelMelnoTia18";
            this.linkLabelMelnoTia18.Size = new System.Drawing.Size(157, 13);
            this.linkLabelMelnoTia18.TabIndex = 8;
            this.linkLabelMelnoTia18.TabStop = true;
            this.linkLabelMelnoTia18.Text = "Restrict access for some users?";
            // 
            // linkLabelMelnoTia19
            // 
            this.linkLabelMelnoTia19.AutoSize = true;
            this.linkLabelMelnoTia19.MelnoTiaHelpURL = "HowToCreateProjectEditingRules";
            this.linkLabelMelnoTia19.LaunchBrowser = false;
            this.linkLabelMelnoTia19.Location = new System.Drawing.Point(9, 90);
            this.linkLabelMelnoTia19.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia19.Name = "linkLabelMelnoTia19";
            this.linkLabelMelnoTia19.Size = new System.Drawing.Size(210, 13);
            this.linkLabelMelnoTia19.TabIndex = 7;
            this.linkLabelMelnoTia19.TabStop = true;
            this.linkLabelMelnoTia19.Text = "Create Project Editing Rules For My Team?";
            // 
            // linkLabelMelnoTia20
            // 
            this.linkLabelMelnoTia20.AutoSize = true;
            this.linkLabelMelnoTia20.MelnoTiaHelpURL = "HowToShareProjectPlans";
            this.linkLabelMelnoTia20.LaunchBrowser = false;
            this.linkLabelMelnoTia20.Location = new System.Drawing.Point(8, 44);
            this.linkLabelMelnoTia20.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia20.Name = "linkLabelMelnoTia20";
            this.linkLabelMelnoTia20.Size = new System.Drawing.Size(149, 13);
            this.linkLabelMelnoTia20.TabIndex = 6;
            this.linkLabelMelnoTia20.TabStop = true;
            this.linkLabelMelnoTia20.Text = "Share a project with my team?";
            // 
            // linkLabelMelnoTia21
            // 
            this.linkLabelMelnoTia21.AutoSize = true;
            this.linkLabelMelnoTia21.MelnoTiaHelpURL = "HowToEncryptSafely";
            this.linkLabelMelnoTia21.LaunchBrowser = false;
            this.linkLabelMelnoTia21.Location = new System.Drawing.Point(8, 67);
            this.linkLabelMelnoTia21.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia21.Name = "linkLabelMelnoTia21";
            this.linkLabelMelnoTia21.Size = new System.Drawing.Size(189, 13);
            this.linkLabelMelnoTia21.TabIndex = 5;
            this.linkLabelMelnoTia21.TabStop = true;
            this.linkLabelMelnoTia21.Text = "Encrypt and distribute a project safely?";
            // 
            // Demonstrations
            // 
            this.Demonstrations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Demonstrations.Controls.Add(this.linkLabelMelnoTia24);
            this.Demonstrations.Location = new System.Drawing.Point(3, 240);
            this.Demonstrations.Name = "Demonstrations";
            this.Demonstrations.Size = new System.Drawing.Size(240, 45);
            this.Demonstrations.TabIndex = 9;
            this.Demonstrations.TabStop = false;
            this.Demonstrations.Text = "Demonstrations";
            // 
            // linkLabelMelnoTia24
            // 
            this.linkLabelMelnoTia24.AutoSize = true;
            this.linkLabelMelnoTia24.MelnoTiaHelpURL = "http://www.helpcenter.example/MoviesProjectCollaboration/LiveProjectMovie.aspx";
            this.linkLabelMelnoTia24.LaunchBrowser = false;
            this.linkLabelMelnoTia24.Location = new System.Drawing.Point(7, 21);
            this.linkLabelMelnoTia24.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia24.Name = "linkLabelMelnoTia24";
            this.linkLabelMelnoTia24.Size = new System.Drawing.Size(175, 13);
            this.linkLabelMelnoTia24.TabIndex = 9;
            this.linkLabelMelnoTia24.TabStop = true;
            this.linkLabelMelnoTia24.Text = "Demo Center - LiveProject in Action";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.linkLabelMelnoTia25);
            this.groupBox1.Controls.Add(this.linkLabelMelnoTia6);
            this.groupBox1.Controls.Add(this.linkLabelMelnoTia5);
            this.groupBox1.Controls.Add(this.linkLabelMelnoTia4);
            this.groupBox1.Controls.Add(this.linkLabelMelnoTia3);
            this.groupBox1.Location = new System.Drawing.Point(3, 291);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 141);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Project Viewer Help";
            // 
            // linkLabelMelnoTia25
            // 
            this.linkLabelMelnoTia25.AutoSize = true;
            this.linkLabelMelnoTia25.MelnoTiaHelpURL = "SaveAs";
            this.linkLabelMelnoTia25.LaunchBrowser = false;
            this.linkLabelMelnoTia25.Location = new System.Drawing.Point(8, 113);
            this.linkLabelMelnoTia25.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia25.Name = "linkLabelMelnoTia25";
            this.linkLabelMelnoTia25.Size = new System.Drawing.Size(142, 13);
            this.linkLabelMelnoTia25.TabIndex = 9;
            this.linkLabelMelnoTia25.TabStop = true;
            this.linkLabelMelnoTia25.Text = "Save project file as Mpx/Xml";
            // 
            // linkLabelMelnoTia6
            // 
            this.linkLabelMelnoTia6.AutoSize = true;
            this.linkLabelMelnoTia6.MelnoTiaHelpURL = "GanttTimescale";
            this.linkLabelMelnoTia6.LaunchBrowser = false;
            this.linkLabelMelnoTia6.Location = new System.Drawing.Point(6, 67);
            this.linkLabelMelnoTia6.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia6.Name = "linkLabelMelnoTia6";
            this.linkLabelMelnoTia6.Size = new System.Drawing.Size(117, 13);
            this.linkLabelMelnoTia6.TabIndex = 8;
            this.linkLabelMelnoTia6.TabStop = true;
            this.linkLabelMelnoTia6.Text = "Scaling the Gantt Chart";
            // 
            // linkLabelMelnoTia5
            // 
            this.linkLabelMelnoTia5.AutoSize = true;
            this.linkLabelMelnoTia5.MelnoTiaHelpURL = "ProjectMonitorAdding";
            this.linkLabelMelnoTia5.LaunchBrowser = false;
            this.linkLabelMelnoTia5.Location = new System.Drawing.Point(6, 90);
            this.linkLabelMelnoTia5.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia5.Name = "linkLabelMelnoTia5";
            this.linkLabelMelnoTia5.Size = new System.Drawing.Size(107, 13);
            this.linkLabelMelnoTia5.TabIndex = 7;
            this.linkLabelMelnoTia5.TabStop = true;
            this.linkLabelMelnoTia5.Text = "Opening a project file";
            // 
            // linkLabelMelnoTia4
            // 
            this.linkLabelMelnoTia4.AutoSize = true;
            this.linkLabelMelnoTia4.MelnoTiaHelpURL = "Printing";
            this.linkLabelMelnoTia4.LaunchBrowser = false;
            this.linkLabelMelnoTia4.Location = new System.Drawing.Point(6, 44);
            this.linkLabelMelnoTia4.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia4.Name = "linkLabelMelnoTia4";
            this.linkLabelMelnoTia4.Size = new System.Drawing.Size(109, 13);
            this.linkLabelMelnoTia4.TabIndex = 6;
            this.linkLabelMelnoTia4.TabStop = true;
            this.linkLabelMelnoTia4.Text = "Printing a project plan";
            // 
            // linkLabelMelnoTia3
            // 
            this.linkLabelMelnoTia3.AutoSize = true;
            this.linkLabelMelnoTia3.MelnoTiaHelpURL = "ProjectMonitor#Legend";
            this.linkLabelMelnoTia3.LaunchBrowser = false;
            this.linkLabelMelnoTia3.Location = new System.Drawing.Point(6, 21);
            this.linkLabelMelnoTia3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia3.Name = "linkLabelMelnoTia3";
            this.linkLabelMelnoTia3.Size = new System.Drawing.Size(184, 13);
            this.linkLabelMelnoTia3.TabIndex = 5;
            this.linkLabelMelnoTia3.TabStop = true;
            this.linkLabelMelnoTia3.Text = "What do all the colors mean anyway?";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.linkLabelMelnoTia11);
            this.groupBox4.Controls.Add(this.linkLabelMelnoTia12);
            this.groupBox4.Controls.Add(this.linkLabelMelnoTia13);
            this.groupBox4.Controls.Add(this.linkLabelMelnoTia14);
            this.groupBox4.Location = new System.Drawing.Point(3, 438);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(240, 113);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Server Explorer";
            // 
            // linkLabelMelnoTia11
            // 
            this.linkLabelMelnoTia11.AutoSize = true;
            this.linkLabelMelnoTia11.MelnoTiaHelpURL = "Explorer";
            this.linkLabelMelnoTia11.LaunchBrowser = false;
            this.linkLabelMelnoTia11.Location = new System.Drawing.Point(7, 90);
            this.linkLabelMelnoTia11.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia11.Name = "linkLabelMelnoTia11";
            this.linkLabelMelnoTia11.Size = new System.Drawing.Size(170, 13);
            this.linkLabelMelnoTia11.TabIndex = 8;
            this.linkLabelMelnoTia11.TabStop = true;
            this.linkLabelMelnoTia11.Text = "Why are some files shown in bold?";
            // 
            // linkLabelMelnoTia12
            // 
            this.linkLabelMelnoTia12.AutoSize = true;
            this.linkLabelMelnoTia12.MelnoTiaHelpURL = "ExplorerAccessRights";
            this.linkLabelMelnoTia12.LaunchBrowser = false;
            this.linkLabelMelnoTia12.Location = new System.Drawing.Point(7, 67);
            this.linkLabelMelnoTia12.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia12.Name = "linkLabelMelnoTia12";
            this.linkLabelMelnoTia12.Size = new System.Drawing.Size(127, 13);
            this.linkLabelMelnoTia12.TabIndex = 7;
            this.linkLabelMelnoTia12.TabStop = true;
            this.linkLabelMelnoTia12.Text = "Controlling Access Rights";
            // 
            // linkLabelMelnoTia13
            // 
            this.linkLabelMelnoTia13.AutoSize = true;
            this.linkLabelMelnoTia13.MelnoTiaHelpURL = "Explorer";
            this.linkLabelMelnoTia13.LaunchBrowser = false;
            this.linkLabelMelnoTia13.Location = new System.Drawing.Point(6, 21);
            this.linkLabelMelnoTia13.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia13.Name = "linkLabelMelnoTia13";
            this.linkLabelMelnoTia13.Size = new System.Drawing.Size(116, 13);
            this.linkLabelMelnoTia13.TabIndex = 6;
            this.linkLabelMelnoTia13.TabStop = true;
            this.linkLabelMelnoTia13.Text = "Adding files and folders";
            this.linkLabelMelnoTia13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linkLabelMelnoTia14
            // 
            this.linkLabelMelnoTia14.AutoSize = true;
            this.linkLabelMelnoTia14.MelnoTiaHelpURL = "ExplorerSelectManager";
            this.linkLabelMelnoTia14.LaunchBrowser = false;
            this.linkLabelMelnoTia14.Location = new System.Drawing.Point(6, 44);
            this.linkLabelMelnoTia14.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia14.Name = "linkLabelMelnoTia14";
            this.linkLabelMelnoTia14.Size = new System.Drawing.Size(193, 13);
            this.linkLabelMelnoTia14.TabIndex = 5;
            this.linkLabelMelnoTia14.TabStop = true;
            this.linkLabelMelnoTia14.Text = "Changing the manager of a project plan";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.linkLabelMelnoTia8);
            this.groupBox2.Controls.Add(this.linkLabelMelnoTia7);
            this.groupBox2.Location = new System.Drawing.Point(3, 557);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(240, 67);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Project Collaboration";
            // 
            // linkLabelMelnoTia8
            // 
            this.linkLabelMelnoTia8.AutoSize = true;
            this.linkLabelMelnoTia8.MelnoTiaHelpURL = "TaskInlineEditing";
            this.linkLabelMelnoTia8.LaunchBrowser = false;
            this.linkLabelMelnoTia8.Location = new System.Drawing.Point(6, 21);
            this.linkLabelMelnoTia8.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia8.Name = "linkLabelMelnoTia8";
            this.linkLabelMelnoTia8.Size = new System.Drawing.Size(180, 13);
            this.linkLabelMelnoTia8.TabIndex = 6;
            this.linkLabelMelnoTia8.TabStop = true;
            this.linkLabelMelnoTia8.Text = "Making suggestions to a project plan";
            // 
            // linkLabelMelnoTia7
            // 
            this.linkLabelMelnoTia7.AutoSize = true;
            this.linkLabelMelnoTia7.MelnoTiaHelpURL = "TaskDeleting";
            this.linkLabelMelnoTia7.LaunchBrowser = false;
            this.linkLabelMelnoTia7.Location = new System.Drawing.Point(6, 44);
            this.linkLabelMelnoTia7.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia7.Name = "linkLabelMelnoTia7";
            this.linkLabelMelnoTia7.Size = new System.Drawing.Size(111, 13);
            this.linkLabelMelnoTia7.TabIndex = 5;
            this.linkLabelMelnoTia7.TabStop = true;
            this.linkLabelMelnoTia7.Text = "Deleting a Suggestion";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.linkLabelMelnoTia2);
            this.groupBox3.Controls.Add(this.linkLabelMelnoTia15);
            this.groupBox3.Controls.Add(this.linkLabelMelnoTia16);
            this.groupBox3.Controls.Add(this.linkLabelMelnoTia17);
            this.groupBox3.Location = new System.Drawing.Point(3, 630);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(240, 117);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Manager Tasks";
            // 
            // linkLabelMelnoTia2
            // 
            this.linkLabelMelnoTia2.AutoSize = true;
            this.linkLabelMelnoTia2.MelnoTiaHelpURL = "ExplorerSelectManager";
            this.linkLabelMelnoTia2.LaunchBrowser = false;
            this.linkLabelMelnoTia2.Location = new System.Drawing.Point(7, 90);
            this.linkLabelMelnoTia2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia2.Name = "linkLabelMelnoTia2";
            this.linkLabelMelnoTia2.Size = new System.Drawing.Size(196, 13);
            this.linkLabelMelnoTia2.TabIndex = 8;
            this.linkLabelMelnoTia2.TabStop = true;
            this.linkLabelMelnoTia2.Text = "Assign a new manager for a project plan";
            // 
            // linkLabelMelnoTia15
            // 
            this.linkLabelMelnoTia15.AutoSize = true;
            this.linkLabelMelnoTia15.MelnoTiaHelpURL = "ReviewProjectChanges";
            this.linkLabelMelnoTia15.LaunchBrowser = false;
            this.linkLabelMelnoTia15.Location = new System.Drawing.Point(7, 67);
            this.linkLabelMelnoTia15.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia15.Name = "linkLabelMelnoTia15";
            this.linkLabelMelnoTia15.Size = new System.Drawing.Size(178, 13);
            this.linkLabelMelnoTia15.TabIndex = 7;
            this.linkLabelMelnoTia15.TabStop = true;
            this.linkLabelMelnoTia15.Text = "Review pending project suggestions";
            // 
            // linkLabelMelnoTia16
            // 
            this.linkLabelMelnoTia16.AutoSize = true;
            this.linkLabelMelnoTia16.MelnoTiaHelpURL = "InviteUsers";
            this.linkLabelMelnoTia16.LaunchBrowser = false;
            this.linkLabelMelnoTia16.Location = new System.Drawing.Point(6, 21);
            this.linkLabelMelnoTia16.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia16.Name = "linkLabelMelnoTia16";
            this.linkLabelMelnoTia16.Size = new System.Drawing.Size(63, 13);
            this.linkLabelMelnoTia16.TabIndex = 6;
            this.linkLabelMelnoTia16.TabStop = true;
            this.linkLabelMelnoTia16.Text = "Invite Users";
            // 
            // linkLabelMelnoTia17
            // 
            this.linkLabelMelnoTia17.AutoSize = true;
            this.linkLabelMelnoTia17.MelnoTiaHelpURL = "ManageUsers";
            this.linkLabelMelnoTia17.LaunchBrowser = false;
            this.linkLabelMelnoTia17.Location = new System.Drawing.Point(6, 44);
            this.linkLabelMelnoTia17.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkLabelMelnoTia17.Name = "linkLabelMelnoTia17";
            this.linkLabelMelnoTia17.Size = new System.Drawing.Size(111, 13);
            this.linkLabelMelnoTia17.TabIndex = 5;
            this.linkLabelMelnoTia17.TabStop = true;
            this.linkLabelMelnoTia17.Text = "Reset user passwords";
            // 
            // WebBrowser1
            // 
            this.WebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebBrowser1.Location = new System.Drawing.Point(0, 0);
            this.WebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebBrowser1.Name = "WebBrowser1";
            this.WebBrowser1.ScriptErrorsSuppressed = true;
            this.WebBrowser1.Size = new System.Drawing.Size(772, 718);
            this.WebBrowser1.TabIndex = 0;
            this.WebBrowser1.TabStop = false;
            this.WebBrowser1.Url = new System.Uri("http://www.helpcenter.example/Help/LiveProjectHelp.aspx?HelpFile=LiveProjectHelpTab", System.UriKind.Absolute);
            this.WebBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.WebBrowser1_Navigating);
            // 
            // HelpSheetControl
            // 
            this.Controls.Add(this.splitContainer1);
            this.Name = "HelpSheetControl";
            this.Size = new System.Drawing.Size(1043, 720);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.Demonstrations.ResumeLayout(false);
            this.Demonstrations.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

    }
}
