/*
 * Shows a dialog where a user picks their username and is emailed a password reset link. On load,
 * the combo box is filled from SQLite with users whose CompanyId equals
 * CDataAccess.CurrentCompanyId and whose UserRoles contain CDataAccess.CurrentSiteId. If there are
 * none and the machine is online, it syncs from the cloud container and runs the query again. On
 * Send, a reset guid is made in the cloud when online or in SQLite when offline, and a log row is
 * stored. The email is then sent at once or saved in the local email queue.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.Data;
using SQLite;
using Microsoft.Azure.Cosmos;

namespace TaldaFen
{
    public partial class ForgotPassword : Form
    {
        /// <summary>
        /// The logger is typed for MainForm, not this form, and is passed on to every data-access
        /// and helper call.
        /// </summary>
        private readonly ILogger<MainForm> _logger;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Id to preselect in the combo box. It stays null when the constructor gets null or empty,
        /// and then Load falls back to the latest logged-in user.
        /// </summary>
        private string currentUserId;
        /// <summary>
        /// Shared by Load and Send. Each handler fetches it only while it is still null, and
        /// FormClosed closes it.
        /// </summary>
        private SQLiteConnection? sQLiteConnection = null;

        public ForgotPassword(ILogger<MainForm> logger, IConfiguration configuration, string userId)
        {
            _logger = logger;
            _configuration = configuration;
            InitializeComponent();

            // Only a non-empty id is kept, so Load's IsNullOrEmpty check can still pick the
            // remembered user.
            if (!string.IsNullOrEmpty(userId))
            {
                currentUserId = userId;
            }
        }

        private void ForgotPassword_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The null-conditional covers a form closed before either handler got a connection.
            sQLiteConnection?.Close();
        }

        private async void ForgotPassword_Load(object sender, EventArgs e)
        {
            // Button colours are applied here in code; the designer only sets
            // UseVisualStyleBackColor.
            btnSend.ForeColor = Color.White;
            btnSend.BackColor = System.Drawing.ColorTranslator.FromHtml("#0089cf");

            btnCancel.ForeColor = Color.White;
            btnCancel.BackColor = System.Drawing.ColorTranslator.FromHtml("#002f6d");

            // Get  All AppSettings
            CDataAccess.ReadAllAppSettings(_configuration);

            if (sQLiteConnection == null)
            {
                // The connection is taken from the connect member of the object that
                // GetSQLiteConnection returns.
                sQLiteConnection = CDataAccess.GetSQLiteConnection(_logger).connect;
            }

            // First, check for users of the current site
            List<LocalDallevikUser>? lstUsers =  sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.CompanyId == CDataAccess.CurrentCompanyId && x.UserRoles != null && x.UserRoles.Contains(CDataAccess.CurrentSiteId)).ToList();

            // Any local match fills the list straight from SQLite; otherwise the online branch is
            // tried.
            if (lstUsers != null && lstUsers.Count > 0)
            {
                // DataSource is cleared before Items.Clear, because WinForms does not allow
                // changing Items while a DataSource is bound.
                cmbUserName.DataSource = null;
                cmbUserName.Items.Clear();
                cmbUserName.DisplayMember = "UserName";
                // With ValueMember set to Id, SelectedValue holds the user's Id while the list
                // shows UserName.
                cmbUserName.ValueMember = "Id";

                cmbUserName.DataSource = new BindingSource(lstUsers, null);

                // An automatic login from remember me data?
                if (string.IsNullOrEmpty(currentUserId))
                {
                    // Used only when the caller passed no id, so the most recently logged-in user
                    // is preselected.
                    string? latestLoggedInUserId = CDataAccess.GetLatestLoggedInUserId(sQLiteConnection, _logger);
                    if (!string.IsNullOrEmpty(latestLoggedInUserId))
                    {
                        currentUserId = latestLoggedInUserId;
                    }
                }

                // The match is made on Id. When no id is known, an empty string is passed instead
                // of null.
                cmbUserName.SelectedValue = currentUserId ?? string.Empty;
            }
            else
            {
                // No users so proceed to check if Internet is active (True/False = Online/Offline)
                if (await CommonLibrary.CheckForInternetConnection())
                {
                    // If no container is returned, the full sync is skipped, but countries are
                    // still synced and the user query is run again.
                    Container? container = await CDataAccess.GetDallevikContainer(_logger);

                    if (container != null)
                    {
                        // Sync All tables
                        Task.Run(async () => await CDataAccess.SyncAll(CDataAccess.CurrentCompanyId, sQLiteConnection, container, _logger)).Wait();
                    }

                    // Reload all app settings after sync
                    CDataAccess.ReadAllAppSettings(_configuration);

                    // Check if there are new or updated Countries
                    Task.Run(async () => await CDataAccess.SyncCountries(sQLiteConnection, _logger)).Wait();
                    
                    // Recheck for users of the current site
                    lstUsers = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.CompanyId == CDataAccess.CurrentCompanyId && x.UserRoles != null && x.UserRoles.Contains(CDataAccess.CurrentSiteId)).ToList();

                    // The list may still be empty after the sync, which leaves the combo box with
                    // no entries. When offline, nothing is bound at all.
                    cmbUserName.DataSource = null;
                    cmbUserName.Items.Clear();
                    cmbUserName.DisplayMember = "UserName";
                    cmbUserName.ValueMember = "Id";

                    cmbUserName.DataSource = new BindingSource(lstUsers, null);

                    // An automatic login from remember me data?
                    if (string.IsNullOrEmpty(currentUserId))
                    {
                        string? latestLoggedInUserId = CDataAccess.GetLatestLoggedInUserId(sQLiteConnection, _logger);
                        if (!string.IsNullOrEmpty(latestLoggedInUserId))
                        {
                            currentUserId = latestLoggedInUserId;
                        }
                    }

                    cmbUserName.SelectedValue = currentUserId ?? string.Empty;
                }
            }

            // Logs which id the form tried to select, under the literal label "FunctionName".
            CommonLibrary.ShowInfoAndError("FunctionName", "Set selected value to " + currentUserId, _logger, false);
        }

        private void btnCancel_Click(object? sender, EventArgs e)
        {
            // The designer sets CancelButton to this button, so pressing Esc takes this same path.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private async void btnSend_Click(object sender, EventArgs e)
        {
            // Get latest connection
            if (sQLiteConnection == null)
            {
                sQLiteConnection = CDataAccess.GetSQLiteConnection(_logger).connect;
            }

            // Initialize current company and site
            CDataAccess.GetCurrentCompanyIdAndSiteId(sQLiteConnection, _logger);


            // This is the chosen user's Id, because ValueMember is Id.
            string selectedUserId = CommonLibrary.CleanText(cmbUserName.SelectedValue);

            LocalDallevikUser? user = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.Id == selectedUserId).FirstOrDefault();
            // An unknown id shows an error and returns early, leaving the dialog open and storing
            // nothing.
            if (user == null)
            {
                CommonLibrary.ShowMessageBox("User with Id " + selectedUserId + " not found!", true);
                return;
            }

            string resetGuid = string.Empty;

            // When online, the guid is made through the cloud container using a copy of the user,
            // and all tables are synced if a container was found. When offline, the guid is
            // written to SQLite instead.
            if (await CommonLibrary.CheckForInternetConnection())
            {
                // Generate password reset guid in the cloud
                Container? container = await CDataAccess.GetDallevikContainer(_logger);

                resetGuid = await CDataAccess.GeneratePasswordResetGuidAsync(CDataAccess.CopyFromLocalDallevikUser(user), container, _logger);

                if (container != null)
                {
                    // Sync All tables
                    Task.Run(async () => await CDataAccess.SyncAll(CDataAccess.CurrentCompanyId, sQLiteConnection, container, _logger)).Wait();
                }
            }
            else
            {
                // Generate password reset guid locally
                resetGuid = CDataAccess.GeneratePasswordResetGuidSQLite(user, sQLiteConnection, _logger);
            }

            string toEmail = user.Email;
            string ccEmail = "";
            // Every reset email is blind-copied to the developer address.
            string bccEmail = CommonLibrary.DeveloperEmailAddress;
            string subject = CDataAccess.SelnoTrolicationName + " Password Reset Email for " + user.Email;

            // The body is built line by line; empty strings add blank lines.
            string msgBody = CMailKit.AddLineToEmailBody(user.FullName + ", ");
            msgBody += CMailKit.AddLineToEmailBody(string.Empty);
            msgBody += CMailKit.AddLineToEmailBody("You have requested to reset your " + CDataAccess.SelnoTrolicationName + " password (app), please click on the link below or copy and open it in a browser window:");
            msgBody += CMailKit.AddLineToEmailBody(string.Empty);
            string? resetPasswordUrl = $"{CDataAccess.DallevikWebBaseURL}/ResetPassword?email={Uri.EscapeDataString(user.Email ?? string.Empty)}&guid={resetGuid}";
            msgBody += CMailKit.AddLineToEmailBody("<a href=\"" + resetPasswordUrl + "\" target=\"_blank\">Click Here!</a>");
            // The raw URL is repeated as plain text so it can be copied when the link cannot be
            // clicked.
            msgBody += CMailKit.AddLineToEmailBody(resetPasswordUrl ?? "");
            msgBody += CMailKit.AddLineToEmailBody(string.Empty);
            // Both stamps come from UtcNow and use the "G" pattern of the current culture.
            msgBody += CMailKit.AddLineToEmailBody("UTC Time: " + DateTime.UtcNow.ToString("G") + ". Local Time: " + DateTime.UtcNow.ToLocalTime().ToString("G"));
            msgBody += CMailKit.AddLineToEmailBody(string.Empty);

            // Store log
            LocalDallevikCompany company = sQLiteConnection.Table<LocalDallevikCompany>().Where(x => x.Id == CDataAccess.CurrentCompanyId).FirstOrDefault();
            // Company and site can be missing, so the log reads their names with ?. and may store
            // null.
            LocalDallevikSite site = sQLiteConnection.Table<LocalDallevikSite>().Where(x => x.Id == CDataAccess.CurrentSiteId).FirstOrDefault();

            // ActionTime is local time, while UpdatedAt is a UTC offset value.
            LocalDallevikLog log = new LocalDallevikLog
            {
                Id = CDataAccess.GenerateGuid(),
                Action = "ForgotPasswordEmailSent",
                ActionTime = DateTime.Now,
                Channel = "App",
                CompanyId = CDataAccess.CurrentCompanyId,
                CompanyName = company?.CompanyName,
                IpV4Address = CommonLibrary.GetCurrentUserIpV4Address(),
                IpV4Name = CommonLibrary.GetCurrentUserIpV4Name(),
                DallevikType = DallevikType.Log,
                DallevikUserId = user.Id,
                UserName = user.FullName,
                UpdatedAt = DateTimeOffset.UtcNow,
                SiteId = CDataAccess.CurrentSiteId,
                SiteName = site?.SiteName
            };

            // Store authority log
            sQLiteConnection.Insert(log);

            // Send out Email - check for Internet first - True/False = Online/Offline
            if (await CommonLibrary.CheckForInternetConnection())
            {
                // We are online so send now
                bool sendResult = await CMailKit.SendEmailAsync(toEmail, ccEmail, bccEmail, subject, msgBody);

                // The message reports success or failure from sendResult, and the cloud sync below
                // runs in either case.
                CommonLibrary.ShowMessageBox("Forgot Password link email sent " + (sendResult == true ? "successfully" : "failed") + ".");

                // Sync to cloud
                Container? container = await CDataAccess.GetDallevikContainer(_logger);
                // Unlike in Load, the container is passed here even when it is null.
                await CDataAccess.SyncAll(CDataAccess.CurrentCompanyId, sQLiteConnection, container, _logger);
            }
            else
            {
                // The queued row holds every field needed to send the same email later.
                LocalDallevikEmailQueue emailQueue = new LocalDallevikEmailQueue
                {
                    ToEmail = toEmail,
                    CcEmail = ccEmail,
                    BccEmail = bccEmail,
                    EmailSubject = subject,
                    EmailHtmlBody = msgBody,
                    UpdatedAt = DateTimeOffset.UtcNow,
                };

                // Store in email queue on LOCAL database
                sQLiteConnection.Insert(emailQueue);

                CommonLibrary.ShowMessageBox("Forgot Password reset Email queued and will be sent when Internet connection is available.");
            }

            // Every path that gets past the user lookup ends with OK, whether the email was sent,
            // failed, or was queued.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
