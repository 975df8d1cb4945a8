using SQLite;

namespace TaldaFen
{
    /// <summary>
    /// SQLite-net's Insert assigns InternalId and writes it back onto the object.
    /// </summary>
    public class LocalDallevikSite : DallevikSite
    {

        [PrimaryKey]
        [AutoIncrement]
        [Indexed]
        // SQLite only. Never sync with Firebase or CosmosDB
        public int InternalId { get; set; }

    }

}
