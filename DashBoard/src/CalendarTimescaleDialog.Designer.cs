namespace DashBoard
{
    partial class CalendarTimescaleDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CalendarDayStyle calendarDayStyle1 = new CalendarDayStyle();
            CalendarDayStyle calendarDayStyle2 = new CalendarDayStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.weekHeadingsTabPage = new System.Windows.Forms.TabPage();
            this.label14 = new System.Windows.Forms.Label();
            this.calendarSamplePanel = new System.Windows.Forms.Panel();
            this.monthHeadingTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.week5RadioButton = new System.Windows.Forms.RadioButton();
            this.week7RadioButton = new System.Windows.Forms.RadioButton();
            this.weekTitleComboBox = new System.Windows.Forms.ComboBox();
            this.dayTitleComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.monthTitleComboBox = new System.Windows.Forms.ComboBox();
            this.dateBoxesTabPage = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dateBoxSampleCalendarDayControl = new CalendarDayControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bottomColorComboBox = new ColorComboBox();
            this.bottomRightComboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.bottomHatchStyleComboBox = new HatchStyleComboBox();
            this.bottomLeftComboBox = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.topColorComboBox = new ColorComboBox();
            this.topRightComboBox = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.topHatchStyleComboBox = new HatchStyleComboBox();
            this.topLeftComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dateShadingTabPage = new System.Windows.Forms.TabPage();
            this.label16 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dateShadingSampleCalendarDayControl = new CalendarDayControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.exceptionTypeColorComboBox = new ColorComboBox();
            this.exceptionTypeHatchStyleComboBox = new HatchStyleComboBox();
            this.exceptionTypeListBox = new System.Windows.Forms.ListBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.workingTimeCalendarComboBox = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.resetToDefaultButton = new System.Windows.Forms.Button();
            this.setToDefaultButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tabControl1.SuspendLayout();
            this.weekHeadingsTabPage.SuspendLayout();
            this.calendarSamplePanel.SuspendLayout();
            this.dateBoxesTabPage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.dateShadingTabPage.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.weekHeadingsTabPage);
            this.tabControl1.Controls.Add(this.dateBoxesTabPage);
            this.tabControl1.Controls.Add(this.dateShadingTabPage);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(573, 235);
            this.tabControl1.TabIndex = 0;
            // 
            // weekHeadingsTabPage
            // 
            this.weekHeadingsTabPage.Controls.Add(this.label14);
            this.weekHeadingsTabPage.Controls.Add(this.calendarSamplePanel);
            this.weekHeadingsTabPage.Controls.Add(this.label4);
            this.weekHeadingsTabPage.Controls.Add(this.week5RadioButton);
            this.weekHeadingsTabPage.Controls.Add(this.week7RadioButton);
            this.weekHeadingsTabPage.Controls.Add(this.weekTitleComboBox);
            this.weekHeadingsTabPage.Controls.Add(this.dayTitleComboBox);
            this.weekHeadingsTabPage.Controls.Add(this.label3);
            this.weekHeadingsTabPage.Controls.Add(this.label2);
            this.weekHeadingsTabPage.Controls.Add(this.label1);
            this.weekHeadingsTabPage.Controls.Add(this.monthTitleComboBox);
            this.weekHeadingsTabPage.Location = new System.Drawing.Point(4, 22);
            this.weekHeadingsTabPage.Name = "weekHeadingsTabPage";
            this.weekHeadingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.weekHeadingsTabPage.Size = new System.Drawing.Size(565, 209);
            this.weekHeadingsTabPage.TabIndex = 0;
            this.weekHeadingsTabPage.Text = "Week Headings";
            this.weekHeadingsTabPage.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 92);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(45, 13);
            this.label14.TabIndex = 10;
            this.label14.Text = "Sample:";
            // 
            // calendarSamplePanel
            // 
            this.calendarSamplePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.calendarSamplePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendarSamplePanel.Controls.Add(this.monthHeadingTextBox);
            this.calendarSamplePanel.Location = new System.Drawing.Point(9, 111);
            this.calendarSamplePanel.Name = "calendarSamplePanel";
            this.calendarSamplePanel.Size = new System.Drawing.Size(550, 92);
            this.calendarSamplePanel.TabIndex = 9;
            this.calendarSamplePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.calendarSamplePanel_Paint);
            // 
            // monthHeadingTextBox
            // 
            this.monthHeadingTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.monthHeadingTextBox.Location = new System.Drawing.Point(3, 3);
            this.monthHeadingTextBox.Name = "monthHeadingTextBox";
            this.monthHeadingTextBox.ReadOnly = true;
            this.monthHeadingTextBox.Size = new System.Drawing.Size(542, 20);
            this.monthHeadingTextBox.TabIndex = 0;
            this.monthHeadingTextBox.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(256, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Show week with:";
            // 
            // week5RadioButton
            // 
            this.week5RadioButton.AutoSize = true;
            this.week5RadioButton.Location = new System.Drawing.Point(435, 7);
            this.week5RadioButton.Name = "week5RadioButton";
            this.week5RadioButton.Size = new System.Drawing.Size(56, 17);
            this.week5RadioButton.TabIndex = 4;
            this.week5RadioButton.Text = "5 days";
            this.week5RadioButton.UseVisualStyleBackColor = true;
            this.week5RadioButton.CheckedChanged += new System.EventHandler(this.week5RadioButton_CheckedChanged);
            // 
            // week7RadioButton
            // 
            this.week7RadioButton.AutoSize = true;
            this.week7RadioButton.Checked = true;
            this.week7RadioButton.Location = new System.Drawing.Point(361, 7);
            this.week7RadioButton.Name = "week7RadioButton";
            this.week7RadioButton.Size = new System.Drawing.Size(56, 17);
            this.week7RadioButton.TabIndex = 3;
            this.week7RadioButton.TabStop = true;
            this.week7RadioButton.Text = "7 days";
            this.week7RadioButton.UseVisualStyleBackColor = true;
            this.week7RadioButton.CheckedChanged += new System.EventHandler(this.week7RadioButton_CheckedChanged);
            // 
            // weekTitleComboBox
            // 
            this.weekTitleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.weekTitleComboBox.DropDownWidth = 200;
            this.weekTitleComboBox.FormattingEnabled = true;
            this.weekTitleComboBox.Location = new System.Drawing.Point(87, 60);
            this.weekTitleComboBox.Name = "weekTitleComboBox";
            this.weekTitleComboBox.Size = new System.Drawing.Size(154, 21);
            this.weekTitleComboBox.TabIndex = 2;
            this.weekTitleComboBox.SelectedIndexChanged += new System.EventHandler(this.weekTitleComboBox_SelectedIndexChanged);
            // 
            // dayTitleComboBox
            // 
            this.dayTitleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dayTitleComboBox.FormattingEnabled = true;
            this.dayTitleComboBox.Location = new System.Drawing.Point(87, 33);
            this.dayTitleComboBox.Name = "dayTitleComboBox";
            this.dayTitleComboBox.Size = new System.Drawing.Size(154, 21);
            this.dayTitleComboBox.TabIndex = 1;
            this.dayTitleComboBox.SelectedIndexChanged += new System.EventHandler(this.dayTitleComboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Weekly titles:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Daily titles:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Montly titles:";
            // 
            // monthTitleComboBox
            // 
            this.monthTitleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthTitleComboBox.DropDownWidth = 175;
            this.monthTitleComboBox.FormattingEnabled = true;
            this.monthTitleComboBox.Location = new System.Drawing.Point(87, 6);
            this.monthTitleComboBox.Name = "monthTitleComboBox";
            this.monthTitleComboBox.Size = new System.Drawing.Size(154, 21);
            this.monthTitleComboBox.TabIndex = 0;
            this.monthTitleComboBox.SelectedIndexChanged += new System.EventHandler(this.monthTitleComboBox_SelectedIndexChanged);
            // 
            // dateBoxesTabPage
            // 
            this.dateBoxesTabPage.Controls.Add(this.label15);
            this.dateBoxesTabPage.Controls.Add(this.panel2);
            this.dateBoxesTabPage.Controls.Add(this.groupBox2);
            this.dateBoxesTabPage.Controls.Add(this.groupBox1);
            this.dateBoxesTabPage.Location = new System.Drawing.Point(4, 22);
            this.dateBoxesTabPage.Name = "dateBoxesTabPage";
            this.dateBoxesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.dateBoxesTabPage.Size = new System.Drawing.Size(565, 209);
            this.dateBoxesTabPage.TabIndex = 1;
            this.dateBoxesTabPage.Text = "Date Boxes";
            this.dateBoxesTabPage.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(396, 6);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(45, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "Sample:";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.dateBoxSampleCalendarDayControl);
            this.panel2.Location = new System.Drawing.Point(396, 25);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(163, 143);
            this.panel2.TabIndex = 2;
            // 
            // dateBoxSampleCalendarDayControl
            // 
            this.dateBoxSampleCalendarDayControl.BackColor = System.Drawing.Color.Transparent;
            this.dateBoxSampleCalendarDayControl.Date = new System.DateTime(2008, 10, 21, 0, 0, 0, 0);
            this.dateBoxSampleCalendarDayControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateBoxSampleCalendarDayControl.Location = new System.Drawing.Point(0, 0);
            this.dateBoxSampleCalendarDayControl.MinimumSize = new System.Drawing.Size(60, 32);
            this.dateBoxSampleCalendarDayControl.Name = "dateBoxSampleCalendarDayControl";
            this.dateBoxSampleCalendarDayControl.ShowOverflowIndicator = false;
            this.dateBoxSampleCalendarDayControl.Size = new System.Drawing.Size(163, 143);
            this.dateBoxSampleCalendarDayControl.Style = calendarDayStyle1;
            this.dateBoxSampleCalendarDayControl.TabIndex = 0;
            this.dateBoxSampleCalendarDayControl.TabStop = false;
            this.dateBoxSampleCalendarDayControl.Text = "calendarDayControl1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bottomColorComboBox);
            this.groupBox2.Controls.Add(this.bottomRightComboBox);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.bottomHatchStyleComboBox);
            this.groupBox2.Controls.Add(this.bottomLeftComboBox);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Location = new System.Drawing.Point(6, 90);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(384, 78);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Bottom row";
            // 
            // bottomColorComboBox
            // 
            this.bottomColorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.bottomColorComboBox.DropDownHeight = 240;
            this.bottomColorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bottomColorComboBox.FormattingEnabled = true;
            this.bottomColorComboBox.IntegralHeight = false;
            this.bottomColorComboBox.Location = new System.Drawing.Point(242, 46);
            this.bottomColorComboBox.Name = "bottomColorComboBox";
            this.bottomColorComboBox.Size = new System.Drawing.Size(121, 21);
            this.bottomColorComboBox.TabIndex = 7;
            this.bottomColorComboBox.SelectedIndexChanged += new System.EventHandler(this.bottomColorComboBox_SelectedIndexChanged);
            // 
            // bottomRightComboBox
            // 
            this.bottomRightComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bottomRightComboBox.DropDownWidth = 200;
            this.bottomRightComboBox.FormattingEnabled = true;
            this.bottomRightComboBox.Location = new System.Drawing.Point(242, 19);
            this.bottomRightComboBox.Name = "bottomRightComboBox";
            this.bottomRightComboBox.Size = new System.Drawing.Size(121, 21);
            this.bottomRightComboBox.TabIndex = 5;
            this.bottomRightComboBox.SelectedIndexChanged += new System.EventHandler(this.bottomRightComboBox_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(192, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Color:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(192, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Right:";
            // 
            // bottomHatchStyleComboBox
            // 
            this.bottomHatchStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.bottomHatchStyleComboBox.DropDownHeight = 240;
            this.bottomHatchStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bottomHatchStyleComboBox.FormattingEnabled = true;
            this.bottomHatchStyleComboBox.IntegralHeight = false;
            this.bottomHatchStyleComboBox.Location = new System.Drawing.Point(56, 46);
            this.bottomHatchStyleComboBox.Name = "bottomHatchStyleComboBox";
            this.bottomHatchStyleComboBox.Size = new System.Drawing.Size(121, 21);
            this.bottomHatchStyleComboBox.TabIndex = 6;
            this.bottomHatchStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.bottomHatchStyleComboBox_SelectedIndexChanged);
            // 
            // bottomLeftComboBox
            // 
            this.bottomLeftComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bottomLeftComboBox.DropDownWidth = 200;
            this.bottomLeftComboBox.FormattingEnabled = true;
            this.bottomLeftComboBox.Location = new System.Drawing.Point(56, 19);
            this.bottomLeftComboBox.Name = "bottomLeftComboBox";
            this.bottomLeftComboBox.Size = new System.Drawing.Size(121, 21);
            this.bottomLeftComboBox.TabIndex = 4;
            this.bottomLeftComboBox.SelectedIndexChanged += new System.EventHandler(this.bottomLeftComboBox_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 49);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Pattern:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(28, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Left:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.topColorComboBox);
            this.groupBox1.Controls.Add(this.topRightComboBox);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.topHatchStyleComboBox);
            this.groupBox1.Controls.Add(this.topLeftComboBox);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(384, 78);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Top row";
            // 
            // topColorComboBox
            // 
            this.topColorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.topColorComboBox.DropDownHeight = 240;
            this.topColorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.topColorComboBox.FormattingEnabled = true;
            this.topColorComboBox.IntegralHeight = false;
            this.topColorComboBox.Location = new System.Drawing.Point(242, 46);
            this.topColorComboBox.Name = "topColorComboBox";
            this.topColorComboBox.Size = new System.Drawing.Size(121, 21);
            this.topColorComboBox.TabIndex = 3;
            this.topColorComboBox.SelectedIndexChanged += new System.EventHandler(this.topColorComboBox_SelectedIndexChanged);
            // 
            // topRightComboBox
            // 
            this.topRightComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.topRightComboBox.DropDownWidth = 200;
            this.topRightComboBox.FormattingEnabled = true;
            this.topRightComboBox.Location = new System.Drawing.Point(242, 19);
            this.topRightComboBox.Name = "topRightComboBox";
            this.topRightComboBox.Size = new System.Drawing.Size(121, 21);
            this.topRightComboBox.TabIndex = 1;
            this.topRightComboBox.SelectedIndexChanged += new System.EventHandler(this.topRightComboBox_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(192, 49);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Color:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(192, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Right:";
            // 
            // topHatchStyleComboBox
            // 
            this.topHatchStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.topHatchStyleComboBox.DropDownHeight = 240;
            this.topHatchStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.topHatchStyleComboBox.FormattingEnabled = true;
            this.topHatchStyleComboBox.IntegralHeight = false;
            this.topHatchStyleComboBox.Location = new System.Drawing.Point(56, 46);
            this.topHatchStyleComboBox.Name = "topHatchStyleComboBox";
            this.topHatchStyleComboBox.Size = new System.Drawing.Size(121, 21);
            this.topHatchStyleComboBox.TabIndex = 2;
            this.topHatchStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.topHatchStyleComboBox_SelectedIndexChanged);
            // 
            // topLeftComboBox
            // 
            this.topLeftComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.topLeftComboBox.DropDownWidth = 200;
            this.topLeftComboBox.FormattingEnabled = true;
            this.topLeftComboBox.Location = new System.Drawing.Point(56, 19);
            this.topLeftComboBox.Name = "topLeftComboBox";
            this.topLeftComboBox.Size = new System.Drawing.Size(121, 21);
            this.topLeftComboBox.TabIndex = 0;
            this.topLeftComboBox.SelectedIndexChanged += new System.EventHandler(this.topLeftComboBox_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Pattern:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Left:";
            // 
            // dateShadingTabPage
            // 
            this.dateShadingTabPage.Controls.Add(this.label16);
            this.dateShadingTabPage.Controls.Add(this.panel3);
            this.dateShadingTabPage.Controls.Add(this.groupBox3);
            this.dateShadingTabPage.Controls.Add(this.workingTimeCalendarComboBox);
            this.dateShadingTabPage.Controls.Add(this.label13);
            this.dateShadingTabPage.Location = new System.Drawing.Point(4, 22);
            this.dateShadingTabPage.Name = "dateShadingTabPage";
            this.dateShadingTabPage.Size = new System.Drawing.Size(565, 209);
            this.dateShadingTabPage.TabIndex = 2;
            this.dateShadingTabPage.Text = "Date Shading";
            this.dateShadingTabPage.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(396, 6);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(45, 13);
            this.label16.TabIndex = 5;
            this.label16.Text = "Sample:";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dateShadingSampleCalendarDayControl);
            this.panel3.Location = new System.Drawing.Point(396, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(163, 143);
            this.panel3.TabIndex = 4;
            // 
            // dateShadingSampleCalendarDayControl
            // 
            this.dateShadingSampleCalendarDayControl.BackColor = System.Drawing.Color.Transparent;
            this.dateShadingSampleCalendarDayControl.Date = new System.DateTime(2008, 10, 21, 0, 0, 0, 0);
            this.dateShadingSampleCalendarDayControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateShadingSampleCalendarDayControl.Location = new System.Drawing.Point(0, 0);
            this.dateShadingSampleCalendarDayControl.MinimumSize = new System.Drawing.Size(60, 32);
            this.dateShadingSampleCalendarDayControl.Name = "dateShadingSampleCalendarDayControl";
            this.dateShadingSampleCalendarDayControl.ShowOverflowIndicator = false;
            this.dateShadingSampleCalendarDayControl.Size = new System.Drawing.Size(163, 143);
            this.dateShadingSampleCalendarDayControl.Style = calendarDayStyle2;
            this.dateShadingSampleCalendarDayControl.TabIndex = 0;
            this.dateShadingSampleCalendarDayControl.TabStop = false;
            this.dateShadingSampleCalendarDayControl.Text = "calendarDayControl2";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.exceptionTypeColorComboBox);
            this.groupBox3.Controls.Add(this.exceptionTypeHatchStyleComboBox);
            this.groupBox3.Controls.Add(this.exceptionTypeListBox);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Location = new System.Drawing.Point(9, 33);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(379, 173);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Exception shading";
            // 
            // exceptionTypeColorComboBox
            // 
            this.exceptionTypeColorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.exceptionTypeColorComboBox.DropDownHeight = 240;
            this.exceptionTypeColorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exceptionTypeColorComboBox.FormattingEnabled = true;
            this.exceptionTypeColorComboBox.IntegralHeight = false;
            this.exceptionTypeColorComboBox.Location = new System.Drawing.Point(252, 126);
            this.exceptionTypeColorComboBox.Name = "exceptionTypeColorComboBox";
            this.exceptionTypeColorComboBox.Size = new System.Drawing.Size(121, 21);
            this.exceptionTypeColorComboBox.TabIndex = 2;
            this.exceptionTypeColorComboBox.SelectedIndexChanged += new System.EventHandler(this.exceptionTypeColorComboBox_SelectedIndexChanged);
            // 
            // exceptionTypeHatchStyleComboBox
            // 
            this.exceptionTypeHatchStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.exceptionTypeHatchStyleComboBox.DropDownHeight = 240;
            this.exceptionTypeHatchStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exceptionTypeHatchStyleComboBox.FormattingEnabled = true;
            this.exceptionTypeHatchStyleComboBox.IntegralHeight = false;
            this.exceptionTypeHatchStyleComboBox.Location = new System.Drawing.Point(67, 126);
            this.exceptionTypeHatchStyleComboBox.Name = "exceptionTypeHatchStyleComboBox";
            this.exceptionTypeHatchStyleComboBox.Size = new System.Drawing.Size(121, 21);
            this.exceptionTypeHatchStyleComboBox.TabIndex = 1;
            this.exceptionTypeHatchStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.exceptionTypeHatchStyleComboBox_SelectedIndexChanged);
            // 
            // exceptionTypeListBox
            // 
            this.exceptionTypeListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.exceptionTypeListBox.FormattingEnabled = true;
            this.exceptionTypeListBox.Items.AddRange(new object[] {
            "Base Calendar Working Days",
            "Base Calendar Non-working Days",
            "Base Calendar Non-default Working Days",
            "Resource Calendar Working Days",
            "Resource Calendar Non-working Days",
            "Resource Calendar Non-default Working Days"});
            this.exceptionTypeListBox.Location = new System.Drawing.Point(6, 38);
            this.exceptionTypeListBox.Name = "exceptionTypeListBox";
            this.exceptionTypeListBox.ScrollAlwaysVisible = true;
            this.exceptionTypeListBox.Size = new System.Drawing.Size(367, 82);
            this.exceptionTypeListBox.TabIndex = 0;
            this.exceptionTypeListBox.SelectedIndexChanged += new System.EventHandler(this.exceptionTypeListBox_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 129);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(44, 13);
            this.label19.TabIndex = 4;
            this.label19.Text = "Pattern:";
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(204, 129);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(34, 13);
            this.label18.TabIndex = 3;
            this.label18.Text = "Color:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 22);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(80, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Exception type:";
            // 
            // workingTimeCalendarComboBox
            // 
            this.workingTimeCalendarComboBox.FormattingEnabled = true;
            this.workingTimeCalendarComboBox.Location = new System.Drawing.Point(138, 6);
            this.workingTimeCalendarComboBox.Name = "workingTimeCalendarComboBox";
            this.workingTimeCalendarComboBox.Size = new System.Drawing.Size(250, 21);
            this.workingTimeCalendarComboBox.TabIndex = 0;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 9);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(114, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Show working time for:";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(411, 244);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(492, 244);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // resetToDefaultButton
            // 
            this.resetToDefaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.resetToDefaultButton.Location = new System.Drawing.Point(114, 244);
            this.resetToDefaultButton.Name = "resetToDefaultButton";
            this.resetToDefaultButton.Size = new System.Drawing.Size(100, 23);
            this.resetToDefaultButton.TabIndex = 25;
            this.resetToDefaultButton.Text = "Reset to Default";
            this.toolTip1.SetToolTip(this.resetToDefaultButton, "Reset the settings to the default calendar settings.");
            this.resetToDefaultButton.UseVisualStyleBackColor = true;
            this.resetToDefaultButton.Click += new System.EventHandler(this.resetToDefaultButton_Click);
            // 
            // setToDefaultButton
            // 
            this.setToDefaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.setToDefaultButton.Location = new System.Drawing.Point(12, 244);
            this.setToDefaultButton.Name = "setToDefaultButton";
            this.setToDefaultButton.Size = new System.Drawing.Size(96, 23);
            this.setToDefaultButton.TabIndex = 24;
            this.setToDefaultButton.Text = "Set as Default";
            this.toolTip1.SetToolTip(this.setToDefaultButton, "Set the current settings as the default calendar settings.");
            this.setToDefaultButton.UseVisualStyleBackColor = true;
            this.setToDefaultButton.Click += new System.EventHandler(this.setToDefaultButton_Click);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // CalendarTimescaleDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(579, 279);
            this.Controls.Add(this.resetToDefaultButton);
            this.Controls.Add(this.setToDefaultButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalendarTimescaleDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calendar Timescale";
            this.tabControl1.ResumeLayout(false);
            this.weekHeadingsTabPage.ResumeLayout(false);
            this.weekHeadingsTabPage.PerformLayout();
            this.calendarSamplePanel.ResumeLayout(false);
            this.calendarSamplePanel.PerformLayout();
            this.dateBoxesTabPage.ResumeLayout(false);
            this.dateBoxesTabPage.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.dateShadingTabPage.ResumeLayout(false);
            this.dateShadingTabPage.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage weekHeadingsTabPage;
        private System.Windows.Forms.TabPage dateBoxesTabPage;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TabPage dateShadingTabPage;
        private System.Windows.Forms.ComboBox weekTitleComboBox;
        private System.Windows.Forms.ComboBox dayTitleComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox monthTitleComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton week5RadioButton;
        private System.Windows.Forms.RadioButton week7RadioButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox topLeftComboBox;
        private System.Windows.Forms.Label label6;
        private HatchStyleComboBox topHatchStyleComboBox;
        private System.Windows.Forms.ComboBox topRightComboBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private ColorComboBox topColorComboBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private ColorComboBox bottomColorComboBox;
        private System.Windows.Forms.ComboBox bottomRightComboBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private HatchStyleComboBox bottomHatchStyleComboBox;
        private System.Windows.Forms.ComboBox bottomLeftComboBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox workingTimeCalendarComboBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel calendarSamplePanel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ListBox exceptionTypeListBox;
        private System.Windows.Forms.TextBox monthHeadingTextBox;
        private CalendarDayControl dateBoxSampleCalendarDayControl;
        private CalendarDayControl dateShadingSampleCalendarDayControl;
        private HatchStyleComboBox exceptionTypeHatchStyleComboBox;
        private ColorComboBox exceptionTypeColorComboBox;
        private System.Windows.Forms.Button resetToDefaultButton;
        private System.Windows.Forms.Button setToDefaultButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
