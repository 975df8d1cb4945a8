/*
 * Runs the app through a .NET generic host. It first makes sure a JSON settings file exists at the
 * path CDataAccess supplies, writing a default one if it is missing. It then builds configuration
 * from that file and registers the sync services, the forms and the hosted services. Main runs the
 * host until it shuts down.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.VisualBasic.ApplicationServices;
using System.Net.Http.Json;
using System.Text.Json;

namespace TaldaFen
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static async Task Main()
        {
            // RunAsync starts every registered hosted service and returns only when the host
            // stops.
            await CreateHostBuilder().Build().RunAsync();
        }

        static IHostBuilder CreateHostBuilder()
        {

            // the following logic checks for the app settings file
            // if one doesn't exist, it's created
            string appSettingFilePath = CDataAccess.GetAppSettingsFilePath();

            // An existing file is never overwritten, so edited settings survive a restart; only a
            // missing file gets these defaults.
            if (!System.IO.File.Exists(appSettingFilePath))
            {
                 System.IO.File.WriteAllText(appSettingFilePath, @"{
  ""TestFixtureFileDefaultDirectory"": ""c:\\TestFixtures"",
  ""NumberOfDaysLatestLoginToShow"": ""7"",

  ""DallevikWebBaseURL"": ""https://portal.example"",

  ""DallevikSyncInterval"": 900,
  ""AppIdleTimeOut"": 900000,

  ""DallevikDatabaseName"": ""DallevikDatabase"",
  ""DallevikContainerName"": ""DallevikContainer"",
  ""DallevikContainerThroughput"": ""500"",
  ""SelnoTrolicationName"": ""FixtureLine App"",

  ""MinimumPasswordLength"": ""8"",
  ""PasswordSpecialChars"": ""!@#$%^&*()_+~|}{[]:;?><,.-""

}
");
            }

            // Create a builder using the default one
            return Host.CreateDefaultBuilder().ConfigureServices((services) =>
            {

                // The file was created above if missing, so the optional false load finds it, and
                // reloadOnChange picks up later edits to it.
                IConfigurationRoot config = new ConfigurationBuilder()
                    .AddJsonFile(appSettingFilePath, optional: false, reloadOnChange: true)
                    .Build();

                // Add the appsettings.json as a dependency injection service
                services.AddLogging();                
                services.AddSingleton<IConfiguration>(config);

                // Add main services
                services.AddScoped<DallevikSyncService>();
                // The sync service is registered as a concrete singleton for direct resolution and
                // also as a hosted service, so the host starts it.
                services.AddSingleton<PeriodicDallevikSyncService>();
                services.AddHostedService<PeriodicDallevikSyncService>();

                // Forms are transient, so each resolution yields a new instance, and a form that
                // was closed and disposed can be requested again.
                services.AddTransient<MainForm>();
                services.AddTransient<LoginDialog>();
                services.AddTransient<FirstSetup>();

                services.AddTransient<ModifyCompany>();                
                services.AddTransient<ModifySite>();
                services.AddTransient<ModifyUser>();
                services.AddTransient<ModifyUsersSite>();
                services.AddTransient<ModifyUsersCompany>();
                
                // Hosted services start in registration order, so StartProgram starts after the
                // periodic sync service.
                services.AddHostedService<StartProgram>();

            }); 
        }
    }
}
