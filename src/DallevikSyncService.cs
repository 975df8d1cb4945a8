/*
 * Runs one sync pass. It fetches the Cosmos DB container, opens the local SQLite connection and,
 * when an internet check passes, hands both to CDataAccess.SyncAll for the current company. A
 * timestamped text trail builds up in returnValue and is written out once, either on the early
 * abort or at the end.
 */
using Microsoft.Azure.Cosmos;
using Microsoft.Extensions.Logging;
using SQLite;


namespace TaldaFen
{
    internal class DallevikSyncService
    {
        private readonly ILogger<DallevikSyncService> _logger;
         
        public DallevikSyncService(ILogger<DallevikSyncService> logger)
        {
            _logger = logger;
        }
        public async Task SyncAllDallevikAsync()
        {

            var functionName = nameof(SyncAllDallevikAsync) + "()";

            CommonLibrary.ShowInfoAndError(functionName, "begin.", _logger, false);
            var returnValue = CommonLibrary.AddLineWithTimeStamp(functionName + " begin");


            var container = await CDataAccess.GetDallevikContainer(_logger);

            // With no container, nothing is synced and the method returns before a SQLite
            // connection is requested.
            if (container == null)
            {
                returnValue += CommonLibrary.AddLineWithTimeStamp(functionName + " container is null. Abort.");
                CommonLibrary.ShowInfoAndError(functionName, "container is null. Abort.", _logger, false);
                CDataAccess.WriteDallevikTextLog(returnValue, _logger);
                return;

            }

            // Only the first item of the returned tuple is used.
            var sQLiteConnection = CDataAccess.GetSQLiteConnection(_logger).Item1;


            // When offline, the sync is skipped but the end is still logged and the trail written.
            if (await CommonLibrary.CheckForInternetConnection())
            {
                await CDataAccess.SyncAll(CDataAccess.CurrentCompanyId, sQLiteConnection, container, _logger);
            }


            CommonLibrary.ShowInfoAndError(functionName, "end.", _logger, false);

            _logger.LogInformation("Dallevik Sync Service just finished.");

            returnValue += CommonLibrary.AddLineWithTimeStamp(functionName + " end");
            CDataAccess.WriteDallevikTextLog(returnValue, _logger);

        }




    }
}
