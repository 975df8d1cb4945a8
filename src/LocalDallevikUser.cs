using SQLite;

namespace TaldaFen
{
    /// <summary>
    /// The inherited Id carries no SQLite index or unique constraint; only InternalId is keyed.
    /// </summary>
    public class LocalDallevikUser : DallevikUser
    {
        [PrimaryKey]
        [AutoIncrement]
        [Indexed]
        // SQLite only. Never sync with Firebase or CosmosDB
        public int InternalId { get; set; }
    }

}
