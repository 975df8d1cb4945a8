using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;
using System.Threading.Tasks;

namespace TaldaFen
{
    internal class StartProgram : BackgroundService
    {
        private readonly IServiceProvider _services;

        public StartProgram(IServiceProvider services)
        {
            _services = services;
        }

        /// <summary>
        /// Application.Run blocks until the form closes, and there is no await here. Host startup
        /// waits on this call, and so do hosted services started after it.
        /// </summary>
        protected override Task ExecuteAsync(CancellationToken stoppingToken)
        {
            // The console lifetime would hold every Environment.Exit until the host stops, which
            // cannot happen while Application.Run below blocks host startup; disposing it detaches it.
            (_services.GetService<IHostLifetime>() as IDisposable)?.Dispose();
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ApplicationConfiguration.Initialize();
            Application.Run(_services.GetService<MainForm>());

            return Task.CompletedTask;
        }
    }
}
