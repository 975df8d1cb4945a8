namespace TaldaFen
{
    partial class ModifyUsersCompany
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyUsersCompany));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.lblManageUsersInCompany = new System.Windows.Forms.Label();
            this.ttpAll = new System.Windows.Forms.ToolTip(this.components);
            this.tlbUsersAndSites = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(254, 382);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(411, 382);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Location = new System.Drawing.Point(281, 21);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(94, 15);
            this.lblCompanyName.TabIndex = 2;
            this.lblCompanyName.Text = "Company Name";
            // 
            // lblManageUsersInCompany
            // 
            this.lblManageUsersInCompany.AutoSize = true;
            this.lblManageUsersInCompany.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManageUsersInCompany.Location = new System.Drawing.Point(12, 9);
            this.lblManageUsersInCompany.Name = "lblManageUsersInCompany";
            this.lblManageUsersInCompany.Size = new System.Drawing.Size(263, 30);
            this.lblManageUsersInCompany.TabIndex = 16;
            this.lblManageUsersInCompany.Text = "Manage Users In Company";
            // 
            // tlbUsersAndSites
            // 
            this.tlbUsersAndSites.AutoScroll = true;
            this.tlbUsersAndSites.AutoSize = true;
            this.tlbUsersAndSites.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlbUsersAndSites.ColumnCount = 1;
            this.tlbUsersAndSites.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlbUsersAndSites.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlbUsersAndSites.Location = new System.Drawing.Point(12, 53);
            this.tlbUsersAndSites.MaximumSize = new System.Drawing.Size(10000, 10000);
            this.tlbUsersAndSites.MinimumSize = new System.Drawing.Size(20, 20);
            this.tlbUsersAndSites.Name = "tlbUsersAndSites";
            this.tlbUsersAndSites.RowCount = 1;
            this.tlbUsersAndSites.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlbUsersAndSites.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlbUsersAndSites.Size = new System.Drawing.Size(20, 20);
            this.tlbUsersAndSites.TabIndex = 17;
            this.ttpAll.SetToolTip(this.tlbUsersAndSites, "Edit users in this company");
            // 
            // ModifyUsersCompany
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(793, 428);
            this.Controls.Add(this.tlbUsersAndSites);
            this.Controls.Add(this.lblManageUsersInCompany);
            this.Controls.Add(this.lblCompanyName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "ModifyUsersCompany";
            this.Text = "Manager Users In Company";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ModifyUsersCompany_FormClosed);
            this.Load += new System.EventHandler(this.ModifyUsersCompany_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblCompanyName;
        private System.Windows.Forms.Label lblManageUsersInCompany;
        private System.Windows.Forms.ToolTip ttpAll;
        private System.Windows.Forms.TableLayoutPanel tlbUsersAndSites;
        private SQLite.SQLiteConnection sQLiteConnection;

        private const int UserNameColumnIndex = 0;
        private const int HiddenUserIdColumnIndex = 1;
        private const int IsInSiteColumnIndex = 2;
        private const int IsManagerColumnIndex = 3;
    }
}
