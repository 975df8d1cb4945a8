/*
 * Company record exchanged with the cloud store through Newtonsoft.Json. It carries the local
 * company's address fields, its enabled flag, its comma-separated site list and its update and
 * delete timestamps.
 */
using Newtonsoft.Json;

namespace TaldaFen
{

    public class DallevikCompany
    {
        /// <summary>
        /// Serialized as the lowercase id field, and Required.Always makes deserializing a document
        /// without it throw.
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string? Id { get; set; }
        /// <summary>
        /// Holds a DallevikType constant; the tests address company documents with partition key
        /// DallevikType.Company.
        /// </summary>
        public int DallevikType { get; set; }
        public string? CompanyName { get; set; }
        public string? Phone { get; set; }
        public string? Fax { get; set; }
        public string? AddressLine1 { get; set; }
        public string? AddressLine2 { get; set; }
        public string? AddressLine3 { get; set; }
        public string? City { get; set; }
        public string? StateOrProvince { get; set; }
        public string? PostalCode { get; set; }
        public string? Country { get; set; }
        public bool IsCompanyEnabled { get; set; }
        public string? Notes { get; set; }
        /// <summary>
        /// Comma-separated site ids; see CDataAccess.ConvertStringToSiteIds.
        /// </summary>
        public string? SiteIds { get; set; }
        public DateTimeOffset UpdatedAt { get; set; }
        public DateTimeOffset? DeletedAt { get; set; }
    }

}
