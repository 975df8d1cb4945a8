/*
 * Checks feedback, the password reset mail, the update check, the setup download and the country
 * sync against a local web server and SMTP log. LocalData.Fresh with isOnline true leaves the
 * configured web address in place. The default adds a DallevikWebBaseURL setting pointing at a
 * local address, which these tests expect to make mail go to LocalDallevikEmailQueue.
 * Mail.Received finds sent mail by subject text, so each test puts a fresh Guid in its subject.
 * The online forgot-password test first syncs from the document store through CloudData.SetUp.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using SQLite;

namespace TaldaFen.Tests;

/// <summary>
/// Feedback, the password reset mail, the email queue, the update check and download, and the
/// country list, against the web and mail stand-ins.
/// </summary>
public class WebAndMailTests
{
    /// <summary>
    /// Shows the form, fills subject and content and clicks Send. Returns the form so callers can
    /// wait for its DialogResult or see that it stayed open.
    /// </summary>
    private static Feedback SendFeedback(string subject, string content)
    {
        var form = new Feedback(App.Logger, App.Configuration);
        form.Show();
        Ui.Control<TextBox>(form, "txbSubject").Text = subject;
        Ui.Control<TextBox>(form, "txbContent").Text = content;
        Ui.Control<Button>(form, "btnSend").PerformClick();
        return form;
    }

    [Fact]
    public void Feedback_needs_a_subject_and_is_mailed_with_the_developer_in_cc_and_the_sender_in_bcc()
    {
        using SQLiteConnection connection = LocalData.Fresh(isOnline: true);
        string subject = "Feedback " + Guid.NewGuid();
        Ui.Run(() =>
        {
            // With no current user in SQLite the sender stays empty.
            var unknown = new Feedback(App.Logger, App.Configuration);
            unknown.Show();
            Assert.Equal("From  ()", Ui.Control<Label>(unknown, "lblFrom").Text);
            // Writes LocalDallevikCurrentUser, so forms opened from here on read the operator as
            // sender.
            LocalData.LogIn(connection, LocalData.OperatorId);

            Feedback refused = SendFeedback("", "no subject");
            Ui.WaitUntil(() => Ui.Messages.Contains("Subject is empty!"));
            // After the empty-subject message the form is still open.
            Assert.True(refused.Visible);

            Feedback form = SendFeedback(subject, "The fixture hangs at step 3");
            // DialogResult becomes OK once the send has finished.
            Ui.WaitUntil(() => form.DialogResult == DialogResult.OK);
            Assert.Contains("Feedback sent with result True.", Ui.Messages);
        });

        (string recipients, MimeKit.MimeMessage message) = Mail.Received(subject);
        Assert.Equal("feedback@vendor.example", message.To.Mailboxes.Single().Address);
        Assert.Equal(CommonLibrary.DeveloperEmailAddress, message.Cc.Mailboxes.Single().Address);
        // Bcc addresses are never in the headers, so the sender is looked for in the captured RCPT
        // TO text.
        Assert.Contains("localoperator@factory.example", recipients);
        Assert.Contains("<pre>The fixture hangs at step 3</pre>", message.HtmlBody);
    }

    [Fact]
    public void Feedback_offline_is_queued_and_the_next_sync_sends_it()
    {
        using SQLiteConnection connection = LocalData.Fresh();
        // Done before Run, so the queued mail carries the operator as sender.
        LocalData.LogIn(connection, LocalData.OperatorId);
        string subject = "Queued " + Guid.NewGuid();
        Ui.Run(() =>
        {
            Feedback form = SendFeedback(subject, "sent later");
            // A 20-second limit instead of the default 60.
            Ui.WaitUntil(() => form.DialogResult == DialogResult.OK, 20);
            Assert.Contains("Feedback queued and will be sent when Internet connection is available.", Ui.Messages);
        });
        // Exactly one queued row, carrying the subject.
        Assert.Equal(subject, connection.Table<LocalDallevikEmailQueue>().Single().EmailSubject);

        // A sync with no container still sends queued mail and empties the queue.
        CDataAccess.SyncAll(LocalData.CompanyId, connection, null, App.Logger).GetAwaiter().GetResult();

        Assert.Empty(connection.Table<LocalDallevikEmailQueue>());
        Assert.Contains("sent later", Mail.Received(subject).Message.HtmlBody);
    }

    [Fact]
    public void Forgot_password_online_stores_the_reset_guid_in_the_store_and_mails_the_link()
    {
        using SQLiteConnection connection = CloudData.SetUp();
        Ui.Run(() =>
        {
            // The third argument is the user preselected in the form.
            var form = new ForgotPassword(App.Logger, App.Configuration, CloudData.OperatorId);
            form.Show();
            Ui.Control<Button>(form, "btnSend").PerformClick();
            Ui.WaitUntil(() => form.DialogResult == DialogResult.OK);
            Assert.Contains("Forgot Password link email sent successfully.", Ui.Messages);
        });

        // The reset Guid written to the store must also be in the local user row and in the mailed
        // link, where the @ of the address is encoded as %40.
        string resetGuid = CloudData.Read<DallevikUser>(CloudData.OperatorId).ResetGuid!;
        Assert.True(Guid.TryParse(resetGuid, out _));
        Assert.Equal(resetGuid, connection.Table<LocalDallevikUser>().Single(x => x.Id == CloudData.OperatorId).ResetGuid);
        Assert.Contains(connection.Table<LocalDallevikLog>().ToList(), x => x.Action == "ForgotPasswordEmailSent" && x.DallevikUserId == CloudData.OperatorId);
        string html = Mail.Received("Password Reset Email for operator1@factory.example").Message.HtmlBody;
        Assert.Contains($"http://localhost:8090/ResetPassword?email=operator1%40factory.example&guid={resetGuid}", html);
    }

    [Fact]
    public void Forgot_password_offline_stores_the_reset_guid_locally_and_queues_the_mail()
    {
        using SQLiteConnection connection = LocalData.Fresh();
        Ui.Run(() =>
        {
            // From the login with no remembered user, nothing is preselected.
            var unknown = new ForgotPassword(App.Logger, App.Configuration, null);
            unknown.Show();
            Assert.Equal(-1, Ui.Control<ComboBox>(unknown, "cmbUserName").SelectedIndex);

            var form = new ForgotPassword(App.Logger, App.Configuration, LocalData.OperatorId);
            form.Show();
            Ui.Control<Button>(form, "btnSend").PerformClick();
            Ui.WaitUntil(() => form.DialogResult == DialogResult.OK, 20);
            Assert.Contains("Forgot Password reset Email queued and will be sent when Internet connection is available.", Ui.Messages);
        });

        string resetGuid = connection.Table<LocalDallevikUser>().Single(x => x.Id == LocalData.OperatorId).ResetGuid!;
        Assert.True(Guid.TryParse(resetGuid, out _));
        // The queued body already holds the link with the same Guid.
        Assert.Contains("guid=" + resetGuid, connection.Table<LocalDallevikEmailQueue>().Single().EmailHtmlBody);
    }

    [Fact]
    public void Download_link_shows_only_for_another_commit_whose_build_is_not_older()
    {
        // Binding to port 0 makes the OS pick a free port, which is released again for
        // HttpListener to use.
        var freePort = new TcpListener(IPAddress.Loopback, 0);
        freePort.Start();
        int port = ((IPEndPoint)freePort.LocalEndpoint).Port;
        freePort.Stop();
        // Captured by the server loop, which returns whatever IsOffered last wrote here.
        string version = "{}";
        using var web = new HttpListener();
        web.Prefixes.Add($"http://localhost:{port}/");
        web.Start();
        // Answers every request with the current version JSON until the listener stops.
        _ = Task.Run(async () =>
        {
            while (web.IsListening)
            {
                HttpListenerContext context = await web.GetContextAsync();
                byte[] body = System.Text.Encoding.UTF8.GetBytes(version);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        });

        Ui.Run(async () =>
        {
            var form = new MainForm(App.Logger, App.Configuration);
            CDataAccess.DallevikWebBaseURL = $"http://localhost:{port}";
            // The link is offered when its tool tip, read through the private ttpAll field, starts
            // with "Update is available".
            var toolTip = (ToolTip)typeof(MainForm).GetField("ttpAll", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(form);
            DateTime built = DateTime.Parse(CDataAccess.AppBuildDateTime);
            async Task<bool> IsOffered(string commit, DateTime build)
            {
                version = $"{{\"LastCommit\": \"{commit}\", \"LastBuild\": \"{build:yyyy-MM-dd HH:mm:ss}\"}}";
                // Calls the private CheckForInternet and awaits the Task it returns, so the tool
                // tip is settled before it is read.
                await (Task)typeof(MainForm).GetMethod("CheckForInternet", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(form, null)!;
                return toolTip.GetToolTip(Ui.Control<LinkLabel>(form, "lklDownload")).StartsWith("Update is available");
            }
            // Another commit with a build one day newer is offered. The same commit in upper case
            // is not, so the hash compare ignores case. A build one day older is not offered
            // either.
            Assert.True(await IsOffered("another", built.AddDays(1)));
            Assert.False(await IsOffered(CDataAccess.AppLastCommitHash.ToUpperInvariant(), built.AddDays(1)));
            Assert.False(await IsOffered("another", built.AddDays(-1)));
        });
    }

    [Fact]
    public void Setup_file_is_downloaded_from_the_web()
    {
        // Only resets the database and settings; the connection is closed at once.
        LocalData.Fresh(isOnline: true).Close();
        (string fileName, string error) = CDataAccess.GetSetupFileFromDallevikWeb(App.Logger).GetAwaiter().GetResult();
        // An empty error string marks success, and the saved file must match the served file byte
        // for byte.
        Assert.Equal("", error);
        Assert.Equal(File.ReadAllBytes(Repo.Path("stubs/web/content/FixtureLineSetup.exe")), File.ReadAllBytes(fileName));
    }

    [Fact]
    public void Countries_from_the_service_replace_the_local_list_and_fill_the_country_boxes()
    {
        using SQLiteConnection connection = LocalData.Fresh(isOnline: true);
        // The two seeded countries are replaced by the list from countries.json, in its order.
        CDataAccess.SyncCountries(connection, App.Logger).GetAwaiter().GetResult();
        List<string> countries = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(File.ReadAllText(Repo.Path("stubs/web/api/countries.json")))!;
        Assert.Equal(countries, connection.Table<LocalDallevikCountry>().Select(x => x.Country));

        Ui.Run(() =>
        {
            // Both the company form and the site form fill their country box with every synced
            // country.
            foreach (Form form in new Form[] { new ModifyCompany(App.Logger, App.Configuration), new ModifySite(App.Logger, App.Configuration, LocalData.SiteId) })
            {
                form.Show();
                Assert.Equal(countries.Count, Ui.Control<ComboBox>(form, "cmbCountry").Items.Count);
            }
        });
    }
}
