/*
 * SQLite row with a sync-in-progress flag and a last-sync UTC time that stays null until set.
 */
using SQLite;
using System;

namespace TaldaFen
{
    public class LocalDallevikLastSync
    {

        [PrimaryKey]
        [AutoIncrement]
        [Indexed]
        public int Id { get; set; }
        public bool IsSyncInProgress { get; set; }
        public DateTimeOffset? LastSyncTimeUtc { get; set; }

    }

}
