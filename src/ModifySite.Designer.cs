namespace TaldaFen
{
    partial class ModifySite
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifySite));
            btnSave = new Button();
            btnCancel = new Button();
            lblSiteName = new Label();
            txbSiteName = new TextBox();
            ckbIsSiteEnabled = new CheckBox();
            lblPhone = new Label();
            lblAddressLine1 = new Label();
            lblFax = new Label();
            lblNotes = new Label();
            lblManageSite = new Label();
            txbPhone = new TextBox();
            txbFax = new TextBox();
            txbAddressLine1 = new TextBox();
            txbAddressLine2 = new TextBox();
            lblAddressLine2 = new Label();
            txbAddressLine3 = new TextBox();
            lblAddressLine3 = new Label();
            txbCity = new TextBox();
            lblCity = new Label();
            txbStateOrProvince = new TextBox();
            lblStateOrProvince = new Label();
            txbNotes = new TextBox();
            lblCountry = new Label();
            cmbCountry = new ComboBox();
            txbPostalCode = new TextBox();
            lblPostalCode = new Label();
            ttpAll = new ToolTip(components);
            lklManageUsers = new LinkLabel();
            lblSelectUser = new Label();
            cmbUsers = new ComboBox();
            lklAddUser = new LinkLabel();
            btnGo = new Button();
            lklRefresh = new LinkLabel();
            SuspendLayout();
            // 
            // btnSave
            // 
            btnSave.Location = new Point(254, 382);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 0;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(411, 382);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // lblSiteName
            // 
            lblSiteName.AutoSize = true;
            lblSiteName.Location = new Point(84, 49);
            lblSiteName.Name = "lblSiteName";
            lblSiteName.Size = new Size(61, 15);
            lblSiteName.TabIndex = 2;
            lblSiteName.Text = "Site Name";
            // 
            // txbSiteName
            // 
            txbSiteName.Location = new Point(151, 46);
            txbSiteName.Name = "txbSiteName";
            txbSiteName.PlaceholderText = "Please enter site name";
            txbSiteName.Size = new Size(215, 23);
            txbSiteName.TabIndex = 3;
            // 
            // ckbIsSiteEnabled
            // 
            ckbIsSiteEnabled.AutoSize = true;
            ckbIsSiteEnabled.Location = new Point(151, 339);
            ckbIsSiteEnabled.Name = "ckbIsSiteEnabled";
            ckbIsSiteEnabled.Size = new Size(101, 19);
            ckbIsSiteEnabled.TabIndex = 4;
            ckbIsSiteEnabled.Text = "Is Site Enabled";
            ckbIsSiteEnabled.UseVisualStyleBackColor = true;
            // 
            // lblPhone
            // 
            lblPhone.AutoSize = true;
            lblPhone.Location = new Point(102, 78);
            lblPhone.Name = "lblPhone";
            lblPhone.Size = new Size(41, 15);
            lblPhone.TabIndex = 5;
            lblPhone.Text = "Phone";
            // 
            // lblAddressLine1
            // 
            lblAddressLine1.AutoSize = true;
            lblAddressLine1.Location = new Point(60, 139);
            lblAddressLine1.Name = "lblAddressLine1";
            lblAddressLine1.Size = new Size(83, 15);
            lblAddressLine1.TabIndex = 12;
            lblAddressLine1.Text = "Address Line 1";
            // 
            // lblFax
            // 
            lblFax.AutoSize = true;
            lblFax.Location = new Point(118, 107);
            lblFax.Name = "lblFax";
            lblFax.Size = new Size(25, 15);
            lblFax.TabIndex = 13;
            lblFax.Text = "Fax";
            // 
            // lblNotes
            // 
            lblNotes.AutoSize = true;
            lblNotes.Location = new Point(401, 49);
            lblNotes.Name = "lblNotes";
            lblNotes.Size = new Size(38, 15);
            lblNotes.TabIndex = 15;
            lblNotes.Text = "Notes";
            // 
            // lblManageSite
            // 
            lblManageSite.AutoSize = true;
            lblManageSite.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblManageSite.Location = new Point(16, 9);
            lblManageSite.Name = "lblManageSite";
            lblManageSite.Size = new Size(129, 30);
            lblManageSite.TabIndex = 16;
            lblManageSite.Text = "Manage Site";
            // 
            // txbPhone
            // 
            txbPhone.Location = new Point(151, 75);
            txbPhone.Name = "txbPhone";
            txbPhone.PlaceholderText = "Please enter phone number";
            txbPhone.Size = new Size(215, 23);
            txbPhone.TabIndex = 17;
            // 
            // txbFax
            // 
            txbFax.Location = new Point(151, 104);
            txbFax.Name = "txbFax";
            txbFax.PlaceholderText = "Please enter Fax number";
            txbFax.Size = new Size(215, 23);
            txbFax.TabIndex = 18;
            // 
            // txbAddressLine1
            // 
            txbAddressLine1.Location = new Point(151, 136);
            txbAddressLine1.Name = "txbAddressLine1";
            txbAddressLine1.PlaceholderText = "Please enter address line 1";
            txbAddressLine1.Size = new Size(215, 23);
            txbAddressLine1.TabIndex = 19;
            // 
            // txbAddressLine2
            // 
            txbAddressLine2.Location = new Point(151, 165);
            txbAddressLine2.Name = "txbAddressLine2";
            txbAddressLine2.PlaceholderText = "Please enter address line 2";
            txbAddressLine2.Size = new Size(215, 23);
            txbAddressLine2.TabIndex = 21;
            // 
            // lblAddressLine2
            // 
            lblAddressLine2.AutoSize = true;
            lblAddressLine2.Location = new Point(60, 168);
            lblAddressLine2.Name = "lblAddressLine2";
            lblAddressLine2.Size = new Size(83, 15);
            lblAddressLine2.TabIndex = 20;
            lblAddressLine2.Text = "Address Line 2";
            // 
            // txbAddressLine3
            // 
            txbAddressLine3.Location = new Point(151, 194);
            txbAddressLine3.Name = "txbAddressLine3";
            txbAddressLine3.PlaceholderText = "Please enter address line 3";
            txbAddressLine3.Size = new Size(215, 23);
            txbAddressLine3.TabIndex = 23;
            // 
            // lblAddressLine3
            // 
            lblAddressLine3.AutoSize = true;
            lblAddressLine3.Location = new Point(60, 197);
            lblAddressLine3.Name = "lblAddressLine3";
            lblAddressLine3.Size = new Size(83, 15);
            lblAddressLine3.TabIndex = 22;
            lblAddressLine3.Text = "Address Line 3";
            // 
            // txbCity
            // 
            txbCity.Location = new Point(151, 223);
            txbCity.Name = "txbCity";
            txbCity.PlaceholderText = "Please enter city";
            txbCity.Size = new Size(215, 23);
            txbCity.TabIndex = 25;
            // 
            // lblCity
            // 
            lblCity.AutoSize = true;
            lblCity.Location = new Point(115, 226);
            lblCity.Name = "lblCity";
            lblCity.Size = new Size(28, 15);
            lblCity.TabIndex = 24;
            lblCity.Text = "City";
            // 
            // txbStateOrProvince
            // 
            txbStateOrProvince.Location = new Point(151, 252);
            txbStateOrProvince.Name = "txbStateOrProvince";
            txbStateOrProvince.PlaceholderText = "Please enter state or province";
            txbStateOrProvince.Size = new Size(215, 23);
            txbStateOrProvince.TabIndex = 27;
            // 
            // lblStateOrProvince
            // 
            lblStateOrProvince.AutoSize = true;
            lblStateOrProvince.Location = new Point(47, 255);
            lblStateOrProvince.Name = "lblStateOrProvince";
            lblStateOrProvince.Size = new Size(96, 15);
            lblStateOrProvince.TabIndex = 26;
            lblStateOrProvince.Text = "State or Province";
            // 
            // txbNotes
            // 
            txbNotes.Location = new Point(448, 46);
            txbNotes.Multiline = true;
            txbNotes.Name = "txbNotes";
            txbNotes.PlaceholderText = "Please enter notes";
            txbNotes.ScrollBars = ScrollBars.Both;
            txbNotes.Size = new Size(252, 229);
            txbNotes.TabIndex = 29;
            // 
            // lblCountry
            // 
            lblCountry.AutoSize = true;
            lblCountry.Location = new Point(95, 313);
            lblCountry.Name = "lblCountry";
            lblCountry.Size = new Size(50, 15);
            lblCountry.TabIndex = 28;
            lblCountry.Text = "Country";
            // 
            // cmbCountry
            // 
            cmbCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCountry.FormattingEnabled = true;
            cmbCountry.Location = new Point(151, 310);
            cmbCountry.Name = "cmbCountry";
            cmbCountry.Size = new Size(215, 23);
            cmbCountry.TabIndex = 30;
            // 
            // txbPostalCode
            // 
            txbPostalCode.Location = new Point(151, 281);
            txbPostalCode.Name = "txbPostalCode";
            txbPostalCode.PlaceholderText = "Please enter zip or postal code";
            txbPostalCode.Size = new Size(215, 23);
            txbPostalCode.TabIndex = 32;
            // 
            // lblPostalCode
            // 
            lblPostalCode.AutoSize = true;
            lblPostalCode.Location = new Point(38, 284);
            lblPostalCode.Name = "lblPostalCode";
            lblPostalCode.Size = new Size(104, 15);
            lblPostalCode.TabIndex = 31;
            lblPostalCode.Text = "Zip or Postal Code";
            // 
            // lklManageUsers
            // 
            lklManageUsers.ActiveLinkColor = Color.Black;
            lklManageUsers.AutoSize = true;
            lklManageUsers.DisabledLinkColor = Color.Black;
            lklManageUsers.LinkBehavior = LinkBehavior.AlwaysUnderline;
            lklManageUsers.LinkColor = Color.Black;
            lklManageUsers.Location = new Point(474, 343);
            lklManageUsers.Name = "lklManageUsers";
            lklManageUsers.Size = new Size(167, 15);
            lklManageUsers.TabIndex = 38;
            lklManageUsers.TabStop = true;
            lklManageUsers.Text = "Quick Manage All Users in Site";
            ttpAll.SetToolTip(lklManageUsers, "Click to quickily assign users to site");
            lklManageUsers.VisitedLinkColor = Color.Black;
            lklManageUsers.LinkClicked += lklManageUsers_LinkClicked;
            // 
            // lblSelectUser
            // 
            lblSelectUser.AutoSize = true;
            lblSelectUser.Location = new Point(387, 284);
            lblSelectUser.Name = "lblSelectUser";
            lblSelectUser.Size = new Size(124, 15);
            lblSelectUser.TabIndex = 37;
            lblSelectUser.Text = "Select User to Manage";
            ttpAll.SetToolTip(lblSelectUser, "Please select user to manage");
            // 
            // cmbUsers
            // 
            cmbUsers.FormattingEnabled = true;
            cmbUsers.Location = new Point(513, 281);
            cmbUsers.Name = "cmbUsers";
            cmbUsers.Size = new Size(153, 23);
            cmbUsers.TabIndex = 36;
            ttpAll.SetToolTip(cmbUsers, "Please select user to manage");
            cmbUsers.SelectedIndexChanged += cmbUsers_SelectedIndexChanged;
            // 
            // lklAddUser
            // 
            lklAddUser.ActiveLinkColor = Color.Black;
            lklAddUser.AutoSize = true;
            lklAddUser.DisabledLinkColor = Color.Black;
            lklAddUser.LinkBehavior = LinkBehavior.AlwaysUnderline;
            lklAddUser.LinkColor = Color.Black;
            lklAddUser.Location = new Point(496, 319);
            lklAddUser.Name = "lklAddUser";
            lklAddUser.Size = new Size(82, 15);
            lklAddUser.TabIndex = 39;
            lklAddUser.TabStop = true;
            lklAddUser.Text = "Add New User";
            ttpAll.SetToolTip(lklAddUser, "Click to add a new user in site");
            lklAddUser.VisitedLinkColor = Color.Black;
            lklAddUser.LinkClicked += lklAddUser_LinkClicked;
            // 
            // btnGo
            // 
            btnGo.Location = new Point(670, 281);
            btnGo.Name = "btnGo";
            btnGo.Size = new Size(32, 23);
            btnGo.TabIndex = 43;
            btnGo.Text = "Go";
            ttpAll.SetToolTip(btnGo, "Click to manage user");
            btnGo.UseVisualStyleBackColor = true;
            btnGo.Click += btnGo_Click;
            // 
            // lklRefresh
            // 
            lklRefresh.ActiveLinkColor = Color.Black;
            lklRefresh.AutoSize = true;
            lklRefresh.DisabledLinkColor = Color.Black;
            lklRefresh.LinkBehavior = LinkBehavior.AlwaysUnderline;
            lklRefresh.LinkColor = Color.Black;
            lklRefresh.Location = new Point(654, 21);
            lklRefresh.Name = "lklRefresh";
            lklRefresh.Size = new Size(46, 15);
            lklRefresh.TabIndex = 40;
            lklRefresh.TabStop = true;
            lklRefresh.Text = "Refresh";
            lklRefresh.LinkClicked += lklRefresh_LinkClicked;
            // 
            // ModifySite
            // 
            AcceptButton = btnSave;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(732, 428);
            Controls.Add(btnGo);
            Controls.Add(lklRefresh);
            Controls.Add(lklAddUser);
            Controls.Add(lklManageUsers);
            Controls.Add(lblSelectUser);
            Controls.Add(cmbUsers);
            Controls.Add(txbPostalCode);
            Controls.Add(lblPostalCode);
            Controls.Add(cmbCountry);
            Controls.Add(txbNotes);
            Controls.Add(lblCountry);
            Controls.Add(txbStateOrProvince);
            Controls.Add(lblStateOrProvince);
            Controls.Add(txbCity);
            Controls.Add(lblCity);
            Controls.Add(txbAddressLine3);
            Controls.Add(lblAddressLine3);
            Controls.Add(txbAddressLine2);
            Controls.Add(lblAddressLine2);
            Controls.Add(txbAddressLine1);
            Controls.Add(txbFax);
            Controls.Add(txbPhone);
            Controls.Add(lblManageSite);
            Controls.Add(lblNotes);
            Controls.Add(lblFax);
            Controls.Add(lblAddressLine1);
            Controls.Add(lblPhone);
            Controls.Add(ckbIsSiteEnabled);
            Controls.Add(txbSiteName);
            Controls.Add(lblSiteName);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ModifySite";
            Text = "Manager Site";
            FormClosed += ModifySite_FormClosed;
            Load += ModifySite_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Button btnSave;
        private Button btnCancel;
        private Label lblSiteName;
        private TextBox txbSiteName;
        private CheckBox ckbIsSiteEnabled;
        private Label lblPhone;
        private Label lblAddressLine1;
        private Label lblFax;
        private Label lblNotes;
        private Label lblManageSite;
        private TextBox txbPhone;
        private TextBox txbFax;
        private TextBox txbAddressLine1;
        private TextBox txbAddressLine2;
        private Label lblAddressLine2;
        private TextBox txbAddressLine3;
        private Label lblAddressLine3;
        private TextBox txbCity;
        private Label lblCity;
        private TextBox txbStateOrProvince;
        private Label lblStateOrProvince;
        private TextBox txbNotes;
        private Label lblCountry;
        private ComboBox cmbCountry;
        private TextBox txbPostalCode;
        private Label lblPostalCode;
        private ToolTip ttpAll;
        private LinkLabel lklManageUsers;
        private Label lblSelectUser;
        private ComboBox cmbUsers;
        private LinkLabel lklAddUser;
        private LinkLabel lklRefresh;
        private Button btnGo;
    }
}
