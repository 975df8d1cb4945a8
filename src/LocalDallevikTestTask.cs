using SQLite;

namespace TaldaFen
{
    /// <summary>
    /// Row key is InternalId; the inherited Id is not unique-checked by SQLite.
    /// </summary>
    public class LocalDallevikTestTask : DallevikTestTask
    {
        [PrimaryKey]
        [AutoIncrement]
        [Indexed]
        // SQLite only. Never sync with Firebase or CosmosDB
        public int InternalId { get; set; }
    }

}
