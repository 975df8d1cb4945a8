/*
 * Runs the login step against a local SQLite database. On load it reads settings, opens the
 * connection and runs first-time setup if the database is new or has no stored company and site
 * ids. It then fills the user list with users of the current company whose roles contain the
 * current site, running a cloud sync first when that list is empty and the internet is reachable.
 * On login it checks the password against the stored salted hash and confirms the user, company
 * and site are enabled and not deleted. It then writes a login log row, replaces the current-user
 * row, closes the connection and returns OK.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.ComponentModel;

namespace TaldaFen;

public class LoginDialog : Form
{
   private readonly ILogger<MainForm> _logger;
   private readonly IConfiguration _configuration;
   /// <summary>
   /// Opened in Load and shared by the login and sync handlers, each of which reopens it if it is
   /// null. It is closed after a successful login and again when the form closes.
   /// </summary>
   private SQLite.SQLiteConnection? sQLiteConnection = null;

   public LoginDialog(ILogger<MainForm> logger, IConfiguration configuration)
   {
      _logger = logger;
      _configuration = configuration;
      InitializeComponent();
   }

   /// <summary>
   /// Sets the dialog result and then calls the application-exit helper with LoginDidNotComplete,
   /// rather than just returning the result to the caller.
   /// </summary>
   private void btnCancel_Click(object? sender, EventArgs e)
   {
      this.DialogResult = DialogResult.Cancel;

      CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.LoginDidNotComplete);
   }

   /// <summary>
   /// Checks run in this order: password not empty, user found, user enabled, user not deleted,
   /// hash matches, then company and site. The first failure shows a message and returns, which
   /// leaves the dialog open for another attempt.
   /// </summary>
   private void btnLogin_Click(object? sender, EventArgs e)
   {
      string currentPassword = CommonLibrary.CleanText(passwordTextBox.Text);
      if (string.IsNullOrEmpty(currentPassword))
      {
         CommonLibrary.ShowMessageBox("Password is empty!", isError: true);
         passwordTextBox.Focus();
         return;
      }

      // The first return value, the just-created flag, is discarded here because Load has already
      // handled first-time setup.
      if (sQLiteConnection == null)
      {
         (sQLiteConnection, _) = CDataAccess.GetSQLiteConnection(_logger);
      }

      // Refreshes CDataAccess.CurrentCompanyId and CurrentSiteId, which the company and site
      // lookups below read. Its boolean result is ignored here.
      CDataAccess.GetCurrentCompanyIdAndSiteId(sQLiteConnection, _logger);

      // SelectedValue holds the user Id because the combo's ValueMember is "Id".
      string selectedUserId = CommonLibrary.CleanText(cmbUserName.SelectedValue);
      var user = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.Id == selectedUserId).FirstOrDefault();

      if (user == null)
      {
         CommonLibrary.ShowMessageBox($"User with Id {selectedUserId} not found!", isError: true);
         return;
      }

      if (!user.IsUserEnabled)
      {
         CommonLibrary.ShowMessageBox($"User disabled!", isError: true);
         return;
      }

      // A user counts as deleted only when DeletedAt is later than DateTimeOffset.MinValue, so a
      // MinValue timestamp passes. The company and site checks below treat any non-null DeletedAt
      // as deleted.
      if (user.DeletedAt != null && user.DeletedAt > DateTimeOffset.MinValue)
      {
         CommonLibrary.ShowMessageBox($"User deleted!", isError: true);
         return;
      }

      // Hashes the entered password with this user's salt and compares the result to the stored
      // hash by string equality.
      if (CommonLibrary.GetMd5HashedString(currentPassword, user.PasswordSalt) != user.PasswordHash)
      {
         CommonLibrary.ShowMessageBox("Wrong password!", isError: true);
         passwordTextBox.Focus();
         return;
      }

      var company = sQLiteConnection.Table<LocalDallevikCompany>().Where(x => x.Id == CDataAccess.CurrentCompanyId).FirstOrDefault();

      if (company == null)
      {
         CommonLibrary.ShowMessageBox($"Company {CDataAccess.CurrentCompanyId} not found!", isError: true);
         return;
      }

      if (!company.IsCompanyEnabled)
      {
         CommonLibrary.ShowMessageBox($"Company {CDataAccess.CurrentCompanyId} disabled!", isError: true);
         return;
      }

      if (company.DeletedAt != null)
      {
         CommonLibrary.ShowMessageBox($"Company {CDataAccess.CurrentCompanyId} deleted!", isError: true);
         return;
      }

      var site = sQLiteConnection.Table<LocalDallevikSite>().Where(x => x.Id == CDataAccess.CurrentSiteId).FirstOrDefault();

      if (site == null)
      {
         CommonLibrary.ShowMessageBox($"Site {CDataAccess.CurrentSiteId} not found!", isError: true);
         return;
      }

      if (!site.IsSiteEnabled)
      {
         CommonLibrary.ShowMessageBox($"Site {CDataAccess.CurrentSiteId} disabled!", isError: true);
         return;
      }

      if (site.DeletedAt != null)
      {
         CommonLibrary.ShowMessageBox($"Site {CDataAccess.CurrentSiteId} deleted!", isError: true);
         return;
      }

      // Stores both ids and display names of the company, site and user, plus the local machine's
      // IPv4 address and name.
      var localDallevikLog = new LocalDallevikLog()
      {
         Id = CDataAccess.GenerateGuid(),
         DallevikType = DallevikType.Log,
         Action = "Login",
         ActionTime = DateTime.Now,
         UpdatedAt = DateTimeOffset.UtcNow,
         Channel = "App",
         CompanyId = CDataAccess.CurrentCompanyId,
         CompanyName = company.CompanyName,
         IpV4Address = CommonLibrary.GetCurrentUserIpV4Address(),
         IpV4Name = CommonLibrary.GetCurrentUserIpV4Name(),
         DallevikUserId = user.Id,
         SiteId = CDataAccess.CurrentSiteId,
         SiteName = site.SiteName,
         UserName = user.FullName
      };
      sQLiteConnection.Insert(localDallevikLog);

      // not using awaits since everything is local.
      sQLiteConnection.DeleteAll<LocalDallevikCurrentUser>();
      // The DeleteAll just before this leaves the table holding only this one current-user row.
      var localCurrentUser = new LocalDallevikCurrentUser
      {
         DallevikUserId = user.Id,
         DallevikUserName = user.FullName,
         LoggedInAt = DateTime.Now,
         UpdatedAt = DateTimeOffset.UtcNow
      };
      sQLiteConnection.Insert(localCurrentUser);

      sQLiteConnection.Close();

      // Turns the sync service back on after Load turned it off.
      CDataAccess.IsDallevikSyncServiceEnabled = true;

      this.DialogResult = DialogResult.OK;
      Close();
   }

   private void socketLogo_Click(object? sender, EventArgs e)
   {
      CommonLibrary.OpenLinkInBrowser("https://www.vendor.example");
   }

   private void LoginDialog_FormClosed(object? sender, FormClosedEventArgs e)
   {
      sQLiteConnection?.Close();
   }

   /// <summary>
   /// Async void event handler, so exceptions from the awaited internet check or sync are not
   /// returned to any caller.
   /// </summary>
   private async void LoginDialog_Load(object? sender, EventArgs e)
   {
      // settings are read on load instead of in the constructor so the database is ready.
      CDataAccess.ReadAllAppSettings(_configuration);
      // Kept off while the dialog sets up. It is turned on at the end of Load if the company and
      // site ids resolve, or after a successful login.
      CDataAccess.IsDallevikSyncServiceEnabled = false;

      lklForgotPassword.LinkBehavior = LinkBehavior.AlwaysUnderline;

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
      ttpAll.SetToolTip(socketLogo, "Click to go to the vendor web site.");

      (sQLiteConnection, bool isDatabaseJustCreated) = CDataAccess.GetSQLiteConnection(_logger);
      DialogResult res;

      // Because of short-circuiting, the company and site lookup is skipped for a new database.
      // Otherwise a false result also opens setup.
      if (isDatabaseJustCreated || !CDataAccess.GetCurrentCompanyIdAndSiteId(sQLiteConnection, _logger))
      {
         // database is freshly created or does not have any settings to help with authentication. run
         // first time setup dialog.
         res = DialogResult.None;
         using (var dialog = new FirstSetup(_logger, _configuration))
         {
            res = dialog.ShowDialog();
         }

         // Only Cancel exits. Any other setup result continues to the user query below.
         if (res == DialogResult.Cancel)
         {
            this.DialogResult = DialogResult.Cancel;
            CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.FirstSetupDidNotFinish);
         }
      }

      // After the first setup dialog, check if there are any DallevikUsers synced. If the internet is available and
      // if no DallevikUsers available then perform the sync all operation.
      var dallevikUsers = sQLiteConnection.Table<LocalDallevikUser>()
         .Where(x => x.CompanyId == CDataAccess.CurrentCompanyId &&
                  x.UserRoles != null && x.UserRoles.Contains(CDataAccess.CurrentSiteId))
         .ToList();

      // A sync runs only when no matching users exist and the internet check returns true. With no
      // connection, the else branch binds the combo to the empty list.
      bool isSyncNeeded = dallevikUsers == null || dallevikUsers.Count == 0;
      if (isSyncNeeded)
      {
         isSyncNeeded = await CommonLibrary.CheckForInternetConnection();
      }

      if (isSyncNeeded)
      {
         await SyncAll();
      }
      else
      {
         // DataSource is cleared before Items.Clear because WinForms does not allow changing Items
         // while the combo is data-bound.
         cmbUserName.DataSource = null;
         cmbUserName.Items.Clear();
         cmbUserName.DisplayMember = "UserName";
         cmbUserName.ValueMember = "Id";
         cmbUserName.DataSource = new BindingSource(dallevikUsers, null);

         // assign last logged in user to login dialog. As a result the logged in user shows up in login dialog.
         string dallevikUserId = CDataAccess.GetLatestLoggedInUserId(sQLiteConnection, _logger);
         // Preselects the most recent logged-in user when an id comes back.
         if (!string.IsNullOrEmpty(dallevikUserId))
         {
            cmbUserName.SelectedValue = dallevikUserId;
         }
      }

      // Checked again because FirstSetup may have written the company and site ids after the first
      // check failed.
      if (CDataAccess.GetCurrentCompanyIdAndSiteId(sQLiteConnection, _logger))
      {
         CDataAccess.IsDallevikSyncServiceEnabled = true;
      }
   }

   /// <summary>
   /// Shared by Load and the sync link. It disables Login, syncs the current company from the cloud
   /// container when one is returned, re-reads settings, syncs countries, then rebuilds the user
   /// list and re-enables Login.
   /// </summary>
   protected async Task SyncAll()
   {
      btnLogin.Enabled = false;
      CDataAccess.WriteDallevikTextLog(
         CommonLibrary.AddLineWithTimeStamp("Login Dialog Sync All Begin."), _logger);

      Microsoft.Azure.Cosmos.Container? container = await CDataAccess.GetDallevikContainer(_logger);

      // With no container the cloud sync is skipped, but the country sync and the rebinding from
      // local data still run.
      if (container != null)
         await Task.Run(() => CDataAccess.SyncAll(CDataAccess.CurrentCompanyId, sQLiteConnection, container, _logger));

      CDataAccess.ReadAllAppSettings(_configuration);

      await Task.Run(() => CDataAccess.SyncCountries(sQLiteConnection, _logger));

      CDataAccess.WriteDallevikTextLog(
         CommonLibrary.AddLineWithTimeStamp("Login Dialog Sync All End."), _logger);

      // Guards the user query below in case the field was never opened.
      if (sQLiteConnection == null)
      {
         (sQLiteConnection, _) = CDataAccess.GetSQLiteConnection(_logger);
      }

      // Uses the same filter as Load: the current company and roles containing the current site
      // id.
      var dallevikUsersList = sQLiteConnection.Table<LocalDallevikUser>()
         .Where(x => x.CompanyId == CDataAccess.CurrentCompanyId &&
              x.UserRoles != null && x.UserRoles.Contains(CDataAccess.CurrentSiteId))
         .ToList();
      cmbUserName.DataSource = null;
      cmbUserName.Items.Clear();
      cmbUserName.DisplayMember = "UserName";
      cmbUserName.ValueMember = "Id";
      cmbUserName.DataSource = new BindingSource(dallevikUsersList, null);

      // assign last logged in user to login dialog. As a result the logged in user shows up in login dialog.
      string dallevikUserId = CDataAccess.GetLatestLoggedInUserId(sQLiteConnection, _logger);
      if (!string.IsNullOrEmpty(dallevikUserId))
      {
         cmbUserName.SelectedValue = dallevikUserId;
      }
      // Re-enabled only after the list is rebound and the last user preselected.
      btnLogin.Enabled = true;

   }

   /// <summary>
   /// Hides the login form, shows ForgotPassword modally, then exits with ForgotPasswordComplete on
   /// OK or ForgotPasswordCancelledDuringLogin otherwise. The login form is never shown again.
   /// </summary>
   private void lklForgotPassword_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
   {
      var res = DialogResult.None;
      Hide();
      using (var dialog = new ForgotPassword(_logger, _configuration, null))
      {
         res = dialog.ShowDialog();
      }
      if (res == DialogResult.OK)
      {
         CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.ForgotPasswordComplete);
      }
      else
      {
         CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.ForgotPasswordCancelledDuringLogin);
      }

   }

   /// <summary>
   /// Lets the user pull newly added users from the cloud without restarting.
   /// </summary>
   private async void lkbSyncNow_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
   {
      await SyncAll();
   }

   /// <summary>
   /// Owns the tooltip created in InitializeComponent and is disposed in Dispose.
   /// </summary>
   private IContainer? components = null;
   private TextBox passwordTextBox;
   private ComboBox cmbUserName;
   private Label lblSelectUsername;
   private Label lblEnterPassword;
   private Button btnLogin;
   private Button btnCancel;
   private PictureBox socketLogo;
   private ToolTip ttpAll;
   private LinkLabel lklForgotPassword;
   private LinkLabel lkbSyncNow;

   protected override void Dispose(bool disposing)
   {
      if (disposing && (components != null))
      {
         components.Dispose();
      }
      base.Dispose(disposing);
   }

   /// <summary>
   /// AcceptButton maps Enter to Login and CancelButton maps Esc to Cancel. The DropDownList style
   /// limits the user name to the bound list, and the password box masks input.
   /// </summary>
   private void InitializeComponent()
   {
      components = new Container();
      var resources = new ComponentResourceManager(typeof(LoginDialog));
      passwordTextBox = new TextBox();
      cmbUserName = new ComboBox();
      lblSelectUsername = new Label();
      lblEnterPassword = new Label();
      btnLogin = new Button();
      btnCancel = new Button();
      socketLogo = new PictureBox();
      ttpAll = new ToolTip(components);
      lklForgotPassword = new LinkLabel();
      lkbSyncNow = new LinkLabel();
      ((ISupportInitialize)socketLogo).BeginInit();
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
      lblSelectUsername.Location = new Point(274, 17);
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
      btnLogin.Location = new Point(328, 80);
      btnLogin.Name = "btnLogin";
      btnLogin.Size = new Size(75, 23);
      btnLogin.TabIndex = 4;
      btnLogin.Text = "Login";
      btnLogin.UseVisualStyleBackColor = true;
      btnLogin.Click += btnLogin_Click;
      // 
      // btnCancel
      // 
      btnCancel.Location = new Point(423, 80);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new Size(75, 23);
      btnCancel.TabIndex = 5;
      btnCancel.Text = "Cancel";
      btnCancel.UseVisualStyleBackColor = true;
      btnCancel.Click += btnCancel_Click;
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
      ttpAll.SetToolTip(lklForgotPassword, "Please click to start password reset process");
      lklForgotPassword.LinkClicked += lklForgotPassword_LinkClicked;
      // 
      // lkbSyncNow
      // 
      lkbSyncNow.ActiveLinkColor = Color.Black;
      lkbSyncNow.AutoSize = true;
      lkbSyncNow.LinkColor = Color.Black;
      lkbSyncNow.Location = new Point(295, 138);
      lkbSyncNow.Name = "lkbSyncNow";
      lkbSyncNow.Size = new Size(239, 15);
      lkbSyncNow.TabIndex = 8;
      lkbSyncNow.TabStop = true;
      lkbSyncNow.Text = "Click Here If New User Not In UserName List";
      ttpAll.SetToolTip(lkbSyncNow, "Click Here If New User Not In UserName List Above");
      lkbSyncNow.VisitedLinkColor = Color.Black;
      lkbSyncNow.LinkClicked += lkbSyncNow_LinkClicked;
      // 
      // LoginDialog
      // 
      AcceptButton = btnLogin;
      AutoScaleDimensions = new SizeF(7F, 15F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      ClientSize = new Size(605, 164);
      Controls.Add(lkbSyncNow);
      Controls.Add(lklForgotPassword);
      Controls.Add(socketLogo);
      Controls.Add(btnCancel);
      Controls.Add(btnLogin);
      Controls.Add(lblEnterPassword);
      Controls.Add(lblSelectUsername);
      Controls.Add(cmbUserName);
      Controls.Add(passwordTextBox);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      Icon = (Icon)resources.GetObject("$this.Icon");
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "LoginDialog";
      StartPosition = FormStartPosition.CenterScreen;
      Text = "Login";
      FormClosed += LoginDialog_FormClosed;
      Load += LoginDialog_Load;
      ((ISupportInitialize)socketLogo).EndInit();
      ResumeLayout(false);
      PerformLayout();
   }
}
