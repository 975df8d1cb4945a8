namespace TaldaFen
{
    partial class ModifyUsersSite
    {
        private System.ComponentModel.IContainer? components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyUsersSite));
            btnSave = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            lblSiteName = new System.Windows.Forms.Label();
            lblManageUsersInSite = new System.Windows.Forms.Label();
            ttpAll = new System.Windows.Forms.ToolTip(components);
            tlbUsersAndSites = new System.Windows.Forms.TableLayoutPanel();
            SuspendLayout();
            // 
            // btnSave
            // 
            btnSave.Location = new System.Drawing.Point(254, 382);
            btnSave.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 0;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(411, 382);
            btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // lblSiteName
            // 
            lblSiteName.AutoSize = true;
            lblSiteName.Location = new System.Drawing.Point(240, 21);
            lblSiteName.Name = "lblSiteName";
            lblSiteName.Size = new System.Drawing.Size(61, 15);
            lblSiteName.TabIndex = 2;
            lblSiteName.Text = "Site Name";
            // 
            // lblManageUsersInSite
            // 
            lblManageUsersInSite.AutoSize = true;
            lblManageUsersInSite.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblManageUsersInSite.Location = new System.Drawing.Point(12, 9);
            lblManageUsersInSite.Name = "lblManageUsersInSite";
            lblManageUsersInSite.Size = new System.Drawing.Size(209, 30);
            lblManageUsersInSite.TabIndex = 16;
            lblManageUsersInSite.Text = "Manage Users In Site";
            // 
            // tlbUsersAndSites
            // 
            tlbUsersAndSites.AutoScroll = true;
            tlbUsersAndSites.AutoSize = true;
            tlbUsersAndSites.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            tlbUsersAndSites.ColumnCount = 1;
            tlbUsersAndSites.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlbUsersAndSites.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlbUsersAndSites.Location = new System.Drawing.Point(12, 53);
            tlbUsersAndSites.MaximumSize = new System.Drawing.Size(10000, 10000);
            tlbUsersAndSites.MinimumSize = new System.Drawing.Size(20, 20);
            tlbUsersAndSites.Name = "tlbUsersAndSites";
            tlbUsersAndSites.RowCount = 1;
            tlbUsersAndSites.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlbUsersAndSites.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlbUsersAndSites.Size = new System.Drawing.Size(20, 20);
            tlbUsersAndSites.TabIndex = 17;
            ttpAll.SetToolTip(tlbUsersAndSites, "Edit users in this site");
            // 
            // ModifyUsersSite
            // 
            AcceptButton = btnSave;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(793, 428);
            Controls.Add(tlbUsersAndSites);
            Controls.Add(lblManageUsersInSite);
            Controls.Add(lblSiteName);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimizeBox = false;
            Name = "ModifyUsersSite";
            Text = "Manager Users In Site";
            FormClosed += ModifyUsersSite_FormClosed;
            Load += ModifyUsersSite_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblSiteName;
        private System.Windows.Forms.Label lblManageUsersInSite;
        private System.Windows.Forms.ToolTip ttpAll;
        private System.Windows.Forms.TableLayoutPanel tlbUsersAndSites;
    }
}
