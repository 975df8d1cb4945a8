/*
 * Exercises the desktop forms as they run: login checks and the login log, the main window's role
 * and recent-login display, running fixture scripts with Run Now and Finish, new-user validation,
 * and company, site and role editing with a sync to the store. Each test starts from
 * LocalData.Fresh, a SQLite connection with a seeded company, sites and users, and LocalData.LogIn
 * or MainWindow.LogIn sets the current user before forms open. Forms run inside Ui.Run, messages
 * they show collect in Ui.Messages in order, and Ui.OnDialog handles a modal form opened by a
 * click. Private controls are reached by name through Ui.Control.
 */
using System.Diagnostics;
using System.Reflection;
using SQLite;

namespace TaldaFen.Tests;

/// <summary>
/// Login, the main window, running a test fixture, users, company and sites, through the forms as
/// the program opens them.
/// </summary>
public class FormsTests
{
    /// <summary>
    /// Machine name that logins are recorded under; the main window's recent logins are matched
    /// against it.
    /// </summary>
    private static string MachineName => CommonLibrary.GetCurrentUserIpV4Name();

    [Fact]
    public void Login_accepts_the_right_password_and_refuses_a_wrong_one_a_disabled_user_and_a_disabled_company()
    {
        using SQLiteConnection connection = LocalData.Fresh();
        Ui.Run(() =>
        {
            // Each attempt opens a fresh dialog, picks the user by id, types the password and
            // clicks Login, returning the dialog so its DialogResult can be checked.
            LoginDialog Attempt(string userId, string password)
            {
                var login = new LoginDialog(App.Logger, App.Configuration);
                login.Show();
                Ui.Control<ComboBox>(login, "cmbUserName").SelectedValue = userId;
                Ui.Control<TextBox>(login, "passwordTextBox").Text = password;
                Ui.Control<Button>(login, "btnLogin").PerformClick();
                return login;
            }
            Attempt(LocalData.OperatorId, "wrong");
            Attempt(LocalData.DisabledId, LocalData.Password);
            // Disabling the company in SQL blocks even an enabled user with the right password; it
            // is re-enabled before the accepted attempt.
            connection.Execute("UPDATE LocalDallevikCompany SET IsCompanyEnabled = 0");
            Attempt(LocalData.OperatorId, LocalData.Password);
            connection.Execute("UPDATE LocalDallevikCompany SET IsCompanyEnabled = 1");
            // Three refusals give three messages in this order, and none of them writes a log row.
            Assert.Equal(new[] { "Wrong password!", "User disabled!", $"Company {LocalData.CompanyId} disabled!" }, Ui.Messages);
            Assert.Empty(connection.Table<LocalDallevikLog>());

            LoginDialog accepted = Attempt(LocalData.OperatorId, LocalData.Password);
            Assert.Equal(DialogResult.OK, accepted.DialogResult);
        });

        // Only the accepted login is logged, with the Login action, the App channel and this
        // machine's name, and it also sets the current user.
        LocalDallevikLog log = connection.Table<LocalDallevikLog>().Single();
        Assert.Equal((LocalData.OperatorId, "Login", "App", MachineName), (log.DallevikUserId, log.Action, log.Channel, log.IpV4Name));
        Assert.Equal(LocalData.OperatorId, connection.Table<LocalDallevikCurrentUser>().Single().DallevikUserId);
    }

    [Fact]
    public void Main_window_shows_the_role_and_recent_logins_of_this_user_on_this_machine_only()
    {
        using SQLiteConnection connection = LocalData.Fresh();
        // Two decoy logs: the site manager on another machine, and another user on this machine;
        // neither may appear in this user's recent logins.
        connection.Insert(new LocalDallevikLog { Id = "elsewhere", DallevikUserId = LocalData.SiteManagerId, UserName = "Siri Site", Action = "Login", Channel = "App", IpV4Name = "another-machine", ActionTime = DateTime.Now });
        connection.Insert(new LocalDallevikLog { Id = "other-user", DallevikUserId = LocalData.OperatorId, UserName = "Otto Operator", Action = "Login", Channel = "App", IpV4Name = MachineName, ActionTime = DateTime.Now });
        Ui.Run(() =>
        {
            // Since neither inserted log qualifies, the single tooltip line checked below must
            // come from this login itself.
            MainForm main = MainWindow.LogIn(LocalData.SiteManagerId);
            Assert.EndsWith("User: Siri Site. Site Manager.", Ui.Control<Label>(main, "lblSystemInfo").Text);
            // The recent logins live in the tooltip of lblRecentLogins, reached through the
            // private ttpAll field by reflection.
            var toolTip = (ToolTip)typeof(MainForm).GetField("ttpAll", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(main);
            string recentLogins = toolTip.GetToolTip(Ui.Control<Label>(main, "lblRecentLogins"));
            Assert.Single(recentLogins.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            Assert.Contains($"Siri Site {MachineName}", recentLogins);
        });
        Ui.Run(() =>
        {
            // A second login as the super manager checks the role text for the other role.
            MainForm main = MainWindow.LogIn(LocalData.SuperManagerId);
            Assert.EndsWith("User: Sara Super. Super Manager.", Ui.Control<Label>(main, "lblSystemInfo").Text);
        });
    }

    /// <summary>
    /// Writes a shell script with a shebang to the temp folder and waits for chmod, so the file is
    /// executable before it is used as a fixture path.
    /// </summary>
    private static string Script(string name, string body)
    {
        string path = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
        Process.Start("chmod", "+x " + path)!.WaitForExit();
        return path;
    }

    [Fact]
    public void Run_Now_records_the_fixtures_exit_code_and_Finish_stops_a_long_run()
    {
        using SQLiteConnection connection = LocalData.Fresh();
        string failing = Script("fixture-exits-3.sh", "exit 3"), endless = Script("fixture-runs-long.sh", "sleep 60");
        Ui.Run(() =>
        {
            MainForm main = MainWindow.LogIn(LocalData.OperatorId);
            Button runNow = Ui.Control<Button>(main, "btnRunNow");
            // With no fixture file chosen, Run Now shows exactly one message and starts nothing.
            runNow.PerformClick();
            Assert.Equal("No Test Fixture file seleted!", Ui.Messages.Single());

            Ui.Control<TextBox>(main, "txbTestFixtureFile").Text = failing;
            Ui.Control<TextBox>(main, "txbBatchNumber").Text = "B-42";
            runNow.PerformClick();
            // Run Now returns before the script ends and the task row appears only after it exits,
            // so the test polls for it.
            Ui.WaitUntil(() => connection.Table<LocalDallevikTestTask>().Count() == 1);
            var item = (MainForm.MyListBoxItem)Ui.Control<ListBox>(main, "libTaskList").Items[0];
            // Exit code 3 marks the task red in the task list.
            Assert.Equal(System.Drawing.Color.Red, item.ItemColor);

            Ui.Control<TextBox>(main, "txbTestFixtureFile").Text = endless;
            runNow.PerformClick();
            // Finish is visible only while a fixture runs; the 60-second script keeps it shown.
            Ui.WaitUntil(() => Ui.Control<Button>(main, "btnFinish").Visible);
            // On screen: Visible controls of a form whose window was recreated may have no window.
            Assert.True(Ui.Control<Button>(main, "btnFinish").Created && Ui.Control<Label>(main, "lblRunningTime").Created);
            // Finish ends the long script early and still records a task, titled as a forced stop.
            Ui.Control<Button>(main, "btnFinish").PerformClick();
            Ui.WaitUntil(() => connection.Table<LocalDallevikTestTask>().Count() == 2);
        });

        LocalDallevikTestTask task = connection.Table<LocalDallevikTestTask>().Single(x => x.FilePath == failing);
        Assert.Equal(("B-42", 3, LocalData.OperatorId, LocalData.CompanyId), (task.BatchNumber, task.ExitCode, task.UserId, task.CompanyId));
        // The failing run's recorded start and finish lie between zero and 30 seconds apart.
        Assert.InRange(task.FinishedAt - task.StartedAt, TimeSpan.Zero, TimeSpan.FromSeconds(30));
        Assert.Contains("forced stop by Finish button", connection.Table<LocalDallevikTestTask>().Single(x => x.FilePath == endless).Title);
    }

    [Fact]
    public void ModifyUser_refuses_short_or_taken_user_names_and_plain_passwords_and_gives_a_new_user_the_site()
    {
        using SQLiteConnection connection = LocalData.Fresh();
        LocalData.LogIn(connection, LocalData.SiteManagerId);
        // Holds the password the form had at the last Save, including a generated one, for the
        // hash check after Ui.Run.
        string password = "";
        Ui.Run(() =>
        {
            void Save(string userName, string? newPassword)
            {
                var form = new ModifyUser(App.Logger, App.Configuration, null);
                form.Show();
                // A null password clicks Generate instead of typing, so the final user gets the
                // form's generated password.
                if (newPassword == null)
                    Ui.Control<Button>(form, "btnGenerate").PerformClick();
                else
                    Ui.Control<TextBox>(form, "txbPassword").Text = newPassword;
                password = Ui.Control<TextBox>(form, "txbPassword").Text;
                Ui.Control<TextBox>(form, "txbFullName").Text = "Nina New";
                Ui.Control<TextBox>(form, "txbEmail").Text = "nina@factory.example";
                Ui.Control<TextBox>(form, "txbUserName").Text = userName;
                Ui.Control<Button>(form, "btnSave").PerformClick();
            }
            // Four saves: a four-letter name, a taken name, a password without a special
            // character, then a valid name with a generated password; only the last creates a
            // user.
            Save("nina", "Valid#Pass1");
            Save("localoperator", "Valid#Pass1");
            Save("ninanew", "NoSpecial12");
            Save("ninanew", null);
            Assert.StartsWith("userName cannnot be empty, and cannot be shorter than 5 characters!", Ui.Messages[0]);
            Assert.StartsWith("Another user with the UserName localoperator already exists", Ui.Messages[1]);
            Assert.StartsWith("Password does not contain any special character", Ui.Messages[2]);
            Assert.StartsWith("User with Id ", Ui.Messages.Last());
        });

        LocalDallevikUser user = connection.Table<LocalDallevikUser>().Single(x => x.UserName == "ninanew");
        // The stored hash is GetMd5HashedString of the captured password with the user's own salt.
        Assert.Equal(CommonLibrary.GetMd5HashedString(password, user.PasswordSalt), user.PasswordHash);
        // A user added while the site manager is logged in gets exactly one role: the manager's
        // site, not as manager.
        DallevikUserRole role = CDataAccess.ConvertStringToUserRoles(user.UserRoles).Single();
        Assert.Equal((LocalData.SiteId, false), (role.SiteId, role.IsManager));
    }

    [Fact]
    public void Company_edits_stay_a_new_site_joins_the_company_and_site_roles_follow_the_ticks()
    {
        using SQLiteConnection connection = LocalData.Fresh(isOnline: true);
        LocalData.LogIn(connection, LocalData.SuperManagerId);
        Microsoft.Azure.Cosmos.Container container = CloudData.Container();
        // Task.Run keeps SyncAll's continuations off the UI thread, so blocking on it with Wait
        // from inside Ui.Run does not wait on that thread.
        void Sync() => Task.Run(() => CDataAccess.SyncAll(LocalData.CompanyId, connection, container, App.Logger)).Wait();
        string addedSiteId = "";
        Ui.Run(() =>
        {
            var company = new ModifyCompany(App.Logger, App.Configuration);
            company.Show();
            Ui.Control<TextBox>(company, "txbPhone").Text = "+45 1234 5678";
            Ui.Control<ComboBox>(company, "cmbCountry").SelectedValue = "Norway";
            Ui.Control<Button>(company, "btnSave").PerformClick();

            // Reopening the form shows the saved phone and country, with the seeded name and
            // enabled flag kept.
            company = new ModifyCompany(App.Logger, App.Configuration);
            company.Show();
            Assert.Equal(("Local Company", "+45 1234 5678", "Norway"), (Ui.Control<TextBox>(company, "txbCompanyName").Text, Ui.Control<TextBox>(company, "txbPhone").Text, (string)Ui.Control<ComboBox>(company, "cmbCountry").SelectedValue));
            Assert.True(Ui.Control<CheckBox>(company, "ckbIsCompanyEnabled").Checked);
            Sync();

            int addCountries = 0;
            // The Add Site dialog is handled here: it records the size of the country list, then
            // enters name, address and city and saves.
            Ui.OnDialog = form =>
            {
                addCountries = Ui.Control<ComboBox>(form, "cmbCountry").Items.Count;
                Ui.Control<TextBox>(form, "txbSiteName").Text = "Line 3";
                Ui.Control<TextBox>(form, "txbAddressLine1").Text = "3 Road";
                Ui.Control<TextBox>(form, "txbCity").Text = "Vejle";
                Ui.Control<Button>(form, "btnSave").PerformClick();
            };
            Ui.Click(company, "lklAddSite");
            // The add-site form offers two countries.
            Assert.Equal(2, addCountries);
            ComboBox sites = Ui.Control<ComboBox>(company, "cmbSites");
            addedSiteId = sites.Items.Cast<LocalDallevikSite>().Single(x => x.SiteName == "Line 3").Id!;
            // The new site has no country: Go opens it with none selected.
            int countryIndex = 0;
            // Only the Go dialog's country selection matters; the dialog is closed without saving.
            Ui.OnDialog = form => { countryIndex = Ui.Control<ComboBox>(form, "cmbCountry").SelectedIndex; form.Close(); };
            sites.SelectedValue = addedSiteId;
            Ui.Control<Button>(company, "btnGo").PerformClick();
            Assert.Equal(-1, countryIndex);
            Sync();

            var usersCompany = new ModifyUsersCompany(App.Logger, App.Configuration);
            usersCompany.Show();
            TableLayoutPanel table = usersCompany.Controls.OfType<TableLayoutPanel>().Single();
            // Users sit in rows 3 and on with their id in column 1; the three site columns carry
            // the site id in row 1 at columns 3, 5 and 7, with two checkboxes per user at that
            // column and the one to its left.
            int row = Enumerable.Range(3, table.RowCount - 3).Single(r => table.GetControlFromPosition(1, r)?.Text == LocalData.OperatorId);
            int column = Enumerable.Range(0, 3).Select(i => 3 + 2 * i).Single(c => table.GetControlFromPosition(c, 1)?.Text == LocalData.OtherSiteId);
            ((CheckBox)table.GetControlFromPosition(column - 1, row)).Checked = true;
            ((CheckBox)table.GetControlFromPosition(column, row)).Checked = true;
            Ui.Control<Button>(usersCompany, "btnSave").PerformClick();
            // Ticking both boxes under the other site and saving gives the operator a manager role
            // there in UserRoles.
            Assert.Contains(CDataAccess.ConvertStringToUserRoles(connection.Table<LocalDallevikUser>().Single(x => x.Id == LocalData.OperatorId).UserRoles),
                x => x.SiteId == LocalData.OtherSiteId && x.IsManager);

            var usersSite = new ModifyUsersSite(App.Logger, App.Configuration, LocalData.OtherSiteId);
            usersSite.Show();
            table = usersSite.Controls.OfType<TableLayoutPanel>().Single();
            // The site form lists users from row 1 with one box in column 2; clearing the
            // operator's box removes the other-site role again.
            row = Enumerable.Range(1, table.RowCount - 1).Single(r => table.GetControlFromPosition(1, r)?.Text == LocalData.OperatorId);
            ((CheckBox)table.GetControlFromPosition(2, row)).Checked = false;
            Ui.Control<Button>(usersSite, "btnSave").PerformClick();
        });

        DallevikCompany pushed = CloudData.Read<DallevikCompany>(LocalData.CompanyId);
        // The pushed company is read first, then deleted from the store to clean up after this
        // test.
        container.DeleteItemAsync<DallevikCompany>(LocalData.CompanyId, new Microsoft.Azure.Cosmos.PartitionKey(DallevikType.Company)).GetAwaiter().GetResult();
        // The store copy's SiteIds includes the site added through the form.
        Assert.Contains(addedSiteId, CDataAccess.ConvertStringToSiteIds(pushed.SiteIds));
        LocalDallevikCompany saved = connection.Table<LocalDallevikCompany>().Single();
        // Locally the company lists three sites after the addition, and the fields the form did
        // not edit keep their seeded values.
        Assert.Equal(3, CDataAccess.ConvertStringToSiteIds(saved.SiteIds).Count);
        Assert.Equal(("1 Road", "Aarhus"), (saved.AddressLine1, saved.City));
        // After the site form cleared the other-site role, the operator holds only the home site's
        // role.
        Assert.Equal(LocalData.SiteId, CDataAccess.ConvertStringToUserRoles(connection.Table<LocalDallevikUser>().Single(x => x.Id == LocalData.OperatorId).UserRoles).Single().SiteId);
    }
}
