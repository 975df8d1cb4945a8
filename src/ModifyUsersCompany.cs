/*
 * Shows every user of the current company against each of the company's sites, and writes the
 * chosen site memberships and manager flags back to the local SQLite database. On load the form
 * opens or reuses a connection, reads the company, its sites and its users, then builds a grid:
 * three header rows from AddFirst3Rows, then one row per user from AddRow, each row created
 * through AddTableRow. Each site owns two adjacent columns after the name column and the hidden id
 * column, and Save finds cells with that same arithmetic, reading user ids from column 1 and site
 * ids from row 1. Load and Save share the connection field, and it is closed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SQLite;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Configuration;
using System.Drawing;

namespace TaldaFen
{
    public partial class ModifyUsersCompany : Form
    {
        /// <summary>
        /// Passed to CDataAccess when a connection has to be opened, both on load and on save.
        /// </summary>
        private readonly ILogger<MainForm> _logger;
        private readonly IConfiguration _configuration;

        /// <summary>
        /// Both dependencies are stored before InitializeComponent, so they are already set when
        /// the Load handler wired there runs.
        /// </summary>
        public ModifyUsersCompany(ILogger<MainForm> logger, IConfiguration configuration)
        {
            _logger = logger;
            _configuration = configuration;
            InitializeComponent();
        }

        #region Events Handling
        /// <summary>
        /// The null-conditional covers a form that closes before any connection was assigned.
        /// </summary>
        private void ModifyUsersCompany_FormClosed(object sender, EventArgs e)
        {
            sQLiteConnection?.Close();
        }

        private void ModifyUsersCompany_Load(object sender, EventArgs e)
        {
            // Style the save and cancel buttons and add the tool tips
            btnSave.ForeColor = Color.White;
            btnSave.BackColor = ColorTranslator.FromHtml("#0089cf");

            btnCancel.ForeColor = Color.White;
            btnCancel.BackColor = ColorTranslator.FromHtml("#002f6d");

            ttpAll.SetToolTip(this.btnSave, "Click or press enter on keyboard to save these users in this company.");
            ttpAll.SetToolTip(this.btnCancel, "Click or press ESC on keyboard to cancel this edit and return to previous screen.");


            // Settings are read before any connection is requested below.
            CDataAccess.ReadAllAppSettings(_configuration);
            // Reuses an existing connection; only when none exists is a new one taken from the
            // first item of the returned tuple.
            if (sQLiteConnection == null)
            {
                sQLiteConnection = CDataAccess.GetSQLiteConnection(_logger).Item1;
            }

            // Runs before the company and user queries below, which both filter on
            // CDataAccess.CurrentCompanyId.
            CDataAccess.GetCurrentCompanyIdAndSiteId(sQLiteConnection, _logger);
            LocalDallevikCompany thisCompany = (from trow in sQLiteConnection.Table<LocalDallevikCompany>() where trow.Id == CDataAccess.CurrentCompanyId select trow).FirstOrDefault();

            // Appends to the designer text, so "Company Name" becomes, for example, "Company Name
            // Acme ID 7".
            this.lblCompanyName.Text = $"{this.lblCompanyName.Text} {thisCompany.CompanyName} ID {thisCompany.Id}";

            // The company stores its sites as one string; a null or empty result leaves allSites
            // empty, so the grid gets only the name and id columns.
            List<string> allSiteIds = CDataAccess.ConvertStringToSiteIds(thisCompany.SiteIds);
            List<LocalDallevikSite> allSites = new List<LocalDallevikSite>();
            if (allSiteIds != null && allSiteIds.Count > 0)
            {
                allSites = (from trow in sQLiteConnection.Table<LocalDallevikSite>() where allSiteIds.Contains(trow.Id) select trow).ToList();
            }

            // Users are selected by their CompanyId, not by the company's site list.
            List<LocalDallevikUser> allUsers = (from trow in sQLiteConnection.Table<LocalDallevikUser>() where trow.CompanyId == CDataAccess.CurrentCompanyId select trow).ToList();

            // The column styles added here follow the layout used everywhere below: one for the
            // name, a zero-width one for the hidden id, then a pair for each site.
            tlbUsersAndSites.ColumnCount = 0;
            tlbUsersAndSites.ColumnStyles.Add(new ColumnStyle());
            tlbUsersAndSites.ColumnStyles.Add(new ColumnStyle { Width = 0 });
            foreach (LocalDallevikSite site in allSites)
            {
                tlbUsersAndSites.ColumnStyles.Add(new ColumnStyle());
                tlbUsersAndSites.ColumnStyles.Add(new ColumnStyle());
            }
            tlbUsersAndSites.Dock = DockStyle.None;
            tlbUsersAndSites.Name = "ModifyUsersCompany";
            // Reset to 0 so the first AddTableRow call returns row 0 and the user rows start at
            // index 3, the index Save begins from.
            tlbUsersAndSites.RowCount = 0;
            tlbUsersAndSites.RowStyles.Add(new RowStyle());
            tlbUsersAndSites.TabIndex = 0;
            tlbUsersAndSites.AutoSize = true;

            // Must run before any AddRow call, because Save assumes exactly three header rows.
            AddFirst3Rows(allSites);

            foreach (LocalDallevikUser thisUser in allUsers)
            {
                List<DallevikUserRole> allUserRoles = CDataAccess.ConvertStringToUserRoles(thisUser.UserRoles);
                AddRow(thisUser.FullName, thisUser.Id, allSites, allUserRoles);
            }


            // Buttons sit below the rows at an assumed 24 pixels per row plus a 60 pixel offset;
            // with 2 users that is (2 + 3) * 24 + 60 = 180.
            btnCancel.Top = (allUsers.Count + 3) * 24 + 60;
            btnSave.Top = (allUsers.Count + 3) * 24 + 60;
            this.AutoSize = true;
        }

        /// <summary>
        /// Builds the three header rows: row 0 holds hidden placeholder labels, row 1 shows site
        /// names with hidden site ids beside them, and row 2 carries the column captions. Save
        /// reads site ids back from row 1, so the id label must stay in the second column of each
        /// site's pair.
        /// </summary>
        private void AddFirst3Rows(List<LocalDallevikSite> sites)
        {
            // ---------------------------------------------------------
            // First Row: Site Name
            // ---------------------------------------------------------
            int rowIndex = AddTableRow();
            Label lblHiddenSiteName = new Label
            {
                Visible = false,
                Text = "Site Name",
                Name = "lblSiteName",
                TextAlign = ContentAlignment.MiddleLeft
            };
            Label lblHiddenSiteId = new Label
            {
                Visible = false,
                Text = "Site Id",
                Name = "lblSiteId",
                TextAlign = ContentAlignment.MiddleLeft
            };

            int index = 0;
            // Site k goes in columns 2 + 2k and 3 + 2k; site 0 uses columns 2 and 3, site 1 uses
            // columns 4 and 5.
            foreach (LocalDallevikSite site in sites)
            {
                this.tlbUsersAndSites.Controls.Add(lblHiddenSiteName, HiddenUserIdColumnIndex + 1 + index * 2, rowIndex);
                this.tlbUsersAndSites.Controls.Add(lblHiddenSiteId, HiddenUserIdColumnIndex + 2 + index * 2, rowIndex);
                index++;
            }

            // ---------------------------------------------------------
            // Second Row: Actual Site Names
            // ---------------------------------------------------------
            rowIndex = AddTableRow();
            index = 0;
            foreach (LocalDallevikSite site in sites)
            {
                lblHiddenSiteName = new Label
                {
                    Visible = true,
                    Text = site.SiteName,
                    Name = "lblSiteName",
                    TextAlign = ContentAlignment.MiddleLeft
                };
                // This hidden label is the only place Save gets the site id from; it sits in row 1
                // in the site's second column.
                lblHiddenSiteId = new Label
                {
                    Visible = false,
                    Text = site.Id,
                    Name = "lblSiteId",
                    TextAlign = ContentAlignment.MiddleLeft
                };

                this.tlbUsersAndSites.Controls.Add(lblHiddenSiteName, HiddenUserIdColumnIndex + 1 + index * 2, rowIndex);
                this.tlbUsersAndSites.Controls.Add(lblHiddenSiteId, HiddenUserIdColumnIndex + 2 + index * 2, rowIndex);
                index++;
            }

            // ---------------------------------------------------------
            // Third Row: Static Header
            // ---------------------------------------------------------
            rowIndex = AddTableRow();
            Label lblUserName = new Label
            {
                Visible = true,
                Text = "Full Name",
                Name = "lblUserFullName",
                TextAlign = ContentAlignment.MiddleLeft
            };
            // The hidden id header keeps column 1 in step with the hidden user id labels in the
            // rows below.
            Label lblUserId = new Label
            {
                Visible = false,
                Text = "Id",
                Name = "hidUserId",
                TextAlign = ContentAlignment.MiddleLeft
            };
            this.tlbUsersAndSites.Controls.Add(lblUserName, UserNameColumnIndex, rowIndex);
            this.tlbUsersAndSites.Controls.Add(lblUserId, HiddenUserIdColumnIndex, rowIndex);
            index = 0;
            foreach (LocalDallevikSite site in sites)
            {
                Label lblIsInSite = new Label
                {
                    Visible = true,
                    Text = "In Site",
                    Name = "lblIsInSite",
                    TextAlign = ContentAlignment.MiddleLeft
                };
                Label lblIsManager = new Label
                {
                    Visible = true,
                    Text = "Is Manager",
                    Name = "lblIsManager",
                    TextAlign = ContentAlignment.MiddleLeft
                };
                this.tlbUsersAndSites.Controls.Add(lblIsInSite, HiddenUserIdColumnIndex + 1 + index * 2, rowIndex);
                this.tlbUsersAndSites.Controls.Add(lblIsManager, HiddenUserIdColumnIndex + 2 + index * 2, rowIndex);
                index++;
            }
        }

        /// <summary>
        /// Adds one user row: the visible name in column 0, the id as a hidden label in column 1,
        /// and for each site an "In Site" and an "Is Manager" checkbox in that site's column pair.
        /// With roles [{SiteId "A", IsManager true}] and sites A and B, both boxes are checked for
        /// A and neither is checked for B.
        /// </summary>
        private void AddRow(string userFullName, string hiddenUserId, List<LocalDallevikSite> sites, List<DallevikUserRole> userRoles)
        {
            int rowIndex = AddTableRow();

            Label lblUserName = new Label
            {
                Visible = true,
                Text = userFullName,
                Name = "lblUserFullName",
                TextAlign = ContentAlignment.MiddleLeft
            };
            Label lblUserId = new Label
            {
                Visible = false,
                Text = hiddenUserId,
                Name = "hidUserId",
                TextAlign = ContentAlignment.MiddleLeft
            };
            this.tlbUsersAndSites.Controls.Add(lblUserName, UserNameColumnIndex, rowIndex);
            this.tlbUsersAndSites.Controls.Add(lblUserId, HiddenUserIdColumnIndex, rowIndex);

            int colIndex = 0;
            // When there are no sites the row holds only the name and the hidden id, and Save then
            // writes an empty role list for that user.
            if (sites != null && sites.Count > 0)
            {
                foreach (LocalDallevikSite site in sites)
                {
                    CheckBox ckbIsInSite = new CheckBox
                    {
                        Visible = true,
                        Text = "In Site",
                        Checked = userRoles != null && userRoles.Any(x => x.SiteId == site.Id),
                        Name = "ckbIsInSite",
                        TextAlign = ContentAlignment.MiddleLeft,
                    };

                    CheckBox ckbIsManager = new CheckBox
                    {
                        Visible = true,
                        Text = "Is Manager",
                        Checked = userRoles != null && userRoles.Any(x => x.SiteId == site.Id && x.IsManager),
                        Name = "ckbIsManager",
                        TextAlign = ContentAlignment.MiddleLeft,
                    };
                    this.tlbUsersAndSites.Controls.Add(ckbIsInSite, HiddenUserIdColumnIndex + 1 + colIndex * 2, rowIndex);
                    this.tlbUsersAndSites.Controls.Add(ckbIsManager, HiddenUserIdColumnIndex + 2 + colIndex * 2, rowIndex);
                    colIndex++;
                }
            }
        }

        /// <summary>
        /// The post-increment returns the old RowCount, so the first call after RowCount is reset
        /// to 0 returns row 0. Each new row gets an AutoSize style so it fits its controls.
        /// </summary>
        private int AddTableRow()
        {
            // Add the row definition
            int rowIndex = this.tlbUsersAndSites.RowCount++;
            RowStyle rowStyle = new RowStyle(SizeType.AutoSize);
            this.tlbUsersAndSites.RowStyles.Add(rowStyle);
            return rowIndex;
        }

        #endregion

        #region Handling Button Events
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Opens a connection only if Load did not leave one; the company id still comes from
            // CDataAccess.CurrentCompanyId as set during Load.
            if (sQLiteConnection == null)
            {
                sQLiteConnection = CDataAccess.GetSQLiteConnection(_logger).Item1;
            }
            LocalDallevikCompany thisCompany = (from trow in sQLiteConnection.Table<LocalDallevikCompany>() where trow.Id == CDataAccess.CurrentCompanyId select trow).FirstOrDefault();

            // The sites are queried again in the same way as in Load. The loop below uses their
            // count to step through column pairs, while each role's site id is read from the
            // grid's row 1.
            List<string> allSiteIds = CDataAccess.ConvertStringToSiteIds(thisCompany.SiteIds);
            List<LocalDallevikSite> allSites = new List<LocalDallevikSite>();
            if (allSiteIds != null && allSiteIds.Count > 0)
            {
                allSites = (from trow in sQLiteConnection.Table<LocalDallevikSite>() where allSiteIds.Contains(trow.Id) select trow).ToList();
            }

            // Starts at 3 to skip the three header rows built by AddFirst3Rows.
            for (int rowIndex = 3; rowIndex < this.tlbUsersAndSites.RowCount; rowIndex++)
            {
                // GetControlFromPosition skips hidden controls, so the hidden id labels are found by their cells.
                Label lblUserId = this.tlbUsersAndSites.Controls.Cast<Control>().FirstOrDefault(x => this.tlbUsersAndSites.GetCellPosition(x) == new TableLayoutPanelCellPosition(HiddenUserIdColumnIndex, rowIndex)) as Label;
                // A missing label gives null through ?., which is passed to CleanText; an empty id
                // makes the row be skipped when saving.
                string userId = CommonLibrary.CleanText(lblUserId?.Text);


                int index = 0;

                List<DallevikUserRole> newUserRoles = new List<DallevikUserRole>();
                foreach (LocalDallevikSite site in allSites)
                {
                    // Reads the site id from the hidden label in row 1 at this site's second
                    // column; for the site at index 1 that is column 1 + 2 + 2 = 5.
                    string siteId = CommonLibrary.CleanText((this.tlbUsersAndSites.Controls.Cast<Control>().FirstOrDefault(x => this.tlbUsersAndSites.GetCellPosition(x) == new TableLayoutPanelCellPosition(HiddenUserIdColumnIndex + 2 + index * 2, 1)) as Label)?.Text);

                    // GetControlFromPosition works for the checkboxes because they are visible; a
                    // cell without a checkbox gives null, which is passed on to CleanBit.
                    CheckBox ckbIsInSite = this.tlbUsersAndSites.GetControlFromPosition(HiddenUserIdColumnIndex + 1 + index * 2, rowIndex) as CheckBox;
                    CheckBox ckbIsManager = this.tlbUsersAndSites.GetControlFromPosition(HiddenUserIdColumnIndex + 2 + index * 2, rowIndex) as CheckBox;

                    if (CommonLibrary.CleanBit(ckbIsManager?.Checked)) // Three cases: In Site & Manager, In Site only, not in site at all.
                    {
                        DallevikUserRole userRole = new DallevikUserRole { SiteId = siteId, IsManager = true };
                        newUserRoles.Add(userRole);
                    }
                    else if (CommonLibrary.CleanBit(ckbIsInSite?.Checked))
                    {
                        DallevikUserRole userRole = new DallevikUserRole { SiteId = siteId, IsManager = false };
                        newUserRoles.Add(userRole);
                    }

                    index++;
                }


                // Rows with no id, or with an id that matches no stored user, are left unchanged.
                if (!string.IsNullOrEmpty(userId))
                {
                    LocalDallevikUser thisUser = (from trow in sQLiteConnection.Table<LocalDallevikUser>() where trow.Id == userId select trow).FirstOrDefault();

                    if (thisUser != null)
                    {
                        // The user's whole stored role string is replaced by the roles built from
                        // the sites in this grid.
                        thisUser.UserRoles = CDataAccess.ConvertUserRolesToString(newUserRoles);
                        // The timestamp is stored in UTC.
                        thisUser.UpdatedAt = DateTimeOffset.UtcNow;
                        this.sQLiteConnection.Update(thisUser);
                    }
                }
            }



            CommonLibrary.ShowMessageBox("All saved.", false);

            // Only a save reports OK; closing the form in any other way reports Cancel or None to
            // the caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written; only the connection is closed, by the FormClosed handler.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion
    }
}
