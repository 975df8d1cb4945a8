namespace TaldaFen
{
    partial class ForgotPassword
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ForgotPassword));
            btnCancel = new System.Windows.Forms.Button();
            btnSend = new System.Windows.Forms.Button();
            lblForgotPasswordTitle = new System.Windows.Forms.Label();
            ttpAll = new System.Windows.Forms.ToolTip(components);
            lblSelectUsername = new System.Windows.Forms.Label();
            lblPrompt = new System.Windows.Forms.Label();
            cmbUserName = new System.Windows.Forms.ComboBox();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(287, 136);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            ttpAll.SetToolTip(btnCancel, "Click to cancel and return to main menu");
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnSend
            // 
            btnSend.Location = new System.Drawing.Point(102, 136);
            btnSend.Name = "btnSend";
            btnSend.Size = new System.Drawing.Size(75, 23);
            btnSend.TabIndex = 2;
            btnSend.Text = "Send";
            ttpAll.SetToolTip(btnSend, "Click to send password request Email");
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += btnSend_Click;
            // 
            // lblForgotPasswordTitle
            // 
            lblForgotPasswordTitle.AutoSize = true;
            lblForgotPasswordTitle.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblForgotPasswordTitle.Location = new System.Drawing.Point(12, 9);
            lblForgotPasswordTitle.Name = "lblForgotPasswordTitle";
            lblForgotPasswordTitle.Size = new System.Drawing.Size(165, 30);
            lblForgotPasswordTitle.TabIndex = 4;
            lblForgotPasswordTitle.Text = "Forgot Password";
            ttpAll.SetToolTip(lblForgotPasswordTitle, "Send Forogot Password Email to reset password");
            // 
            // lblSelectUsername
            // 
            lblSelectUsername.AutoSize = true;
            lblSelectUsername.Location = new System.Drawing.Point(14, 49);
            lblSelectUsername.Name = "lblSelectUsername";
            lblSelectUsername.Size = new System.Drawing.Size(128, 15);
            lblSelectUsername.TabIndex = 6;
            lblSelectUsername.Text = "Please select username";
            ttpAll.SetToolTip(lblSelectUsername, "Please make sure your Email/Username is correct");
            // 
            // lblPrompt
            // 
            lblPrompt.AutoSize = true;
            lblPrompt.Location = new System.Drawing.Point(14, 86);
            lblPrompt.MaximumSize = new System.Drawing.Size(430, 0);
            lblPrompt.Name = "lblPrompt";
            lblPrompt.Size = new System.Drawing.Size(416, 30);
            lblPrompt.TabIndex = 7;
            lblPrompt.Text = "Please select your username and click on the Send button, you will receive an Email which contains a link to reset your password.";
            ttpAll.SetToolTip(lblPrompt, "Please enter your Email address and click on the Send button, you will receive an Email which contains a link to reset your password.");
            // 
            // cmbUserName
            // 
            cmbUserName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbUserName.FormattingEnabled = true;
            cmbUserName.Location = new System.Drawing.Point(148, 46);
            cmbUserName.Name = "cmbUserName";
            cmbUserName.Size = new System.Drawing.Size(282, 23);
            cmbUserName.TabIndex = 8;
            // 
            // ForgotPassword
            // 
            AcceptButton = btnSend;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(464, 173);
            Controls.Add(cmbUserName);
            Controls.Add(lblPrompt);
            Controls.Add(lblSelectUsername);
            Controls.Add(lblForgotPasswordTitle);
            Controls.Add(btnCancel);
            Controls.Add(btnSend);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ForgotPassword";
            Text = "Forgot Password";
            FormClosed += ForgotPassword_FormClosed;
            Load += ForgotPassword_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label lblForgotPasswordTitle;
        private System.Windows.Forms.ToolTip ttpAll;
        private System.Windows.Forms.Label lblSelectUsername;
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.ComboBox cmbUserName;
    }
}
