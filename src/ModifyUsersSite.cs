/*
 * Shows the users linked to one site and writes back their site membership and manager flag. Load
 * reads the app settings and opens a SQLite connection, looks up the site, keeps users whose role
 * string contains the site id, and adds a row for each of their roles that names that site. Each
 * row holds a name label, a hidden id label and two check boxes, and the column constants below
 * tie those cells to the save step. Save walks the data rows, reloads each user and adds or
 * removes the site role, then stores it. The connection field is shared by load and save and is
 * closed when the form closes.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using SQLite;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TaldaFen
{
    public partial class ModifyUsersSite : Form
    {
        private readonly ILogger<MainForm> _logger;
        private readonly IConfiguration _configuration;

        /// <summary>
        /// Stays null when the constructor gets a null or empty site id; load then adds no user
        /// rows and save updates nothing.
        /// </summary>
        private string? currentSiteId;
        private SQLiteConnection? sQLiteConnection;

        /// <summary>
        /// These indexes are used both when rows are built and when save reads cells back, so the
        /// two must stay in step if the column order changes.
        /// </summary>
        private const int UserNameColumnIndex = 0;
        private const int HiddenUserIdColumnIndex = 1;
        private const int IsInSiteColumnIndex = 2;
        private const int IsManagerColumnIndex = 3;

        public ModifyUsersSite(ILogger<MainForm> logger, IConfiguration configuration, string siteId)
        {
            _logger = logger;
            _configuration = configuration;
            InitializeComponent();

            if (!string.IsNullOrEmpty(siteId))
            { currentSiteId = siteId; }

            CommonLibrary.ShowInfoAndError(nameof(ModifyUsersSite), $"siteId {siteId}", _logger);
        }

        private void ModifyUsersSite_FormClosed(Object? sender, EventArgs e)
        {
            // Closes the connection opened lazily by load or save; it may still be null if neither
            // ran.
            sQLiteConnection?.Close();
        }

        private void ModifyUsersSite_Load(object? sender, EventArgs e)
        {
            btnSave.ForeColor = Color.White;
            btnSave.BackColor = ColorTranslator.FromHtml("#0089cf");

            btnCancel.ForeColor = Color.White;
            btnCancel.BackColor = ColorTranslator.FromHtml("#002f6d");

            ttpAll.SetToolTip(this.btnSave, "Click or press enter on keyboard to save this users in this site.");
            ttpAll.SetToolTip(this.btnCancel, "Click or press ESC on keyboard to cancel this edit and return to previous screen.");

            CDataAccess.ReadAllAppSettings(_configuration);
            // Reuses an existing connection and otherwise takes the first item of the tuple
            // returned by the data layer.
            if (sQLiteConnection == null)
            { sQLiteConnection = CDataAccess.GetSQLiteConnection(_logger).Item1; }

            CDataAccess.GetCurrentCompanyIdAndSiteId(sQLiteConnection, _logger);

            // FirstOrDefault gives null when no site matches, and the null-conditional reads then
            // leave blanks after "Site Name" and "Id".
            LocalDallevikSite? currentSite = sQLiteConnection.Table<LocalDallevikSite>().Where(x => x.Id == currentSiteId).FirstOrDefault();
            lblSiteName.Text += $" {currentSite?.SiteName} Id {currentSite?.Id}";

            List<LocalDallevikUser> users = new List<LocalDallevikUser>();

            if (currentSiteId != null)
            {
                // Contains is only a substring prefilter, so a site id "12" also picks up a user
                // whose roles mention "123"; the exact SiteId check in the loop below drops such
                // users.
                users = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.UserRoles != null && x.UserRoles.Contains(currentSiteId)).ToList();
            }

            // Resets the counts before the four column styles and the rows are added.
            tlbUsersAndSites.ColumnCount = 0;

            tlbUsersAndSites.ColumnStyles.Add(new ColumnStyle());//User Full Name Label
            tlbUsersAndSites.ColumnStyles.Add(new ColumnStyle());//Hidden UserId Label
            tlbUsersAndSites.ColumnStyles.Add(new ColumnStyle());//Is In Site CheckBox
            tlbUsersAndSites.ColumnStyles.Add(new ColumnStyle());//Is Manager CheckBox

            tlbUsersAndSites.Dock = DockStyle.None;
            tlbUsersAndSites.Name = nameof(ModifyUsersSite);

            tlbUsersAndSites.RowCount = 0;
            tlbUsersAndSites.RowStyles.Add(new RowStyle());

            tlbUsersAndSites.AutoSize = true;
            tlbUsersAndSites.TabIndex = 0;

            // The header must be added first so it takes row 0, which the save loop skips by
            // starting at row 1.
            AddFirstRow();

            foreach (LocalDallevikUser user in users)
            {
                List<DallevikUserRole>? userRoles = CDataAccess.ConvertStringToUserRoles(user.UserRoles);

                if (userRoles != null)
                {
                    foreach (DallevikUserRole userRole in userRoles)
                    {
                        if (userRole.SiteId == currentSiteId)
                        {
                            // A user with more than one role for this site gets one row per such
                            // role.
                            AddRow(user.FullName, user.Id, true, userRole.IsManager);
                        }
                    }
                }
            }

            // Button position comes from the user count, not the rows added: with 2 users, (2 + 3)
            // * 24 + 60 = 180.
            btnCancel.Top = (users.Count + 3) * 24 + 60;
            btnSave.Top = (users.Count + 3) * 24 + 60;
            this.AutoSize = true;
        }

        /// <summary>
        /// The header row uses labels in the check box columns, so save's casts to CheckBox would
        /// also give null for this row.
        /// </summary>
        private void AddFirstRow()
        {
            var rowIndex = AddTableRow();

            Label lblUserFullName = new Label
            {
                Visible = true,
                Text = "Full Name",
                Name = "lblUserFullName",
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft
            };

            Label hidUserId = new Label
            {
                Visible = false,
                Text = "Id",
                Name = "hidUserId",
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft
            };

            Label lblIsInSite = new Label
            {
                Visible = true,
                Text = "In Site",
                Name = "lblIsInSite",
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft
            };

            Label lblIsManager = new Label
            {
                Visible = true,
                Text = "Is Manager",
                Name = "lblIsManager",
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft
            };

            tlbUsersAndSites.Controls.Add(lblUserFullName, UserNameColumnIndex, rowIndex);
            tlbUsersAndSites.Controls.Add(hidUserId, HiddenUserIdColumnIndex, rowIndex);
            tlbUsersAndSites.Controls.Add(lblIsInSite, IsInSiteColumnIndex, rowIndex);
            tlbUsersAndSites.Controls.Add(lblIsManager, IsManagerColumnIndex, rowIndex);
        }

        /// <summary>
        /// Rows built at load always get isInSite true; the hidden label carries the user id that
        /// save reads back to find the record.
        /// </summary>
        private void AddRow(string userFullName, string hiddenUserId, bool isInSite, bool isManager)
        {
            var rowIndex = AddTableRow();

            Label lblUserFullName = new Label
            {
                Visible = true,
                Text = userFullName,
                Name = "lblUserFullName",
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft
            };

            Label hidUserId = new Label
            {
                Visible = false,
                Text = hiddenUserId,
                Name = "hidUserId",
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft
            };

            CheckBox ckbIsInSite = new CheckBox
            {
                Visible = true,
                Text = "In Site",
                Checked = isInSite,
                Name = "ckbIsInSite",
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft
            };

            CheckBox ckbIsManager = new CheckBox
            {
                Visible = true,
                Text = "Is Manager",
                Checked = isManager,
                Name = "ckbIsManager",
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft
            };

            tlbUsersAndSites.Controls.Add(lblUserFullName, UserNameColumnIndex, rowIndex);
            tlbUsersAndSites.Controls.Add(hidUserId, HiddenUserIdColumnIndex, rowIndex);
            tlbUsersAndSites.Controls.Add(ckbIsInSite, IsInSiteColumnIndex, rowIndex);
            tlbUsersAndSites.Controls.Add(ckbIsManager, IsManagerColumnIndex, rowIndex);
        }

        /// <summary>
        /// Post-increment returns the old count as the new row index: with RowCount 0 this returns
        /// 0 and leaves RowCount at 1. Each new row is styled to auto-size.
        /// </summary>
        private int AddTableRow()
        {
            var index = tlbUsersAndSites.RowCount++;
            RowStyle rowStyle = new RowStyle(SizeType.AutoSize);
            tlbUsersAndSites.RowStyles.Add(rowStyle);
            return index;
        }

        private void btnSave_Click(Object sender, EventArgs e)
        {
            if (sQLiteConnection == null)
            { sQLiteConnection = CDataAccess.GetSQLiteConnection(_logger).Item1; }

            // Row 0 is the header from AddFirstRow, so data rows start at 1.
            for (int row = 1; row < tlbUsersAndSites.RowCount; row++)
            {
                // GetControlFromPosition skips hidden controls, so the hidden Id label is found by its cell.
                var hidUserId = tlbUsersAndSites.Controls.Cast<Control>().FirstOrDefault(x => tlbUsersAndSites.GetCellPosition(x) == new TableLayoutPanelCellPosition(HiddenUserIdColumnIndex, row)) as Label;
                var ckbIsInSite = tlbUsersAndSites.GetControlFromPosition(IsInSiteColumnIndex, row) as CheckBox;
                var ckbIsManager = tlbUsersAndSites.GetControlFromPosition(IsManagerColumnIndex, row) as CheckBox;

                // A row missing any of the three controls is skipped without error.
                if (hidUserId != null && ckbIsInSite != null && ckbIsManager != null)
                {
                    string? userId = CommonLibrary.CleanText(hidUserId?.Text);
                    bool isInSite = CommonLibrary.CleanBit(ckbIsInSite?.Checked);
                    bool isManager = CommonLibrary.CleanBit(ckbIsManager?.Checked);

                    if (!string.IsNullOrEmpty(userId))
                    {
                        // Reloads the user from the database so the role change is applied to the
                        // stored role string.
                        LocalDallevikUser? localUser = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.Id == userId).FirstOrDefault();

                        if (localUser != null && currentSiteId != null)
                        {
                            string? newUserRoles = string.Empty;

                            // Clearing In Site removes the site role whatever the manager box
                            // shows; a checked box passes the manager flag along with the site id.
                            if (!isInSite)
                            {
                                newUserRoles = CDataAccess.DeleteFromUserRoles(localUser.UserRoles, currentSiteId);
                            }
                            else
                            {
                                newUserRoles = CDataAccess.AddToUserRoles(localUser.UserRoles, new DallevikUserRole { SiteId = currentSiteId, IsManager = isManager });
                            }

                            localUser.UserRoles = newUserRoles;
                            localUser.UpdatedAt = DateTimeOffset.UtcNow;

                            // Each user is written in its own Update call, so rows already saved
                            // stay saved if a later row fails.
                            sQLiteConnection.Update(localUser);
                        }
                    }
                }
            }

            // The message and the OK result follow the loop even when no row led to an update.
            CommonLibrary.ShowMessageBox("All saved.");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(Object sender, EventArgs e)
        {
            // Cancel writes nothing; edits made in the check boxes are dropped when the form
            // closes.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
