using SQLite;

namespace TaldaFen
{
    /// <summary>
    /// Keyed by InternalId; the cloud Id gets no SQLite uniqueness here.
    /// </summary>
    public class LocalDallevikSystemSetting : DallevikSystemSetting
    {
        [PrimaryKey]
        [AutoIncrement]
        [Indexed]
        // SQLite only. Never sync with Firebase or CosmosDB
        public int InternalId { get; set; }
    }

}
