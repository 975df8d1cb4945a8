/*
 * Dialog for adding a new local user or editing an existing one, backed by a SQLite connection.
 * The constructor only records which user is being edited. A null or empty id means add mode. On
 * Load, the form reads the signed-in manager's record to work out their site, company and super
 * manager rights, uses those rights to show or hide the role checkboxes, and fills the fields when
 * editing. btnSave_Click validates the input and rejects duplicate usernames. It then builds a
 * LocalDallevikUser in which any field the manager may not change keeps its stored value (or a
 * default when adding), and writes the record through CDataAccess.UpdateSqlLite. The connection is
 * opened once, kept in a field, reused by save and closed when the form closes.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Configuration;
using SQLite;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TaldaFen
{
    public partial class ModifyUser : Form
    {
        private readonly ILogger<MainForm> _logger;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Stays null when the constructor gets a null or empty id, and every branch in Load and
        /// btnSave_Click treats that as add mode rather than edit mode.
        /// </summary>
        private string currentUserId;
        /// <summary>
        /// These three flags describe the signed-in manager, not the user being edited. They are
        /// set in ModifyUser_Load, and btnSave_Click trusts them to decide which checkbox values
        /// are honoured, so save must only run after Load.
        /// </summary>
        private bool isCompanyManager;
        private bool isSuperManager;
        private bool isSiteManager;
        private SQLiteConnection sQLiteConnection;
        /// <summary>
        /// Checked against the cleaned username in btnSave_Click, so a name such as "bob" (3
        /// characters) is rejected while "bobby" (5) passes.
        /// </summary>
        private readonly int _minimumUserNameLength = 5;
        public ModifyUser(ILogger<MainForm> logger,
            IConfiguration configuration, string userId)
        {
            _logger = logger;
            _configuration = configuration;

            InitializeComponent();

            // The empty check keeps currentUserId null for an empty string, so Load and save see
            // only one "add" value.
            if (!string.IsNullOrEmpty(userId))
            {
                currentUserId = userId;
            }
        }
        private void ModifyUser_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The null-conditional covers a form closed before Load ever opened a connection.
            sQLiteConnection?.Close();
        }

        private void ModifyUser_Load(object sender, EventArgs e)
        {
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.BackColor = System.Drawing.ColorTranslator.FromHtml("#0089cf");

            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.BackColor = System.Drawing.ColorTranslator.FromHtml("#002f6d");

            this.btnGenerate.ForeColor = System.Drawing.Color.White;
            this.btnGenerate.BackColor = System.Drawing.ColorTranslator.FromHtml("#faa634");

            this.ttpAll.SetToolTip(this.btnSave, "Click or press enter on keyboard to save this user.");
            this.ttpAll.SetToolTip(this.btnCancel, "Click or press ESC on keyboard to cancel this edit and return to previous screen.");
            this.ttpAll.SetToolTip(this.lblFullName, "Please enter full name.");
            this.ttpAll.SetToolTip(this.txbFullName, "Please enter full name.");
            this.ttpAll.SetToolTip(this.lblEmail, "Please enter Email.");
            this.ttpAll.SetToolTip(this.txbEmail, "Please enter Email.");
            this.ttpAll.SetToolTip(this.lblUserName, "Please enter Username.");
            this.ttpAll.SetToolTip(this.txbUserName, "Please enter Username.");
            this.ttpAll.SetToolTip(this.lblPassword, "Please enter new password, leave empty to keep existing one.");
            this.ttpAll.SetToolTip(this.txbPassword, "Please enter new password, leave empty to keep existing one.");
            this.ttpAll.SetToolTip(this.lblPasswordPrompt, "Please enter new password, leave empty to keep existing one.");
            this.ttpAll.SetToolTip(this.ckbIsUserEnabled, "Please check if user is enabled.");
            this.ttpAll.SetToolTip(this.ckbIsCompanyManager, "Please check if user is company manager.");
            this.ttpAll.SetToolTip(this.ckbIsSuperManager, "Please check if user is super manager.");
            this.ttpAll.SetToolTip(this.lblNotes, "Please enter notes.");
            this.ttpAll.SetToolTip(this.txbNotes, "Please enter notes.");
            this.ttpAll.SetToolTip(this.btnGenerate, "Click to generate a new password.");

            // The settings are read before the connection is requested, and the company and site
            // ids are loaded before the role loop below and btnSave_Click read
            // CDataAccess.CurrentSiteId and CurrentCompanyId.
            CDataAccess.ReadAllAppSettings(_configuration);

            if (sQLiteConnection == null)
            {
                sQLiteConnection = CDataAccess.GetSQLiteConnection(_logger).Item1;
            }

            CDataAccess.GetCurrentCompanyIdAndSiteId(sQLiteConnection, _logger);
            var currentManagerIdAndFullNameResult = CDataAccess.GetCurrentUserIdAndFullName(sQLiteConnection, _logger);
            // The second tuple element of the lookup is matched against user Id. If no row
            // matches, manager is null and the null-conditionals below leave all three rights
            // false.
            var manager = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.Id == currentManagerIdAndFullNameResult.Item2).FirstOrDefault();

            isSiteManager = false;
            // A manager counts as site manager only if one of their roles names the current site
            // with IsManager set. A manager role for another site does not count.
            var managerRoles = CDataAccess.ConvertStringToUserRoles(manager?.UserRoles);
            if (managerRoles != null && managerRoles.Count > 0)
            {
                foreach (var item in managerRoles)
                {
                    if (item.SiteId == CDataAccess.CurrentSiteId && item.IsManager == true)
                    {
                        isSiteManager = true;
                    }
                }
            }

            if (manager?.IsCompanyManager == true)
            {
                isCompanyManager = true;
            }

            if (manager?.IsSuperManager == true)
            {
                isSuperManager = true;
            }

            // Visibility follows a hierarchy: any of the three rights shows the site checkboxes,
            // company or super shows the company checkbox, and only super shows the super
            // checkbox.
            if (isSiteManager || isCompanyManager || isSuperManager)
            {
                this.ckbUserInSite.Visible = true;
                this.ckbSiteManager.Visible = true;

            }
            else
            {
                this.ckbUserInSite.Visible = false;
                this.ckbSiteManager.Visible = false;
            }

            if (isCompanyManager || isSuperManager)
            {
                this.ckbIsCompanyManager.Visible = true;
            }
            else
            {
                this.ckbIsCompanyManager.Visible = false;
            }

            if (isSuperManager)
            {
                this.ckbIsSuperManager.Visible = true;
            }
            else
            {
                this.ckbIsSuperManager.Visible = false;
            }

            LocalDallevikUser user = new LocalDallevikUser();

            if (!string.IsNullOrEmpty(currentUserId))
            {
                // The form fields are filled straight from the first row with the matching Id.
                user = sQLiteConnection.Table<LocalDallevikUser>()
                        .Where(x => x.Id == currentUserId).FirstOrDefault();

                this.txbFullName.Text = user.FullName;
                this.txbEmail.Text = user.Email;
                this.txbUserName.Text = user.UserName;

                this.ckbIsUserEnabled.Checked = user.IsUserEnabled;
                this.ckbIsCompanyManager.Checked = user.IsCompanyManager;
                this.ckbIsSuperManager.Checked = user.IsSuperManager;

                this.txbNotes.Text = user.Notes;

                var managedUserRoles = CDataAccess.ConvertStringToUserRoles(user.UserRoles);
                if (managedUserRoles != null && managedUserRoles.Count > 0)
                {
                    foreach (var item in managedUserRoles)
                    {
                        // Only the role for the current site affects the checkboxes. If several
                        // roles carry this site id, the last one decides ckbSiteManager.
                        if (item.SiteId == CDataAccess.CurrentSiteId)
                        {
                            ckbUserInSite.Checked = true;
                            ckbSiteManager.Checked = item.IsManager;
                        }
                    }
                }
            }
            else
            {
                this.lblManageUser.Text = "Add User";
                // When a user is added by someone allowed to assign sites, "Is In Site" starts
                // checked so the new user lands in the current site by default.
                if (isSiteManager || isCompanyManager || isSuperManager)
                {
                    this.ckbUserInSite.Checked = true;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string fullName = CommonLibrary.CleanText(txbFullName.Text);
            if (string.IsNullOrEmpty(fullName))
            {
                CommonLibrary.ShowMessageBox("Full Name is empty!", false);
                return;
            }

            string userName = CommonLibrary.CleanText(this.txbUserName.Text);
            // The order of checks is full name, then username, then email, then password. Each
            // failure shows one message and returns without touching the database.
            if (string.IsNullOrEmpty(userName) || userName.Length < _minimumUserNameLength)
            {
                CommonLibrary.ShowMessageBox($"userName cannnot be empty, and cannot be shorter than {_minimumUserNameLength} characters!", false);
                return;
            }

            string email = CommonLibrary.CleanText(txbEmail.Text);
            if (string.IsNullOrEmpty(email))
            {
                CommonLibrary.ShowMessageBox("Password Reset Email is empty!", true);
                return;
            }

            string password = CommonLibrary.CleanText(txbPassword.Text);
            // A typed password must meet both the length and special-character rules. An empty box
            // skips these rules here, which lets an edit keep the existing password.
            if (!string.IsNullOrEmpty(password))
            {
                if (password.Length < CDataAccess.MinimumPasswordLength)
                {
                    CommonLibrary.ShowMessageBox($"Password is too short, minimum is {CDataAccess.MinimumPasswordLength}!", false);
                    return;
                }

                if (!CDataAccess.PasswordSpecialChars.Any(s => password.Contains(s)))
                {
                    CommonLibrary.ShowMessageBox("Password does not contain any special character, it must contain at least one of \"" + string.Join("", CDataAccess.PasswordSpecialChars) + "\"!", true);
                    return;
                }
            }

            // Adding a user makes a password mandatory. An empty box has length 0, so it fails
            // this check even though the rules above were skipped.
            if (string.IsNullOrEmpty(currentUserId))
            {
                if (password.Length < CDataAccess.MinimumPasswordLength)
                {
                    CommonLibrary.ShowMessageBox($"Password is too short, minimum is {CDataAccess.MinimumPasswordLength}!", true);
                    return;
                }
            }

            if (sQLiteConnection == null)
            {
                sQLiteConnection = CDataAccess.GetSQLiteConnection(_logger).Item1;
            }

            // Both branches compare lowercased names, so "Admin1" clashes with "admin1". When
            // editing, a match on the user's own Id is allowed, so saving without renaming
            // succeeds.
            if (string.IsNullOrEmpty(currentUserId))
            {
                var existingUser = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.UserName.ToLower() == userName.ToLower()).FirstOrDefault();
                if (existingUser != null)
                {
                    CommonLibrary.ShowMessageBox("Another user with the UserName " + userName + " already exists, please pick another one!", true);
                    return;
                }
            }
            else
            {
                var existingUser = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.UserName.ToLower() == userName.ToLower()).FirstOrDefault();
                if (existingUser != null && existingUser.Id != currentUserId)
                {
                    CommonLibrary.ShowMessageBox("Another user with the UserName " + userName + " already exists, please pick another one!", true);
                    return;
                }
            }

            LocalDallevikUser data = new LocalDallevikUser();
            LocalDallevikUser currentItem = new LocalDallevikUser();

            if (string.IsNullOrEmpty(currentUserId))
            {
                // A new user gets a fresh Id and a fresh salt from GenerateRandomKey(32). The
                // password, which has already passed validation, is hashed with that salt.
                data.Id = CDataAccess.GenerateGuid();
                data.PasswordSalt = CommonLibrary.GenerateRandomKey(32);
                data.PasswordHash = CommonLibrary.GetMd5HashedString(password, data.PasswordSalt);

                // Role and manager flags come from the checkboxes only when the signed-in manager
                // holds a matching right. Otherwise a new user gets empty roles and false flags,
                // whatever the hidden checkboxes hold.
                if (isSiteManager || isCompanyManager || isSuperManager)
                {
                    if (this.ckbUserInSite.Checked)
                    {
                        DallevikUserRole userRole = new DallevikUserRole();
                        userRole.SiteId = CDataAccess.CurrentSiteId;
                        userRole.IsManager = ckbSiteManager.Checked;
                        data.UserRoles = CDataAccess.AddToUserRoles(string.Empty, userRole);
                    }
                    else
                    {
                        data.UserRoles = string.Empty;
                    }
                }
                else
                {
                    data.UserRoles = string.Empty;
                }

                if (isCompanyManager || isSuperManager)
                {
                    data.IsCompanyManager = ckbIsCompanyManager.Checked;
                }
                else
                {
                    data.IsCompanyManager = false;
                }

                if (isSuperManager)
                {
                    data.IsSuperManager = ckbIsSuperManager.Checked;
                }
                else
                {
                    data.IsSuperManager = false;
                }
            }
            else
            {
                // The stored row supplies every value the current manager may not change, so
                // nothing they cannot edit is lost on save.
                currentItem = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.Id == currentUserId).FirstOrDefault();
                data.Id = currentItem.Id;
                // Both branches reuse the stored salt. A non-empty password is hashed with it, and
                // an empty box copies the stored hash, so the old password keeps working.
                if (!string.IsNullOrEmpty(password))
                {
                    data.PasswordSalt = currentItem.PasswordSalt;
                    data.PasswordHash = CommonLibrary.GetMd5HashedString(password, currentItem.PasswordSalt);
                }
                else
                {
                    data.PasswordSalt = currentItem.PasswordSalt;
                    data.PasswordHash = currentItem.PasswordHash;
                }

                if (isSiteManager || isCompanyManager || isSuperManager)
                {
                    if (this.ckbUserInSite.Checked)
                    {
                        DallevikUserRole userRole = new DallevikUserRole();
                        userRole.SiteId = CDataAccess.CurrentSiteId;
                        userRole.IsManager = ckbSiteManager.Checked;
                        // The stored role string and a role for the current site are passed to
                        // AddToUserRoles, so roles for other sites stay in the string that goes
                        // back to the database.
                        data.UserRoles = CDataAccess.AddToUserRoles(currentItem.UserRoles, userRole);
                    }
                    else
                    {
                        // Unchecking "Is In Site" passes the stored roles and the current site id
                        // to DeleteFromUserRoles, and the result replaces the stored roles.
                        data.UserRoles = CDataAccess.DeleteFromUserRoles(currentItem.UserRoles, CDataAccess.CurrentSiteId);
                    }
                }
                else
                {
                    data.UserRoles = currentItem.UserRoles;
                }

                if (isCompanyManager || isSuperManager)
                {
                    data.IsCompanyManager = ckbIsCompanyManager.Checked;
                }
                else
                {
                    data.IsCompanyManager = currentItem.IsCompanyManager;
                }

                if (isSuperManager)
                {
                    data.IsSuperManager = ckbIsSuperManager.Checked;
                }
                else
                {
                    data.IsSuperManager = currentItem.IsSuperManager;
                }
            }

            // These fields are taken from the form and the current context in both modes. The
            // company id is the current one, so saving moves an edited user into the current
            // company.
            data.CompanyId = CDataAccess.CurrentCompanyId;
            data.DallevikType = DallevikType.User;
            data.FullName = fullName;
            data.Email = email;
            data.UserName = userName;
            data.IsUserEnabled = ckbIsUserEnabled.Checked;
            string notes = CommonLibrary.CleanText(txbNotes.Text);
            data.Notes = notes;
            data.UpdatedAt = DateTimeOffset.UtcNow;
            // The same call saves both new and edited users, keyed by data.Id. DialogResult is set
            // to OK only after the write, so the caller can treat OK as "saved".
            CDataAccess.UpdateSqlLite(data.Id, data, sQLiteConnection, _logger);
            CommonLibrary.ShowMessageBox($"User with Id {data.Id} saved.", false);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Also reached through Esc, because the designer sets this button as CancelButton.
            // Nothing is written to the database.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // The generated value only fills the text box, so it goes through the same validation
            // in btnSave_Click as a typed password. Because only its hash is stored, this message
            // box is the one place it is shown.
            string generatedPassword = CDataAccess.GeneratePassword(8, true, true, true, true);
            this.txbPassword.Text = generatedPassword;
            CommonLibrary.ShowMessageBox("Please make sure you write down the new password " + generatedPassword + ", there no way to retrieve it after this screen!", false);
        }
    }
}
