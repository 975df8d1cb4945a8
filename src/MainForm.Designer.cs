namespace TaldaFen
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.socketLogo = new System.Windows.Forms.PictureBox();
            this.lblMainTitle = new System.Windows.Forms.Label();
            this.lblSystemInfo = new System.Windows.Forms.Label();
            this.lblAppInfo = new System.Windows.Forms.Label();
            this.lklSocketCopyright = new System.Windows.Forms.LinkLabel();
            this.ttpAll = new System.Windows.Forms.ToolTip(this.components);
            this.libTaskList = new System.Windows.Forms.ListBox();
            this.txbTestFixtureFile = new System.Windows.Forms.TextBox();
            this.lklForgotPassword = new System.Windows.Forms.LinkLabel();
            this.lklModifyMyProfile = new System.Windows.Forms.LinkLabel();
            this.lklManagerFunctions = new System.Windows.Forms.LinkLabel();
            this.btnRunNow = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.lblRecentTaskList = new System.Windows.Forms.Label();
            this.lblSelectTestFixture = new System.Windows.Forms.Label();
            this.lblCurrentlyRunning = new System.Windows.Forms.Label();
            this.lblHelp = new System.Windows.Forms.Label();
            this.lklDownload = new System.Windows.Forms.LinkLabel();
            this.lklFeedback = new System.Windows.Forms.LinkLabel();
            this.lblRunningTime = new System.Windows.Forms.Label();
            this.lblCurrentDayAndTime = new System.Windows.Forms.Label();
            this.lblCurrentlyRunningTestFixtureFile = new System.Windows.Forms.Label();
            this.lklOpenLogFolder = new System.Windows.Forms.LinkLabel();
            this.lklSuperManagerHelp = new System.Windows.Forms.LinkLabel();
            this.lblSettings = new System.Windows.Forms.Label();
            this.appTimeoutTimer = new System.Windows.Forms.Timer(this.components);
            this.lblRecentLogins = new System.Windows.Forms.Label();
            this.testRunningTimer = new System.Windows.Forms.Timer(this.components);
            this.pbxGarfieldIdea = new System.Windows.Forms.PictureBox();
            this.pbxGarfieldFriday = new System.Windows.Forms.PictureBox();
            this.clockTimer = new System.Windows.Forms.Timer(this.components);
            this.pbxLoading = new System.Windows.Forms.PictureBox();
            this.lkbLogout = new System.Windows.Forms.LinkLabel();
            this.lblBatchNumber = new System.Windows.Forms.Label();
            this.txbBatchNumber = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.socketLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGarfieldIdea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGarfieldFriday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLoading)).BeginInit();
            this.pbxLoading.SuspendLayout();
            this.SuspendLayout();
            // 
            // socketLogo
            // 
            this.socketLogo.ErrorImage = Properties.Resources.logo_SM_black_200x200;
            this.socketLogo.Image = Properties.Resources.logo_SM_black_200x200;
            this.socketLogo.InitialImage = Properties.Resources.logo_SM_black_200x200;
            this.socketLogo.Location = new System.Drawing.Point(12, 12);
            this.socketLogo.Name = "socketLogo";
            this.socketLogo.Size = new System.Drawing.Size(200, 96);
            this.socketLogo.TabIndex = 0;
            this.socketLogo.TabStop = false;
            this.ttpAll.SetToolTip(this.socketLogo, "Click to visit Contoso Devices web site");
            this.socketLogo.Click += new System.EventHandler(this.socketLogo_Click);
            // 
            // lblMainTitle
            // 
            this.lblMainTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMainTitle.AutoSize = true;
            this.lblMainTitle.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMainTitle.Location = new System.Drawing.Point(377, 12);
            this.lblMainTitle.Name = "lblMainTitle";
            this.lblMainTitle.Size = new System.Drawing.Size(186, 29);
            this.lblMainTitle.TabIndex = 1;
            this.lblMainTitle.Text = "SelnoTro";
            this.lblMainTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ttpAll.SetToolTip(this.lblMainTitle, "SelnoTro");
            this.lblMainTitle.Click += new System.EventHandler(this.lblMainTitle_Click);
            // 
            // lblSystemInfo
            // 
            this.lblSystemInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblSystemInfo.AutoSize = true;
            this.lblSystemInfo.Location = new System.Drawing.Point(228, 50);
            this.lblSystemInfo.Name = "lblSystemInfo";
            this.lblSystemInfo.Size = new System.Drawing.Size(66, 15);
            this.lblSystemInfo.TabIndex = 2;
            this.lblSystemInfo.Text = "SystemInfo";
            this.ttpAll.SetToolTip(this.lblSystemInfo, "System Information");
            this.lblSystemInfo.Click += new System.EventHandler(this.lblSystemInfo_Click);
            // 
            // lblAppInfo
            // 
            this.lblAppInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblAppInfo.AutoSize = true;
            this.lblAppInfo.Location = new System.Drawing.Point(228, 70);
            this.lblAppInfo.Name = "lblAppInfo";
            this.lblAppInfo.Size = new System.Drawing.Size(50, 15);
            this.lblAppInfo.TabIndex = 3;
            this.lblAppInfo.Text = "AppInfo";
            this.ttpAll.SetToolTip(this.lblAppInfo, "Application Information");
            this.lblAppInfo.Click += new System.EventHandler(this.lblAppInfo_Click);
            // 
            // lklSocketCopyright
            // 
            this.lklSocketCopyright.ActiveLinkColor = System.Drawing.Color.Black;
            this.lklSocketCopyright.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lklSocketCopyright.AutoSize = true;
            this.lklSocketCopyright.DisabledLinkColor = System.Drawing.Color.Black;
            this.lklSocketCopyright.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lklSocketCopyright.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lklSocketCopyright.LinkColor = System.Drawing.Color.Black;
            this.lklSocketCopyright.Location = new System.Drawing.Point(267, 299);
            this.lklSocketCopyright.Name = "lklSocketCopyright";
            this.lklSocketCopyright.Size = new System.Drawing.Size(332, 13);
            this.lklSocketCopyright.TabIndex = 4;
            this.lklSocketCopyright.TabStop = true;
            this.lklSocketCopyright.Text = "Copyright © 2025 Contoso Devices, Inc. All rights reserved";
            this.ttpAll.SetToolTip(this.lklSocketCopyright, "Click to visit Contoso Devices web site");
            this.lklSocketCopyright.VisitedLinkColor = System.Drawing.Color.Black;
            this.lklSocketCopyright.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklSocketCopyright_LinkClicked);
            // 
            // libTaskList
            // 
            this.libTaskList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.libTaskList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.libTaskList.FormattingEnabled = true;
            this.libTaskList.HorizontalScrollbar = true;
            this.libTaskList.IntegralHeight = false;
            this.libTaskList.Location = new System.Drawing.Point(12, 202);
            this.libTaskList.Name = "libTaskList";
            this.libTaskList.ScrollAlwaysVisible = true;
            this.libTaskList.Size = new System.Drawing.Size(839, 92);
            this.libTaskList.TabIndex = 17;
            this.ttpAll.SetToolTip(this.libTaskList, "This shows the lislst of most recent tasks.");
            this.libTaskList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.libTaskList_DrawItem);
            this.libTaskList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.libTaskList_MeasureItem);
            this.libTaskList.SelectedIndexChanged += new System.EventHandler(this.libTaskList_SelectedIndexChanged);
            // 
            // txbTestFixtureFile
            // 
            this.txbTestFixtureFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txbTestFixtureFile.Location = new System.Drawing.Point(211, 122);
            this.txbTestFixtureFile.Name = "txbTestFixtureFile";
            this.txbTestFixtureFile.PlaceholderText = "Test Fixture File will show up here once selected";
            this.txbTestFixtureFile.ReadOnly = true;
            this.txbTestFixtureFile.Size = new System.Drawing.Size(322, 23);
            this.txbTestFixtureFile.TabIndex = 20;
            this.ttpAll.SetToolTip(this.txbTestFixtureFile, "Selected test fixture file");
            this.txbTestFixtureFile.Click += new System.EventHandler(this.txbTestFixtureFile_Click);
            // 
            // lklForgotPassword
            // 
            this.lklForgotPassword.ActiveLinkColor = System.Drawing.Color.Black;
            this.lklForgotPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lklForgotPassword.AutoSize = true;
            this.lklForgotPassword.DisabledLinkColor = System.Drawing.Color.Black;
            this.lklForgotPassword.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lklForgotPassword.LinkColor = System.Drawing.Color.Black;
            this.lklForgotPassword.Location = new System.Drawing.Point(756, 30);
            this.lklForgotPassword.Name = "lklForgotPassword";
            this.lklForgotPassword.Size = new System.Drawing.Size(95, 15);
            this.lklForgotPassword.TabIndex = 12;
            this.lklForgotPassword.TabStop = true;
            this.lklForgotPassword.Text = "Forgot Password";
            this.ttpAll.SetToolTip(this.lklForgotPassword, "Click to start reset password process");
            this.lklForgotPassword.VisitedLinkColor = System.Drawing.Color.Black;
            this.lklForgotPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklForgotPassword_LinkClicked);
            // 
            // lklModifyMyProfile
            // 
            this.lklModifyMyProfile.ActiveLinkColor = System.Drawing.Color.Black;
            this.lklModifyMyProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lklModifyMyProfile.AutoSize = true;
            this.lklModifyMyProfile.DisabledLinkColor = System.Drawing.Color.Black;
            this.lklModifyMyProfile.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lklModifyMyProfile.LinkColor = System.Drawing.Color.Black;
            this.lklModifyMyProfile.Location = new System.Drawing.Point(756, 50);
            this.lklModifyMyProfile.Name = "lklModifyMyProfile";
            this.lklModifyMyProfile.Size = new System.Drawing.Size(102, 15);
            this.lklModifyMyProfile.TabIndex = 14;
            this.lklModifyMyProfile.TabStop = true;
            this.lklModifyMyProfile.Text = "Modify My Profile";
            this.ttpAll.SetToolTip(this.lklModifyMyProfile, "Click to modify own profile");
            this.lklModifyMyProfile.VisitedLinkColor = System.Drawing.Color.Black;
            this.lklModifyMyProfile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklModifyMyProfile_LinkClicked);
            // 
            // lklManagerFunctions
            // 
            this.lklManagerFunctions.ActiveLinkColor = System.Drawing.Color.Black;
            this.lklManagerFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lklManagerFunctions.AutoSize = true;
            this.lklManagerFunctions.DisabledLinkColor = System.Drawing.Color.Black;
            this.lklManagerFunctions.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lklManagerFunctions.LinkColor = System.Drawing.Color.Black;
            this.lklManagerFunctions.Location = new System.Drawing.Point(641, 70);
            this.lklManagerFunctions.Name = "lklManagerFunctions";
            this.lklManagerFunctions.Size = new System.Drawing.Size(109, 15);
            this.lklManagerFunctions.TabIndex = 15;
            this.lklManagerFunctions.TabStop = true;
            this.lklManagerFunctions.Text = "Manager Functions";
            this.ttpAll.SetToolTip(this.lklManagerFunctions, "Click to perform manager functions");
            this.lklManagerFunctions.VisitedLinkColor = System.Drawing.Color.Black;
            this.lklManagerFunctions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklManagerFunctions_LinkClicked);
            // 
            // btnRunNow
            // 
            this.btnRunNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRunNow.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRunNow.Location = new System.Drawing.Point(735, 116);
            this.btnRunNow.Name = "btnRunNow";
            this.btnRunNow.Size = new System.Drawing.Size(116, 34);
            this.btnRunNow.TabIndex = 21;
            this.btnRunNow.Text = "Run Now";
            this.ttpAll.SetToolTip(this.btnRunNow, "Click to start running test fixture file");
            this.btnRunNow.UseVisualStyleBackColor = true;
            this.btnRunNow.Click += new System.EventHandler(this.btnRunNow_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinish.BackColor = System.Drawing.Color.Black;
            this.btnFinish.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFinish.ForeColor = System.Drawing.Color.White;
            this.btnFinish.Location = new System.Drawing.Point(776, 154);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 29);
            this.btnFinish.TabIndex = 24;
            this.btnFinish.Text = "Finish";
            this.ttpAll.SetToolTip(this.btnFinish, "Click to finsh testing and record to database");
            this.btnFinish.UseVisualStyleBackColor = false;
            this.btnFinish.Visible = false;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // lblRecentTaskList
            // 
            this.lblRecentTaskList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecentTaskList.AutoSize = true;
            this.lblRecentTaskList.Location = new System.Drawing.Point(11, 184);
            this.lblRecentTaskList.Name = "lblRecentTaskList";
            this.lblRecentTaskList.Size = new System.Drawing.Size(89, 15);
            this.lblRecentTaskList.TabIndex = 18;
            this.lblRecentTaskList.Text = "Recent Task List";
            this.ttpAll.SetToolTip(this.lblRecentTaskList, "This shows the list of most recent tasks.");
            // 
            // lblSelectTestFixture
            // 
            this.lblSelectTestFixture.AutoSize = true;
            this.lblSelectTestFixture.Location = new System.Drawing.Point(12, 125);
            this.lblSelectTestFixture.Name = "lblSelectTestFixture";
            this.lblSelectTestFixture.Size = new System.Drawing.Size(193, 15);
            this.lblSelectTestFixture.TabIndex = 19;
            this.lblSelectTestFixture.Text = "Click Here To Select Test Fixture File";
            this.ttpAll.SetToolTip(this.lblSelectTestFixture, "Click to select Test Fixture File");
            this.lblSelectTestFixture.Click += new System.EventHandler(this.lblSelectTestFixture_Click);
            // 
            // lblCurrentlyRunning
            // 
            this.lblCurrentlyRunning.AutoSize = true;
            this.lblCurrentlyRunning.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentlyRunning.ForeColor = System.Drawing.Color.Red;
            this.lblCurrentlyRunning.Location = new System.Drawing.Point(11, 157);
            this.lblCurrentlyRunning.Name = "lblCurrentlyRunning";
            this.lblCurrentlyRunning.Size = new System.Drawing.Size(150, 21);
            this.lblCurrentlyRunning.TabIndex = 22;
            this.lblCurrentlyRunning.Text = "Currently Running";
            this.ttpAll.SetToolTip(this.lblCurrentlyRunning, "Currently running text fixture file");
            this.lblCurrentlyRunning.Visible = false;
            // 
            // lblHelp
            // 
            this.lblHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHelp.AutoSize = true;
            this.lblHelp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHelp.Location = new System.Drawing.Point(717, 10);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(32, 15);
            this.lblHelp.TabIndex = 29;
            this.lblHelp.Text = "Help";
            this.ttpAll.SetToolTip(this.lblHelp, "Click for system help");
            this.lblHelp.Click += new System.EventHandler(this.lblHelp_Click);
            // 
            // lklDownload
            // 
            this.lklDownload.ActiveLinkColor = System.Drawing.Color.Red;
            this.lklDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lklDownload.AutoSize = true;
            this.lklDownload.DisabledLinkColor = System.Drawing.Color.Red;
            this.lklDownload.ForeColor = System.Drawing.Color.Red;
            this.lklDownload.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lklDownload.LinkColor = System.Drawing.Color.Red;
            this.lklDownload.Location = new System.Drawing.Point(703, 30);
            this.lklDownload.Name = "lklDownload";
            this.lklDownload.Size = new System.Drawing.Size(45, 15);
            this.lklDownload.TabIndex = 30;
            this.lklDownload.TabStop = true;
            this.lklDownload.Text = "Update";
            this.ttpAll.SetToolTip(this.lklDownload, "Update is available. Click to download and install latest version of this app.");
            this.lklDownload.VisitedLinkColor = System.Drawing.Color.Black;
            this.lklDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklDownload_LinkClicked);
            // 
            // lklFeedback
            // 
            this.lklFeedback.ActiveLinkColor = System.Drawing.Color.Black;
            this.lklFeedback.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lklFeedback.AutoSize = true;
            this.lklFeedback.DisabledLinkColor = System.Drawing.Color.Black;
            this.lklFeedback.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lklFeedback.LinkColor = System.Drawing.Color.Black;
            this.lklFeedback.Location = new System.Drawing.Point(692, 50);
            this.lklFeedback.Name = "lklFeedback";
            this.lklFeedback.Size = new System.Drawing.Size(57, 15);
            this.lklFeedback.TabIndex = 31;
            this.lklFeedback.TabStop = true;
            this.lklFeedback.Text = "Feedback";
            this.ttpAll.SetToolTip(this.lklFeedback, "Click to send feedback (bugs, suggestions, issues, etc.) to IT and developer");
            this.lklFeedback.VisitedLinkColor = System.Drawing.Color.Black;
            this.lklFeedback.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklFeedback_LinkClicked);
            // 
            // lblRunningTime
            // 
            this.lblRunningTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRunningTime.AutoSize = true;
            this.lblRunningTime.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunningTime.ForeColor = System.Drawing.Color.Red;
            this.lblRunningTime.Location = new System.Drawing.Point(675, 153);
            this.lblRunningTime.Name = "lblRunningTime";
            this.lblRunningTime.Size = new System.Drawing.Size(97, 30);
            this.lblRunningTime.TabIndex = 32;
            this.lblRunningTime.Text = "00:00:00";
            this.ttpAll.SetToolTip(this.lblRunningTime, "Time of currently running text fixture file");
            this.lblRunningTime.Visible = false;
            // 
            // lblCurrentDayAndTime
            // 
            this.lblCurrentDayAndTime.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCurrentDayAndTime.AutoSize = true;
            this.lblCurrentDayAndTime.ForeColor = System.Drawing.Color.Blue;
            this.lblCurrentDayAndTime.Location = new System.Drawing.Point(228, 93);
            this.lblCurrentDayAndTime.Name = "lblCurrentDayAndTime";
            this.lblCurrentDayAndTime.Size = new System.Drawing.Size(288, 15);
            this.lblCurrentDayAndTime.TabIndex = 35;
            this.lblCurrentDayAndTime.Text = "Today is Friday January 1, 2025. Current Timie is 05:16.";
            this.lblCurrentDayAndTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ttpAll.SetToolTip(this.lblCurrentDayAndTime, "Current Date and Time");
            this.lblCurrentDayAndTime.Click += new System.EventHandler(this.lblCurrentDayAndTime_Click);
            // 
            // lblCurrentlyRunningTestFixtureFile
            // 
            this.lblCurrentlyRunningTestFixtureFile.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentlyRunningTestFixtureFile.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentlyRunningTestFixtureFile.ForeColor = System.Drawing.Color.Red;
            this.lblCurrentlyRunningTestFixtureFile.Location = new System.Drawing.Point(19, 7);
            this.lblCurrentlyRunningTestFixtureFile.Margin = new System.Windows.Forms.Padding(3);
            this.lblCurrentlyRunningTestFixtureFile.Name = "lblCurrentlyRunningTestFixtureFile";
            this.lblCurrentlyRunningTestFixtureFile.Size = new System.Drawing.Size(463, 22);
            this.lblCurrentlyRunningTestFixtureFile.TabIndex = 37;
            this.lblCurrentlyRunningTestFixtureFile.Text = "Currently running Test Fixture File";
            this.ttpAll.SetToolTip(this.lblCurrentlyRunningTestFixtureFile, "Currently running Test Fixture File");
            this.lblCurrentlyRunningTestFixtureFile.Visible = false;
            // 
            // lklOpenLogFolder
            // 
            this.lklOpenLogFolder.ActiveLinkColor = System.Drawing.Color.Black;
            this.lklOpenLogFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lklOpenLogFolder.AutoSize = true;
            this.lklOpenLogFolder.DisabledLinkColor = System.Drawing.Color.Black;
            this.lklOpenLogFolder.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lklOpenLogFolder.LinkColor = System.Drawing.Color.Black;
            this.lklOpenLogFolder.Location = new System.Drawing.Point(756, 297);
            this.lklOpenLogFolder.Name = "lklOpenLogFolder";
            this.lklOpenLogFolder.Size = new System.Drawing.Size(95, 15);
            this.lklOpenLogFolder.TabIndex = 39;
            this.lklOpenLogFolder.TabStop = true;
            this.lklOpenLogFolder.Text = "Open Log Folder";
            this.ttpAll.SetToolTip(this.lklOpenLogFolder, "Click to view log file, database file and appsettings.json file for this application");
            this.lklOpenLogFolder.VisitedLinkColor = System.Drawing.Color.Black;
            this.lklOpenLogFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklOpenLogFolder_LinkClicked);
            // 
            // lklSuperManagerHelp
            // 
            this.lklSuperManagerHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lklSuperManagerHelp.AutoSize = true;
            this.lklSuperManagerHelp.DisabledLinkColor = System.Drawing.Color.Black;
            this.lklSuperManagerHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lklSuperManagerHelp.LinkColor = System.Drawing.Color.Red;
            this.lklSuperManagerHelp.Location = new System.Drawing.Point(634, 91);
            this.lklSuperManagerHelp.Name = "lklSuperManagerHelp";
            this.lklSuperManagerHelp.Size = new System.Drawing.Size(115, 15);
            this.lklSuperManagerHelp.TabIndex = 40;
            this.lklSuperManagerHelp.TabStop = true;
            this.lklSuperManagerHelp.Text = "Super Manager Help";
            this.ttpAll.SetToolTip(this.lklSuperManagerHelp, "Visit help file on Dallevik Web site for Super Managers");
            this.lklSuperManagerHelp.Visible = false;
            this.lklSuperManagerHelp.VisitedLinkColor = System.Drawing.Color.Red;
            this.lklSuperManagerHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklSuperManagerHelp_LinkClicked);
            // 
            // lblSettings
            // 
            this.lblSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSettings.AutoSize = true;
            this.lblSettings.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettings.Location = new System.Drawing.Point(756, 11);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.Size = new System.Drawing.Size(49, 15);
            this.lblSettings.TabIndex = 13;
            this.lblSettings.Text = "Settings";
            this.lblSettings.Click += new System.EventHandler(this.lblSettings_Click);
            // 
            // appTimeoutTimer
            // 
            this.appTimeoutTimer.Interval = 60000;
            this.appTimeoutTimer.Tick += new System.EventHandler(this.appTimeoutTimer_Tick);
            // 
            // lblRecentLogins
            // 
            this.lblRecentLogins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecentLogins.AutoSize = true;
            this.lblRecentLogins.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecentLogins.Location = new System.Drawing.Point(756, 70);
            this.lblRecentLogins.Name = "lblRecentLogins";
            this.lblRecentLogins.Size = new System.Drawing.Size(81, 15);
            this.lblRecentLogins.TabIndex = 16;
            this.lblRecentLogins.Text = "Recent Logins";
            this.lblRecentLogins.Click += new System.EventHandler(this.lblRecentLogins_Click);
            // 
            // testRunningTimer
            // 
            this.testRunningTimer.Interval = 500;
            this.testRunningTimer.Tick += new System.EventHandler(this.testRunningTimer_Tick);
            // 
            // pbxGarfieldIdea
            // 
            this.pbxGarfieldIdea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxGarfieldIdea.BackColor = System.Drawing.Color.Transparent;
            this.pbxGarfieldIdea.ErrorImage = Properties.Resources.garfield_idea;
            this.pbxGarfieldIdea.Image = Properties.Resources.garfield_idea;
            this.pbxGarfieldIdea.InitialImage = Properties.Resources.garfield_idea;
            this.pbxGarfieldIdea.Location = new System.Drawing.Point(27, 306);
            this.pbxGarfieldIdea.Name = "pbxGarfieldIdea";
            this.pbxGarfieldIdea.Size = new System.Drawing.Size(10, 10);
            this.pbxGarfieldIdea.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxGarfieldIdea.TabIndex = 33;
            this.pbxGarfieldIdea.TabStop = false;
            this.pbxGarfieldIdea.Visible = false;
            // 
            // pbxGarfieldFriday
            // 
            this.pbxGarfieldFriday.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxGarfieldFriday.BackColor = System.Drawing.Color.Transparent;
            this.pbxGarfieldFriday.ErrorImage = Properties.Resources.garfield_friday;
            this.pbxGarfieldFriday.Image = Properties.Resources.garfield_friday;
            this.pbxGarfieldFriday.InitialImage = Properties.Resources.garfield_friday;
            this.pbxGarfieldFriday.Location = new System.Drawing.Point(11, 303);
            this.pbxGarfieldFriday.Name = "pbxGarfieldFriday";
            this.pbxGarfieldFriday.Size = new System.Drawing.Size(10, 0);
            this.pbxGarfieldFriday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxGarfieldFriday.TabIndex = 34;
            this.pbxGarfieldFriday.TabStop = false;
            this.pbxGarfieldFriday.Visible = false;
            // 
            // clockTimer
            // 
            this.clockTimer.Interval = 1000;
            this.clockTimer.Tick += new System.EventHandler(this.clockTimer_Tick);
            // 
            // pbxLoading
            // 
            this.pbxLoading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxLoading.BackColor = System.Drawing.SystemColors.Control;
            this.pbxLoading.Controls.Add(this.lblCurrentlyRunningTestFixtureFile);
            this.pbxLoading.ErrorImage = Properties.Resources.progressbar;
            this.pbxLoading.Image = Properties.Resources.progressbar;
            this.pbxLoading.InitialImage = Properties.Resources.progressbar;
            this.pbxLoading.Location = new System.Drawing.Point(160, 151);
            this.pbxLoading.Name = "pbxLoading";
            this.pbxLoading.Size = new System.Drawing.Size(509, 35);
            this.pbxLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxLoading.TabIndex = 38;
            this.pbxLoading.TabStop = false;
            this.pbxLoading.Visible = false;
            // 
            // lkbLogout
            // 
            this.lkbLogout.ActiveLinkColor = System.Drawing.Color.Black;
            this.lkbLogout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lkbLogout.AutoSize = true;
            this.lkbLogout.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lkbLogout.LinkColor = System.Drawing.Color.Black;
            this.lkbLogout.Location = new System.Drawing.Point(756, 91);
            this.lkbLogout.Name = "lkbLogout";
            this.lkbLogout.Size = new System.Drawing.Size(45, 15);
            this.lkbLogout.TabIndex = 41;
            this.lkbLogout.TabStop = true;
            this.lkbLogout.Text = "Logout";
            this.lkbLogout.VisitedLinkColor = System.Drawing.Color.Black;
            this.lkbLogout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbLogout_LinkClicked);
            // 
            // lblBatchNumber
            // 
            this.lblBatchNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBatchNumber.AutoSize = true;
            this.lblBatchNumber.Location = new System.Drawing.Point(539, 128);
            this.lblBatchNumber.Name = "lblBatchNumber";
            this.lblBatchNumber.Size = new System.Drawing.Size(84, 15);
            this.lblBatchNumber.TabIndex = 42;
            this.lblBatchNumber.Text = "Batch Number";
            this.ttpAll.SetToolTip(this.lblBatchNumber, "Click to enter Batch Number");
            // 
            // txbBatchNumber
            // 
            this.txbBatchNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txbBatchNumber.Location = new System.Drawing.Point(629, 122);
            this.txbBatchNumber.Name = "txbBatchNumber";
            this.txbBatchNumber.Size = new System.Drawing.Size(100, 23);
            this.txbBatchNumber.TabIndex = 43;
            this.ttpAll.SetToolTip(this.txbBatchNumber, "Please enter batch number");
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(866, 321);
            this.Controls.Add(this.txbBatchNumber);
            this.Controls.Add(this.lblBatchNumber);
            this.Controls.Add(this.lkbLogout);
            this.Controls.Add(this.lklSuperManagerHelp);
            this.Controls.Add(this.lklOpenLogFolder);
            this.Controls.Add(this.lblCurrentDayAndTime);
            this.Controls.Add(this.pbxGarfieldFriday);
            this.Controls.Add(this.pbxGarfieldIdea);
            this.Controls.Add(this.lblRunningTime);
            this.Controls.Add(this.lklFeedback);
            this.Controls.Add(this.lklDownload);
            this.Controls.Add(this.lblHelp);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.lblCurrentlyRunning);
            this.Controls.Add(this.btnRunNow);
            this.Controls.Add(this.txbTestFixtureFile);
            this.Controls.Add(this.lblSelectTestFixture);
            this.Controls.Add(this.lblRecentTaskList);
            this.Controls.Add(this.libTaskList);
            this.Controls.Add(this.lblRecentLogins);
            this.Controls.Add(this.lklManagerFunctions);
            this.Controls.Add(this.lklModifyMyProfile);
            this.Controls.Add(this.lblSettings);
            this.Controls.Add(this.lklForgotPassword);
            this.Controls.Add(this.lklSocketCopyright);
            this.Controls.Add(this.lblAppInfo);
            this.Controls.Add(this.lblSystemInfo);
            this.Controls.Add(this.lblMainTitle);
            this.Controls.Add(this.socketLogo);
            this.Controls.Add(this.pbxLoading);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(882, 360);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FixtureLine App";
            this.ttpAll.SetToolTip(this, "SelnoTro");
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.MainForm_HelpButtonClicked);
            this.Activated += new System.EventHandler(this.MainForm_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.socketLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGarfieldIdea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGarfieldFriday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLoading)).EndInit();
            this.pbxLoading.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox socketLogo;
        private System.Windows.Forms.Label lblMainTitle;
        private System.Windows.Forms.Label lblSystemInfo;
        private System.Windows.Forms.Label lblAppInfo;
        private System.Windows.Forms.LinkLabel lklSocketCopyright;
        private System.Windows.Forms.ToolTip ttpAll;
        private System.Windows.Forms.LinkLabel lklForgotPassword;
        private System.Windows.Forms.Label lblSettings;
        private System.Windows.Forms.LinkLabel lklModifyMyProfile;
        private System.Windows.Forms.LinkLabel lklManagerFunctions;
        private System.Windows.Forms.Timer appTimeoutTimer;
        private System.Windows.Forms.Label lblRecentLogins;
        private System.Windows.Forms.ListBox libTaskList;
        private System.Windows.Forms.Label lblRecentTaskList;
        private System.Windows.Forms.Label lblSelectTestFixture;
        private System.Windows.Forms.TextBox txbTestFixtureFile;
        private System.Windows.Forms.Button btnRunNow;
        private System.Windows.Forms.Label lblCurrentlyRunning;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.LinkLabel lklDownload;
        private System.Windows.Forms.LinkLabel lklFeedback;
        private System.Windows.Forms.Timer testRunningTimer;
        private System.Windows.Forms.Label lblRunningTime;
        private System.Windows.Forms.PictureBox pbxGarfieldIdea;
        private System.Windows.Forms.PictureBox pbxGarfieldFriday;
        private System.Windows.Forms.Label lblCurrentDayAndTime;
        private System.Windows.Forms.Timer clockTimer;
        private System.Windows.Forms.Label lblCurrentlyRunningTestFixtureFile;
        private System.Windows.Forms.PictureBox pbxLoading;
        private System.Windows.Forms.LinkLabel lklOpenLogFolder;
        private System.Windows.Forms.LinkLabel lklSuperManagerHelp;
        private System.Windows.Forms.LinkLabel lkbLogout;
        private System.Windows.Forms.Label lblBatchNumber;
        private System.Windows.Forms.TextBox txbBatchNumber;
    }
}
