using SQLite;

namespace TaldaFen
{
    /// <summary>
    /// The inherited Id has no SQLite key or unique constraint; InternalId is the row key.
    /// </summary>
    public class LocalDallevikLog : DallevikLog
    {

        [PrimaryKey]
        [AutoIncrement]
        [Indexed]
        // SQLite only. Never sync with Firebase or CosmosDB
        public int InternalId { get; set; }
    }

}
