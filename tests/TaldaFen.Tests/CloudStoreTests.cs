/*
 * Drives the cloud paths end to end: the FirstSetup company and site pickers, CDataAccess.SyncAll
 * in both directions, a store system setting replacing a configuration value, and the periodic
 * sync service. Most tests begin from CloudData.SetUp, which returns an open SQLite connection,
 * and check results both in the local tables and through CloudData.Read on the store container.
 * Forms run inside Ui.Run and are polled with Ui.WaitUntil rather than asserted at once, since
 * their lists fill after the form is shown.
 */
using Microsoft.Azure.Cosmos;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using SQLite;

namespace TaldaFen.Tests;

/// <summary>
/// First setup, the sync both ways and the online password reset, against the cloud-store
/// stand-in.
/// </summary>
public class CloudStoreTests
{
    [Fact]
    public void First_setup_lists_companies_then_sites_and_Save_keeps_the_ids_and_the_users()
    {
        // Removes the local database first, so the ids, users and countries asserted below can
        // only have come from this Save.
        App.DeleteDatabase();
        Ui.Run(() =>
        {
            var form = new FirstSetup(App.Logger, App.Configuration);
            form.Show();
            ComboBox companies = Ui.Control<ComboBox>(form, "cmbCompanies"), sites = Ui.Control<ComboBox>(form, "cmbSites");
            // Waits until the company picker is visible and the site list has loaded for the
            // initially selected company.
            Ui.WaitUntil(() => companies.Visible && sites.Items.Count > 0);
            Assert.Equal(new[] { "Nordhavn Fixtures", "Vestby Assembly" }, companies.Items.Cast<DallevikCompany>().Select(x => x.CompanyName).OrderBy(x => x));

            // Enter right after a company change waits for that company's sites.
            companies.SelectedValue = "c0000000-0000-4000-8000-000000000002";
            Ui.WaitUntil(() => sites.Items.Cast<DallevikSite>().Any(x => x.SiteName == "Odense Line"));
            companies.SelectedValue = CloudData.CompanyId;
            // This Save comes right after the company is switched back, so the wait below checks
            // that the site list reloads with the two Aarhus sites before the second Save picks
            // one.
            Ui.Control<Button>(form, "btnSave").PerformClick();
            Ui.WaitUntil(() => sites.Items.Cast<DallevikSite>().Count(x => x.SiteName!.StartsWith("Aarhus")) == 2);
            sites.SelectedValue = CloudData.SiteId;
            Ui.Control<Button>(form, "btnSave").PerformClick();
            // DialogResult OK is the form's signal that the second Save finished.
            Ui.WaitUntil(() => form.DialogResult == DialogResult.OK);
        });

        using SQLiteConnection connection = App.Connect();
        // Single: Save leaves exactly one ids row, holding the chosen company and site.
        LocalDallevikIds ids = connection.Table<LocalDallevikIds>().Single();
        Assert.Equal((CloudData.CompanyId, CloudData.SiteId), (ids.CompanyId, ids.SiteId));
        // Users of the chosen company and the country list are pulled down as part of Save.
        Assert.Contains(connection.Table<LocalDallevikUser>().ToList(), x => x.UserName == "operator1" && x.CompanyId == CloudData.CompanyId);
        Assert.Contains(connection.Table<LocalDallevikCountry>().ToList(), x => x.Country == "Denmark");
    }

    [Fact]
    public void Sync_pushes_local_edits_and_logs_and_pulls_newer_store_edits_and_the_older_side_never_wins()
    {
        using SQLiteConnection connection = CloudData.SetUp();
        Container container = CloudData.Container();

        LocalDallevikUser user = connection.Table<LocalDallevikUser>().Single(x => x.Id == CloudData.OperatorId);
        user.Notes = "edited here " + Guid.NewGuid();
        user.UpdatedAt = DateTimeOffset.UtcNow;
        // The new UpdatedAt makes the local user newer than the store copy, so SyncAll pushes the
        // notes.
        CDataAccess.UpdateSqlLite(user.Id, user, connection, App.Logger);
        string logId = CDataAccess.GenerateGuid();
        // A log row written straight to SQLite, which SyncAll is expected to push as well.
        connection.Insert(new LocalDallevikLog { Id = logId, DallevikType = DallevikType.Log, CompanyId = CloudData.CompanyId, Action = "Login", UpdatedAt = DateTimeOffset.UtcNow });
        CDataAccess.SyncAll(CloudData.CompanyId, connection, container, App.Logger).GetAwaiter().GetResult();
        Assert.Equal(user.Notes, CloudData.Read<DallevikUser>(CloudData.OperatorId).Notes);
        Assert.Equal("Login", CloudData.Read<DallevikLog>(logId).Action);

        DallevikUser cloudUser = CloudData.Read<DallevikUser>(CloudData.OperatorId);
        cloudUser.Notes = "edited in the store " + Guid.NewGuid();
        cloudUser.UpdatedAt = DateTimeOffset.UtcNow;
        container.UpsertItemAsync(cloudUser, new PartitionKey(DallevikType.User)).GetAwaiter().GetResult();
        user.Notes = "older local edit";
        // One millisecond older than the store copy, so the next SyncAll must pull the store's
        // notes over this local edit rather than push it.
        user.UpdatedAt = cloudUser.UpdatedAt.AddMilliseconds(-1);
        connection.Update(user);
        CDataAccess.SyncAll(CloudData.CompanyId, connection, container, App.Logger).GetAwaiter().GetResult();

        // Both sides end with the store's notes, and the pull updates the existing row instead of
        // adding a second one.
        Assert.Equal(cloudUser.Notes, connection.Table<LocalDallevikUser>().Single(x => x.Id == CloudData.OperatorId).Notes);
        Assert.Equal(cloudUser.Notes, CloudData.Read<DallevikUser>(CloudData.OperatorId).Notes);
        Assert.Single(connection.Table<LocalDallevikUser>().Where(x => x.Id == CloudData.OperatorId));
    }

    [Fact]
    public void A_system_setting_from_the_store_overrides_the_settings_file()
    {
        using SQLiteConnection connection = CloudData.SetUp();
        // The settings file gives 7; after ReadAllAppSettings the static value is 30, so the
        // store's setting is applied over the file's.
        Assert.Equal("7", App.Configuration["NumberOfDaysLatestLoginToShow"]);
        CDataAccess.ReadAllAppSettings(App.Configuration);
        Assert.Equal(30, CDataAccess.NumberOfDaysLatestLoginToShow);
    }

    [Fact]
    public void Periodic_service_syncs_while_enabled()
    {
        using SQLiteConnection connection = CloudData.SetUp();
        string taskId = CDataAccess.GenerateGuid();
        connection.Insert(new LocalDallevikTestTask { Id = taskId, DallevikType = DallevikType.Testfixture, CompanyId = CloudData.CompanyId, ExitCode = 3, UpdatedAt = DateTimeOffset.UtcNow });
        // An interval of 1 makes the service tick often enough for the 2.5-second and 20-second
        // waits below.
        IConfiguration configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?> { ["DallevikSyncInterval"] = "1" }).Build();
        using ServiceProvider provider = new ServiceCollection().AddLogging().AddScoped<DallevikSyncService>().BuildServiceProvider();
        using var service = new PeriodicDallevikSyncService(NullLogger<PeriodicDallevikSyncService>.Instance, provider.GetRequiredService<IServiceScopeFactory>(), configuration);

        // With the static flag off the service runs but must not sync, so after 2.5 seconds the
        // task is still absent from the store.
        CDataAccess.IsDallevikSyncServiceEnabled = false;
        service.StartAsync(CancellationToken.None).GetAwaiter().GetResult();
        Thread.Sleep(2500);
        Assert.Null(CloudData.Read<DallevikTestTask>(taskId));

        // The flag is turned on without restarting the service, which shows it is read on each
        // tick; the loop polls up to 20 seconds for the pushed task.
        CDataAccess.IsDallevikSyncServiceEnabled = true;
        DateTime deadline = DateTime.Now.AddSeconds(20);
        while (CloudData.Read<DallevikTestTask>(taskId) == null && DateTime.Now < deadline)
            Thread.Sleep(500);
        service.StopAsync(CancellationToken.None).GetAwaiter().GetResult();
        // Resets the shared static flag so later tests do not see syncing switched on.
        CDataAccess.IsDallevikSyncServiceEnabled = false;
        // Exit code 3 in the store shows the pushed document carries the local row's fields.
        Assert.Equal(3, CloudData.Read<DallevikTestTask>(taskId).ExitCode);
    }
}
