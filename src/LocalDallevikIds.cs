/*
 * SQLite row storing a company id and site id pair under an auto-incremented id, with an update
 * time.
 */
using SQLite;
using System;

namespace TaldaFen
{
    public class LocalDallevikIds
    {

        [PrimaryKey]
        [AutoIncrement]
        [Indexed]
        public int Id { get; set; }

        public string? CompanyId { get; set; }
        public string? SiteId { get; set; }
        public DateTimeOffset UpdatedAt { get; set; }

    }

}
