/*
 * Holds account data read from JSON with Newtonsoft.Json; three properties take explicit JSON key
 * names, while the rest bind by their own names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CalraTro
{
    public class CFAccountInfo
    {
        public int AccountId { get; set; }
        public string AccountName { get; set; }
        public string AccountEmail { get; set; }
        /// <summary>
        /// Filled from the JSON key access_token, not from the property name.
        /// </summary>
        [JsonProperty(PropertyName = "access_token")]
        public string AccessClaim { get; set; }
        [JsonProperty(PropertyName = "organizations")]
        public Dictionary<string, string> Organizations { get; set; }
        /// <summary>
        /// Read from primaryOrgID as an integer.
        /// </summary>
        [JsonProperty(PropertyName = "primaryOrgID")]
        public int PrimaryOrganization { get; set; }
        public string CurrentOrganizationName { get; set; }
        public int CurrentOrganizationId { get; set; }
    }
}
