/*
 * Builds the program's own host through the non-public static Program.CreateHostBuilder, reached
 * by reflection, and checks its registered services and its settings-file handling. The machine's
 * settings file is read first and written back in finally, since the test deletes and then
 * overwrites it.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System.Reflection;

namespace TaldaFen.Tests;

public class StartTests
{
    /// <summary>
    /// If the type or method is renamed, a lookup returns null and the call fails with a
    /// NullReferenceException.
    /// </summary>
    private static IHostBuilder CreateHostBuilder() =>
        (IHostBuilder)typeof(MainForm).Assembly.GetType("TaldaFen.Program")!.GetMethod("CreateHostBuilder", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null)!;

    [Fact]
    public void Host_from_Program_has_its_services_and_writes_default_settings_only_when_absent()
    {
        string path = CDataAccess.GetAppSettingsFilePath();
        string machineSettings = File.ReadAllText(path);
        try
        {
            // With no file present, building the host writes the defaults, in which AppIdleTimeOut
            // is "900000".
            File.Delete(path);
            using (IHost host = CreateHostBuilder().Build())
            {
                Assert.Equal("900000", host.Services.GetRequiredService<IConfiguration>()["AppIdleTimeOut"]);
                // Exactly these two hosted services, in this order.
                Assert.Equal(new[] { nameof(PeriodicDallevikSyncService), nameof(StartProgram) },
                    host.Services.GetServices<IHostedService>().Select(x => x.GetType().Name));
                // Forms are resolved on the UI thread.
                Ui.Run(() =>
                {
                    // Two resolutions give two instances, so MainForm is not a singleton.
                    Assert.NotSame(host.Services.GetRequiredService<MainForm>(), host.Services.GetRequiredService<MainForm>());
                    Assert.NotNull(host.Services.GetRequiredService<ModifyCompany>().Icon);
                });
            }

            // An existing file is read as it is and left byte-for-byte unchanged, as the assert
            // after the build checks.
            File.WriteAllText(path, "{ \"AppIdleTimeOut\": \"5000\" }");
            using (IHost host = CreateHostBuilder().Build())
                Assert.Equal("5000", host.Services.GetRequiredService<IConfiguration>()["AppIdleTimeOut"]);
            Assert.Equal("{ \"AppIdleTimeOut\": \"5000\" }", File.ReadAllText(path));
        }
        finally
        {
            File.WriteAllText(path, machineSettings);
        }
    }
}
