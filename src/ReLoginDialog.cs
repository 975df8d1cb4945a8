using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using SQLite;

namespace TaldaFen;

/// <summary>
/// Re-Login dialog form class
/// </summary>
public partial class ReLoginDialog : Form
{
    /// <summary>
    /// Logger interface.
    /// </summary>
    private readonly ILogger<MainForm> _logger;

    /// <summary>
    /// Current configuration read from appsettings.json
    /// </summary>
    private readonly IConfiguration _configuration;

    /// <summary>
    /// Logged in user ID
    /// </summary>
    private string currentUserId;

    /// <summary>
    /// SQLite connection.
    /// </summary>
    private SQLite.SQLiteConnection sQLiteConnection;

    /// <summary>
    /// Re-Login dialog form class for login after timeout or when asked by the application.
    /// </summary>
    /// <param name="logger">Reference to logger</param>
    /// <param name="configuration">Reference to app configuration from appsettings.json</param>
    /// <param name="userId">Current logged in user Id</param>
    public ReLoginDialog(ILogger<MainForm> logger, IConfiguration configuration, string userId)
    {
        _logger = logger;
        _configuration = configuration;
        currentUserId = userId;
        InitializeComponent();
    }

    /// <summary>
    /// Handle login button click event.
    /// </summary>
    /// <param name="sender">Reference to the calling control</param>
    /// <param name="e">Event handler</param>
    private void btnLogin_Click(object sender, EventArgs e)
    {
        // Empty input after cleaning is rejected before any database access.
        string clearedPassword = CommonLibrary.CleanText(passwordTextBox.Text);
        if (string.IsNullOrEmpty(clearedPassword))
        {
            CommonLibrary.ShowMessageBox("Password is empty!", true);
            passwordTextBox.Focus();
            return;
        }

        // Get SQLite connection.
        if (sQLiteConnection == null)
        {
            (sQLiteConnection, _) = CDataAccess.GetSQLiteConnection(_logger);
        }

        // Get current company and site from local database if not already set for the user.
        CDataAccess.GetCurrentCompanyIdAndSiteId(sQLiteConnection, _logger);

        string selectedUserId = CommonLibrary.CleanText(cmbUserName.SelectedValue);
        LocalDallevikUser? localDallevikUser = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.Id == selectedUserId).FirstOrDefault();
        if (localDallevikUser == null)
        {
            CommonLibrary.ShowMessageBox($"User with Id {selectedUserId} not found!", true);
            return;
        }

        if (localDallevikUser.IsUserEnabled != true)
        {
            CommonLibrary.ShowMessageBox("User disabled!", true);
            return;
        }

        // For users, a DeletedAt equal to DateTimeOffset.MinValue counts as not deleted, while
        // company and site treat any non-null DeletedAt as deleted.
        if (localDallevikUser.DeletedAt != null && localDallevikUser.DeletedAt > DateTimeOffset.MinValue)
        {
            CommonLibrary.ShowMessageBox("User deleted!", true);
            return;
        }

        // The cleaned password is what gets hashed, so changing CleanText changes which stored
        // hashes can match.
        if (CommonLibrary.GetMd5HashedString(clearedPassword, localDallevikUser.PasswordSalt) != localDallevikUser.PasswordHash)
        {
            CommonLibrary.ShowMessageBox("Wrong password!", true);
            passwordTextBox.Focus();
            return;
        }

        // CurrentCompanyId and CurrentSiteId come from GetCurrentCompanyIdAndSiteId above, so that
        // call must stay ahead of these lookups.
        LocalDallevikCompany? localDallevikCompany = sQLiteConnection.Table<LocalDallevikCompany>().Where(x => x.Id == CDataAccess.CurrentCompanyId).FirstOrDefault();
        if (localDallevikCompany == null)
        {
            CommonLibrary.ShowMessageBox($"Company {CDataAccess.CurrentCompanyId} not found!", true);
            return;
        }

        if (localDallevikCompany.IsCompanyEnabled != true)
        {
            CommonLibrary.ShowMessageBox($"Company {CDataAccess.CurrentCompanyId} disabled!", true);
            return;
        }

        if (localDallevikCompany.DeletedAt != null)
        {
            CommonLibrary.ShowMessageBox($"Company {CDataAccess.CurrentCompanyId} deleted!", true);
            return;
        }

        LocalDallevikSite? localDallevikSite = sQLiteConnection.Table<LocalDallevikSite>().Where(x => x.Id == CDataAccess.CurrentSiteId).FirstOrDefault();
        if (localDallevikSite == null)
        {
            CommonLibrary.ShowMessageBox($"Site {CDataAccess.CurrentSiteId} not found!", true);
            return;
        }

        if (localDallevikSite.IsSiteEnabled != true)
        {
            CommonLibrary.ShowMessageBox($"Site {CDataAccess.CurrentSiteId} disabled!", true);
            return;
        }

        if (localDallevikSite.DeletedAt != null)
        {
            CommonLibrary.ShowMessageBox($"Site {CDataAccess.CurrentSiteId} deleted!", true);
            return;
        }

        // Store login log in local database.
        LocalDallevikLog localDallevikLog = new()
        {
            Id = CDataAccess.GenerateGuid(),
            DallevikType = DallevikType.Log,
            Action = "Login",
            ActionTime = DateTime.Now,
            UpdatedAt = DateTimeOffset.UtcNow,
            Channel = "App",
            CompanyId = CDataAccess.CurrentCompanyId,
            CompanyName = localDallevikCompany.CompanyName,
            IpV4Address = CommonLibrary.GetCurrentUserIpV4Address(),
            IpV4Name = CommonLibrary.GetCurrentUserIpV4Name(),
            DallevikUserId = localDallevikUser.Id,
            SiteId = CDataAccess.CurrentSiteId,
            SiteName = localDallevikSite.SiteName,
            UserName = localDallevikUser.FullName
        };
        // The login is logged before the current-user row is replaced, using the company and site
        // names checked above.
        sQLiteConnection.Insert(localDallevikLog);

        // Clearing the table first keeps exactly one current-user row, the one inserted below.
        sQLiteConnection.DeleteAll<LocalDallevikCurrentUser>();

        LocalDallevikCurrentUser localDallevikCurrentUser = new()
        {
            DallevikUserId = localDallevikUser.Id,
            DallevikUserName = localDallevikUser.FullName,
            LoggedInAt = DateTime.Now,
            UpdatedAt = DateTimeOffset.UtcNow
        };
        sQLiteConnection.Insert(localDallevikCurrentUser);

        // The connection is closed here on success, and FormClosed closes it again through its
        // null-conditional call.
        sQLiteConnection.Close();

        // OK tells the caller that re-login succeeded; Cancel and Forgot Password end the
        // application instead of returning.
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Redirect to socket mobile website to buy the product.
    /// </summary>
    /// <param name="sender">Reference to the calling control</param>
    /// <param name="e">Event handler</param>
    private void socketLogo_Click(object sender, EventArgs e)
    {
        CommonLibrary.OpenLinkInBrowser("https://www.socketmobile.com");
    }

    /// <summary>
    /// Close SQLite connection on form close.
    /// </summary>
    /// <param name="sender">Reference to the calling control</param>
    /// <param name="e">Event handler</param>
    private void ReLoginDialog_FormClosed(object sender, FormClosedEventArgs e)
    {
        sQLiteConnection?.Close();
    }

    /// <summary>
    /// Load settings, data and initialize variables.
    /// </summary>
    /// <param name="sender">Reference to the calling control</param>
    /// <param name="e">Event handler</param>
    private async void ReLoginDialog_Load(object sender, EventArgs e)
    {
        // Read all settings from app configuration file.
        CDataAccess.ReadAllAppSettings(_configuration);

        // Decorate Forgot Password link to act as a link in the page.
        lklForgotPassword.LinkBehavior = LinkBehavior.AlwaysUnderline;

        // Set button colors and tool tips.
        btnLogin.ForeColor = Color.White;
        btnLogin.BackColor = ColorTranslator.FromHtml("#0089cf");

        btnCancel.ForeColor = Color.White;
        btnCancel.BackColor = ColorTranslator.FromHtml("#002f6d");

        ttpAll.SetToolTip(btnLogin, "Click or press enter on keyboard to login after entering password.");
        ttpAll.SetToolTip(btnCancel, "Click or press ESC on keyborad to quit this application.");
        ttpAll.SetToolTip(cmbUserName, "Please select Username from list.");
        ttpAll.SetToolTip(passwordTextBox, "Please enter password then click on Login button or press enter key on keyboard.");
        ttpAll.SetToolTip(lblSelectUsername, "Please select Username from list.");
        ttpAll.SetToolTip(lblEnterPassword, "Please enter password then click on Login button or press enter key on keyboard.");
        ttpAll.SetToolTip(socketLogo, "Click to go to Socket Mobile, Inc. web site.");

        // If currentUserId is passed, we use that else we get currentUserId from local database.
        // Get SQLite connection.
        if (sQLiteConnection == null)
        {
            (sQLiteConnection, _) = CDataAccess.GetSQLiteConnection(_logger);
        }

        // With no user Id from the caller, the most recently logged-in user is used; if there is
        // none, currentUserId stays empty.
        if (string.IsNullOrEmpty(currentUserId))
        {
            string latestLoggedInUserId = CDataAccess.GetLatestLoggedInUserId(sQLiteConnection, _logger);
            if (!string.IsNullOrEmpty(latestLoggedInUserId))
            {
                currentUserId = latestLoggedInUserId;
            }
        }

        // Only the user matching currentUserId is loaded, so the combo box offers at most that one
        // user.
        List<LocalDallevikUser> localDallevikUsers = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.Id == currentUserId).ToList();
        // If no user is passed, none is found locally and there is no internet connection, the
        // list stays empty and so does the combo box.
        if (localDallevikUsers == null || !localDallevikUsers.Any())
        {
            // Synchronize with cloud if internet connection is present.
            bool isCloudConnected = await CommonLibrary.CheckForInternetConnection();
            if (isCloudConnected == true)
            {
                // When no container is returned, SyncAll is skipped, but settings are still reread
                // and countries still synchronized.
                Microsoft.Azure.Cosmos.Container? container = await CDataAccess.GetDallevikContainer(_logger);
                if (container != null)
                {
                    // Run synchronization in sync mode.
                    Task.Run(() => CDataAccess.SyncAll(CDataAccess.CurrentCompanyId, sQLiteConnection, container, _logger)).Wait();
                }

                // Read all app settings from the database again since during sync some of the settings value might change.
                CDataAccess.ReadAllAppSettings(_configuration);

                // Run countries synchronization in sync mode.
                Task.Run(() => CDataAccess.SyncCountries(sQLiteConnection, _logger)).Wait();

                localDallevikUsers = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.Id == currentUserId).ToList();
            }
        }

        // DataSource is cleared before Items.Clear, because WinForms throws when Items is changed
        // while the control is data-bound.
        cmbUserName.DataSource = null;
        cmbUserName.Items.Clear();
        cmbUserName.DisplayMember = "UserName";
        cmbUserName.ValueMember = "Id";
        cmbUserName.DataSource = new BindingSource(localDallevikUsers, null);
        // SelectedValue is set only after binding, since it is matched against the Id ValueMember
        // of the bound list.
        cmbUserName.SelectedValue = currentUserId;

        passwordTextBox.Focus();
    }

    /// <summary>
    /// Handle forgot password link clicked event.
    /// </summary>
    /// <param name="sender">Reference to the calling control</param>
    /// <param name="e">Event handler</param>
    private void lklForgotPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        DialogResult dialogResult = DialogResult.None;
        // The dialog hides while ForgotPassword is shown modally, so only one login window is
        // visible at a time.
        Hide();
        using (ForgotPassword forgotPassword = new(_logger, _configuration, currentUserId))
        {
            dialogResult = forgotPassword.ShowDialog();
        }

        // A completed reset ends the application with ForgotPasswordComplete; any other result
        // brings this dialog back.
        if (dialogResult == DialogResult.OK)
        {
            CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.ForgotPasswordComplete);
        }
        else
        {
            Show();
            // Restoring from minimized before Activate makes the dialog visible again rather than
            // only focused in the taskbar.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            Activate();
        }
    }

    /// <summary>
    /// Handle cancel button click event.
    /// </summary>
    /// <param name="sender">Reference to the calling control</param>
    /// <param name="e">Event handler</param>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancel exits the whole application with ReLoginDidNotComplete, not just this dialog.
        DialogResult = DialogResult.Cancel;
        CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.ReLoginDidNotComplete);
    }
}
