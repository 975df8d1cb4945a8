/*
 * SQLite row recording a signed-in user: their id and name, when they logged in, and when the row
 * was last updated.
 */
using SQLite;
using System;

namespace TaldaFen
{
    public class LocalDallevikCurrentUser
    {

        [PrimaryKey]
        [AutoIncrement]
        [Indexed]
        public int Id { get; set; }

        public string? DallevikUserId { get; set; }
        public string? DallevikUserName { get; set; }
        public DateTime LoggedInAt { get; set; }
        public DateTimeOffset UpdatedAt { get; set; }

    }

}
