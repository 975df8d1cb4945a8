using SQLite;
using System;

namespace TaldaFen
{
    /// <summary>
    /// The three extra indexes speed lookups by DataType, DallevikIdToSync and UpdatedAt, but add
    /// cost to every insert.
    /// </summary>
    public class LocalDallevikSyncQueue
    {

        [PrimaryKey]
        [AutoIncrement]
        [Indexed]
        public int Id { get; set; }
        public bool IsPush { get; set; }
        [Indexed]
        public int DataType { get; set; }
        [Indexed]
        public string? DallevikIdToSync { get; set; }
        [Indexed]
        public DateTimeOffset UpdatedAt { get; set; }
        public DateTimeOffset? DeletedAt { get; set; }

    }

}
