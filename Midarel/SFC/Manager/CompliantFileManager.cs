using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using VALRIVIA.Framework.Util;
using Midarel.Entity;
using Midarel.SFC.Calculater;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    using File = System.IO.File;

    /// <summary>
    /// Declares no fields of its own: every writer reads the Settings, EquipmentEntity,
    /// TemplateCollection and Encoding members inherited from AbstractFileManager, so one instance
    /// can write a whole folder in a single OutputFiles call.
    /// </summary>
    public class CompliantFileManager : AbstractFileManager
    {
        /// <summary>
        /// Only forwards its three arguments to the base constructor. The Settings passed here is
        /// what every writer later reads, and several writers check it for null and then write only
        /// the template's fixed areas.
        /// </summary>
        public CompliantFileManager(Settings settings, EquipmentEntity equipmentEntity, TemplateCollection templateCollection)
            : base(settings, equipmentEntity, templateCollection)
        { }

        /// <summary>
        /// Writes one output per template, in collection order, into the given folder under the
        /// template's own FileName. Templates whose extension is not one of the four handled ones
        /// produce nothing, and templates that share a FileName write to the same path in turn.
        /// </summary>
        public override void OutputFiles(string folder)
        {
            foreach (TemplateEntity template in this.TemplateCollection.Items)
            {
                // OutputDefCopyFile later removes the (countory) marker from this path; every
                // other writer uses the path exactly as it is built here.
                string filePath = Path.Combine(folder, template.FileName);
                // The extension is lowered with the invariant culture, so .DEF and .def both
                // select the text definition writer; any other extension falls to the empty
                // default branch.
                switch (Path.GetExtension(template.FileName).ToLowerInvariant())
                {
                    case ".def":
                        this.OutputDefFile(filePath, template);
                        break;
                    // The .de_ templates go to the binary writers, which never call SetEncoding
                    // because they emit raw bytes rather than text.
                    case ".de_":
                        this.OutputBinaryDefFile(filePath, template);
                        break;
                    case ".prm":
                        this.OutputPrmFile(filePath, template);
                        break;
                    case ".xml":
                        this.OutputXmlFile(filePath, template);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Chooses the text writer from the start of SourceType, and the first matching test wins.
        /// A SourceType matching none of them leaves no file at all. SourceType may also carry
        /// comma-separated keywords after the prefix, which the chosen writer splits and reads
        /// itself.
        /// </summary>
        private void OutputDefFile(string filePath, TemplateEntity template)
        {
            // Sets the Encoding member before dispatch; every text writer below hands
            // this.Encoding to its StreamWriter, so this call has to come first.
            this.SetEncoding(template);
            if(template.SourceType.IsKeyStart("setting"))
            {
                this.OutputDefSettingFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("indoor"))
            {
                this.OutputDefIndoorFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("outdoor"))
            {
                this.OutputDefOutdoorFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("interface"))
            {
                this.OutputDefInterfaceFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("owner"))
            {
                this.OutputDefOwnerFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("defno"))
            {
                this.OutputDefNoFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("version"))
            {
                this.OutputDefVersionFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("copy"))
            {
                // Copy templates generate no text: the stored file is copied byte for byte
                // instead, even though SetEncoding has already run for them.
                this.OutputDefCopyFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("demandsetting"))
            {
                this.OutputDefDemandControlSettingFile(filePath, template);
            }
        }

        /// <summary>
        /// For binary definition files, a setting source writes the fixed report-schedule block,
        /// and the two demand sources write template-driven integer fields. Unlike the text path,
        /// no encoding is set here.
        /// </summary>
        private void OutputBinaryDefFile(string filePath, TemplateEntity template)
        {
            if (template.SourceType.IsKeyStart("setting"))
            {
                this.OutputBinaryDefReportFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("binarydemandsetting"))
            {
                this.OutputBinaryDefDemandSettingFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("binarydemandindoor"))
            {
                this.OutputBinaryDefDemandIndoorFile(filePath, template);
            }
        }

        /// <summary>
        /// The .prm path knows only one source, LantaliaLink; any other SourceType leaves no file.
        /// </summary>
        private void OutputPrmFile(string filePath, TemplateEntity template)
        {
            this.SetEncoding(template);
            if (template.SourceType.IsKeyStart("LantaliaLink"))
            {
                this.OutputLantaliaLinkFile(filePath, template);
            }
        }

        /// <summary>
        /// XML output is gated twice: the SourceType must begin with FixedFileWithCheck, and the
        /// system defaults must have AllowMiddleEastESMA set. When either test fails, nothing is
        /// written for this template.
        /// </summary>
        private void OutputXmlFile(string filePath, TemplateEntity template)
        {
            this.SetEncoding(template);
            if (template.SourceType.IsKeyStart("FixedFileWithCheck") && base.Settings.SystemDefault().AllowMiddleEastESMA)
            {
                this.OutputFixedFileWithCheckSetting(filePath, template);
            }
        }

        /// <summary>
        /// Writes the single-record setting file: header and body, then the Parameter area
        /// formatted once with slots resolved from system-wide settings (contacts, zone names,
        /// servers, levels, mail, temperature limits), then the footer. Nothing at all is written,
        /// not even an empty file, when CanOutput rejects the Const area's CheckAllowOutput entry.
        /// </summary>
        private void OutputDefSettingFile(string filePath, TemplateEntity template)
        {
            if (!CanOutput(template.GetTemplate(FormatAreas.Const), "CheckAllowOutput"))
            {
                return;
            }
            // The writer opens with append set to false, so an earlier file at this path is
            // overwritten. If Settings is null, only the header and body are written and the
            // footer is skipped.
            using (StreamWriter sw = new StreamWriter(filePath, false, this.Encoding))
            {
                sw.Write(template.GetTemplateValue(FormatAreas.Header));
                sw.Write(template.GetTemplateValue(FormatAreas.Body));
                if (Settings != null)
                {
                    // Splitting the Parameter area on '{' gives one more piece than there are
                    // placeholders, which sizes the argument array. For "{0},{1}" followed by
                    // backslash-t, the pieces are "", "0}," and "1}" plus backslash-t, so slots 0
                    // and 1 are filled from items 0 and 1, and string.Format ignores the extra
                    // slot. A slot with no Item entry keeps its raw piece.
                    string[] parameters = template.GetTemplateValue(FormatAreas.Parameter).Split('{');
                    for (int i = 0; i <= parameters.Length - 1; i++)
                    {
                        // Item entries are keyed by the slot index as text, so item "3" feeds
                        // placeholder {3}.
                        FormatEntity formatEntity = template.GetTemplate(FormatAreas.Item, i.ToString());
                        if (formatEntity != null)
                        {
                            string value = formatEntity.Value;
                            string[] subValue = null;
                            // A comma after the first character splits the entry into a keyword
                            // and options; for example, "levelname,format" gives the keyword
                            // levelname with format at index 1. A comma at position 0 is not
                            // treated as a separator.
                            if (value.IndexOf(",") > 0)
                            {
                                subValue = value.Split(Char.Parse(","));
                                value = subValue[0];
                            }
                            // An empty keyword blanks the placeholder.
                            if (string.IsNullOrEmpty(value))
                            {
                                parameters[i] = string.Empty;
                            }
                            else if (value.StartsWith("const", StringComparison.InvariantCultureIgnoreCase)) // constXXX
                            {
                                // A const entry puts its literal tail in the slot, so constABC
                                // writes ABC.
                                parameters[i] = value.Substring(5);
                            }
                            else if (value.StartsWith("contact", StringComparison.InvariantCultureIgnoreCase)) // contactXXX
                            {
                                // contactN emits contact line N followed by a newline, but only if
                                // that line or a later one is non-empty. Trailing blank contacts
                                // are therefore dropped, while blank lines between filled ones are
                                // kept. With contacts "A", "", "C", "", the keywords contact0 to
                                // contact3 give "A", a blank line, "C" and nothing. A number that
                                // does not parse leaves the slot empty.
                                string stringValue = string.Empty;
                                int lines = -1;
                                if (int.TryParse(value.Substring(7), out lines))
                                {
                                    bool isLine = false;
                                    for (int j = lines; j <= Settings.SystemSetting.Contacts.Length - 1; j++)
                                    {
                                        if (!string.IsNullOrEmpty(Settings.SystemSetting.Contacts[j]))
                                        {
                                            isLine = true;
                                        }
                                    }
                                    // When every contact is empty, contact0 still produces one
                                    // empty line, so at least one line is written for the block.
                                    if (lines == 0 && string.IsNullOrEmpty(string.Join("", Settings.SystemSetting.Contacts)))
                                    {
                                        isLine = true;
                                    }

                                    if (isLine)
                                    {
                                        stringValue = string.Format("{0}{1}", Settings.SystemSetting.Contacts[lines], Environment.NewLine);
                                    }
                                }
                                parameters[i] = stringValue;
                            }
                            else if (value.StartsWith("floorname", StringComparison.InvariantCultureIgnoreCase)) // floornameXXX
                            {
                                string stringValue = string.Empty;
                                // Each floor becomes a line "No,Name,1" ended by
                                // Environment.NewLine; for example, floor 2 named B1 gives
                                // "2,B1,1". The third field is fixed at 1, and an empty list gives
                                // an empty slot.
                                foreach (ZoneNameEntity item in Settings.ZoneNameSetting.FloorNames)
                                {
                                    stringValue = string.Format("{0}{1},{2},{3}{4}", stringValue, item.No, item.Name, 1, Environment.NewLine);
                                }
                                parameters[i] = stringValue;
                            }
                            else if (value.StartsWith("tenantname", StringComparison.InvariantCultureIgnoreCase)) // tenantnameXXX
                            {
                                // Tenant names use the same No,Name,1 line layout as floor names.
                                string stringValue = string.Empty;
                                foreach (ZoneNameEntity item in Settings.ZoneNameSetting.TenantNames)
                                {
                                    stringValue = string.Format("{0}{1},{2},{3}{4}", stringValue, item.No, item.Name, 1, Environment.NewLine);
                                }
                                parameters[i] = stringValue;
                            }
                            else if (value.StartsWith("areaname", StringComparison.InvariantCultureIgnoreCase)) // areanameXXX
                            {
                                // Area names use the same No,Name,1 line layout as floor and
                                // tenant names.
                                string stringValue = string.Empty;
                                foreach (ZoneNameEntity item in Settings.ZoneNameSetting.AreaNames)
                                {
                                    stringValue = string.Format("{0}{1},{2},{3}{4}", stringValue, item.No, item.Name, 1, Environment.NewLine);
                                }
                                parameters[i] = stringValue;
                            }
                            else if (value.StartsWith("anbunname", StringComparison.InvariantCultureIgnoreCase)) // anbunnameXXX
                            {
                                // Monthly-report tenants replace the fixed third field with
                                // TallyClassification converted to int, so a classification whose
                                // numeric value is 2 gives "No,Name,2".
                                string stringValue = string.Empty;
                                foreach (ZoneNameEntity item in Settings.ZoneNameSetting.MonthlyReportTenants)
                                {
                                    stringValue = string.Format("{0}{1},{2},{3}{4}", stringValue, item.No, item.Name, Convert.ToInt32(item.TallyClassification), Environment.NewLine);
                                }
                                parameters[i] = stringValue;
                            }
                            else if (value.StartsWith("anbunmap", StringComparison.InvariantCultureIgnoreCase)) // anbunmapXXX
                            {
                                // Builds one line per tenant: "TenantNo," followed by the No of
                                // the first monthly-report tenant whose No equals the tenant's
                                // MonthlyReportTenantNo. Tenant 3 mapped to report tenant 2 gives
                                // "3,2"; a tenant with no match gives "3," with nothing after the
                                // comma.
                                string stringValue = string.Empty;
                                foreach (ZoneNameEntity tenant in Settings.ZoneNameSetting.TenantNames)
                                {
                                    stringValue = string.Format("{0}{1},", stringValue, tenant.No.ToString());
                                    foreach (ZoneNameEntity anbun in Settings.ZoneNameSetting.MonthlyReportTenants)
                                    {
                                        if (tenant.MonthlyReportTenantNo == anbun.No)
                                        {
                                            stringValue = string.Format("{0}{1}", stringValue, anbun.No.ToString());
                                            break;
                                        }
                                    }
                                    stringValue = string.Format("{0}{1}", stringValue, Environment.NewLine);
                                }
                                parameters[i] = stringValue;
                            }
                            else if (value.StartsWith("contipaddress", StringComparison.InvariantCultureIgnoreCase)) // contipaddress
                            {
                                // contipaddress takes the controller's IP address, not the
                                // compliant server's.
                                ServerSetting controllerSetting = Settings.ControllerSetting;
                                parameters[i] = controllerSetting.IPAddress.ToString();
                            }
                            else if (value.StartsWith("localserver", StringComparison.InvariantCultureIgnoreCase)) // localserverXXX
                            {
                                // localserver fills a run of slots starting at this one: slot
                                // i+j-1 gets "j," plus the IP while j is within GatewayCount, and
                                // is blanked otherwise, always using the single CompliantSetting
                                // address. With GatewayCount 1 and four slots at i = 0, slot 0
                                // gets "1," plus the address, and slots 1 and 2 become empty.
                                // Later items with their own entries overwrite those slots again.
                                for (int j = 1; j <= parameters.Length - 1; j++)
                                {
                                    parameters[i + j - 1] = string.Empty;
                                    if (Settings.SystemSetting.GatewayCount >= j)
                                    {
                                        ServerSetting server = Settings.CompliantSetting;
                                        parameters[i + j - 1] = string.Format("{0},{1}", j, server.IPAddress);
                                    }
                                }
                            }
                            else if (value.StartsWith("levelname", StringComparison.InvariantCultureIgnoreCase)) // levelnameXXX
                            {
                                // levelname joins the names of the first three levels with commas,
                                // so names Low, Mid and High give "Low,Mid,High". Levels must hold
                                // at least three entries for these indexes.
                                string stringValue = string.Empty;
                                for (int j = 0; j <= 2; j++)
                                {
                                    stringValue = string.Format("{0}{1}", stringValue, Settings.LevelSetting.Levels[j].Name);
                                    if (j < 2)
                                    {
                                        stringValue = string.Format("{0},", stringValue);
                                    }
                                }
                                parameters[i] = stringValue;
                            }
                            else if (value.StartsWith("ioipaddress", StringComparison.InvariantCultureIgnoreCase)) // ioipaddressXXX
                            {
                                // The IOKitCount property is read by reflection. When the lookup
                                // yields a value, the slot first holds that count as text, and
                                // only a count above zero replaces it with the first IO kit's IP
                                // address; a count of 0 therefore writes "0". A null result leaves
                                // the slot untouched.
                                object countOfIOKit = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue("IOKitCount", Settings.SystemSetting);
                                if (countOfIOKit != null)
                                {
                                    parameters[i] = Convert.ToString(countOfIOKit);
                                    int count;
                                    if (int.TryParse(parameters[i], out count))
                                    {
                                        if (count > 0)
                                        {
                                            IOKitInterface io = Settings.IOKitSettings[0];
                                            parameters[i] = io.IPAddress.ToString();
                                        }
                                    }
                                }
                            }
                            else if (value.StartsWith("server", StringComparison.InvariantCultureIgnoreCase)) // serverXppppp
                            {
                                // serverXppppp: after the six-letter prefix, one digit X picks the
                                // local server and the rest names a property. X must be a digit,
                                // or int.Parse throws. When X exceeds GatewayCount, only X = 1
                                // with an ipaddress property falls back to ControllerSetting, and
                                // everything else is blank. Otherwise the property is read from
                                // CompliantSetting whatever X is: server1ipaddress gives the
                                // controller IP with GatewayCount 0 and the compliant server IP
                                // with GatewayCount 1.
                                value = value.Substring(6);
                                int local = int.Parse(value.Substring(0, 1));
                                value = value.Substring(1);
                                if (local > Settings.SystemSetting.GatewayCount)
                                {
                                    if (local == 1 && value.StartsWith("ipaddress", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        parameters[i] = (ReflectionUtils.GetPropertyValue(value, Settings.ControllerSetting)).ToString();
                                    }
                                    else
                                    {
                                        parameters[i] = string.Empty;
                                    }
                                }
                                else
                                {
                                    parameters[i] = (ReflectionUtils.GetPropertyValue(value, Settings.CompliantSetting)).ToString();
                                }
                            }
                            else if (value.StartsWith("levelsetting", StringComparison.InvariantCultureIgnoreCase)) // levelsettingXXX
                            {
                                // levelsetting must be tested before level, because every
                                // levelsetting keyword also starts with level. The
                                // twelve-character prefix is removed, and the rest names a
                                // property of LevelSetting itself.
                                value = value.Substring(12);
                                parameters[i] = (ReflectionUtils.GetPropertyValue(value, Settings.LevelSetting)).ToString();
                            }
                            else if (value.StartsWith("level", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // levelNxxx: the single digit N indexes LevelSetting and the rest
                                // names a property of that level, so level2name reads property
                                // name of LevelSetting[2]. A non-digit after level makes int.Parse
                                // throw.
                                value = value.Substring(5);
                                int level = int.Parse(value.Substring(0, 1));
                                value = value.Substring(1);
                                parameters[i] = (ReflectionUtils.GetPropertyValue(value, Settings.LevelSetting[level])).ToString();
                            }
                            else if (value.StartsWith("system", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // systemXxx reads a SystemSetting property by reflection. For
                                // contacts, the last character is the array index, so
                                // systemcontacts3 reads Contacts[3]. Only one digit is taken, so
                                // indexes above 9 cannot be addressed, and a non-digit gives index
                                // 0. Other properties go through Convert.ToString, and a null
                                // becomes an empty slot.
                                value = value.Substring(6);
                                if (value.StartsWith("contacts", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    int num;
                                    int.TryParse(value.Substring(value.Length - 1), out num);
                                    value = value.Substring(0, value.Length - 1);
                                    parameters[i] = ((string[])VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(value, Settings.SystemSetting))[num];
                                }
                                else
                                {
                                    parameters[i] = Convert.ToString(VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(value, Settings.SystemSetting)) ?? string.Empty;
                                }
                            }
                            else if (value.StartsWith("smtpaddress", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Mail slots end in a literal CRLF rather than
                                // Environment.NewLine. The SMTP server is cast with as, so it must
                                // really be a MailServerSettingEntity to reach IPAddress and
                                // PortNumber.
                                parameters[i] = string.Format("{0}{1}", (Settings.MailSetting.SmtpServer as MailServerSettingEntity).IPAddress, "\r\n");
                            }
                            else if (value.StartsWith("smtpport", StringComparison.InvariantCultureIgnoreCase))
                            {
                                parameters[i] = string.Format("{0}{1}", (Settings.MailSetting.SmtpServer as MailServerSettingEntity).PortNumber.ToString(), "\r\n");
                            }
                            else if (value.StartsWith("smtpauthentication", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Authentication is written as 1 when POP-before-SMTP is enabled
                                // and as 0 otherwise.
                                int authentication = 0;
                                if (Settings.MailSetting.PopBeforeSmtpCheck)
                                {
                                    authentication = 1;
                                }
                                parameters[i] = string.Format("{0}{1}", authentication.ToString(), "\r\n");
                            }
                            else if (value.StartsWith("popaddress", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // When POP-before-SMTP is off, the POP fields are blank but still
                                // followed by CRLF, so the file keeps the same number of lines
                                // either way.
                                parameters[i] = string.Format("{0}{1}", Settings.MailSetting.PopBeforeSmtpCheck ? (Settings.MailSetting.Pop3Server as MailServerSettingEntity).IPAddress : string.Empty, "\r\n");
                            }
                            else if (value.StartsWith("popport", StringComparison.InvariantCultureIgnoreCase))
                            {
                                parameters[i] = string.Format("{0}{1}", Settings.MailSetting.PopBeforeSmtpCheck ? (Settings.MailSetting.Pop3Server as MailServerSettingEntity).PortNumber.ToString() : string.Empty, "\r\n");
                            }
                            else if (value.StartsWith("popuserid", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The POP user ID and password are read straight from Pop3Server,
                                // without the MailServerSettingEntity cast used for the address
                                // and port.
                                parameters[i] = string.Format("{0}{1}", Settings.MailSetting.PopBeforeSmtpCheck ? Settings.MailSetting.Pop3Server.UserID : string.Empty, "\r\n");
                            }
                            else if (value.StartsWith("poppassword", StringComparison.InvariantCultureIgnoreCase))
                            {
                                parameters[i] = string.Format("{0}{1}", Settings.MailSetting.PopBeforeSmtpCheck ? Settings.MailSetting.Pop3Server.Password : string.Empty, "\r\n");
                            }
                            else if (value.StartsWith("mailsender", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Sender, subject and body are copied as stored, each on its own
                                // CRLF-terminated line.
                                parameters[i] = string.Format("{0}{1}", Settings.MailSetting.Address, "\r\n");
                            }
                            else if (value.StartsWith("mailsubject", StringComparison.InvariantCultureIgnoreCase))
                            {
                                parameters[i] = string.Format("{0}{1}", Settings.MailSetting.Subject, "\r\n");
                            }
                            else if (value.StartsWith("mailbody", StringComparison.InvariantCultureIgnoreCase))
                            {
                                parameters[i] = string.Format("{0}{1}", Settings.MailSetting.Body, "\r\n");
                            }
                            else if (value.StartsWith("defaultlimittemperature", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // After the 23-character prefix, a lower or upper suffix selects
                                // the graph display minimum or maximum for the current
                                // TemperatureUnit; any other suffix writes 0. The result is
                                // formatted as a whole number with the invariant culture.
                                value = value.Substring(23);
                                int defaultValue = 0;
                                if (value.StartsWith("lower", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    defaultValue = Utilities.TemperatureUtility.GetGraphDisplayMinimum(Settings.SystemSetting.TemperatureUnit);
                                }
                                else if (value.StartsWith("upper", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    defaultValue = Utilities.TemperatureUtility.GetGraphDisplayMaximum(Settings.SystemSetting.TemperatureUnit);
                                }
                                parameters[i] = defaultValue.ToString("0", CultureInfo.InvariantCulture);
                            }

                            // When the entry carried options, ManufactureParameter receives the
                            // first option and the item's SubValue list and may rewrite the slot
                            // in place. GlobalizeParameter then applies the item Type, using
                            // SubValue[0] as the format when the option list holds format at index
                            // 1. Without options, only GlobalizeParameter runs, so every resolved
                            // value passes through it.
                            if (subValue != null && 1 < subValue.Length)
                            {
                                ManufactureParameter(subValue[1], ref parameters[i], formatEntity.SubValue);
                                if (subValue.HasKeyword("format", 1))
                                {
                                    GlobalizeParameter(formatEntity.Type, ref parameters[i], formatEntity.SubValue[0]);
                                }
                                else
                                {
                                    GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                                }
                            }
                            else
                            {
                                GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                            }
                        }
                    }
                    // string.Format takes the slot array as its arguments, so {n} in the Parameter
                    // area receives slot n. The two-character sequence backslash-t in the
                    // resulting text is then turned into Environment.NewLine.
                    string buffer = string.Format(template.GetTemplateValue(FormatAreas.Parameter), parameters);
                    sw.Write(buffer.Replace("\\t", Environment.NewLine));
                    sw.Write(template.GetTemplateValue(FormatAreas.Footer));
                }
            }
        }

        /// <summary>
        /// Writes one Parameter record per indoor unit, in IndoorSetting's sort order, between a
        /// single header and body and a single footer. Units are skipped unless FileWrite is
        /// Allowed, and the SourceType keywords parentonly and customonly narrow the set to
        /// non-child and custom units. Slot values come from the unit itself, from the equipment
        /// model and capacity tables, from channel numbering, and from CoefficientCalculater.
        /// </summary>
        private void OutputDefIndoorFile(string filePath, TemplateEntity template)
        {
            using (StreamWriter sw = new StreamWriter(filePath, false, this.Encoding))
            {
                sw.Write(template.GetTemplateValue(FormatAreas.Header));
                sw.Write(template.GetTemplateValue(FormatAreas.Body));
                if (Settings != null)
                {
                    string[] keywords = null;
                    // Keywords exist only when SourceType contains a comma after its first
                    // character; otherwise keywords stays null.
                    if (0 < template.SourceType.IndexOf(","))
                    {
                        keywords = template.SourceType.Split(',');
                    }
                    // The list is sorted before iteration, so records appear in IndoorSetting's
                    // comparison order rather than in the order GetIndoorList returns them.
                    List<IndoorSetting> settings = Settings.ZoneSetting.GetIndoorList();
                    settings.Sort();
                    foreach (IndoorSetting setting in settings)
                    {
                        if (setting.FileWrite == Permissions.Allowed)
                        {
                            // parentonly drops child units and customonly keeps only custom units;
                            // with neither keyword, every writable unit gets a record.
                            if (!keywords.HasKeyword("parentonly") || !setting.IsChild())
                            {
                                if (!keywords.HasKeyword("customonly") || setting.IsCustom)
                                {
                                    // The slot array is rebuilt from the Parameter area for every
                                    // unit, so values from one unit never carry into the next
                                    // record.
                                    string[] parameters = template.GetTemplateValue(FormatAreas.Parameter).Split('{');
                                    for (int i = 0; i <= parameters.Length - 1; i++)
                                    {
                                        FormatEntity formatEntity = template.GetTemplate(FormatAreas.Item, i.ToString());
                                        if (formatEntity != null)
                                        {
                                            string value = formatEntity.Value;
                                            string[] subValue = null;
                                            if (0 < value.IndexOf(","))
                                            {
                                                subValue = value.Split(',');
                                                value = subValue[0];
                                            }
                                            if (string.IsNullOrEmpty(value))
                                            {
                                                parameters[i] = string.Empty;
                                            }
                                            else if (value.StartsWith("const", StringComparison.InvariantCultureIgnoreCase)) // constXXX
                                            {
                                                parameters[i] = value.Substring(5);
                                            }
                                            else if (value.StartsWith("indoorgroupcount", StringComparison.InvariantCultureIgnoreCase)) // IUGroupCount
                                            {
                                                // indoorgroupcount is 0 for a non-multi unit;
                                                // otherwise it counts the unit plus its children on
                                                // the same server, as GetIndoorUnitGroupCount
                                                // computes.
                                                parameters[i] = this.GetIndoorUnitGroupCount(setting).ToString();
                                            }
                                            else if (value.StartsWith("parentid", StringComparison.InvariantCultureIgnoreCase)) // ParentID
                                            {
                                                // parentid is a flag, not an ID: "1" when the unit's
                                                // ParentID is 0, and "0" when it belongs to a
                                                // parent.
                                                parameters[i] = "0";
                                                if (setting.ParentID == 0)
                                                {
                                                    parameters[i] = "1";
                                                }
                                            }
                                            else if (value.StartsWith("indoormodel", StringComparison.InvariantCultureIgnoreCase)) // IndoorModelNameXX
                                            {
                                                // Only the name property of the indoor model is
                                                // supported; indoormodel with any other suffix
                                                // writes an empty slot.
                                                value = value.Substring(11);
                                                parameters[i] = string.Empty;
                                                IndoorModel indoorModel = EquipmentEntity.GetIndoorModel(setting.ModelType);
                                                if (value.StartsWith("name", StringComparison.InvariantCultureIgnoreCase))
                                                {
                                                    parameters[i] = indoorModel.Name;
                                                }
                                            }
                                            else if (value.StartsWith("indoorcapacity", StringComparison.InvariantCultureIgnoreCase)) // IndoorCapacityXXX
                                            {
                                                // indoorcapacitymodelname writes the first entry of
                                                // the capacity's CombinedModel list. The slot stays
                                                // empty when that list is empty or when the suffix
                                                // is anything else.
                                                value = value.Substring(14);
                                                parameters[i] = string.Empty;
                                                IndoorCapacity indoorCapacity = EquipmentEntity.GetIndoorCapacity(setting.ModelType, setting.CapacityNo);
                                                if (value.StartsWith("modelname", StringComparison.InvariantCultureIgnoreCase) && indoorCapacity.CombinedModel.Any())
                                                {
                                                    parameters[i] = indoorCapacity.CombinedModel[0];
                                                }
                                            }
                                            else if (value.StartsWith("doorlockchannel", StringComparison.InvariantCultureIgnoreCase)) // DoorLockChannel
                                            {
                                                // Only parent units carry a door-lock channel: the
                                                // configured channel becomes its DoorLock serial
                                                // number through Settings, and children write 0.
                                                if (setting.IsParent)
                                                {
                                                    parameters[i] = Settings.GetChannelSerialNo(setting.DoorLockChannel, IOFunctions.DoorLock).ToString();
                                                }
                                                else
                                                {
                                                    parameters[i] = "0";
                                                }
                                            }
                                            else if (value.StartsWith("firealarmchannel", StringComparison.InvariantCultureIgnoreCase)) // FireAlarmChannel
                                            {
                                                // A fire-alarm serial is written only for a parent
                                                // with a non-zero channel. When the controller's
                                                // built-in IO is allowed, the serial is raised by
                                                // one. This matches the interface file, where the
                                                // built-in fire-alarm line takes number 1 and relay
                                                // channels follow it.
                                                if (setting.IsParent && setting.FireAlarmChannel != 0)
                                                {
                                                    int serialNo = Settings.GetChannelSerialNo(setting.FireAlarmChannel, IOFunctions.FireAlarm);
                                                    if (Settings.SystemSetting.ControllerBuiltInIO == Permissions.Allowed)
                                                    {
                                                        serialNo += 1;
                                                    }
                                                    parameters[i] = serialNo.ToString();
                                                }
                                                else
                                                {
                                                    parameters[i] = "0";
                                                }
                                            }
                                            else if (value.StartsWith("powermeterchannel", StringComparison.InvariantCultureIgnoreCase)) // PowerMeterChannel
                                            {
                                                // Parents get the serial of the pulse PowerMeter
                                                // channel whose unique number equals their
                                                // PowerMeterChannel, or 0 when none matches;
                                                // children always write 0.
                                                if (setting.IsParent)
                                                {
                                                    parameters[i] = this.GetPowerMeterNo(setting.PowerMeterChannel).ToString();
                                                }
                                                else
                                                {
                                                    parameters[i] = "0";
                                                }
                                            }
                                            else if (value.StartsWith("outdoorlocalserialno", StringComparison.InvariantCultureIgnoreCase)) // outdoorlocalserialno
                                            {
                                                // A multi unit reports the LocalSerialNo of its
                                                // connected outdoor setting; any other unit gets the
                                                // number ConstUtility derives from its ModelType.
                                                if (setting.IsMulti)
                                                {
                                                    OutdoorSetting outdoorsetting = Settings.OutdoorSettings.GetConnectedOutdoorSetting(setting);
                                                    parameters[i] = outdoorsetting.LocalSerialNo.ToString();
                                                }
                                                else
                                                {
                                                    parameters[i] = string.Format("{0}", Utilities.ConstUtility.GetCustomOutdoorNo(Settings, setting.ModelType));
                                                }
                                            }
                                            else if (value.StartsWith("calculate", StringComparison.InvariantCultureIgnoreCase)) // CalculateXXX, CalculateXXXXXX
                                            {
                                                // calculate keywords are peeled in stages: after
                                                // calculate comes group, outdoor or generic, and
                                                // then the quantity. A new CoefficientCalculater is
                                                // built for each such slot from the same Settings
                                                // and EquipmentEntity.
                                                value = value.Substring(9);
                                                CoefficientCalculater calculater = new CoefficientCalculater(Settings, EquipmentEntity);
                                                if (value.StartsWith("group", StringComparison.InvariantCultureIgnoreCase))
                                                {
                                                    value = value.Substring(5);
                                                    // calculategroupoutdoorheater asks the calculator
                                                    // for the group heater with index 0.
                                                    if (value.StartsWith("outdoorheater", StringComparison.InvariantCultureIgnoreCase))
                                                    {
                                                        parameters[i] = calculater.GetGroupOutdoorHeater(setting, 0).ToString();
                                                    }
                                                    else if (value.StartsWith("interfacecoefficient", StringComparison.InvariantCultureIgnoreCase))
                                                    {
                                                        // With energy monitoring set to Void, the interface
                                                        // coefficient is 0. Otherwise it is the sum of the
                                                        // unit's indoor and outdoor general-purpose
                                                        // interface values, so 2 and 3 give 5.
                                                        if (Settings.SystemSetting.EnergyMonitoring == EnergyMonitorings.Void)
                                                        {
                                                            parameters[i] = "0";
                                                        }
                                                        else
                                                        {
                                                            parameters[i] = (setting.GeneralPurposeInterfaceIndoor + setting.GeneralPurposeInterfaceOutdoor).ToString();
                                                        }
                                                    }
                                                    else if (value.StartsWith("powerconsumption", StringComparison.InvariantCultureIgnoreCase))
                                                    {
                                                        // A generic power-consumption unit takes
                                                        // PowerConsumption straight from its capacity entry,
                                                        // or 0 when monitoring is Void. Every other unit,
                                                        // and every other group quantity, is computed by
                                                        // GetGroupValue from the remaining keyword text.
                                                        if (setting.IsGeneric && setting.ModelType == ModelTypes.GenericPowerConsumption)
                                                        {
                                                            if (Settings.SystemSetting.EnergyMonitoring == EnergyMonitorings.Void)
                                                            {
                                                                parameters[i] = "0";
                                                            }
                                                            else
                                                            {
                                                                IndoorCapacity capacity = EquipmentEntity.GetIndoorCapacity(setting.ModelType, setting.CapacityNo);
                                                                parameters[i] = capacity.PowerConsumption.ToString();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            parameters[i] = calculater.GetGroupValue(value, setting).ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        parameters[i] = calculater.GetGroupValue(value, setting).ToString();
                                                    }
                                                }
                                                else if (value.StartsWith("outdoor", StringComparison.InvariantCultureIgnoreCase))
                                                {
                                                    value = value.Substring(7);
                                                    // calculateoutdoorhorsepower comes from the
                                                    // calculator. calculateoutdoorheaterX takes its
                                                    // heater number from the last character, so
                                                    // calculateoutdoorheater2 asks for heater 2, and a
                                                    // non-digit gives 0.
                                                    if (value.StartsWith("horsepower", StringComparison.InvariantCultureIgnoreCase)) // CalculateOutdoorHorsePower
                                                    {
                                                        parameters[i] = calculater.GetOutdoorHorsePower(setting).ToString();
                                                    }
                                                    else if (value.StartsWith("heater", StringComparison.InvariantCultureIgnoreCase)) // CalculateOutdoorHeaterX
                                                    {
                                                        int heaterNo;
                                                        int.TryParse(value.Substring(value.Length - 1, 1), out heaterNo);
                                                        parameters[i] = calculater.GetOutdoorHeater(setting, heaterNo, true).ToString();
                                                    }
                                                }
                                                else if (value.StartsWith("generic", StringComparison.InvariantCultureIgnoreCase))
                                                {
                                                    value = value.Substring(7);
                                                    // The generic group covers the interface coefficient
                                                    // and the coefficient equality from the calculator;
                                                    // other generic suffixes leave the slot unchanged.
                                                    if (value.StartsWith("interfacecoefficient", StringComparison.InvariantCultureIgnoreCase))
                                                    {
                                                        parameters[i] = calculater.GetGroupInterfaceCoefficient(setting).ToString();
                                                    }
                                                    else if (value.StartsWith("coefficientequality", StringComparison.InvariantCultureIgnoreCase))
                                                    {
                                                        parameters[i] = calculater.GetGroupCoefficientEquality(setting).ToString();
                                                    }
                                                }
                                            }
                                            else if (value.StartsWith("customunittype", StringComparison.InvariantCultureIgnoreCase)) // customunittypeX
                                            {
                                                // customunittype codes are: multi 0, custom 1,
                                                // generic external 2, generic power consumption 1.
                                                // The checks run in that order, and a unit fitting
                                                // none of them leaves the slot unchanged.
                                                if (setting.IsMulti)
                                                {
                                                    parameters[i] = "0";
                                                }
                                                else if (setting.IsCustom)
                                                {
                                                    parameters[i] = "1";
                                                }
                                                else if (setting.IsGeneric && setting.ModelType == ModelTypes.GenericExternal)
                                                {
                                                    parameters[i] = "2";
                                                }
                                                else if (setting.IsGeneric && setting.ModelType == ModelTypes.GenericPowerConsumption)
                                                {
                                                    parameters[i] = "1";
                                                }
                                            }
                                            else if (value.StartsWith("generalpurposeinterfaceindoor", StringComparison.InvariantCultureIgnoreCase)) // generalpurposeinterfaceXXX
                                            {
                                                // Both general-purpose interface values are forced
                                                // to 0 while energy monitoring is Void, the same
                                                // rule the group interface coefficient follows.
                                                if (Settings.SystemSetting.EnergyMonitoring == EnergyMonitorings.Void)
                                                {
                                                    parameters[i] = "0";
                                                }
                                                else
                                                {
                                                    parameters[i] = setting.GeneralPurposeInterfaceIndoor.ToString();
                                                }
                                            }
                                            else if (value.StartsWith("generalpurposeinterfaceoutdoor", StringComparison.InvariantCultureIgnoreCase)) // generalpurposeinterfaceXXX
                                            {
                                                if (Settings.SystemSetting.EnergyMonitoring == EnergyMonitorings.Void)
                                                {
                                                    parameters[i] = "0";
                                                }
                                                else
                                                {
                                                    parameters[i] = setting.GeneralPurposeInterfaceOutdoor.ToString();
                                                }
                                            }
                                            else if (value.StartsWith("inrateda", StringComparison.InvariantCultureIgnoreCase)) // InRatedAXXX
                                            {
                                                // The rated-A code depends on the unit kind: multi
                                                // 13, custom 11, generic power consumption 11,
                                                // anything else 0. Rated-B is 4 for the same three
                                                // kinds and 0 otherwise, and rated-C is always 0.
                                                if (setting.IsMulti)
                                                {
                                                    parameters[i] = "13";
                                                }
                                                else if (setting.IsCustom)
                                                {
                                                    parameters[i] = "11";
                                                }
                                                else if (setting.IsGeneric && setting.ModelType == ModelTypes.GenericPowerConsumption)
                                                {
                                                    parameters[i] = "11";
                                                }
                                                else
                                                {
                                                    parameters[i] = "0";
                                                }
                                            }
                                            else if (value.StartsWith("inratedb", StringComparison.InvariantCultureIgnoreCase)) // InRatedBXXX
                                            {
                                                if (setting.IsMulti)
                                                {
                                                    parameters[i] = "4";
                                                }
                                                else if (setting.IsCustom)
                                                {
                                                    parameters[i] = "4";
                                                }
                                                else if (setting.IsGeneric && setting.ModelType == ModelTypes.GenericPowerConsumption)
                                                {
                                                    parameters[i] = "4";
                                                }
                                                else
                                                {
                                                    parameters[i] = "0";
                                                }
                                            }
                                            else if (value.StartsWith("inratedc", StringComparison.InvariantCultureIgnoreCase)) // InRatedCXXX
                                            {
                                                parameters[i] = "0";
                                            }
                                            else if (value.StartsWith("horsepower", StringComparison.InvariantCultureIgnoreCase)) // HorsePowerXXX
                                            {
                                                // Horse power comes from the capacity table. When
                                                // the item has SubValue entries, the first is a
                                                // numeric format applied with the invariant culture,
                                                // so the format 0.0 writes 3 as "3.0".
                                                value = value.Substring(10);
                                                IndoorCapacity indoorCapacity = EquipmentEntity.GetIndoorCapacity(setting.ModelType, setting.CapacityNo);
                                                if (formatEntity.SubValue.Any())
                                                {
                                                    parameters[i] = indoorCapacity.HorsePower.ToString(formatEntity.SubValue[0], CultureInfo.InvariantCulture);
                                                }
                                                else
                                                {
                                                    parameters[i] = indoorCapacity.HorsePower.ToString();
                                                }
                                            }
                                            else if (value.StartsWith("demandcontrol", StringComparison.InvariantCultureIgnoreCase)) // demandCapacityNoX
                                            {
                                                // demandcontrol reads a property of the unit's
                                                // DemandControlIndoor after the 13-character prefix.
                                                // Names ending in Capacity are converted to double
                                                // and formatted with SubValue[0], so such items need
                                                // at least one SubValue; other properties are
                                                // written with ToString.
                                                value = value.Substring(13);
                                                if (value.EndsWith("Capacity", StringComparison.InvariantCultureIgnoreCase))
                                                {
                                                    double tmp = System.Convert.ToDouble(ReflectionUtils.GetPropertyValue(value, setting.DemandControlIndoor));
                                                    parameters[i] = tmp.ToString(formatEntity.SubValue[0], CultureInfo.InvariantCulture);
                                                }
                                                else
                                                    parameters[i] = (ReflectionUtils.GetPropertyValue(value, setting.DemandControlIndoor)).ToString();
                                            }
                                            else
                                            {
                                                // Any keyword not matched above is read by
                                                // reflection as a property of the IndoorSetting
                                                // itself, so an entry LocalSerialNo writes the text
                                                // of that property.
                                                parameters[i] = (ReflectionUtils.GetPropertyValue(value, setting)).ToString();
                                            }

                                            if (subValue != null && 1 < subValue.Length)
                                            {
                                                // This is the same option stage as the setting file,
                                                // with an extra sp step for this writer.
                                                ManufactureParameter(subValue[1], ref parameters[i], formatEntity.SubValue);
                                                if (subValue.HasKeyword("format", 1))
                                                {
                                                    GlobalizeParameter(formatEntity.Type, ref parameters[i], formatEntity.SubValue[0]);
                                                }
                                                else
                                                {
                                                    GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                                                }
                                                // When the third option is "sp", a BUS unit gets a
                                                // leading "1" for Japan or any system type other
                                                // than LANTALIA with IIS. A generic power-consumption
                                                // unit is forced to 5.
                                                if (subValue.HasKeyword("sp", 2))
                                                {
                                                    // The sp adjustment runs after GlobalizeParameter,
                                                    // so the leading 1 goes in front of the already
                                                    // formatted text, turning "23" into "123". The 5 for
                                                    // a generic power-consumption unit replaces the text
                                                    // entirely.
                                                    switch (setting.ModelType)
                                                    {
                                                        case ModelTypes.BUS:
                                                            if (Settings.CountryType.IsJapan() || Settings.SystemType != SystemTypes.LANTALIA_WithIIS)
                                                            {
                                                                parameters[i] = string.Format("1{0}", parameters[i]);
                                                            }
                                                            break;
                                                        case ModelTypes.GenericPowerConsumption:
                                                            parameters[i] = "5";
                                                            break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                                            }

                                        }
                                    }
                                    // One formatted record is written per qualifying unit,
                                    // directly after the previous one; any line break between
                                    // records has to come from the template's backslash-t
                                    // sequences.
                                    string buffer = string.Format(template.GetTemplateValue(FormatAreas.Parameter), parameters);
                                    sw.Write(buffer.Replace("\\t", Environment.NewLine));

                                }
                            }
                        }
                    }
                    // The footer is written once, after all records, and only when Settings is not
                    // null.
                    sw.Write(template.GetTemplateValue(FormatAreas.Footer));
                }
            }
        }

        /// <summary>
        /// Writes outdoor records from the list built by MakeOutputOutdoorList, which also holds
        /// one added entry per writable non-multi indoor unit. A first pass writes records filtered
        /// by multionly and parentonly. If the SourceType keywords include whm_out_map, a second
        /// pass appends records for the non-multi entries with their own slot rules, and the footer
        /// follows whichever pass ends the file.
        /// </summary>
        private void OutputDefOutdoorFile(string filePath, TemplateEntity template)
        {
            using (StreamWriter sw = new StreamWriter(filePath, false, this.Encoding))
            {
                sw.Write(template.GetTemplateValue(FormatAreas.Header));
                sw.Write(template.GetTemplateValue(FormatAreas.Body));
                if (Settings != null)
                {
                    // keywords starts as an empty array and is replaced by the split SourceType
                    // only when HasKeyIndexOf finds a comma.
                    string[] keywords = new string[0];
                    if (template.SourceType.HasKeyIndexOf(","))
                    {
                        keywords = template.SourceType.Split(',');
                    }
                    OutdoorSetting[] settings = this.MakeOutputOutdoorList();
                    // outdoorCounter is shared by both passes: countup slots number records 1, 2,
                    // 3 and so on, and the second pass continues where the first stopped. Three
                    // countup records in the first pass make the second pass start at 4.
                    int outdoorCounter = 0;
                    foreach (OutdoorSetting setting in settings)
                    {
                        if (setting.FileWrite == Permissions.Allowed)
                        {
                            // multionly keeps only multi entries and parentonly keeps only parent
                            // entries; both filters apply together when both keywords are present.
                            if (!keywords.HasKeyword("multionly") || setting.IsMulti)
                            {
                                if (!keywords.HasKeyword("parentonly") || setting.IsParent)
                                {
                                    string[] parameters = template.GetTemplateValue(FormatAreas.Parameter).Split('{');
                                    for (int i = 0; i <= parameters.Length - 1; i++)
                                    {
                                        FormatEntity formatEntity = template.GetTemplate(FormatAreas.Item, i.ToString());
                                        if (formatEntity != null)
                                        {
                                            string value = formatEntity.Value;
                                            string[] subValue = null;
                                            if (value.IndexOf(",") > 0)
                                            {
                                                subValue = value.Split(Char.Parse(","));
                                                value = subValue[0];
                                            }
                                            if (string.IsNullOrEmpty(value))
                                            {
                                                parameters[i] = string.Empty;
                                            }
                                            else if (value.StartsWith("const", StringComparison.InvariantCultureIgnoreCase)) // constXXX
                                            {
                                                parameters[i] = value.Substring(5);
                                            }
                                            else if (value.StartsWith("powerinputno", StringComparison.InvariantCultureIgnoreCase)) // PowerInputNo
                                            {
                                                // The power input number is the serial of the
                                                // matching pulse PowerMeter channel, or 0 when none
                                                // matches.
                                                parameters[i] = this.GetPowerMeterNo(setting.PowerMeterChannel).ToString();
                                            }
                                            else if (value.StartsWith("heater", StringComparison.InvariantCultureIgnoreCase)) // heaterXXX
                                            {
                                                // heaterN takes Heater1 to Heater3 from the outdoor
                                                // capacity table, and heatercustom writes 0. All
                                                // heater slots are 0 while energy monitoring is
                                                // Void, and a suffix other than 1, 2, 3 or custom
                                                // leaves the slot unchanged.
                                                value = value.Substring(6);
                                                if (Settings.SystemSetting.EnergyMonitoring == EnergyMonitorings.Void)
                                                {
                                                    parameters[i] = "0";
                                                }
                                                else
                                                {
                                                    OutdoorCapacity capacity = EquipmentEntity.GetOutdoorCapacity(setting.UnitType, setting.CapacityNo);
                                                    switch (value)
                                                    {
                                                        case "1":
                                                            parameters[i] = capacity.Heater1.ToString();
                                                            break;
                                                        case "2":
                                                            parameters[i] = capacity.Heater2.ToString();
                                                            break;
                                                        case "3":
                                                            parameters[i] = capacity.Heater3.ToString();
                                                            break;
                                                        case "custom":
                                                            parameters[i] = "0";
                                                            break;
                                                    }
                                                }
                                            }
                                            else if (value.ToLowerInvariant() == "modelno2" || value.ToLowerInvariant() == "airno")
                                            {
                                                parameters[i] = "0";
                                            }
                                            else if (value.StartsWith("outdoorcapacity", StringComparison.InvariantCultureIgnoreCase)) // OutdoorCapacityXXX
                                            {
                                                // outdoorcapacityXxx reads property Xxx from the
                                                // capacity entry for the setting's UnitType and
                                                // CapacityNo.
                                                value = value.Substring(15);
                                                OutdoorCapacity capacity = EquipmentEntity.GetOutdoorCapacity(setting.UnitType, setting.CapacityNo);
                                                parameters[i] = (ReflectionUtils.GetPropertyValue(value, capacity)).ToString();
                                            }
                                            else if (value.StartsWith("countup", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                // The counter is incremented before use, so the
                                                // first countup slot writes 1.
                                                outdoorCounter++;
                                                parameters[i] = outdoorCounter.ToString();
                                            }
                                            else if (value.StartsWith("indoorlocalserialno", StringComparison.InvariantCultureIgnoreCase)) // indoorlocalserialno
                                            {
                                                // In the first pass, the indoor local serial number
                                                // and the custom unit type are fixed at 0; the
                                                // second pass looks both up from connected indoor
                                                // units.
                                                parameters[i] = "0";
                                            }
                                            else if (value.StartsWith("customunittype", StringComparison.InvariantCultureIgnoreCase)) // customunittype
                                            {
                                                parameters[i] = "0";
                                            }
                                            else if (value.StartsWith("horsepower", StringComparison.InvariantCultureIgnoreCase)) // HorsePowerXXX
                                            {
                                                // Horse power follows the same SubValue format rule
                                                // as in the indoor writer.
                                                value = value.Substring(10);
                                                OutdoorCapacity outdoorCapacity = EquipmentEntity.GetOutdoorCapacity(setting.UnitType, setting.CapacityNo);
                                                if (formatEntity.SubValue.Any())
                                                {
                                                    parameters[i] = outdoorCapacity.HorsePower.ToString(formatEntity.SubValue[0], CultureInfo.InvariantCulture);
                                                }
                                                else
                                                {
                                                    parameters[i] = outdoorCapacity.HorsePower.ToString();
                                                }
                                            }
                                            else if (value.StartsWith("demandcontrol", StringComparison.InvariantCultureIgnoreCase)) // demandCapacityNoX
                                            {
                                                // Only properties ending in Capacity are handled
                                                // here, formatted with SubValue[0]; other
                                                // demandcontrol names leave the slot unchanged.
                                                value = value.Substring(13);
                                                if (value.EndsWith("Capacity", StringComparison.InvariantCultureIgnoreCase))
                                                {
                                                    double tmp = System.Convert.ToDouble(ReflectionUtils.GetPropertyValue(value, setting.DemandControlOutdoor));
                                                    parameters[i] = tmp.ToString(formatEntity.SubValue[0], CultureInfo.InvariantCulture);
                                                }
                                            }
                                            else
                                            {
                                                // Unmatched keywords are read by reflection as
                                                // properties of the OutdoorSetting.
                                                parameters[i] = (ReflectionUtils.GetPropertyValue(value, setting)).ToString();
                                            }

                                            if (subValue != null && 1 < subValue.Length)
                                            {
                                                // This is the same option stage as the setting file,
                                                // without the sp step of the indoor writer.
                                                ManufactureParameter(subValue[1], ref parameters[i], formatEntity.SubValue);
                                                if (subValue.HasKeyword("format", 1))
                                                {
                                                    GlobalizeParameter(formatEntity.Type, ref parameters[i], formatEntity.SubValue[0]);
                                                }
                                                else
                                                {
                                                    GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                                                }
                                            }
                                            else
                                            {
                                                GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                                            }
                                        }
                                    }
                                    // Each first-pass record is formatted from the Parameter area.
                                    // The second pass reuses that area, so both sections share one
                                    // column layout.
                                    string buffer = string.Format(template.GetTemplateValue(FormatAreas.Parameter), parameters);
                                    sw.Write(buffer.Replace("\\t", Environment.NewLine));
                                }
                            }
                        }
                    }
                    // Without whm_out_map, the footer is written and the method returns, so the
                    // second pass runs only for templates that ask for it.
                    if (!keywords.HasKeyword("whm_out_map"))
                    {
                        sw.Write(template.GetTemplateValue(FormatAreas.Footer));
                        return;
                    }
                    // The second pass walks the same expanded list again but keeps only writable
                    // non-multi entries, honouring parentonly but not multionly.
                    foreach (OutdoorSetting setting in settings)
                    {
                        if (setting.FileWrite == Permissions.Allowed && !setting.IsMulti)
                        {
                            if (!keywords.HasKeyword("parentonly") || setting.IsParent)
                            {
                                string[] parameters = template.GetTemplateValue(FormatAreas.Parameter).Split('{');
                                for (int i = 0; i <= parameters.Length - 1; i++)
                                {
                                    FormatEntity formatEntity = template.GetTemplate(FormatAreas.Item, i.ToString());
                                    if (formatEntity != null)
                                    {
                                        string value = formatEntity.Value;
                                        string[] subValue = null;
                                        if (value.IndexOf(",") > 0)
                                        {
                                            subValue = value.Split(Char.Parse(","));
                                            value = subValue[0];
                                        }
                                        if (string.IsNullOrEmpty(value))
                                        {
                                            parameters[i] = string.Empty;
                                        }
                                        else if (value.StartsWith("const", StringComparison.InvariantCultureIgnoreCase)) // constXXX
                                        {
                                            parameters[i] = value.Substring(5);
                                        }
                                        else if (value.ToLowerInvariant() == "no" || value.ToLowerInvariant() == "server" || value.ToLowerInvariant() == "interfaceno" || value.ToLowerInvariant() == "lineaddress" || value.ToLowerInvariant() == "modelno")
                                        {
                                            parameters[i] = "0";
                                        }
                                        else if (value.IsKeyword("localserialno"))
                                        {
                                            parameters[i] = "0";
                                        }
                                        else if (value.StartsWith("powerinputno", StringComparison.InvariantCultureIgnoreCase)) // PowerInputNo
                                        {
                                            parameters[i] = this.GetPowerMeterNo(setting.PowerMeterChannel).ToString();
                                        }
                                        else if (value.StartsWith("modelno2", StringComparison.InvariantCultureIgnoreCase)) // ModelNo2
                                        {
                                            // modelno2 carries ModelNo, which
                                            // MakeOutputOutdoorList sets to k + 1 for the entries
                                            // it adds for combined models.
                                            parameters[i] = setting.ModelNo.ToString();
                                        }
                                        else if (value.StartsWith("heater", StringComparison.InvariantCultureIgnoreCase)) // heaterX
                                        {
                                            value = value.Substring(6);
                                            if (Settings.SystemSetting.EnergyMonitoring == EnergyMonitorings.Void)
                                            {
                                                parameters[i] = "0";
                                            }
                                            else
                                            {
                                                // In this section heaters 1 to 3 are 0. Only a
                                                // custom entry gets a case heater from
                                                // CoefficientCalculater, computed with the suffix
                                                // text custom, and Void monitoring forces 0 for all
                                                // of them.
                                                switch (value)
                                                {
                                                    case "1":
                                                    case "2":
                                                    case "3":
                                                        parameters[i] = "0";
                                                        break;
                                                    case "custom":
                                                        parameters[i] = "0";
                                                        if (setting.IsCustom)
                                                        {
                                                            CoefficientCalculater calculater = new CoefficientCalculater(Settings, EquipmentEntity);
                                                            parameters[i] = calculater.GetCaseHeater(setting, value).ToString();
                                                        }
                                                        break;
                                                }
                                            }
                                        }
                                        else if (value.StartsWith("outdoorcapacity", StringComparison.InvariantCultureIgnoreCase)) // OutdoorCapacityXXX
                                        {
                                            value = value.Substring(15);
                                            OutdoorCapacity capacity = EquipmentEntity.GetOutdoorCapacity(setting.UnitType, setting.CapacityNo);
                                            parameters[i] = (ReflectionUtils.GetPropertyValue(value, capacity)).ToString();
                                        }
                                        
                                        else if (value.StartsWith("countup", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            outdoorCounter++;
                                            parameters[i] = outdoorCounter.ToString();
                                        }
                                        else if (value.StartsWith("indoorlocalserialno", StringComparison.InvariantCultureIgnoreCase)) // indoorlocalserialno
                                        {
                                            // The indoor local serial number comes from the
                                            // connected indoor unit whose ModelID equals this
                                            // entry's IndoorSerialNo, which MakeOutputOutdoorList
                                            // sets for the added entries. The first match wins;
                                            // with no match, the slot keeps its split text.
                                            IndoorSetting[] indoorSettings = Settings.ZoneSetting.GetConnectedIndoorList(setting,true);
                                            foreach (IndoorSetting indoorsetting in indoorSettings)
                                            {
                                                if (indoorsetting.ModelID == setting.IndoorSerialNo)
                                                {
                                                    parameters[i] = indoorsetting.LocalSerialNo.ToString();
                                                    break;
                                                }
                                            }
                                        }
                                        else if (value.StartsWith("customunittype", StringComparison.InvariantCultureIgnoreCase)) // customunittype
                                        {
                                            // customunittype here describes the matching connected
                                            // indoor unit: custom 1, generic external 2, heat
                                            // exchanger 1. A match that fits none of these, or no
                                            // match at all, leaves the slot unchanged.
                                            IndoorSetting[] indoorSettings = Settings.ZoneSetting.GetConnectedIndoorList(setting,true);
                                            foreach (IndoorSetting indoorsetting in indoorSettings)
                                            {
                                                if (indoorsetting.ModelID == setting.IndoorSerialNo)
                                                {
                                                    if (indoorsetting.IsCustom)
                                                    {
                                                        parameters[i] = "1";
                                                    }
                                                    else if (indoorsetting.IsGeneric && indoorsetting.ModelType == ModelTypes.GenericExternal)
                                                    {
                                                        parameters[i] = "2";
                                                    }
                                                    else if (indoorsetting.IsHeatExchanger())
                                                    {
                                                        parameters[i] = "1";
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Any other keyword is read by reflection as a
                                            // property of the OutdoorSetting, as in the first
                                            // pass.
                                            parameters[i] = (ReflectionUtils.GetPropertyValue(value, setting)).ToString();
                                        }

                                        if (subValue != null && 1 < subValue.Length)
                                        {
                                            // Second-pass slots go through the same option stage
                                            // as first-pass slots.
                                            ManufactureParameter(subValue[1], ref parameters[i], formatEntity.SubValue);
                                            if (subValue.HasKeyword("format", 1))
                                            {
                                                GlobalizeParameter(formatEntity.Type, ref parameters[i], formatEntity.SubValue[0]);
                                            }
                                            else
                                            {
                                                GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                                            }
                                        }
                                        else
                                        {
                                            GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                                        }
                                    }
                                }
                                // Second-pass records follow the first-pass ones in the same file,
                                // with no separator beyond what the template supplies.
                                string buffer = string.Format(template.GetTemplateValue(FormatAreas.Parameter), parameters);
                                sw.Write(buffer.Replace("\\t", Environment.NewLine));
                            }
                        }
                    }
                    sw.Write(template.GetTemplateValue(FormatAreas.Footer));
                }
            }
        }

        /// <summary>
        /// Writes the interface definition as plain lines gathered in a StringBuilder after the
        /// template header and body; this file uses no Parameter area and no footer. The second
        /// SourceType keyword picks the content: tsc variants list relay or pulse channels of one
        /// IO function, demand variants list demand modes with their target units, and dmcontrol
        /// lists digital demand channels.
        /// </summary>
        private void OutputDefInterfaceFile(string filePath, TemplateEntity template)
        {
            StringBuilder buffer = new StringBuilder();
            using (StreamWriter sw = new StreamWriter(filePath, false, this.Encoding))
            {
                sw.Write(template.GetTemplateValue(FormatAreas.Header));
                sw.Write(template.GetTemplateValue(FormatAreas.Body));
                if (Settings != null)
                {
                    string[] keywords = new string[0];
                    if (template.SourceType.HasKeyIndexOf(","))
                    {
                        keywords = template.SourceType.Split(',');
                    }
                    // All channel data comes from the single CompliantSetting server, and its No
                    // is passed on as the server number for digital IO lookups.
                    ServerSetting server = Settings.CompliantSetting;
                    if (keywords.HasKeyStart("tsc", 1))
                    {
                        // Maps the tsc keyword to an IO function: tsclock is door lock, tscfire is
                        // fire alarm, tscfailt is fault signal, tscpower and
                        // tscpowerwithdemandcontrol are power meter, and tscdemand is demand. Any
                        // other keyword gives default(IOFunctions).
                        IOFunctions iofunction = keywords.HasKeyword("tsclock", 1) ? IOFunctions.DoorLock : keywords.HasKeyword("tscfire", 1) ? IOFunctions.FireAlarm : keywords.HasKeyword("tscfailt", 1) ? IOFunctions.FaultSignal : keywords.HasKeyword("tscpower", 1) ? IOFunctions.PowerMeter :
                            keywords.HasKeyword("tscdemand", 1) ? IOFunctions.Demand : keywords.HasKeyword("tscpowerwithdemandcontrol", 1) ? IOFunctions.PowerMeter : default(IOFunctions);
                        // Only tscpowerwithdemandcontrol adds the pulse demand-control lines after
                        // the power-meter lines.
                        bool isPowerControlFunction = keywords.HasKeyword("tscpowerwithdemandcontrol", 1);
                        switch (iofunction)
                        {
                            case IOFunctions.FireAlarm:
                            case IOFunctions.DoorLock:
                            case IOFunctions.FaultSignal:
                            case IOFunctions.Demand:
                                // With the controller's built-in IO allowed, the fire-alarm list
                                // starts with a fixed line numbered 1: fields 1, 10 and 3, then
                                // the signal logic of the first built-in channel as an int. Relay
                                // fire-alarm serials are raised by one in GetIDioChannelLine so
                                // that they follow it.
                                if (iofunction == IOFunctions.FireAlarm && Settings.SystemSetting.ControllerBuiltInIO == Permissions.Allowed)
                                {
                                    buffer.AppendLine(string.Format("1,10,3,{0}", Convert.ToInt32(Settings.CompliantSetting.BuiltInIOInterface[0].Channels[0].SignalLogic)));
                                }

                                // Every channel of every digital IO interface is offered to
                                // GetIDioChannelLine, which returns an empty string for channels
                                // of another function. Only non-empty lines are kept, in interface
                                // order and then channel order.
                                for (int i = 0; i <= server.DigitalIOCount - 1; i++)
                                {
                                    RelayInterface relay = server.DigitalIOInterface[i];
                                    for (int k = 0; k <= relay.Channels.Length - 1; k++)
                                    {
                                        string line = this.GetIDioChannelLine(relay, k, iofunction, server.No, i);
                                        if (line != string.Empty)
                                        {
                                            buffer.AppendLine(line);
                                        }
                                    }
                                }
                                break;
                            case IOFunctions.PowerMeter:
                                // Power-meter lines come from the pulse interfaces, and
                                // GetPulseChannelLine keeps only PowerMeter channels.
                                for (int i = 0; i <= server.PulseCount - 1; i++)
                                {
                                    RelayInterface relay = server.PulseInterface[i];
                                    for (int k = 0; k <= relay.Channels.Length - 1; k++)
                                    {
                                        string line = this.GetPulseChannelLine(relay, k, iofunction, i);
                                        if (line != string.Empty)
                                        {
                                            buffer.AppendLine(line);
                                        }
                                    }
                                }

                                if (isPowerControlFunction)
                                {
                                    // A second scan of the pulse interfaces adds the single- and
                                    // multiple-pulse demand-control channels, so these lines
                                    // always follow all power-meter lines rather than being mixed
                                    // in by channel.
                                    for (int i = 0; i <= server.PulseCount - 1; i++)
                                    {
                                        RelayInterface relay = server.PulseInterface[i];
                                        for (int k = 0; k <= relay.Channels.Length - 1; k++)
                                        {
                                            string line = "";
                                            switch (relay.Channels[k].IOFunction)
                                            {
                                                case IOFunctions.F_SinglePulseDemandControl:
                                                case IOFunctions.F_MultiplePulseDemandControl:
                                                    line = this.GetPulseDemandControlChannelLine(relay, k, i);
                                                    break;
                                            }
                                            if (!string.IsNullOrEmpty(line))
                                            {
                                                buffer.AppendLine(line);
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    else if (keywords.HasKeyStart("demand", 1))
                    {
                        // modelist holds one entry per distinct demand mode, together with the
                        // units it applies to. targetUnitList collects every unit that took part,
                        // once each, so that modes covering all of them can be detected.
                        List<DemandModeEntity> modeList = new List<DemandModeEntity>();
                        List<int> targetUnitList = new List<int>();
                        // The indoor variant uses writable indoor units in sorted order and
                        // honours parentonly. The outdoor variant uses the writable outdoor
                        // settings from Settings in stored order, without the expansion of
                        // MakeOutputOutdoorList.
                        if (keywords.HasKeyEnd("indoor", 1))
                        {
                            List<IndoorSetting> settings = Settings.ZoneSetting.GetIndoorList();
                            settings.Sort();
                            foreach (IndoorSetting setting in settings)
                            {
                                if (setting.FileWrite == Permissions.Allowed)
                                {
                                    if (!keywords.HasKeyword("parentonly") || !setting.IsChild())
                                    {
                                        if (!targetUnitList.Contains(setting.LocalSerialNo))
                                        {
                                            targetUnitList.Add(setting.LocalSerialNo);
                                        }
                                        foreach (DemandAlarmEntity demand in setting.DemandAlarmSetting)
                                        {
                                            // GetDemandMode returns null for an unset alarm or for
                                            // a channel it cannot resolve, and such entries are
                                            // skipped.
                                            DemandModeEntity mode = this.GetDemandMode(demand, setting.LocalSerialNo);
                                            if (mode != null)
                                            {
                                                // modeList is kept sorted after every insert so that
                                                // BinarySearch, which uses DemandModeEntity's
                                                // comparison, can find an equal mode. A hit appends
                                                // this unit to that mode; a miss stores a clone of
                                                // the new mode, which already lists the unit.
                                                int index = modeList.BinarySearch(mode);
                                                if (-1 < index)
                                                {
                                                    modeList[index].TargetUnit.Add(setting.LocalSerialNo);
                                                }
                                                else
                                                {
                                                    modeList.Add(mode.Clone());
                                                    modeList.Sort();
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (keywords.HasKeyEnd("outdoor", 1))
                        {
                            foreach (OutdoorSetting setting in Settings.OutdoorSettings)
                            {
                                if (setting.FileWrite == Permissions.Allowed)
                                {
                                    if (!targetUnitList.Contains(setting.LocalSerialNo))
                                    {
                                        targetUnitList.Add(setting.LocalSerialNo);
                                    }
                                    foreach (DemandAlarmEntity demand in setting.DemandAlarmSetting)
                                    {
                                        DemandModeEntity mode = this.GetDemandMode(demand, setting.LocalSerialNo);
                                        if (mode != null)
                                        {
                                            // Outdoor units are merged into modeList by the same
                                            // sorted search used for indoor units.
                                            int index = modeList.BinarySearch(mode);
                                            if (-1 < index)
                                            {
                                                modeList[index].TargetUnit.Add(setting.LocalSerialNo);
                                            }
                                            else
                                            {
                                                modeList.Add(mode.Clone());
                                                modeList.Sort();
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        // Both lists are sorted so that the element-by-element comparison below
                        // can tell whether a mode targets exactly the full unit set.
                        targetUnitList.Sort();
                        foreach (DemandModeEntity mode in modeList)
                        {
                            bool isAll = false;
                            // A mode whose sorted targets equal the full unit list is written as
                            // "DemandNo,ControlMode,ALL". With units 1, 2 and 3, demand 5 in mode
                            // 2 covering all three gives "5,2,ALL". A mode whose count differs
                            // keeps its units in the order they were added, because they are
                            // sorted only when the counts match.
                            if (mode.TargetUnit.Count == targetUnitList.Count)
                            {
                                mode.TargetUnit.Sort();
                                isAll = true;
                                for (int i = 0; i <= mode.TargetUnit.Count - 1; i++)
                                {
                                    if (mode.TargetUnit[i] != targetUnitList[i])
                                    {
                                        isAll = false;
                                        break;
                                    }
                                }
                            }
                            if (isAll)
                            {
                                buffer.AppendLine(string.Format("{0},{1},ALL", mode.DemandNo, mode.ControlMode));
                            }
                            else
                            {
                                string targetunit = string.Empty;
                                foreach (int unit in mode.TargetUnit)
                                {
                                    // Each unit is prefixed by a comma, so a mode covering units 1
                                    // and 3 gives "5,2,1,3".
                                    targetunit += string.Format(",{0}", unit);
                                }
                                buffer.AppendLine(string.Format("{0},{1}{2}", mode.DemandNo, mode.ControlMode, targetunit));
                            }
                        }
                    }
                    else if (keywords.HasKeyStart("dmcontrol", 1))
                    {
                        // dmcontrol numbers the digital demand channels 1, 2, 3 and so on, in the
                        // order they are found across interfaces and channels.
                        int no = 0;
                        for (int i = 0; i <= server.DigitalIOCount - 1; i++)
                        {
                            RelayInterface relay = server.DigitalIOInterface[i];
                            for (int k = 0; k <= relay.Channels.Length - 1; k++)
                            {
                                Channel c = relay.Channels[k];
                                if (c.IOFunction == IOFunctions.DigitalDemandScthne1 ||
                                    c.IOFunction == IOFunctions.DigitalDemandScthne2 ||
                                    c.IOFunction == IOFunctions.DigitalDemandScthne3 ||
                                    c.IOFunction == IOFunctions.DigitalDemandScthne4)
                                {
                                    no++;
                                    // The mode is the digit of the DigitalDemandScthne function,
                                    // from 1 to 4.
                                    int mode =
                                        c.IOFunction == IOFunctions.DigitalDemandScthne1 ? 1 :
                                        c.IOFunction == IOFunctions.DigitalDemandScthne2 ? 2 :
                                        c.IOFunction == IOFunctions.DigitalDemandScthne3 ? 3 :
                                        c.IOFunction == IOFunctions.DigitalDemandScthne4 ? 4 : 0;
                                    // The second field is "11" followed by the interface number as
                                    // text, so interface 2 gives 112. The third field is k + 1 -
                                    // 8, which maps channel index 8 to 1 and index 9 to 2.
                                    buffer.AppendLine(string.Format("{0},11{1},{2},{3}", no, relay.InterfaceNo, k + 1 - 8, mode));
                                }
                            }
                        }
                    }
                    // Lines are written only when something was collected, but the file itself,
                    // with its header and body, exists either way.
                    if (buffer.Length != 0)
                    {
                        sw.Write(buffer.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Writes the owner file either per indoor unit (keyword indoor) or per demand entry. In
        /// the indoor form, only writable units with a non-zero DemandNo are written, honouring
        /// parentonly. In the demand form, every DemandEntity in Settings.DemandCollection gets one
        /// record whose items are all read by reflection.
        /// </summary>
        private void OutputDefOwnerFile(string filePath, TemplateEntity template)
        {
            using (StreamWriter sw = new StreamWriter(filePath, false, this.Encoding))
            {
                sw.Write(template.GetTemplateValue(FormatAreas.Header));
                sw.Write(template.GetTemplateValue(FormatAreas.Body));
                if (Settings != null)
                {
                    string[] keywords = new string[0];
                    if (template.SourceType.HasKeyIndexOf(","))
                    {
                        keywords = template.SourceType.Split(',');
                    }
                    if (keywords.HasKeyword("indoor"))
                    {
                        List<IndoorSetting> settings = Settings.ZoneSetting.GetIndoorList();
                        settings.Sort();
                        foreach (IndoorSetting setting in settings)
                        {
                            if (setting.FileWrite == Permissions.Allowed)
                            {
                                if (!keywords.HasKeyword("parentonly") || !setting.IsChild())
                                {
                                    // The cast reads DemandNo as declared on ZoneComponent, and
                                    // units with DemandNo 0 produce no record.
                                    if (((ZoneComponent)setting).DemandNo != 0)
                                    {
                                        string[] parameters = template.GetTemplateValue(FormatAreas.Parameter).Split('{');
                                        for (int i = 0; i <= parameters.Length - 1; i++)
                                        {
                                            FormatEntity formatEntity = template.GetTemplate(FormatAreas.Item, i.ToString());
                                            if (formatEntity != null)
                                            {
                                                string value = formatEntity.Value;
                                                string[] subValue = null;
                                                if (value.IndexOf(",") > 0)
                                                {
                                                    subValue = value.Split(Char.Parse(","));
                                                    value = subValue[0];
                                                }
                                                if (string.IsNullOrEmpty(value))
                                                {
                                                    parameters[i] = string.Empty;
                                                }
                                                else if (value.StartsWith("const", StringComparison.InvariantCultureIgnoreCase)) // constXXX
                                                {
                                                    parameters[i] = value.Substring(5);
                                                }
                                                else if (value.StartsWith("unitserialno", StringComparison.InvariantCultureIgnoreCase)) // UnitSerialNo
                                                {
                                                    // unitserialno is written from ModelID, not from a
                                                    // property of that name.
                                                    parameters[i] = setting.ModelID.ToString();
                                                }
                                                else
                                                {
                                                    parameters[i] = (ReflectionUtils.GetPropertyValue(value, setting)).ToString();
                                                }

                                                if (subValue != null && 1 < subValue.Length)
                                                {
                                                    // Owner records pass through the same option stage
                                                    // as the other text files.
                                                    ManufactureParameter(subValue[1], ref parameters[i], formatEntity.SubValue);
                                                    if (subValue.HasKeyword("format", 1))
                                                    {
                                                        GlobalizeParameter(formatEntity.Type, ref parameters[i], formatEntity.SubValue[0]);
                                                    }
                                                    else
                                                    {
                                                        GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                                                    }
                                                }
                                                else
                                                {
                                                    GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                                                }
                                            }
                                        }
                                        string buffer = string.Format(template.GetTemplateValue(FormatAreas.Parameter), parameters);
                                        sw.Write(buffer.Replace("\\t", Environment.NewLine));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // This form has no const or empty-keyword shortcuts: every item keyword is
                        // read as a property of the DemandEntity.
                        foreach (DemandEntity demand in Settings.DemandCollection.Demands)
                        {
                            string[] parameters = template.GetTemplateValue(FormatAreas.Parameter).Split('{');
                            for (int i = 0; i <= parameters.Length - 1; i++)
                            {
                                FormatEntity formatEntity = template.GetTemplate(FormatAreas.Item, i.ToString());
                                if (formatEntity != null)
                                {
                                    string value = formatEntity.Value;
                                    string[] subValue = null;
                                    if (value.IndexOf(",") > 0)
                                    {
                                        subValue = value.Split(Char.Parse(","));
                                        value = subValue[0];
                                    }
                                    parameters[i] = (ReflectionUtils.GetPropertyValue(value, demand)).ToString();


                                    if (subValue != null && 1 < subValue.Length)
                                    {
                                        ManufactureParameter(subValue[1], ref parameters[i], formatEntity.SubValue);
                                        if (subValue.HasKeyword("format", 1))
                                        {
                                            GlobalizeParameter(formatEntity.Type, ref parameters[i], formatEntity.SubValue[0]);
                                        }
                                        else
                                        {
                                            GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                                        }
                                    }
                                    else
                                    {
                                        GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                                    }
                                }
                            }
                            string buffer = string.Format(template.GetTemplateValue(FormatAreas.Parameter), parameters);
                            sw.Write(buffer.Replace("\\t", Environment.NewLine));
                        }
                    }
                    // The footer follows either form once.
                    sw.Write(template.GetTemplateValue(FormatAreas.Footer));
                }
            }
        }

        /// <summary>
        /// Builds a fixed 51-byte schedule block: bytes 0 and 1 hold the daily report hour and
        /// minute, byte 2 holds the monthly report value, and bytes 3 to 50 hold twelve four-byte
        /// month records.
        /// </summary>
        private void OutputBinaryDefReportFile(string filePath, TemplateEntity template)
        {
            byte[] buffer = new byte[51];
            for (int i = 0; i <= buffer.Length - 1; i++)
            {
                buffer[i] = 0;
            }
            // Only the hour and minute of DailyReport are used.
            DateTime dailyReport = base.Settings.SystemSetting.DailyReport;
            buffer[0] = Convert.ToByte(dailyReport.Hour);
            buffer[1] = Convert.ToByte(dailyReport.Minute);
            // Convert.ToByte throws for values above 255, so MonthlyReport must fit in one byte.
            buffer[2] = Convert.ToByte(base.Settings.SystemSetting.MonthlyReport);

            // Month i (1 to 12) occupies bytes 4i-1 to 4i+2: year low byte, year high byte, first
            // day, second day. The first month uses bytes 3 to 6 and the twelfth uses bytes 47 to
            // 50. A year value of 515 is stored as 3 then 2, since 515 = 2 × 256 + 3. Readings are
            // matched by month only, the first reading found for a month wins, and months without
            // a reading stay zero.
            if (base.Settings.SystemSetting.MonthlyMeterReadings.Any())
            {
                for (int i = 1; i <= 12; i++)
                {
                    int month = i;
                    MonthlyMeterReadingEntity readMonth = base.Settings.SystemSetting.MonthlyMeterReadings.Find(x => x.YearMonth.Month == month);
                    if (readMonth != null)
                    {
                        buffer[(i * 4) - 1] = Convert.ToByte(readMonth.YearMonth.Year % 256);
                        buffer[(i * 4) - 0] = Convert.ToByte(readMonth.YearMonth.Year / 256);
                        buffer[(i * 4) + 1] = Convert.ToByte(readMonth.FirstDay);
                        buffer[(i * 4) + 2] = Convert.ToByte(readMonth.SecondDay);
                    }
                }
            }
            // The whole 51-byte block is written in one call, starting at the beginning of the
            // stream.
            using (BinaryWriter writer = new BinaryWriter(new FileStream(filePath, FileMode.OpenOrCreate)))
            {
                writer.Write(buffer);
            }
        }

        /// <summary>
        /// Writes a single record whose no and information columns come from a fresh DefNoEntity.
        /// Information is set to the current local date in yyyy/MM/dd form with the invariant
        /// culture, so the separator is always a slash.
        /// </summary>
        private void OutputDefNoFile(string filePath, TemplateEntity template)
        {
            DefNoEntity defno = new DefNoEntity() { Information = DateTime.Now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) };
            using (StreamWriter sw = new StreamWriter(filePath, false, this.Encoding))
            {
                sw.Write(template.GetTemplateValue(FormatAreas.Header));
                sw.Write(template.GetTemplateValue(FormatAreas.Body));
                if (Settings != null)
                {
                    string[] parameters = template.GetTemplateValue(FormatAreas.Parameter).Split('{');
                    for (int i = 0; i <= parameters.Length - 1; i++)
                    {
                        FormatEntity formatEntity = template.GetTemplate(FormatAreas.Item, i.ToString());
                        if (formatEntity != null)
                        {
                            string value = formatEntity.Value;
                            string[] subValue = null;
                            if (value.IndexOf(",") > 0)
                            {
                                subValue = value.Split(Char.Parse(","));
                                value = subValue[0];
                            }
                            if (string.IsNullOrEmpty(value))
                            {
                                parameters[i] = string.Empty;
                            }
                            else if (value.StartsWith("const", StringComparison.InvariantCultureIgnoreCase)) // constXXX
                            {
                                parameters[i] = value.Substring(5);
                            }
                            else if (value.StartsWith("no", StringComparison.InvariantCultureIgnoreCase))
                            {
                                parameters[i] = ReflectionUtils.GetPropertyValue(value, defno).ToString();
                            }
                            else if (value.StartsWith("information", StringComparison.InvariantCultureIgnoreCase))
                            {
                                parameters[i] = ReflectionUtils.GetPropertyValue(value, defno).ToString();
                            }

                            if (subValue != null && 1 < subValue.Length)
                            {
                                // The no-file slot goes through the same option stage as the
                                // setting file.
                                ManufactureParameter(subValue[1], ref parameters[i], formatEntity.SubValue);
                                if (subValue.HasKeyword("format", 1))
                                {
                                    GlobalizeParameter(formatEntity.Type, ref parameters[i], formatEntity.SubValue[0]);
                                }
                                else
                                {
                                    GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                                }
                            }
                            else
                            {
                                GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                            }
                        }
                    }
                    string buffer = string.Format(template.GetTemplateValue(FormatAreas.Parameter), parameters);
                    sw.Write(buffer.Replace("\\t", Environment.NewLine));
                    sw.Write(template.GetTemplateValue(FormatAreas.Footer));
                }
            }
        }

        /// <summary>
        /// Copies a stored file into the output folder instead of generating text. The Source area
        /// gives a path relative to the application folder, and a '{' in it is treated as a format
        /// placeholder filled with the system's CodeFileLanguage, so Code\{0}\a.txt with language
        /// en becomes Code\en\a.txt. If the source file does not exist, nothing is written and no
        /// error is raised.
        /// </summary>
        private void OutputDefCopyFile(string filePath, TemplateEntity template)
        {
            if(Settings == null)
            {
                return;
            }
            // The literal (countory) marker is removed from the target name, so a template
            // FileName containing it yields a file without it.
            filePath = filePath.Replace("(countory)",string.Empty);
            string copyFile = Path.Combine(VALRIVIA.Framework.Util.AppUtils.GetAppPath(), template.GetTemplateValue(FormatAreas.Source));
            if (copyFile.HasKeyIndexOf("{"))
            {
                copyFile = string.Format(copyFile, Settings.SystemSetting.CodeFileLanguage);
            }
            if (File.Exists(copyFile))
            {
                if (File.Exists(filePath))
                {
                    // An existing target's attributes are reset to Normal first, since File.Copy
                    // with overwrite fails on a read-only destination.
                    File.SetAttributes(filePath, FileAttributes.Normal);
                }
                File.Copy(copyFile, filePath, true);
            }
        }

        /// <summary>
        /// The Body area is a comma list. When its first entry is SYSTEM, the SystemSetting
        /// property named by the second entry is read by reflection and handed to GetTemplateValue
        /// together with the Parameter area; otherwise an empty string is passed, and the file is
        /// still written.
        /// </summary>
        private void OutputLantaliaLinkFile(string filePath, TemplateEntity template)
        {
            if (Settings == null)
            {
                return;
            }
            string[] evaluators = template.GetTemplateValue(FormatAreas.Body).Split(',');
            string parameter = string.Empty;
            if (evaluators.HasKeyword("SYSTEM", 0))
            {
                parameter = ReflectionUtils.GetPropertyValue(evaluators[1], Settings.SystemSetting).ToString();
            }
            using (StreamWriter sw = new StreamWriter(filePath, false, this.Encoding))
            {
                sw.Write(template.GetTemplateValue(FormatAreas.Parameter, parameter));
            }
        }

        /// <summary>
        /// Packs integers into a byte buffer whose size is the number stored in the Item area
        /// itself. Items 0 to length-1 are visited in order, and each present item contributes its
        /// value cut to SubValue[0] bytes at the running offset, in BitConverter's machine byte
        /// order. On a little-endian machine, the value 300 with width 2 becomes bytes 44 and 1.
        /// </summary>
        private void OutputBinaryDefDemandSettingFile(string filePath, TemplateEntity template)
        {
            int length;
            // If the Item value is not a number, length stays 0 and an empty file is written.
            int.TryParse(template.GetTemplateValue(FormatAreas.Item), out length);
            byte[] buffer = new byte[length];
            for (int i = 0; i <= buffer.Length - 1; i++)
            {
                buffer[i] = 0;
            }
            int offset = 0;
            for (int i = 0; i <= length - 1; i++)
            {
                FormatEntity formatEntity = template.GetTemplate(FormatAreas.Item, i.ToString());
                if (formatEntity != null)
                {
                    string value = formatEntity.Value;
                    int data = 0;
                    int size;
                    // The field width in bytes comes from SubValue[0], so each item needs at least
                    // one SubValue. A width that does not parse gives 0, and the item then
                    // occupies no bytes.
                    int.TryParse(formatEntity.SubValue[0], out size);
                    if (string.IsNullOrEmpty(value))
                    {
                        data = 0;
                    }
                    else if (value.IsKeyStart("demandcontrol"))
                    {
                        value = value.Substring(13);
                        // demandcontrol values are read from DemandControlSetting and parsed as
                        // integers, and text that is not an integer yields 0. Any other keyword is
                        // parsed as a literal number.
                        int.TryParse((ReflectionUtils.GetPropertyValue(value, Settings.DemandControlSetting)).ToString(), out data);
                    }
                    else
                    {
                        int.TryParse(value, out data);
                    }
                    // offset advances by each item's width, so fields are packed back to back in
                    // item order; items with no entry add nothing.
                    Buffer.BlockCopy(BitConverter.GetBytes(data), 0, buffer, offset, size);
                    offset += size;
                }
            }
            // FileMode.Create replaces any earlier file, so the output is exactly the buffer.
            using (BinaryWriter writer = new BinaryWriter(new FileStream(filePath, FileMode.Create)))
            {
                writer.Write(buffer);
            }
        }

        /// <summary>
        /// Writes one fixed-length binary record per writable parent indoor unit, in sorted order,
        /// with records concatenated without separators. Fields follow the same Item and SubValue
        /// width rules as the demand setting file. indoor keywords read properties of the unit, and
        /// demandindoor keywords read properties of its DemandControlIndoor.
        /// </summary>
        private void OutputBinaryDefDemandIndoorFile(string filePath, TemplateEntity template)
        {
            List<byte> buffer = new List<byte>();
            List<IndoorSetting> settings = Settings.ZoneSetting.GetIndoorList().FindAll(x => x.FileWrite == Permissions.Allowed && x.IsParent);
            settings.Sort();
            int length;
            int.TryParse(template.GetTemplateValue(FormatAreas.Item), out length);
            foreach (IndoorSetting setting in settings)
            {
                // Each unit gets a new zeroed record, so fields a unit does not set stay 0 instead
                // of inheriting the previous unit's bytes.
                byte[] record = new byte[length];
                for (int i = 0; i <= record.Length - 1; i++)
                {
                    record[i] = 0;
                }
                int offset = 0;
                for (int i = 0; i <= length - 1; i++)
                {
                    FormatEntity formatEntity = template.GetTemplate(FormatAreas.Item, i.ToString());
                    if (formatEntity != null)
                    {
                        string value = formatEntity.Value;
                        int data = 0;
                        int size;
                        int.TryParse(formatEntity.SubValue[0], out size);
                        if (string.IsNullOrEmpty(value))
                        {
                            data = 0;
                        }
                        else if (value.IsKeyStart("indoor"))
                        {
                            value = value.Substring(6);
                            // The property text is parsed as an integer, and text that is not an
                            // integer yields 0.
                            int.TryParse((ReflectionUtils.GetPropertyValue(value, setting)).ToString(), out data);
                        }
                        else if (value.IsKeyStart("demandindoor"))
                        {
                            value = value.Substring(12);
                            int.TryParse((ReflectionUtils.GetPropertyValue(value, setting.DemandControlIndoor)).ToString(), out data);
                        }
                        else
                        {
                            int.TryParse(value, out data);
                        }
                        Buffer.BlockCopy(BitConverter.GetBytes(data), 0, record, offset, size);
                        offset += size;
                    }
                }
                // Records are appended in sorted unit order, so the file holds length bytes per
                // unit: three units with a 16-byte record give 48 bytes.
                buffer.AddRange(record);
            }
            using (BinaryWriter writer = new BinaryWriter(new FileStream(filePath, FileMode.Create)))
            {
                writer.Write(buffer.ToArray());
            }
        }

        /// <summary>
        /// Uses the same single-record layout as the setting file, with three keyword kinds: const
        /// literals, pulse followed by an IO function name, and demandcontrol properties of
        /// DemandControlSetting.
        /// </summary>
        private void OutputDefDemandControlSettingFile(string filePath, TemplateEntity template)
        {
            using (StreamWriter sw = new StreamWriter(filePath, false, Encoding))
            {
                sw.Write(template.GetTemplateValue(FormatAreas.Header));
                sw.Write(template.GetTemplateValue(FormatAreas.Body));
                if (Settings != null)
                {
                    string[] parameters = template.GetTemplateValue(FormatAreas.Parameter).Split('{');
                    for (int i = 0; i <= parameters.Length - 1; i++)
                    {
                        FormatEntity formatEntity = template.GetTemplate(FormatAreas.Item, i.ToString());
                        if (formatEntity != null)
                        {
                            string value = formatEntity.Value;
                            string[] subValue = null;
                            if (value.HasKeyIndexOf(","))
                            {
                                subValue = value.Split(',');
                                value = subValue[0];
                            }
                            if (string.IsNullOrEmpty(value))
                            {
                                parameters[i] = string.Empty;
                            }
                            else if (value.IsKeyStart("const"))
                            {
                                parameters[i] = value.Substring(5);
                            }
                            else if (value.IsKeyStart("pulse"))
                            {
                                value = value.Substring(5);
                                // The name after pulse is turned into an IOFunctions value by
                                // GetEnum with its flag set to true. The slot gets the SerialNo of
                                // the first pulse channel with that function, scanning interfaces
                                // and then channels, or 0 when there is none. The outer loop stops
                                // once a positive serial is found.
                                IOFunctions function = value.GetEnum<IOFunctions>(true);
                                int contactNo = 0;
                                ServerSetting server = Settings.CompliantSetting;
                                for (int j = 0; j <= server.PulseCount - 1; j++)
                                {
                                    RelayInterface relay = server.PulseInterface[j];
                                    for (int k = 0; k <= relay.Channels.Length - 1; k++)
                                    {
                                        if (relay.Channels[k].IOFunction == function)
                                        {
                                            contactNo = relay.Channels[k].SerialNo;
                                            break;
                                        }
                                    }
                                    if (0 < contactNo)
                                    {
                                        break;
                                    }
                                }
                                parameters[i] = contactNo.ToString();
                            }
                            else if (value.IsKeyStart("demandcontrol"))
                            {
                                value = value.Substring(13);
                                // demandcontrol reads the named property of DemandControlSetting
                                // after the 13-character prefix, the same source the binary demand
                                // setting file uses.
                                parameters[i] = (ReflectionUtils.GetPropertyValue(value, Settings.DemandControlSetting)).ToString();
                            }

                            // The demand-control slot goes through the same option stage as the
                            // setting file.
                            if (subValue != null && 1 < subValue.Length)
                            {
                                ManufactureParameter(subValue[1], ref parameters[i], formatEntity.SubValue);
                                if (subValue.HasKeyword("format", 1))
                                {
                                    GlobalizeParameter(formatEntity.Type, ref parameters[i], formatEntity.SubValue[0]);
                                }
                                else
                                {
                                    GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                                }
                            }
                            else
                            {
                                GlobalizeParameter(formatEntity.Type, ref parameters[i]);
                            }
                        }
                    }
                    string buffer = string.Format(template.GetTemplateValue(FormatAreas.Parameter), parameters);
                    // The record is written with the same backslash-t replacement as the other
                    // single-record files, then the footer.
                    sw.Write(buffer.Replace("\\t", Environment.NewLine));
                    sw.Write(template.GetTemplateValue(FormatAreas.Footer));
                }
            }
        }

        /// <summary>
        /// Builds the list used by the outdoor file. It holds a clone of every outdoor setting,
        /// each followed by extra clones for the further models of a combined outdoor unit, and
        /// then one outdoor entry for each writable non-multi indoor unit. Settings.OutdoorSettings
        /// is only read; all insertions go into this new list.
        /// </summary>
        private OutdoorSetting[] MakeOutputOutdoorList()
        {
            List<OutdoorSetting> settings = new List<OutdoorSetting>();
            foreach (OutdoorSetting setting in Settings.OutdoorSettings)
            {
                settings.Add(setting.Clone());
            }
            // length is taken before any insertion, and colunt counts the entries inserted so far,
            // so settings[i + colunt] always reaches the i-th original. If the first original has
            // three combined models, clones go to indexes 1 and 2, colunt becomes 2, and the
            // second original is then read at index 3.
            int length = settings.Count;
            int colunt = 0;
            for (int i = 0; i <= length - 1; i++)
            {
                OutdoorSetting setting = settings[i + colunt];
                OutdoorCapacity capacity = EquipmentEntity.GetOutdoorCapacity(setting.UnitType, setting.CapacityNo);
                // For combined model k (counting from 1), the clone gets No = parent No + k,
                // ParentID = parent No, ModelNo = k + 1 and that model's name, and it is inserted
                // right after the previous one. Combined model 0 stays with the original entry.
                for (int k = 1; k <= capacity.CombinedModel.Count - 1; k++)
                {
                    OutdoorSetting newSetting = setting.Clone();
                    newSetting.No = setting.No + k;
                    newSetting.ParentID = setting.No;
                    newSetting.ModelNo = k + 1;
                    newSetting.ModelName = capacity.CombinedModel[k];
                    settings.Insert(i + colunt + k, newSetting);
                }
                if (1 < capacity.CombinedModel.Count)
                {
                    colunt += capacity.CombinedModel.Count - 1;
                }
            }
            // Each writable non-multi indoor unit also becomes an outdoor entry, built from its
            // indoor capacity and from the outdoor capacity that its OutdoorNo points to. The
            // entry is numbered with the unit's OutdoorUnitNo and OutdoorLocalSerialNo and linked
            // back through IndoorSerialNo = ModelID, which the outdoor file's second pass uses to
            // find the unit again.
            foreach (IndoorSetting setting in Settings.ZoneSetting.GetIndoorList())
            {
                if (setting.FileWrite == Permissions.Allowed && !setting.IsMulti)
                {
                    IndoorCapacity iCapacity = EquipmentEntity.GetIndoorCapacity(setting.ModelType, setting.CapacityNo);
                    OutdoorCapacity oCapacity = EquipmentEntity.GetOutdoorCapacity(setting.UnitType, iCapacity.OutdoorNo);
                    OutdoorSetting newSetting = new OutdoorSetting(setting, iCapacity, oCapacity)
                    {
                        No = setting.OutdoorUnitNo,
                        LocalSerialNo = setting.OutdoorLocalSerialNo,
                        IndoorSerialNo = setting.ModelID
                    };
                    settings.Add(newSetting);
                }
            }
            Dictionary<string, int> countMap = new Dictionary<string, int>();
            foreach (OutdoorSetting setting in settings)
            {
                string no = setting.Server.ToString() + setting.InterfaceNo.ToString();
                if (setting.IsCustom || setting.IsGeneric)
                {
                    if (!countMap.ContainsKey(no))
                    {
                        countMap.Add(no, 0);
                    }
                }
                else
                {
                    if (!countMap.ContainsKey(no))
                    {
                        countMap.Add(no, 1);
                    }
                    else
                    {
                        countMap[no] += 1;
                    }
                }

            }
            // The returned array keeps insertion order: the expanded outdoor settings first, and
            // the entries built from indoor units last.
            return settings.ToArray();
        }

        /// <summary>
        /// For a multi unit, returns 1 for the unit itself plus the number of indoor units on its
        /// server whose ParentID equals its ModelID, so a parent with two such children gives 3.
        /// Any other unit gives 0.
        /// </summary>
        private int GetIndoorUnitGroupCount(IndoorSetting parent)
        {
            if (!parent.IsMulti)
            {
                return 0;
            }
            return 1 + Settings.ZoneSetting.GetIndoorListToServer(parent.Server).Count(x => x.ParentID == parent.ModelID);
        }

        /// <summary>
        /// </summary>
        /// <param name="relay"></param>
        /// <param name="counterNo"></param>
        /// <param name="targetIOFunction"></param>
        /// <param name="serverNo"></param>
        /// <param name="interfaceNo"></param>
        /// <returns></returns>
        private string GetIDioChannelLine(RelayInterface relay, int counterNo, IOFunctions targetIOFunction, int serverNo, int interfaceNo)
        {
            // Builds "serial,relay,channel" for one digital IO channel, with signal logic added
            // when enabled. It returns an empty string when the channel's function differs from
            // the target or is PowerMeter, or when Settings has no unique number for the channel.
            if (relay.Channels[counterNo].IOFunction != targetIOFunction
                || relay.Channels[counterNo].IOFunction == IOFunctions.PowerMeter)
            {
                return string.Empty;
            }
            int channelNo = Settings.GetInterfaceUniqueNo(serverNo, interfaceNo, counterNo, IFFunctions.DigitalIO);
            if (channelNo < 0)
            {
                return string.Empty;
            }
            // The relay number is 110 plus the interface number, and channel indexes 8 to 15
            // restart at 1, so index 9 on interface 2 gives relay 112, channel 2.
            int relayNo = 110 + relay.InterfaceNo;
            int channel = counterNo + 1;
            if (counterNo >= 8)
            {
                channel = counterNo - 8 + 1;
            }
            // Settings assigns the serial number from the channel's unique number and function.
            // Fire alarms move up by one under built-in IO so that they follow the fixed built-in
            // line.
            int serialNo = Settings.GetChannelSerialNo(channelNo, targetIOFunction);
            if (targetIOFunction == IOFunctions.FireAlarm && Settings.SystemSetting.ControllerBuiltInIO == Permissions.Allowed)
            {
                serialNo += 1;
            }

            string line = string.Empty;
            line = serialNo.ToString();
            line = string.Format("{0},{1}", line, relayNo);
            line = string.Format("{0},{1}", line, channel);
            if (targetIOFunction == IOFunctions.DoorLock ||
                targetIOFunction == IOFunctions.FireAlarm
                || targetIOFunction == IOFunctions.Demand)
            {
                // For door lock, fire alarm and demand, the channel's signal logic is appended as
                // an int when SystemSetting's SignalLogic property, found by reflection, is
                // Allowed. Fault-signal lines never get this field.
                object tmpObject = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue("SignalLogic", Settings.SystemSetting);
                if (tmpObject != null && (Permissions)tmpObject == Permissions.Allowed)
                {
                    line = string.Format("{0},{1}", line, Convert.ToInt32(relay.Channels[counterNo].SignalLogic));
                }
            }

            return line;
        }


        /// <summary>
        /// </summary>
        /// <param name="relay"></param>
        /// <param name="counterNo"></param>
        /// <param name="targetIOFunction"></param>
        /// <param name="interfaceNo"></param>
        /// <returns></returns>
        private string GetPulseChannelLine(RelayInterface relay, int counterNo, IOFunctions targetIOFunction, int interfaceNo)
        {
            // Returns "serial,relay,channel" for a pulse channel only when it is a PowerMeter
            // channel and the requested function is PowerMeter. Here the channel number is simply
            // index + 1, without the restart used for digital IO.
            if (relay.Channels[counterNo].IOFunction != targetIOFunction
                || relay.Channels[counterNo].IOFunction != IOFunctions.PowerMeter)
            {
                return string.Empty;
            }
            // The unique-number check always uses server 0.
            if (Settings.GetInterfaceUniqueNo(0, interfaceNo, counterNo, IFFunctions.Pulse) < 0)
            {
                return string.Empty;
            }
            int relayNo = 110 + relay.InterfaceNo;

            string line = string.Empty;
            line = relay.Channels[counterNo].SerialNo.ToString();
            line = string.Format("{0},{1}", line, relayNo);
            line = string.Format("{0},{1}", line, counterNo + 1);
            // The pulse constant is appended when SystemSetting's PulseConstants property, found
            // by reflection, is Allowed. It is formatted with the invariant number format, so the
            // decimal separator is always a point.
            object tmpObject = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue("PulseConstants", Settings.SystemSetting);
            if (tmpObject != null && (Permissions)tmpObject == Permissions.Allowed)
            {
                line = string.Format("{0},{1}", line, relay.Channels[counterNo].PulseConstants.ToString(CultureInfo.InvariantCulture.NumberFormat));
            }
            return line;
        }

        /// <summary>
        /// </summary>
        /// <param name="relay"></param>
        /// <param name="counterNo"></param>
        /// <param name="interfaceNo"></param>
        /// <returns></returns>
        private string GetPulseDemandControlChannelLine(RelayInterface relay, int counterNo, int interfaceNo)
        {
            // Demand-control pulse lines take the form serial,relay,channel,0 for single- or
            // multiple-pulse channels, and are empty for any other channel.
            if (relay.Channels[counterNo].IOFunction != IOFunctions.F_SinglePulseDemandControl
             && relay.Channels[counterNo].IOFunction != IOFunctions.F_MultiplePulseDemandControl)
            {
                return string.Empty;
            }
            if (Settings.GetInterfaceUniqueNo(0, interfaceNo, counterNo, IFFunctions.Pulse) < 0)
            {
                return string.Empty;
            }
            int relayNo = 110 + relay.InterfaceNo;
            return string.Format("{0},{1},{2},0", relay.Channels[counterNo].SerialNo.ToString(), relayNo.ToString(), (counterNo + 1).ToString()); 
        }

        /// <summary>
        /// A DemandAlarm of -1 gives null. ChannelNo is one-based here, so it is reduced by one
        /// before the unique-number lookup, and a negative lookup result also gives null. The
        /// returned mode carries the demand serial, the alarm value as ControlMode, and the unit as
        /// its only target.
        /// </summary>
        private DemandModeEntity GetDemandMode(DemandAlarmEntity demand, int targetUnitNo)
        {
            if (demand.DemandAlarm == -1)
            {
                return null;
            }
            int channel = Settings.GetInterfaceUniqueNo(demand.ServerNo, demand.InterfaceNo, demand.ChannelNo - 1, IFFunctions.DigitalIO);
            if (channel < 0)
            {
                return null;
            }
            return new DemandModeEntity()
            {
                DemandNo = this.Settings.GetChannelSerialNo(channel, IOFunctions.Demand),
                ControlMode = demand.DemandAlarm,
                TargetUnit = { targetUnitNo }
            };
        }

        /// <summary>
        /// Finds the pulse PowerMeter channel whose unique number (server 0, interface index,
        /// channel index) equals the configured channel, and returns its SerialNo. The scan stops
        /// at the first match; 0 means no match, and the indoor and outdoor files write that 0 as
        /// it is.
        /// </summary>
        private int GetPowerMeterNo(int powerMeterChannel)
        {
            ServerSetting server = Settings.CompliantSetting;
            for (int i = 0; i <= server.PulseCount - 1; i++)
            {
                RelayInterface relay = server.PulseInterface[i];
                for (int j = 0; j <= relay.Channels.Length - 1; j++)
                {
                    Channel channel = relay.Channels[j];
                    if (channel.IOFunction == IOFunctions.PowerMeter && Settings.GetInterfaceUniqueNo(0, i, j, IFFunctions.Pulse) == powerMeterChannel)
                    {
                        return channel.SerialNo;
                    }
                }
            }
            return 0;
        }
    }
}
