namespace PelvaLix
{
    partial class FacePlate
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.TrendControl = new System.Windows.Forms.TrackBar();
            this.ModeGroup = new System.Windows.Forms.GroupBox();
            this.Cascade = new System.Windows.Forms.RadioButton();
            this.Manual = new System.Windows.Forms.RadioButton();
            this.Auto = new System.Windows.Forms.RadioButton();
            this.COTrendControl = new System.Windows.Forms.TrackBar();
            this.CO = new System.Windows.Forms.TextBox();
            this.PV = new System.Windows.Forms.TextBox();
            this.SP = new System.Windows.Forms.TextBox();
            this.COLab = new System.Windows.Forms.Label();
            this.SPLab = new System.Windows.Forms.Label();
            this.PVLab = new System.Windows.Forms.Label();
            this.PVmin = new System.Windows.Forms.Label();
            this.PVmax = new System.Windows.Forms.Label();
            this.COmin = new System.Windows.Forms.Label();
            this.COmax = new System.Windows.Forms.Label();
            this.NameLab = new System.Windows.Forms.Label();
            this.TabPages = new System.Windows.Forms.TabControl();
            this.Faceplate = new System.Windows.Forms.TabPage();
            this.InitializingLab = new System.Windows.Forms.Label();
            this.TrackingLab = new System.Windows.Forms.Label();
            this.PVbar = new WelneVio.CustomProgressBar();
            this.Ygrade = new WelneVio.GradeScale();
            this.CoBar = new WelneVio.CustomProgressBar();
            this.ConfigPage = new System.Windows.Forms.TabPage();
            this.TfUnitsLab = new System.Windows.Forms.Label();
            this.TfLab = new System.Windows.Forms.Label();
            this.TfBox = new System.Windows.Forms.TextBox();
            this.TrackingOnCbox = new System.Windows.Forms.CheckBox();
            this.ControllerOptions = new System.Windows.Forms.ComboBox();
            this.SetpointOptions = new System.Windows.Forms.ComboBox();
            this.SetpointOptionsLab = new System.Windows.Forms.Label();
            this.ControllerOptionsLab = new System.Windows.Forms.Label();
            this.SPfUnitsLab = new System.Windows.Forms.Label();
            this.SPfLab = new System.Windows.Forms.Label();
            this.SPfBox = new System.Windows.Forms.TextBox();
            this.Leadgroup = new System.Windows.Forms.GroupBox();
            this.KcBox = new System.Windows.Forms.TextBox();
            this.KcLab = new System.Windows.Forms.Label();
            this.Ticontroller = new System.Windows.Forms.Label();
            this.TiBox = new System.Windows.Forms.TextBox();
            this.TdController = new System.Windows.Forms.Label();
            this.TdBox = new System.Windows.Forms.TextBox();
            this.KcUnitsLab = new System.Windows.Forms.Label();
            this.TiUnitsLab = new System.Windows.Forms.Label();
            this.TdUnitsLab = new System.Windows.Forms.Label();
            this.PanelSelectorBox = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.TrendControl)).BeginInit();
            this.ModeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.COTrendControl)).BeginInit();
            this.TabPages.SuspendLayout();
            this.Faceplate.SuspendLayout();
            this.ConfigPage.SuspendLayout();
            this.Leadgroup.SuspendLayout();
            this.PanelSelectorBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // TrendControl
            // 
            this.TrendControl.Location = new System.Drawing.Point(154, 18);
            this.TrendControl.Maximum = 100;
            this.TrendControl.Name = "TrendControl";
            this.TrendControl.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.TrendControl.Size = new System.Drawing.Size(45, 256);
            this.TrendControl.TabIndex = 12;
            this.TrendControl.TabStop = false;
            this.TrendControl.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.TrendControl.Scroll += new System.EventHandler(this.TrendControl_Scroll);
            // 
            // ModeGroup
            // 
            this.ModeGroup.Controls.Add(this.Cascade);
            this.ModeGroup.Controls.Add(this.Manual);
            this.ModeGroup.Controls.Add(this.Auto);
            this.ModeGroup.Location = new System.Drawing.Point(10, 148);
            this.ModeGroup.Name = "ModeGroup";
            this.ModeGroup.Size = new System.Drawing.Size(74, 84);
            this.ModeGroup.TabIndex = 3;
            this.ModeGroup.TabStop = false;
            this.ModeGroup.Text = "Mode";
            // 
            // Cascade
            // 
            this.Cascade.AutoSize = true;
            this.Cascade.Location = new System.Drawing.Point(6, 56);
            this.Cascade.Name = "Cascade";
            this.Cascade.Size = new System.Drawing.Size(67, 17);
            this.Cascade.TabIndex = 3;
            this.Cascade.Text = "Cascade";
            this.Cascade.UseVisualStyleBackColor = true;
            this.Cascade.CheckedChanged += new System.EventHandler(this.CascadeMode_CheckedChanged);
            // 
            // Manual
            // 
            this.Manual.AutoSize = true;
            this.Manual.Location = new System.Drawing.Point(6, 16);
            this.Manual.Name = "Manual";
            this.Manual.Size = new System.Drawing.Size(60, 17);
            this.Manual.TabIndex = 2;
            this.Manual.Text = "Manual";
            this.Manual.UseVisualStyleBackColor = true;
            this.Manual.CheckedChanged += new System.EventHandler(this.Manual_CheckedChanged);
            // 
            // Auto
            // 
            this.Auto.AutoSize = true;
            this.Auto.Location = new System.Drawing.Point(6, 36);
            this.Auto.Name = "Auto";
            this.Auto.Size = new System.Drawing.Size(47, 17);
            this.Auto.TabIndex = 1;
            this.Auto.Text = "Auto";
            this.Auto.UseVisualStyleBackColor = true;
            this.Auto.CheckedChanged += new System.EventHandler(this.Auto_CheckedChanged);
            // 
            // COTrendControl
            // 
            this.COTrendControl.Location = new System.Drawing.Point(89, 18);
            this.COTrendControl.Maximum = 100;
            this.COTrendControl.Name = "COTrendControl";
            this.COTrendControl.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.COTrendControl.Size = new System.Drawing.Size(45, 256);
            this.COTrendControl.TabIndex = 10;
            this.COTrendControl.TabStop = false;
            this.COTrendControl.Scroll += new System.EventHandler(this.COTrendControl_Scroll);
            // 
            // CO
            // 
            this.CO.Location = new System.Drawing.Point(36, 114);
            this.CO.Name = "CO";
            this.CO.Size = new System.Drawing.Size(43, 20);
            this.CO.TabIndex = 4;
            this.CO.Text = "";
            this.CO.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CO_KeyDown);
            this.CO.Leave += new System.EventHandler(this.CO_Leave);
            // 
            // PV
            // 
            this.PV.Location = new System.Drawing.Point(36, 76);
            this.PV.Name = "PV";
            this.PV.ReadOnly = true;
            this.PV.Size = new System.Drawing.Size(43, 20);
            this.PV.TabIndex = 2;
            this.PV.Text = "PV";
            // 
            // SP
            // 
            this.SP.Location = new System.Drawing.Point(36, 38);
            this.SP.Name = "SP";
            this.SP.Size = new System.Drawing.Size(43, 20);
            this.SP.TabIndex = 1;
            this.SP.Text = "";
            this.SP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SP_KeyDown);
            this.SP.Leave += new System.EventHandler(this.SP_Leave);
            // 
            // COLab
            // 
            this.COLab.AutoSize = true;
            this.COLab.ForeColor = System.Drawing.Color.Tomato;
            this.COLab.Location = new System.Drawing.Point(13, 117);
            this.COLab.Name = "COLab";
            this.COLab.Size = new System.Drawing.Size(25, 13);
            this.COLab.TabIndex = 15;
            this.COLab.Text = "CO";
            // 
            // SPLab
            // 
            this.SPLab.AutoSize = true;
            this.SPLab.ForeColor = System.Drawing.Color.Green;
            this.SPLab.Location = new System.Drawing.Point(13, 41);
            this.SPLab.Name = "SPLab";
            this.SPLab.Size = new System.Drawing.Size(24, 13);
            this.SPLab.TabIndex = 14;
            this.SPLab.Text = "GSP,%";
            // 
            // PVLab
            // 
            this.PVLab.AutoSize = true;
            this.PVLab.ForeColor = System.Drawing.Color.RoyalBlue;
            this.PVLab.Location = new System.Drawing.Point(13, 79);
            this.PVLab.Name = "PVLab";
            this.PVLab.Size = new System.Drawing.Size(24, 13);
            this.PVLab.TabIndex = 13;
            this.PVLab.Text = "PV";
            // 
            // PVmin
            // 
            this.PVmin.AutoSize = true;
            this.PVmin.Location = new System.Drawing.Point(145, 265);
            this.PVmin.Name = "PVmin";
            this.PVmin.Size = new System.Drawing.Size(36, 13);
            this.PVmin.TabIndex = 16;
            this.PVmin.Text = "";
            // 
            // PVmax
            // 
            this.PVmax.AutoSize = true;
            this.PVmax.Location = new System.Drawing.Point(145, 14);
            this.PVmax.Name = "PVmax";
            this.PVmax.Size = new System.Drawing.Size(39, 13);
            this.PVmax.TabIndex = 17;
            this.PVmax.Text = "";
            // 
            // COmin
            // 
            this.COmin.AutoSize = true;
            this.COmin.Location = new System.Drawing.Point(93, 265);
            this.COmin.Name = "COmin";
            this.COmin.Size = new System.Drawing.Size(36, 13);
            this.COmin.TabIndex = 18;
            this.COmin.Text = "0";
            // 
            // COmax
            // 
            this.COmax.AutoSize = true;
            this.COmax.Location = new System.Drawing.Point(93, 14);
            this.COmax.Name = "COmax";
            this.COmax.Size = new System.Drawing.Size(39, 13);
            this.COmax.TabIndex = 19;
            this.COmax.Text = "75";
            // 
            // NameLab
            // 
            this.NameLab.AutoSize = true;
            this.NameLab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NameLab.Location = new System.Drawing.Point(67, 4);
            this.NameLab.Name = "NameLab";
            this.NameLab.Size = new System.Drawing.Size(46, 13);
            this.NameLab.TabIndex = 21;
            this.NameLab.Text = "";
            // 
            // TabPages
            // 
            this.TabPages.Controls.Add(this.Faceplate);
            this.TabPages.Controls.Add(this.ConfigPage);
            this.TabPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabPages.Location = new System.Drawing.Point(0, 21);
            this.TabPages.Name = "TabPages";
            this.TabPages.SelectedIndex = 0;
            this.TabPages.Size = new System.Drawing.Size(204, 310);
            this.TabPages.TabIndex = 22;
            // 
            // Faceplate
            // 
            this.Faceplate.BackColor = System.Drawing.SystemColors.Window;
            this.Faceplate.Controls.Add(this.InitializingLab);
            this.Faceplate.Controls.Add(this.TrackingLab);
            this.Faceplate.Controls.Add(this.PVbar);
            this.Faceplate.Controls.Add(this.Ygrade);
            this.Faceplate.Controls.Add(this.CO);
            this.Faceplate.Controls.Add(this.PVmin);
            this.Faceplate.Controls.Add(this.ModeGroup);
            this.Faceplate.Controls.Add(this.PVmax);
            this.Faceplate.Controls.Add(this.PV);
            this.Faceplate.Controls.Add(this.COmin);
            this.Faceplate.Controls.Add(this.SP);
            this.Faceplate.Controls.Add(this.COmax);
            this.Faceplate.Controls.Add(this.COLab);
            this.Faceplate.Controls.Add(this.CoBar);
            this.Faceplate.Controls.Add(this.SPLab);
            this.Faceplate.Controls.Add(this.PVLab);
            this.Faceplate.Controls.Add(this.TrendControl);
            this.Faceplate.Controls.Add(this.COTrendControl);
            this.Faceplate.Location = new System.Drawing.Point(4, 22);
            this.Faceplate.Name = "Faceplate";
            this.Faceplate.Padding = new System.Windows.Forms.Padding(3);
            this.Faceplate.Size = new System.Drawing.Size(196, 284);
            this.Faceplate.TabIndex = 0;
            this.Faceplate.Text = "Face Plate";
            // 
            // InitializingLab
            // 
            this.InitializingLab.AutoSize = true;
            this.InitializingLab.ForeColor = System.Drawing.Color.Tomato;
            this.InitializingLab.Location = new System.Drawing.Point(33, 100);
            this.InitializingLab.Name = "InitializingLab";
            this.InitializingLab.Size = new System.Drawing.Size(52, 13);
            this.InitializingLab.TabIndex = 22;
            this.InitializingLab.Text = "";
            // 
            // TrackingLab
            // 
            this.TrackingLab.AutoSize = true;
            this.TrackingLab.ForeColor = System.Drawing.Color.Green;
            this.TrackingLab.Location = new System.Drawing.Point(24, 24);
            this.TrackingLab.Name = "TrackingLab";
            this.TrackingLab.Size = new System.Drawing.Size(66, 13);
            this.TrackingLab.TabIndex = 21;
            this.TrackingLab.Text = "";
            // 
            // PVbar
            // 
            this.PVbar.BorderStyle = WelneVio.BorderStyles.None;
            this.PVbar.Color = System.Drawing.Color.RoyalBlue;
            this.PVbar.Location = new System.Drawing.Point(148, 31);
            this.PVbar.Maximum = 100;
            this.PVbar.Minimum = 0;
            this.PVbar.Name = "PVbar";
            this.PVbar.Orientation = WelneVio.Orientations.Vertical;
            this.PVbar.Size = new System.Drawing.Size(15, 230);
            this.PVbar.Step = 10;
            this.PVbar.Style = WelneVio.Styles.Solid;
            this.PVbar.TabIndex = 7;
            this.PVbar.TabStop = false;
            this.PVbar.Value = 35;
            // 
            // Ygrade
            // 
            this.Ygrade.Location = new System.Drawing.Point(133, 31);
            this.Ygrade.Name = "Ygrade";
            this.Ygrade.Size = new System.Drawing.Size(10, 230);
            this.Ygrade.TabIndex = 20;
            // 
            // CoBar
            // 
            this.CoBar.BorderStyle = WelneVio.BorderStyles.None;
            this.CoBar.Color = System.Drawing.Color.Tomato;
            this.CoBar.Location = new System.Drawing.Point(113, 31);
            this.CoBar.Maximum = 100;
            this.CoBar.Minimum = 0;
            this.CoBar.Name = "CoBar";
            this.CoBar.Orientation = WelneVio.Orientations.Vertical;
            this.CoBar.Size = new System.Drawing.Size(15, 230);
            this.CoBar.Step = 10;
            this.CoBar.Style = WelneVio.Styles.Solid;
            this.CoBar.TabIndex = 1;
            this.CoBar.TabStop = false;
            this.CoBar.Value = 35;
            // 
            // ConfigPage
            // 
            this.ConfigPage.BackColor = System.Drawing.SystemColors.Window;
            this.ConfigPage.Controls.Add(this.TfUnitsLab);
            this.ConfigPage.Controls.Add(this.TfLab);
            this.ConfigPage.Controls.Add(this.TfBox);
            this.ConfigPage.Controls.Add(this.TrackingOnCbox);
            this.ConfigPage.Controls.Add(this.ControllerOptions);
            this.ConfigPage.Controls.Add(this.SetpointOptions);
            this.ConfigPage.Controls.Add(this.SetpointOptionsLab);
            this.ConfigPage.Controls.Add(this.ControllerOptionsLab);
            this.ConfigPage.Controls.Add(this.SPfUnitsLab);
            this.ConfigPage.Controls.Add(this.SPfLab);
            this.ConfigPage.Controls.Add(this.SPfBox);
            this.ConfigPage.Controls.Add(this.Leadgroup);
            this.ConfigPage.Location = new System.Drawing.Point(4, 22);
            this.ConfigPage.Name = "ConfigPage";
            this.ConfigPage.Padding = new System.Windows.Forms.Padding(3);
            this.ConfigPage.Size = new System.Drawing.Size(196, 284);
            this.ConfigPage.TabIndex = 1;
            this.ConfigPage.Text = "Config";
            // 
            // TfUnitsLab
            // 
            this.TfUnitsLab.AutoSize = true;
            this.TfUnitsLab.Location = new System.Drawing.Point(101, 258);
            this.TfUnitsLab.Name = "TfUnitsLab";
            this.TfUnitsLab.Size = new System.Drawing.Size(43, 13);
            this.TfUnitsLab.TabIndex = 57;
            this.TfUnitsLab.Text = "";
            // 
            // TfLab
            // 
            this.TfLab.AutoSize = true;
            this.TfLab.Location = new System.Drawing.Point(6, 258);
            this.TfLab.Name = "TfLab";
            this.TfLab.Size = new System.Drawing.Size(46, 13);
            this.TfLab.TabIndex = 56;
            this.TfLab.Text = "τf";
            // 
            // TfBox
            // 
            this.TfBox.Location = new System.Drawing.Point(58, 255);
            this.TfBox.Name = "TfBox";
            this.TfBox.Size = new System.Drawing.Size(37, 20);
            this.TfBox.TabIndex = 55;
            this.TfBox.Text = "TF";
            this.TfBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TfBox_KeyDown);
            this.TfBox.Leave += new System.EventHandler(this.TfBox_Leave);
            // 
            // TrackingOnCbox
            // 
            this.TrackingOnCbox.AutoSize = true;
            this.TrackingOnCbox.Location = new System.Drawing.Point(10, 206);
            this.TrackingOnCbox.Name = "TrackingOnCbox";
            this.TrackingOnCbox.Size = new System.Drawing.Size(109, 17);
            this.TrackingOnCbox.TabIndex = 54;
            this.TrackingOnCbox.Text = "Tracking On";
            this.TrackingOnCbox.UseVisualStyleBackColor = true;
            this.TrackingOnCbox.CheckedChanged += new System.EventHandler(this.TrackingCbox_CheckedChanged);
            // 
            // ControllerOptions
            // 
            this.ControllerOptions.FormattingEnabled = true;
            this.ControllerOptions.Items.AddRange(new object[] {
            "PID with PV on Error",
            "PID with PV on Derivative",
            "PI with PV on Derivative Only"});
            this.ControllerOptions.Location = new System.Drawing.Point(10, 139);
            this.ControllerOptions.Name = "ControllerOptions";
            this.ControllerOptions.Size = new System.Drawing.Size(121, 21);
            this.ControllerOptions.TabIndex = 53;
            this.ControllerOptions.SelectedIndexChanged += new System.EventHandler(this.ControllerOptions_SelectedIndexChanged);
            // 
            // SetpointOptions
            // 
            this.SetpointOptions.FormattingEnabled = true;
            this.SetpointOptions.Items.AddRange(new object[] {
            "Normal SP/PV/CO/Output",
            "Use SPf for FF Algorithm",
            "Use PVf for FF Algorithm"});
            this.SetpointOptions.Location = new System.Drawing.Point(10, 179);
            this.SetpointOptions.Name = "SetpointOptions";
            this.SetpointOptions.Size = new System.Drawing.Size(121, 21);
            this.SetpointOptions.TabIndex = 47;
            this.SetpointOptions.SelectedIndexChanged += new System.EventHandler(this.SetpointOptions_SelectedIndexChanged);
            // 
            // SetpointOptionsLab
            // 
            this.SetpointOptionsLab.AutoSize = true;
            this.SetpointOptionsLab.Location = new System.Drawing.Point(7, 163);
            this.SetpointOptionsLab.Name = "SetpointOptionsLab";
            this.SetpointOptionsLab.Size = new System.Drawing.Size(84, 13);
            this.SetpointOptionsLab.TabIndex = 52;
            this.SetpointOptionsLab.Text = "";
            // 
            // ControllerOptionsLab
            // 
            this.ControllerOptionsLab.AutoSize = true;
            this.ControllerOptionsLab.Location = new System.Drawing.Point(7, 123);
            this.ControllerOptionsLab.Name = "ControllerOptionsLab";
            this.ControllerOptionsLab.Size = new System.Drawing.Size(88, 13);
            this.ControllerOptionsLab.TabIndex = 51;
            this.ControllerOptionsLab.Text = "";
            // 
            // SPfUnitsLab
            // 
            this.SPfUnitsLab.AutoSize = true;
            this.SPfUnitsLab.Location = new System.Drawing.Point(101, 232);
            this.SPfUnitsLab.Name = "SPfUnitsLab";
            this.SPfUnitsLab.Size = new System.Drawing.Size(43, 13);
            this.SPfUnitsLab.TabIndex = 50;
            this.SPfUnitsLab.Text = "";
            // 
            // SPfLab
            // 
            this.SPfLab.AutoSize = true;
            this.SPfLab.Location = new System.Drawing.Point(6, 232);
            this.SPfLab.Name = "SPfLab";
            this.SPfLab.Size = new System.Drawing.Size(46, 13);
            this.SPfLab.TabIndex = 49;
            this.SPfLab.Text = "SPfilter";
            // 
            // SPfBox
            // 
            this.SPfBox.Location = new System.Drawing.Point(58, 229);
            this.SPfBox.Name = "SPfBox";
            this.SPfBox.Size = new System.Drawing.Size(37, 20);
            this.SPfBox.TabIndex = 48;
            this.SPfBox.Text = "";
            this.SPfBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SPfBox_KeyDown);
            this.SPfBox.Leave += new System.EventHandler(this.SPfBox_Leave);
            // 
            // Leadgroup
            // 
            this.Leadgroup.Controls.Add(this.KcBox);
            this.Leadgroup.Controls.Add(this.KcLab);
            this.Leadgroup.Controls.Add(this.Ticontroller);
            this.Leadgroup.Controls.Add(this.TiBox);
            this.Leadgroup.Controls.Add(this.TdController);
            this.Leadgroup.Controls.Add(this.TdBox);
            this.Leadgroup.Controls.Add(this.KcUnitsLab);
            this.Leadgroup.Controls.Add(this.TiUnitsLab);
            this.Leadgroup.Controls.Add(this.TdUnitsLab);
            this.Leadgroup.Location = new System.Drawing.Point(10, 11);
            this.Leadgroup.Name = "Leadgroup";
            this.Leadgroup.Size = new System.Drawing.Size(166, 105);
            this.Leadgroup.TabIndex = 46;
            this.Leadgroup.TabStop = false;
            this.Leadgroup.Text = "Control Parameters";
            // 
            // KcBox
            // 
            this.KcBox.Location = new System.Drawing.Point(51, 22);
            this.KcBox.Name = "KcBox";
            this.KcBox.Size = new System.Drawing.Size(40, 20);
            this.KcBox.TabIndex = 17;
            this.KcBox.Text = "KC";
            this.KcBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KcBox_KeyDown);
            this.KcBox.Leave += new System.EventHandler(this.KcBox_Leave);
            // 
            // KcLab
            // 
            this.KcLab.AutoSize = true;
            this.KcLab.Location = new System.Drawing.Point(11, 25);
            this.KcLab.Name = "KcLab";
            this.KcLab.Size = new System.Drawing.Size(23, 13);
            this.KcLab.TabIndex = 19;
            this.KcLab.Text = "KC:";
            // 
            // Ticontroller
            // 
            this.Ticontroller.AutoSize = true;
            this.Ticontroller.Location = new System.Drawing.Point(11, 51);
            this.Ticontroller.Name = "Ticontroller";
            this.Ticontroller.Size = new System.Drawing.Size(19, 13);
            this.Ticontroller.TabIndex = 21;
            this.Ticontroller.Text = "TI:";
            // 
            // TiBox
            // 
            this.TiBox.Location = new System.Drawing.Point(51, 48);
            this.TiBox.Name = "TiBox";
            this.TiBox.Size = new System.Drawing.Size(40, 20);
            this.TiBox.TabIndex = 18;
            this.TiBox.Text = "TI";
            this.TiBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TiBox_KeyDown);
            this.TiBox.Leave += new System.EventHandler(this.TiBox_Leave);
            // 
            // TdController
            // 
            this.TdController.AutoSize = true;
            this.TdController.Location = new System.Drawing.Point(11, 77);
            this.TdController.Name = "TdController";
            this.TdController.Size = new System.Drawing.Size(23, 13);
            this.TdController.TabIndex = 23;
            this.TdController.Text = "TD:";
            // 
            // TdBox
            // 
            this.TdBox.Location = new System.Drawing.Point(51, 74);
            this.TdBox.Name = "TdBox";
            this.TdBox.Size = new System.Drawing.Size(40, 20);
            this.TdBox.TabIndex = 19;
            this.TdBox.Text = "TD";
            this.TdBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TdBox_KeyDown);
            this.TdBox.Leave += new System.EventHandler(this.TdBox_Leave);
            // 
            // KcUnitsLab
            // 
            this.KcUnitsLab.AutoSize = true;
            this.KcUnitsLab.Location = new System.Drawing.Point(97, 25);
            this.KcUnitsLab.Name = "KcUnitsLab";
            this.KcUnitsLab.Size = new System.Drawing.Size(27, 13);
            this.KcUnitsLab.TabIndex = 27;
            this.KcUnitsLab.Text = "";
            // 
            // TiUnitsLab
            // 
            this.TiUnitsLab.AutoSize = true;
            this.TiUnitsLab.Location = new System.Drawing.Point(97, 51);
            this.TiUnitsLab.Name = "TiUnitsLab";
            this.TiUnitsLab.Size = new System.Drawing.Size(43, 13);
            this.TiUnitsLab.TabIndex = 28;
            this.TiUnitsLab.Text = "";
            // 
            // TdUnitsLab
            // 
            this.TdUnitsLab.AutoSize = true;
            this.TdUnitsLab.Location = new System.Drawing.Point(97, 77);
            this.TdUnitsLab.Name = "TdUnitsLab";
            this.TdUnitsLab.Size = new System.Drawing.Size(43, 13);
            this.TdUnitsLab.TabIndex = 29;
            this.TdUnitsLab.Text = "";
            // 
            // PanelSelectorBox
            // 
            this.PanelSelectorBox.BackColor = System.Drawing.SystemColors.Window;
            this.PanelSelectorBox.Controls.Add(this.NameLab);
            this.PanelSelectorBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelSelectorBox.Location = new System.Drawing.Point(0, 0);
            this.PanelSelectorBox.Name = "PanelSelectorBox";
            this.PanelSelectorBox.Size = new System.Drawing.Size(204, 21);
            this.PanelSelectorBox.TabIndex = 23;
            // 
            // FacePlate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.TabPages);
            this.Controls.Add(this.PanelSelectorBox);
            this.Name = "FacePlate";
            this.Size = new System.Drawing.Size(204, 331);
            this.Load += new System.EventHandler(this.FacePlate_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FacePlate_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.TrendControl)).EndInit();
            this.ModeGroup.ResumeLayout(false);
            this.ModeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.COTrendControl)).EndInit();
            this.TabPages.ResumeLayout(false);
            this.Faceplate.ResumeLayout(false);
            this.Faceplate.PerformLayout();
            this.ConfigPage.ResumeLayout(false);
            this.ConfigPage.PerformLayout();
            this.Leadgroup.ResumeLayout(false);
            this.Leadgroup.PerformLayout();
            this.PanelSelectorBox.ResumeLayout(false);
            this.PanelSelectorBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TrackBar TrendControl;
        private System.Windows.Forms.GroupBox ModeGroup;
        private System.Windows.Forms.RadioButton Cascade;
        private System.Windows.Forms.RadioButton Manual;
        private System.Windows.Forms.RadioButton Auto;
        private System.Windows.Forms.TrackBar COTrendControl;
        private System.Windows.Forms.TextBox CO;
        private System.Windows.Forms.TextBox PV;
        private System.Windows.Forms.TextBox SP;
        private System.Windows.Forms.Label COLab;
        private System.Windows.Forms.Label SPLab;
        private System.Windows.Forms.Label PVLab;
        private System.Windows.Forms.Label PVmin;
        private System.Windows.Forms.Label PVmax;
        private System.Windows.Forms.Label COmin;
        private System.Windows.Forms.Label COmax;
        private System.Windows.Forms.Label NameLab;
        private System.Windows.Forms.TabControl TabPages;
        private System.Windows.Forms.TabPage Faceplate;
        private System.Windows.Forms.Label InitializingLab;
        private System.Windows.Forms.Label TrackingLab;
        private WelneVio.CustomProgressBar PVbar;
        private WelneVio.GradeScale Ygrade;
        private WelneVio.CustomProgressBar CoBar;
        private System.Windows.Forms.TabPage ConfigPage;
        private System.Windows.Forms.Label TfUnitsLab;
        private System.Windows.Forms.Label TfLab;
        private System.Windows.Forms.TextBox TfBox;
        private System.Windows.Forms.CheckBox TrackingOnCbox;
        private System.Windows.Forms.ComboBox ControllerOptions;
        private System.Windows.Forms.ComboBox SetpointOptions;
        private System.Windows.Forms.Label SetpointOptionsLab;
        private System.Windows.Forms.Label ControllerOptionsLab;
        private System.Windows.Forms.Label SPfUnitsLab;
        private System.Windows.Forms.Label SPfLab;
        private System.Windows.Forms.TextBox SPfBox;
        private System.Windows.Forms.GroupBox Leadgroup;
        private System.Windows.Forms.TextBox KcBox;
        private System.Windows.Forms.Label KcLab;
        private System.Windows.Forms.Label Ticontroller;
        private System.Windows.Forms.TextBox TiBox;
        private System.Windows.Forms.Label TdController;
        private System.Windows.Forms.TextBox TdBox;
        private System.Windows.Forms.Label KcUnitsLab;
        private System.Windows.Forms.Label TiUnitsLab;
        private System.Windows.Forms.Label TdUnitsLab;
        private System.Windows.Forms.Panel PanelSelectorBox;

    }
}
