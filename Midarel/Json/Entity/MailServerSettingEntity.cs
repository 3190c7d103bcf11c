/*
 * Shared address, port and port-customize fields for a mail server; being abstract, it can only be
 * created as a concrete derived type.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace Midarel.Json.Entity
{
    public abstract class MailServerSettingEntity
    {
        [System.ComponentModel.DefaultValue("")]
        public string IPAddress { get; set; } = string.Empty;

        [System.ComponentModel.DefaultValue(0)]
        public int PortNumber { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool PortNumberCustomize { get; set; }
    }
}
