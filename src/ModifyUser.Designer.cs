namespace TaldaFen
{
    partial class ModifyUser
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyUser));
            btnSave = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            lblFullName = new System.Windows.Forms.Label();
            txbFullName = new System.Windows.Forms.TextBox();
            ckbIsUserEnabled = new System.Windows.Forms.CheckBox();
            lblEmail = new System.Windows.Forms.Label();
            lblPassword = new System.Windows.Forms.Label();
            lblNotes = new System.Windows.Forms.Label();
            lblManageUser = new System.Windows.Forms.Label();
            txbEmail = new System.Windows.Forms.TextBox();
            txbPassword = new System.Windows.Forms.TextBox();
            lblPasswordPrompt = new System.Windows.Forms.Label();
            txbNotes = new System.Windows.Forms.TextBox();
            ttpAll = new System.Windows.Forms.ToolTip(components);
            ckbUserInSite = new System.Windows.Forms.CheckBox();
            ckbSiteManager = new System.Windows.Forms.CheckBox();
            ckbIsSuperManager = new System.Windows.Forms.CheckBox();
            ckbIsCompanyManager = new System.Windows.Forms.CheckBox();
            btnGenerate = new System.Windows.Forms.Button();
            lblUserName = new System.Windows.Forms.Label();
            txbUserName = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // btnSave
            // 
            btnSave.Location = new System.Drawing.Point(244, 240);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 0;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new System.EventHandler(btnSave_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(401, 240);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // lblFullName
            // 
            lblFullName.AutoSize = true;
            lblFullName.Location = new System.Drawing.Point(51, 49);
            lblFullName.Name = "lblFullName";
            lblFullName.Size = new System.Drawing.Size(61, 15);
            lblFullName.TabIndex = 2;
            lblFullName.Text = "Full Name";
            // 
            // txbFullName
            // 
            txbFullName.Location = new System.Drawing.Point(139, 46);
            txbFullName.Name = "txbFullName";
            txbFullName.PlaceholderText = "Please enter full name";
            txbFullName.Size = new System.Drawing.Size(260, 23);
            txbFullName.TabIndex = 3;
            // 
            // ckbIsUserEnabled
            // 
            ckbIsUserEnabled.AutoSize = true;
            ckbIsUserEnabled.Location = new System.Drawing.Point(273, 184);
            ckbIsUserEnabled.Name = "ckbIsUserEnabled";
            ckbIsUserEnabled.Size = new System.Drawing.Size(105, 19);
            ckbIsUserEnabled.TabIndex = 4;
            ckbIsUserEnabled.Text = "Is User Enabled";
            ckbIsUserEnabled.UseVisualStyleBackColor = true;
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Location = new System.Drawing.Point(16, 109);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new System.Drawing.Size(120, 15);
            lblEmail.TabIndex = 5;
            lblEmail.Text = "Password Reset Email";
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Location = new System.Drawing.Point(26, 138);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(84, 15);
            lblPassword.TabIndex = 13;
            lblPassword.Text = "New Password";
            // 
            // lblNotes
            // 
            lblNotes.AutoSize = true;
            lblNotes.Location = new System.Drawing.Point(419, 49);
            lblNotes.Name = "lblNotes";
            lblNotes.Size = new System.Drawing.Size(38, 15);
            lblNotes.TabIndex = 15;
            lblNotes.Text = "Notes";
            // 
            // lblManageUser
            // 
            lblManageUser.AutoSize = true;
            lblManageUser.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblManageUser.Location = new System.Drawing.Point(16, 9);
            lblManageUser.Name = "lblManageUser";
            lblManageUser.Size = new System.Drawing.Size(136, 30);
            lblManageUser.TabIndex = 16;
            lblManageUser.Text = "Manage User";
            // 
            // txbEmail
            // 
            txbEmail.Location = new System.Drawing.Point(139, 106);
            txbEmail.Name = "txbEmail";
            txbEmail.PlaceholderText = "Please enter Password Reset Email";
            txbEmail.Size = new System.Drawing.Size(260, 23);
            txbEmail.TabIndex = 17;
            // 
            // txbPassword
            // 
            txbPassword.Location = new System.Drawing.Point(139, 135);
            txbPassword.Name = "txbPassword";
            txbPassword.PlaceholderText = "Please enter new password";
            txbPassword.Size = new System.Drawing.Size(179, 23);
            txbPassword.TabIndex = 18;
            ttpAll.SetToolTip(txbPassword, "Please enter new password, to keep current password, leave this empty");
            // 
            // lblPasswordPrompt
            // 
            lblPasswordPrompt.AutoSize = true;
            lblPasswordPrompt.Location = new System.Drawing.Point(99, 163);
            lblPasswordPrompt.Name = "lblPasswordPrompt";
            lblPasswordPrompt.Size = new System.Drawing.Size(234, 15);
            lblPasswordPrompt.TabIndex = 22;
            lblPasswordPrompt.Text = "Enter new password to replace existing one";
            // 
            // txbNotes
            // 
            txbNotes.Location = new System.Drawing.Point(463, 46);
            txbNotes.Multiline = true;
            txbNotes.Name = "txbNotes";
            txbNotes.PlaceholderText = "Please enter notes";
            txbNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txbNotes.Size = new System.Drawing.Size(237, 151);
            txbNotes.TabIndex = 29;
            // 
            // ckbUserInSite
            // 
            ckbUserInSite.AutoSize = true;
            ckbUserInSite.Location = new System.Drawing.Point(51, 184);
            ckbUserInSite.Name = "ckbUserInSite";
            ckbUserInSite.Size = new System.Drawing.Size(69, 19);
            ckbUserInSite.TabIndex = 33;
            ckbUserInSite.Text = "Is In Site";
            ttpAll.SetToolTip(ckbUserInSite, "Check if user in this site");
            ckbUserInSite.UseVisualStyleBackColor = true;
            // 
            // ckbSiteManager
            // 
            ckbSiteManager.AutoSize = true;
            ckbSiteManager.Location = new System.Drawing.Point(136, 184);
            ckbSiteManager.Name = "ckbSiteManager";
            ckbSiteManager.Size = new System.Drawing.Size(106, 19);
            ckbSiteManager.TabIndex = 34;
            ckbSiteManager.Text = "Is Site Manager";
            ttpAll.SetToolTip(ckbSiteManager, "Check if user is a manager in site");
            ckbSiteManager.UseVisualStyleBackColor = true;
            // 
            // ckbIsSuperManager
            // 
            ckbIsSuperManager.AutoSize = true;
            ckbIsSuperManager.Location = new System.Drawing.Point(221, 209);
            ckbIsSuperManager.Name = "ckbIsSuperManager";
            ckbIsSuperManager.Size = new System.Drawing.Size(117, 19);
            ckbIsSuperManager.TabIndex = 30;
            ckbIsSuperManager.Text = "Is Super Manager";
            ckbIsSuperManager.UseVisualStyleBackColor = true;
            // 
            // ckbIsCompanyManager
            // 
            ckbIsCompanyManager.AutoSize = true;
            ckbIsCompanyManager.Location = new System.Drawing.Point(51, 209);
            ckbIsCompanyManager.Name = "ckbIsCompanyManager";
            ckbIsCompanyManager.Size = new System.Drawing.Size(139, 19);
            ckbIsCompanyManager.TabIndex = 31;
            ckbIsCompanyManager.Text = "Is Company Manager";
            ckbIsCompanyManager.UseVisualStyleBackColor = true;
            // 
            // btnGenerate
            // 
            btnGenerate.Location = new System.Drawing.Point(324, 135);
            btnGenerate.Name = "btnGenerate";
            btnGenerate.Size = new System.Drawing.Size(75, 23);
            btnGenerate.TabIndex = 32;
            btnGenerate.Text = "Generate";
            btnGenerate.UseVisualStyleBackColor = true;
            btnGenerate.Click += new System.EventHandler(btnGenerate_Click);
            // 
            // lblUserName
            // 
            lblUserName.AutoSize = true;
            lblUserName.Location = new System.Drawing.Point(51, 78);
            lblUserName.Name = "lblUserName";
            lblUserName.Size = new System.Drawing.Size(62, 15);
            lblUserName.TabIndex = 35;
            lblUserName.Text = "UserName";
            // 
            // txbUserName
            // 
            txbUserName.Location = new System.Drawing.Point(139, 75);
            txbUserName.Name = "txbUserName";
            txbUserName.PlaceholderText = "Please enter username";
            txbUserName.Size = new System.Drawing.Size(260, 23);
            txbUserName.TabIndex = 36;
            // 
            // ModifyUser
            // 
            AcceptButton = btnSave;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(732, 271);
            Controls.Add(txbUserName);
            Controls.Add(lblUserName);
            Controls.Add(ckbSiteManager);
            Controls.Add(ckbUserInSite);
            Controls.Add(btnGenerate);
            Controls.Add(ckbIsCompanyManager);
            Controls.Add(ckbIsSuperManager);
            Controls.Add(txbNotes);
            Controls.Add(lblPasswordPrompt);
            Controls.Add(txbPassword);
            Controls.Add(txbEmail);
            Controls.Add(lblManageUser);
            Controls.Add(lblNotes);
            Controls.Add(lblPassword);
            Controls.Add(lblEmail);
            Controls.Add(ckbIsUserEnabled);
            Controls.Add(txbFullName);
            Controls.Add(lblFullName);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ModifyUser";
            Text = "Manager User";
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(ModifyUser_FormClosed);
            Load += new System.EventHandler(ModifyUser_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblFullName;
        private System.Windows.Forms.TextBox txbFullName;
        private System.Windows.Forms.CheckBox ckbIsUserEnabled;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.Label lblManageUser;
        private System.Windows.Forms.TextBox txbEmail;
        private System.Windows.Forms.TextBox txbPassword;
        private System.Windows.Forms.Label lblPasswordPrompt;
        private System.Windows.Forms.TextBox txbNotes;
        private System.Windows.Forms.ToolTip ttpAll;
        private System.Windows.Forms.CheckBox ckbIsSuperManager;
        private System.Windows.Forms.CheckBox ckbIsCompanyManager;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.CheckBox ckbUserInSite;
        private System.Windows.Forms.CheckBox ckbSiteManager;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txbUserName;
    }
}
