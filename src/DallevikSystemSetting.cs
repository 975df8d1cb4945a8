/*
 * Named setting with a string value, shaped for JSON with a required lowercase id, plus an update
 * time and an optional deletion time.
 */
using Newtonsoft.Json;

namespace TaldaFen
{

    public class DallevikSystemSetting
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string? Id { get; set; }
        public int DallevikType { get; set; }
        public string? SettingName { get; set; }
        public string? SettingValue { get; set; }
        public DateTimeOffset UpdatedAt { get; set; }
        public DateTimeOffset? DeletedAt { get; set; }
    }

}
