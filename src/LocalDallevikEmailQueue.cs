using SQLite;
using System;

namespace TaldaFen
{
    /// <summary>
    /// An email written while offline; CDataAccess.SyncAll sends it and deletes the row.
    /// </summary>
    public class LocalDallevikEmailQueue
    {

        [PrimaryKey]
        [AutoIncrement]
        [Indexed]
        public int Id { get; set; }
        public string? ToEmail { get; set; }
        public string? CcEmail { get; set; }
        public string? BccEmail { get; set; }
        public string? EmailSubject { get; set; }
        public string? EmailHtmlBody { get; set; }
        public DateTimeOffset UpdatedAt { get; set; }

    }

}
