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
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ApplicationConfiguration.Initialize();
            Application.Run(_services.GetService<MainForm>());

            return Task.CompletedTask;
        }
    }
}
