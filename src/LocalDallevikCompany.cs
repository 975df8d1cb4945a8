using SQLite;


namespace TaldaFen
{
    /// <summary>
    /// Stored in SQLite; Insert fills InternalId from the new row id.
    /// </summary>
    public class LocalDallevikCompany : DallevikCompany
    {

        [PrimaryKey]
        [AutoIncrement]
        [Indexed]
        // SQLite only. Never sync with Firebase or CosmosDB
        public int InternalId { get; set; }

    }

}
