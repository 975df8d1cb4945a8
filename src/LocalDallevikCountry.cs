/*
 * SQLite row holding a country name under an auto-incremented id.
 */
using SQLite;

namespace TaldaFen
{
    public class LocalDallevikCountry
    {

        [PrimaryKey]
        [AutoIncrement]
        [Indexed]
        public int Id { get; set; }
        public string? Country { get; set; }

    }
}
