/*
 * User account record: name, email and user name, manager and enabled flags, password hash and
 * salt, roles held as a single string, and company link. It also has a reset id with its time,
 * notes, a required lowercase JSON id, and update and deletion times.
 */
using Newtonsoft.Json;

namespace TaldaFen
{

    public class DallevikUser
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string? Id { get; set; }
        public int DallevikType { get; set; }
        public string? FullName { get; set; }
        public bool IsSuperManager { get; set; }
        public bool IsCompanyManager { get; set; }
        public string? Email { get; set; }
        public string? UserName { get; set; }
        public string? PasswordHash { get; set; }
        public string? PasswordSalt { get; set; }
        public bool IsUserEnabled { get; set; }
        public string? UserRoles { get; set; }
        public string? CompanyId { get; set; }
        public string? ResetGuid { get; set; }
        public DateTime? ResetDateTime { get; set; }
        public string? Notes { get; set; }
        public DateTimeOffset UpdatedAt { get; set; }
        public DateTimeOffset? DeletedAt { get; set; }
    }

}
