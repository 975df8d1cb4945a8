namespace TaldaFen
{
    partial class ReLoginDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReLoginDialog));
            passwordTextBox = new TextBox();
            cmbUserName = new ComboBox();
            lblSelectUsername = new Label();
            lblEnterPassword = new Label();
            btnLogin = new Button();
            socketLogo = new PictureBox();
            ttpAll = new ToolTip(components);
            lklForgotPassword = new LinkLabel();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)socketLogo).BeginInit();
            SuspendLayout();
            // 
            // passwordTextBox
            // 
            passwordTextBox.Location = new Point(423, 47);
            passwordTextBox.Name = "passwordTextBox";
            passwordTextBox.PlaceholderText = "Please enter password";
            passwordTextBox.Size = new Size(142, 23);
            passwordTextBox.TabIndex = 0;
            passwordTextBox.UseSystemPasswordChar = true;
            // 
            // cmbUserName
            // 
            cmbUserName.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUserName.FormattingEnabled = true;
            cmbUserName.Location = new Point(423, 14);
            cmbUserName.Name = "cmbUserName";
            cmbUserName.Size = new Size(142, 23);
            cmbUserName.TabIndex = 1;
            // 
            // lblSelectUsername
            // 
            lblSelectUsername.AutoSize = true;
            lblSelectUsername.Location = new Point(272, 17);
            lblSelectUsername.Name = "lblSelectUsername";
            lblSelectUsername.Size = new Size(128, 15);
            lblSelectUsername.TabIndex = 2;
            lblSelectUsername.Text = "Please select username";
            // 
            // lblEnterPassword
            // 
            lblEnterPassword.AutoSize = true;
            lblEnterPassword.Location = new Point(280, 50);
            lblEnterPassword.Name = "lblEnterPassword";
            lblEnterPassword.Size = new Size(123, 15);
            lblEnterPassword.TabIndex = 3;
            lblEnterPassword.Text = "Please enter password";
            // 
            // btnLogin
            // 
            btnLogin.Location = new Point(326, 79);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new Size(75, 23);
            btnLogin.TabIndex = 4;
            btnLogin.Text = "Login";
            btnLogin.UseVisualStyleBackColor = true;
            btnLogin.Click += btnLogin_Click;
            // 
            // socketLogo
            // 
            socketLogo.ErrorImage = Properties.Resources.logo_SM_black_200x200;
            socketLogo.Image = Properties.Resources.logo_SM_black_200x200;
            socketLogo.InitialImage = Properties.Resources.logo_SM_black_200x200;
            socketLogo.Location = new Point(12, 12);
            socketLogo.Name = "socketLogo";
            socketLogo.Size = new Size(204, 95);
            socketLogo.TabIndex = 6;
            socketLogo.TabStop = false;
            socketLogo.Click += socketLogo_Click;
            // 
            // lklForgotPassword
            // 
            lklForgotPassword.ActiveLinkColor = Color.Black;
            lklForgotPassword.AutoSize = true;
            lklForgotPassword.DisabledLinkColor = Color.Black;
            lklForgotPassword.LinkBehavior = LinkBehavior.AlwaysUnderline;
            lklForgotPassword.LinkColor = Color.Black;
            lklForgotPassword.Location = new Point(365, 111);
            lklForgotPassword.Name = "lklForgotPassword";
            lklForgotPassword.Size = new Size(95, 15);
            lklForgotPassword.TabIndex = 7;
            lklForgotPassword.TabStop = true;
            lklForgotPassword.Text = "Forgot Password";
            ttpAll.SetToolTip(lklForgotPassword, "Click to start password reset process");
            lklForgotPassword.VisitedLinkColor = Color.Black;
            lklForgotPassword.LinkClicked += lklForgotPassword_LinkClicked;
            //
            // btnCancel
            // 
            btnCancel.Location = new Point(422, 79);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // ReLoginDialog
            // 
            AcceptButton = btnLogin;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(605, 132);
            Controls.Add(btnCancel);
            Controls.Add(lklForgotPassword);
            Controls.Add(socketLogo);
            Controls.Add(btnLogin);
            Controls.Add(lblEnterPassword);
            Controls.Add(lblSelectUsername);
            Controls.Add(cmbUserName);
            Controls.Add(passwordTextBox);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ReLoginDialog";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Re-Login After Timeout";
            FormClosed += ReLoginDialog_FormClosed;
            Load += ReLoginDialog_Load;
            ((System.ComponentModel.ISupportInitialize)socketLogo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private TextBox passwordTextBox;
        private ComboBox cmbUserName;
        private Label lblSelectUsername;
        private Label lblEnterPassword;
        private Button btnLogin;
        private PictureBox socketLogo;
        private ToolTip ttpAll;
        private LinkLabel lklForgotPassword;
        private Button btnCancel;
    }
}
