/*
 * Drives the main window on the shared UI thread to check the idle lock-out and its re-login
 * dialog, the build label, the title-click picture and the three link handlers. The link handlers'
 * launched commands are read back from the host log after the loop ends. The build values are
 * checked against the clock and against git rev-parse HEAD in the checkout. Each test starts from
 * LocalData.Fresh, which deletes and reseeds SQLite, so the ids and counts below rely on that
 * data.
 */
using System.Diagnostics;

namespace TaldaFen.Tests;

/// <summary>
/// The Windows host pieces on this machine: idle time-out and re-login, build values, log
/// folder, links and the Friday picture.
/// </summary>
public class HostTests
{
    [Fact]
    public void Idle_past_the_time_out_hides_the_main_window_until_the_right_password_is_given()
    {
        using SQLite.SQLiteConnection connection = LocalData.Fresh();
        // Set inside the dialog callback and asserted only after Run returns.
        bool wasMainHidden = false;
        Ui.Run(() =>
        {
            MainForm main = MainWindow.LogIn(LocalData.OperatorId);
            // Log rows after the first login; the re-login must add exactly one more, which the
            // final wait looks for.
            int logins = connection.Table<LocalDallevikLog>().Count();
            // Set far below the 200 ms the test sleeps next, so the tick sees the app idle past
            // the limit.
            CDataAccess.AppIdleTimeOut = 100;
            // The timer already recorded the main window during LogIn, so this runs for the dialog
            // the time-out opens.
            Ui.OnDialog = form =>
            {
                wasMainHidden = !main.Visible;
                Ui.Control<TextBox>(form, "passwordTextBox").Text = "wrong";
                Ui.Control<Button>(form, "btnLogin").PerformClick();
                Ui.Control<TextBox>(form, "passwordTextBox").Text = LocalData.Password;
                // A company or site missing from SQLite is refused, not a crash.
                foreach (string table in new[] { "LocalDallevikCompany", "LocalDallevikSite" })
                {
                    // Prefixing every Id breaks the saved company or site match. SQLite substr is
                    // 1-based, so substr('gone-x', 6) gives back 'x'. Company is tried before
                    // site, matching the message order asserted below.
                    connection.Execute($"UPDATE {table} SET Id = 'gone-' || Id");
                    Ui.Control<Button>(form, "btnLogin").PerformClick();
                    connection.Execute($"UPDATE {table} SET Id = substr(Id, 6)");
                }
                // With both tables restored and the right password, this login succeeds.
                Ui.Control<Button>(form, "btnLogin").PerformClick();
            };
            Thread.Sleep(200);
            // Calls the tick handler directly instead of waiting for the form's timer.
            Ui.Raise(main, "appTimeoutTimer_Tick");
            Ui.WaitUntil(() => connection.Table<LocalDallevikLog>().Count() == logins + 1 && main.Visible);
        });
        Assert.True(wasMainHidden);
        Assert.Equal(new[] { "Wrong password!", $"Company {LocalData.CompanyId} not found!", $"Site {LocalData.SiteId} not found!" }, Ui.Messages);
    }

    [Fact]
    public void Main_window_shows_build_values_and_reaches_the_host_stand_ins()
    {
        using SQLite.SQLiteConnection connection = LocalData.Fresh(isOnline: true);
        string logFolder = CDataAccess.GetDallevikLogFileAllPath();
        Ui.Run(() =>
        {
            MainForm main = MainWindow.LogIn(LocalData.SuperManagerId);
            // Expects the Debug suffix, so this passes only against a Debug build.
            Assert.Equal($"Version: {CDataAccess.AppBuildDateTime}, ({CDataAccess.AppLastCommitHash}), Debug", Ui.Control<Label>(main, "lblAppInfo").Text);

            Ui.Raise(main, "lblMainTitle_Click");
            Assert.True(Ui.Control<PictureBox>(main, "pbxGarfieldFriday").Visible);

            Ui.Click(main, "lklOpenLogFolder");
            Ui.Click(main, "lklSocketCopyright");
            Ui.Click(main, "lklSuperManagerHelp");
            // Waits for the last link's entry; the other two are asserted from the same log
            // afterwards.
            Ui.WaitUntil(() => MainWindow.HostLog().Contains("helpPage.html"));
        });

        string hostLog = MainWindow.HostLog();
        Assert.Contains("explorer.exe " + logFolder, hostLog);
        Assert.Contains("xdg-open https://www.contoso.example", hostLog);
        Assert.Contains("xdg-open http://localhost:8090/content/helpPage.html", hostLog);
        // The build time must be within one day of now.
        Assert.True(DateTime.Now - DateTime.Parse(CDataAccess.AppBuildDateTime) < TimeSpan.FromDays(1));
        // The embedded commit hash must equal HEAD of the checkout, so the program must be built
        // from the current commit.
        var git = Process.Start(new ProcessStartInfo("git", "rev-parse HEAD") { RedirectStandardOutput = true, UseShellExecute = false, WorkingDirectory = Repo.Path(".") })!;
        Assert.Equal(git.StandardOutput.ReadToEnd().Trim(), CDataAccess.AppLastCommitHash);
    }
}
