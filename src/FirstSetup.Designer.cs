namespace TaldaFen
{
    partial class FirstSetup
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstSetup));
            btnSave = new Button();
            btnCancel = new Button();
            cmbCompanies = new ComboBox();
            cmbSites = new ComboBox();
            lblSelectCompany = new Label();
            lblSelectSite = new Label();
            socketLogo = new PictureBox();
            ttpAll = new ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)socketLogo).BeginInit();
            SuspendLayout();
            // 
            // btnSave
            // 
            btnSave.Location = new Point(396, 91);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 0;
            btnSave.Text = "Save Settings";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(507, 91);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // cmbCompanies
            // 
            cmbCompanies.FormattingEnabled = true;
            cmbCompanies.Location = new Point(383, 12);
            cmbCompanies.Name = "cmbCompanies";
            cmbCompanies.Size = new Size(254, 23);
            cmbCompanies.TabIndex = 2;
            cmbCompanies.SelectedIndexChanged += cmbCompanies_SelectedIndexChanged;
            // 
            // cmbSites
            // 
            cmbSites.FormattingEnabled = true;
            cmbSites.Location = new Point(383, 51);
            cmbSites.Name = "cmbSites";
            cmbSites.Size = new Size(254, 23);
            cmbSites.TabIndex = 3;
            // 
            // lblSelectCompany
            // 
            lblSelectCompany.AutoSize = true;
            lblSelectCompany.Location = new Point(240, 15);
            lblSelectCompany.Name = "lblSelectCompany";
            lblSelectCompany.Size = new Size(126, 15);
            lblSelectCompany.TabIndex = 4;
            lblSelectCompany.Text = "Please select company";
            // 
            // lblSelectSite
            // 
            lblSelectSite.AutoSize = true;
            lblSelectSite.Location = new Point(272, 51);
            lblSelectSite.Name = "lblSelectSite";
            lblSelectSite.Size = new Size(94, 15);
            lblSelectSite.TabIndex = 5;
            lblSelectSite.Text = "Please select site";
            // 
            // socketLogo
            // 
            socketLogo.ErrorImage = TaldaFen.Properties.Resources.logo_SM_black_200x200;
            socketLogo.Image = TaldaFen.Properties.Resources.logo_SM_black_200x200;
            socketLogo.InitialImage = TaldaFen.Properties.Resources.logo_SM_black_200x200;
            socketLogo.Location = new Point(12, 12);
            socketLogo.Name = "socketLogo";
            socketLogo.Size = new Size(207, 102);
            socketLogo.TabIndex = 6;
            socketLogo.TabStop = false;
            socketLogo.Click += socketLogo_Click;
            // 
            // FirstSetup
            // 
            AcceptButton = btnSave;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(656, 126);
            Controls.Add(socketLogo);
            Controls.Add(lblSelectSite);
            Controls.Add(lblSelectCompany);
            Controls.Add(cmbSites);
            Controls.Add(cmbCompanies);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FirstSetup";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "First Time Setup";
            FormClosed += FirstSetup_FormClosed;
            Load += FirstSetup_Load;
            ((System.ComponentModel.ISupportInitialize)socketLogo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Button btnSave;
        private Button btnCancel;
        private ComboBox cmbCompanies;
        private ComboBox cmbSites;
        private Label lblSelectCompany;
        private Label lblSelectSite;
        private PictureBox socketLogo;
        private ToolTip ttpAll;
    }
}
