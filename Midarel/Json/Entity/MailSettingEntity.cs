/*
 * Holds mail address, subject, body, SMTP and POP3 server settings and the send authentication
 * choice, all deep-copied by Clone through JSON.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    public class MailSettingEntity : ICloneable
    {
        [System.ComponentModel.DefaultValue("")]
        public string Address { get; set; } = string.Empty;

        [System.ComponentModel.DefaultValue("")]
        public string Subject { get; set; } = string.Empty;

        [System.ComponentModel.DefaultValue("")]
        public string Body { get; set; } = string.Empty;

        /// <summary>
        /// Created by the initializer, so a new setting never starts with a null server object;
        /// with no DefaultValue attribute, DefaultValueHandling.Ignore treats only null as its
        /// default and still writes it.
        /// </summary>
        public SmtpServerSetting SmtpServer { get; set; } = new SmtpServerSetting();

        public PopServerSetting Pop3Server { get; set; } = new PopServerSetting();

        [System.ComponentModel.DefaultValue(SendAuthenticationMethod.None)]
        public SendAuthenticationMethod SendAuthentication { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool PopBeforeSmtpCheck { get; set; } = false;

        public MailSettingEntity Clone()
        {
            return this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
