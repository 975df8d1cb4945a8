using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using SQLite;
using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TaldaFen.Tests;

/// <summary>
/// Runs form code as the program does, on an STA thread with a Windows Forms message loop, and
/// answers every message box shown meanwhile, recording its text.
/// </summary>
internal static class Ui
{
    public static readonly List<string> Messages = new();

    /// <summary>
    /// Answer for the next message boxes; Yes/No boxes get it too.
    /// </summary>
    public static DialogResult Answer = DialogResult.OK;

    /// <summary>
    /// Called once for each other form that opens while Run pumps, e.g. a dialog a button opens.
    /// </summary>
    public static Action<Form>? OnDialog;

    private static readonly HashSet<Form> seenForms = new();
    private static readonly List<Exception> errors = new();

    /// <summary>
    /// One UI thread for every test, running a message loop as Application.Run does; Mono's
    /// Windows Forms keeps per-thread state that later UI threads do not get back.
    /// </summary>
    private static readonly Lazy<SynchronizationContext> uiThread = new(() =>
    {
        SynchronizationContext? context = null;
        using var ready = new ManualResetEventSlim();
        var thread = new Thread(() =>
        {
            // Events still queued for the forms of an earlier test reach them disposed.
            Application.ThreadException += (_, e) => { if (e.Exception is not ObjectDisposedException) errors.Add(e.Exception); };
            context = new WindowsFormsSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(context);
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (_, _) => AnswerOpenForms();
            timer.Start();
            ready.Set();
            Application.Run();
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        ready.Wait();
        return context!;
    });

    public static void Run(Func<Task> body, int timeoutSeconds = 90)
    {
        Messages.Clear();
        errors.Clear();
        var done = new TaskCompletionSource<bool>();
        uiThread.Value.Post(_ =>
        {
            try
            {
                Task task = body();
                WaitUntil(() => task.IsCompleted, timeoutSeconds);
                task.GetAwaiter().GetResult();
                if (errors.Count > 0)
                    throw new AggregateException("a form's event handler threw", errors);
                done.SetResult(true);
            }
            catch (Exception ex)
            {
                done.SetException(ex);
            }
            finally
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Dispose();
                OnDialog = null;
                Answer = DialogResult.OK;
                seenForms.Clear();
                errors.Clear();
            }
        }, null);
        done.Task.GetAwaiter().GetResult();
    }

    public static void Run(Action body) => Run(() => { body(); return Task.CompletedTask; });

    /// <summary>
    /// Pumps messages until the condition holds; throws after the timeout.
    /// </summary>
    public static void WaitUntil(Func<bool> condition, int timeoutSeconds = 60)
    {
        DateTime deadline = DateTime.Now.AddSeconds(timeoutSeconds);
        while (!condition())
        {
            if (DateTime.Now > deadline)
                throw new TimeoutException("condition not met; messages: " + string.Join(" | ", Messages));
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    private static void AnswerOpenForms()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => x.Visible).ToList())
        {
            if (form.GetType().Name == "MessageBoxForm")
            {
                Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(form));
                form.DialogResult = Answer;
            }
            else if (seenForms.Add(form) && OnDialog != null)
            {
                Action<Form> onDialog = OnDialog;
                SynchronizationContext.Current!.Post(_ => onDialog(form), null);
            }
        }
    }

    public static T Control<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    /// <summary>
    /// Calls a form's private event handler, as its control would.
    /// </summary>
    public static void Raise(Form form, string handler, EventArgs? e = null)
    {
        MethodInfo method = form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)!;
        method.Invoke(form, new object?[] { form, e ?? EventArgs.Empty });
    }

    public static void Click(Form form, string linkName) =>
        Raise(form, linkName + "_LinkClicked", new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
}

/// <summary>
/// The program's configuration and logger as the host hands them to the forms.
/// </summary>
internal static class App
{
    public static readonly ILogger<MainForm> Logger = NullLogger<MainForm>.Instance;

    public static IConfiguration Configuration => new ConfigurationBuilder().AddJsonFile(CDataAccess.GetAppSettingsFilePath()).Build();

    public static SQLiteConnection Connect() => CDataAccess.GetSQLiteConnection(Logger).connect;

    public static void DeleteDatabase()
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
        File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaldaFen.db3"));
    }
}

/// <summary>
/// A company with two sites and four users, stored in SQLite as a first setup and a sync leave
/// them; every password is Password.
/// </summary>
internal static class LocalData
{
    public const string CompanyId = "local-company", SiteId = "local-site-1", OtherSiteId = "local-site-2";
    public const string SuperManagerId = "local-super", SiteManagerId = "local-site-manager", OperatorId = "local-operator", DisabledId = "local-disabled";
    public const string Password = "Local#Pass1";

    public static SQLiteConnection Fresh(bool isOnline = false)
    {
        App.DeleteDatabase();
        SQLiteConnection connection = App.Connect();
        if (!isOnline)
            connection.Insert(new LocalDallevikSystemSetting { Id = "offline", DallevikType = DallevikType.SystemSetting, SettingName = "DallevikWebBaseURL", SettingValue = "http://127.0.0.1:9" });
        CDataAccess.ReadAllAppSettings(App.Configuration);
        connection.Insert(new LocalDallevikIds { CompanyId = CompanyId, SiteId = SiteId, UpdatedAt = DateTimeOffset.UtcNow });
        connection.Insert(new LocalDallevikCompany { Id = CompanyId, DallevikType = DallevikType.Company, CompanyName = "Local Company", AddressLine1 = "1 Road", City = "Aarhus", Country = "Denmark", IsCompanyEnabled = true, SiteIds = $"{SiteId},{OtherSiteId}" });
        connection.Insert(new LocalDallevikSite { Id = SiteId, DallevikType = DallevikType.Site, SiteName = "Line 1", Country = "Denmark", IsSiteEnabled = true });
        connection.Insert(new LocalDallevikSite { Id = OtherSiteId, DallevikType = DallevikType.Site, SiteName = "Line 2", Country = "Norway", IsSiteEnabled = true });
        connection.Insert(new LocalDallevikCountry { Country = "Denmark" });
        connection.Insert(new LocalDallevikCountry { Country = "Norway" });
        AddUser(connection, SuperManagerId, "Sara Super", "localsuper", isSuperManager: true, isSiteManager: false);
        AddUser(connection, SiteManagerId, "Siri Site", "localsitemanager", isSuperManager: false, isSiteManager: true);
        AddUser(connection, OperatorId, "Otto Operator", "localoperator", isSuperManager: false, isSiteManager: false);
        AddUser(connection, DisabledId, "Dora Disabled", "localdisabled", isSuperManager: false, isSiteManager: false, isEnabled: false);
        CDataAccess.GetCurrentCompanyIdAndSiteId(connection, App.Logger);
        return connection;
    }

    private static void AddUser(SQLiteConnection connection, string id, string fullName, string userName, bool isSuperManager, bool isSiteManager, bool isEnabled = true)
    {
        connection.Insert(new LocalDallevikUser
        {
            Id = id, DallevikType = DallevikType.User, FullName = fullName, UserName = userName, Email = userName + "@factory.example", CompanyId = CompanyId,
            IsSuperManager = isSuperManager, IsUserEnabled = isEnabled, PasswordSalt = "salt" + id, PasswordHash = CommonLibrary.GetMd5HashedString(Password, "salt" + id),
            UserRoles = CDataAccess.AddToUserRoles(null, new DallevikUserRole { SiteId = SiteId, IsManager = isSiteManager }), UpdatedAt = DateTimeOffset.UtcNow
        });
    }

    public static void LogIn(SQLiteConnection connection, string userId)
    {
        connection.DeleteAll<LocalDallevikCurrentUser>();
        LocalDallevikUser user = connection.Table<LocalDallevikUser>().Where(x => x.Id == userId).First();
        connection.Insert(new LocalDallevikCurrentUser { DallevikUserId = userId, DallevikUserName = user.FullName, LoggedInAt = DateTime.Now });
    }
}

/// <summary>
/// The cloud-store stand-in's seed data (stubs/cosmos/seed.json) and direct access to the store.
/// </summary>
internal static class CloudData
{
    public const string CompanyId = "c0000000-0000-4000-8000-000000000001", SiteId = "50000000-0000-4000-8000-000000000001";
    public const string OperatorId = "a0000000-0000-4000-8000-000000000004";

    public static Microsoft.Azure.Cosmos.Container Container()
    {
        CDataAccess.ReadAllAppSettings(App.Configuration);
        return CDataAccess.GetDallevikContainer(App.Logger).GetAwaiter().GetResult()!;
    }

    /// <summary>
    /// A fresh database holding the first setup of the seed company's first site, synced.
    /// </summary>
    public static SQLite.SQLiteConnection SetUp()
    {
        App.DeleteDatabase();
        SQLite.SQLiteConnection connection = App.Connect();
        connection.Insert(new LocalDallevikIds { CompanyId = CompanyId, SiteId = SiteId, UpdatedAt = DateTimeOffset.UtcNow });
        CDataAccess.GetCurrentCompanyIdAndSiteId(connection, App.Logger);
        CDataAccess.SyncAll(CompanyId, connection, Container(), App.Logger).GetAwaiter().GetResult();
        return connection;
    }

    public static T Read<T>(string id) => CDataAccess.ReadDallevikByIdAsync<T>(id, Container(), App.Logger).GetAwaiter().GetResult()!;
}

internal static class Repo
{
    /// <summary>
    /// A path inside the checkout, which holds the tests' bin folder.
    /// </summary>
    public static string Path(string relativePath)
    {
        DirectoryInfo directory = new(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(System.IO.Path.Combine(directory.FullName, "stubs")))
            directory = directory.Parent!;
        return System.IO.Path.Combine(directory.FullName, relativePath);
    }
}

/// <summary>
/// Messages the SMTP sink stand-in received (stubs/run/mail.log).
/// </summary>
internal static class Mail
{
    /// <summary>
    /// The envelope's recipients and the newest parsed message whose subject holds the text; waits for it.
    /// </summary>
    public static (string Recipients, MimeKit.MimeMessage Message) Received(string subjectPart)
    {
        DateTime deadline = DateTime.Now.AddSeconds(15);
        while (true)
        {
            string log = File.ReadAllText(Repo.Path("stubs/run/mail.log"));
            foreach (string block in log.Split(new[] { "---- END OF MESSAGE ----" }, StringSplitOptions.None).Reverse())
            {
                int recipientsAt = block.IndexOf("RCPT TO: ", StringComparison.Ordinal);
                if (recipientsAt < 0)
                    continue;
                int contentAt = block.IndexOf('\n', recipientsAt) + 1;
                var message = MimeKit.MimeMessage.Load(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(block.Substring(contentAt))));
                if (message.Subject.Contains(subjectPart))
                    return (block.Substring(recipientsAt, contentAt - recipientsAt), message);
            }
            if (DateTime.Now > deadline)
                throw new TimeoutException("no mail with subject " + subjectPart);
            Thread.Sleep(200);
        }
    }
}

internal static class MainWindow
{
    /// <summary>
    /// Opens the main window as StartProgram does and logs in through its LoginDialog.
    /// </summary>
    public static MainForm LogIn(string userId, string password = LocalData.Password)
    {
        var main = new MainForm(App.Logger, App.Configuration);
        Ui.OnDialog = form =>
        {
            if (form is not LoginDialog login)
                return;
            Ui.Control<ComboBox>(login, "cmbUserName").SelectedValue = userId;
            Ui.Control<TextBox>(login, "passwordTextBox").Text = password;
            Ui.Control<Button>(login, "btnLogin").PerformClick();
        };
        main.Show();
        Ui.WaitUntil(() => Ui.Control<Label>(main, "lblSystemInfo").Text.Contains("User:"));
        Ui.OnDialog = null;
        return main;
    }

    public static string HostLog()
    {
        string path = Repo.Path("stubs/run/host.log");
        return File.Exists(path) ? File.ReadAllText(path) : "";
    }
}
