/*
 * Record of one user action: who acted, at which site and company, the action and channel, the
 * IPv4 address and name, and when it happened. UpdatedAt stamps the last change and DeletedAt
 * stays null until a deletion time is set.
 */
using Newtonsoft.Json;

namespace TaldaFen
{

    public class DallevikLog
    {
        /// <summary>
        /// Newtonsoft.Json writes this as lowercase "id", the field a Cosmos DB item needs, and
        /// Required.Always makes reading or writing JSON without a non-null id fail.
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string? Id { get; set; }
        public int DallevikType { get; set; }
        public string? DallevikUserId { get; set; }
        public string? UserName { get; set; }
        public string? SiteId { get; set; }
        public string? SiteName { get; set; }
        public string? CompanyId { get; set; }
        public string? CompanyName { get; set; }
        public string? Action { get; set; }
        public string? Channel { get; set; }
        public string? IpV4Address { get; set; }
        public string? IpV4Name { get; set; }
        public DateTime ActionTime { get; set; }
        public DateTimeOffset UpdatedAt { get; set; }
        public DateTimeOffset? DeletedAt { get; set; }
    }

}
