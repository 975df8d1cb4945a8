/*
 * Hosted background loop that runs a sync pass on a fixed interval taken in seconds from the
 * DallevikSyncInterval setting. On each tick, if CDataAccess.IsDallevikSyncServiceEnabled is true,
 * it creates a fresh async service scope, resolves DallevikSyncService from it and awaits
 * SyncAllDallevikAsync. Any exception from a pass is logged and the loop carries on, so one failed
 * sync does not stop later ones.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;

namespace TaldaFen
{
    internal class PeriodicDallevikSyncService : BackgroundService
    {
        private readonly ILogger<PeriodicDallevikSyncService> _logger;
        private readonly IServiceScopeFactory _factory;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Counts finished passes only; skipped or failed ticks leave it unchanged.
        /// </summary>
        private int _executionCount = 0;

        public PeriodicDallevikSyncService(ILogger<PeriodicDallevikSyncService> logger, IServiceScopeFactory factory, IConfiguration configuration)
        {
            _logger = logger;
            _factory = factory;
            _configuration = configuration;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {

            var functionName = nameof(ExecuteAsync) + "()";

            CommonLibrary.ShowInfoAndError(functionName, "begin."
                , _logger
                , false
                );

            var dallevikSyncIntervalSetting = CDataAccess.GetAppSettingInt(_configuration, "DallevikSyncInterval");

            CommonLibrary.ShowInfoAndError(functionName, $"DallevikSyncInterval {dallevikSyncIntervalSetting}."
                , _logger
                , false
                );

            TimeSpan interval;
            // A setting of 300 gives a tick every five minutes.
            if (dallevikSyncIntervalSetting > 0)
            {
                // Valid positive integer
                interval = TimeSpan.FromSeconds(dallevikSyncIntervalSetting);
            }
            else
            {
                // Invalid or non-positive integer: It can't be zero because PeriodicTimer need a positive period.
                // Default value 15 minutes
                interval = TimeSpan.FromSeconds(900);
     
            }

            using PeriodicTimer timer = new(interval);

            // The first pass waits a full interval after start. PeriodicTimer coalesces ticks, so
            // a pass longer than the interval is followed by at most one immediate pass.
            // Cancelling the token makes WaitForNextTickAsync throw OperationCanceledException
            // outside the try block, which ends the loop.
            while (!stoppingToken.IsCancellationRequested &&
                await timer.WaitForNextTickAsync(stoppingToken))
            {
                try
                {
                    // The flag is read on each tick, so changing it turns syncing on or off
                    // without restarting the timer.
                    if (CDataAccess.IsDallevikSyncServiceEnabled == true)
                    {

                        // Services resolved here live for this pass only and are disposed when the
                        // block ends.
                        await using AsyncServiceScope asyncScope = _factory.CreateAsyncScope();
                        var taskService = asyncScope.ServiceProvider.GetRequiredService<DallevikSyncService>();

                        CommonLibrary.ShowInfoAndError(functionName, $"Running SyncAllDallevikAsync Count {_executionCount}."
                            , _logger
                            , false
                            );

                        await taskService.SyncAllDallevikAsync();
                        _executionCount++;

                        CommonLibrary.ShowInfoAndError(functionName, "end."
                            , _logger
                            , false
                            );


                    }
                    else
                    {
                        CommonLibrary.ShowInfoAndError(functionName, $"Skipped SyncAllDallevikAsync Count {_executionCount}."
                            , _logger
                            , false
                            );
                    }
                }
                catch (Exception ex)
                {
                    // Logging instead of rethrowing keeps the loop alive. The count shown is the
                    // number of passes finished before this one.
                    CommonLibrary.ShowInfoAndError(functionName, $"Failed SyncAllDallevikAsync Count {_executionCount} {ex.Message} {ex.StackTrace}."
                        , _logger
                        , false
                        );

                }
            }
        }

    }
}
