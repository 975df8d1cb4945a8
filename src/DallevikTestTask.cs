/*
 * One run of a task: its title, file path, arguments and batch number, the user and the company
 * and site it belongs to, start and finish times, and exit code. It carries a required lowercase
 * JSON id and update and deletion times.
 */
using Newtonsoft.Json;

namespace TaldaFen
{

    public class DallevikTestTask
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string? Id { get; set; }
        public int DallevikType { get; set; }
        public string? CompanyId { get; set; }
        public string? SiteId { get; set; }
        public string? Title { get; set; }
        public string? FilePath { get; set; }
        public string? Arguments { get; set; }
        public string? BatchNumber { get; set; }
        public string? UserFullName { get; set; }
        public string? UserId { get; set; }
        public DateTime StartedAt { get; set; }
        public DateTime FinishedAt { get; set; }
        public int ExitCode { get; set; }
        public DateTimeOffset UpdatedAt { get; set; }
        public DateTimeOffset? DeletedAt { get; set; }
    }

}
