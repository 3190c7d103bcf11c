/*
 * Writes the touch-screen configuration files into one folder. OutputFiles walks the templates in
 * TemplateCollection and picks a writer first by file extension and then by the leading key of
 * each template's SourceType; the writers read the Settings and EquipmentEntity held by the base
 * class. Most writers follow one pattern: Body is split on '{' into slots, and slot i is filled
 * from Field template i by resolving its key. Each value then passes through ManufactureParameter
 * and GlobalizeParameter, string.Format puts the slots back into Body, and literal \t sequences
 * become line breaks. The indoor and outdoor writers repeat this per unit, the interface writers
 * assemble channel lines through the Get...Line helpers, the apparatus and EPC writers build hex
 * listings, and the copy writers copy or rewrite files from the application folder. Each extension
 * handler calls SetEncoding before the chosen writer opens its StreamWriter with this.Encoding,
 * which is shared state reset for each template.
 */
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
    /// タッチパネル用ファイル出力クラスです。
    /// </summary>
    public class TouchScreenFileManager : AbstractFileManager
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public TouchScreenFileManager(Settings settings, EquipmentEntity equipmentEntity, TemplateCollection templateCollection)
            : base(settings, equipmentEntity, templateCollection)
        {
        }

        /// <summary>
        /// ファイル出力を実行します。
        /// </summary>
        public override void OutputFiles(string folder)
        {
            // Templates are handled in collection order, each producing at most one file in the
            // same folder. Two templates with the same FileName therefore target the same path,
            // and the later one replaces the earlier, because the writers open with append false
            // and the copies overwrite.
            foreach (TemplateEntity templateEntity in this.TemplateCollection.Items)
            {
                // Only the extension picks the family, and it is compared in lower case, so
                // "A.DEF" and "a.def" both reach OutputDefFile. An extension other than these four
                // produces no file at all.
                switch (Path.GetExtension(templateEntity.FileName).ToLowerInvariant())
                {
                    case ".def":
                        // The target path is folder, a backslash and FileName, joined by hand
                        // rather than with Path.Combine, so a trailing separator in folder gives a
                        // doubled backslash. FileName may still carry placeholders such as
                        // CONT_no(no) or (countory), which individual writers rewrite.
                        this.OutputDefFile(string.Format("{0}\\{1}", folder, templateEntity.FileName), templateEntity);
                        break;
                    case ".txt":
                        this.OutputTxtFile(string.Format("{0}\\{1}", folder, templateEntity.FileName), templateEntity);
                        break;
                    case ".xml":
                        this.OutputXmlFile(string.Format("{0}\\{1}", folder, templateEntity.FileName), templateEntity);
                        break;
                    case ".prm":
                        this.OutputPrmFile(string.Format("{0}\\{1}", folder, templateEntity.FileName), templateEntity);
                        break;
                }
            }
        }

        /// <summary>
        /// DEFファイルを出力します。
        /// </summary>
        private void OutputDefFile(string filePath, TemplateEntity template)
        {
            // SetEncoding(template) is called before any writer below opens its StreamWriter, and
            // those writers are all created with this.Encoding.
            this.SetEncoding(template);
            // The branches are tested from top to bottom and the first key that matches chooses
            // the writer. A SourceType matching none of them writes no file.
            if (template.SourceType.IsKeyStart("setting"))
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
            else if (template.SourceType.IsKeyStart("enhancedinterface"))
            {
                OutputDefEnhancedInterfaceFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("owner"))
            {
                this.OutputDefOwnerFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("copy"))
            {
                this.OutputDefCopyFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("selectcopy"))
            {
                this.OutputDefSelectCopyFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("version"))
            {
                this.OutputDefVersionFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("defno"))
            {
                this.OutputDefNoFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("externalio"))
            {
                this.OutputDefExternalDigitalIOFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("simplemodeoutdoor"))
            {
                // simplemodeoutdoor falls back to the ordinary outdoor writer while
                // SimpleSettingMode is NotAllowed. Otherwise the rows come from the simple-setting
                // indoor list instead of OutdoorSettings.
                if (this.Settings.SystemSetting.SimpleSettingMode == Permissions.NotAllowed)
                {
                    OutputDefOutdoorFile(filePath, template);
                }
                else
                {
                    OutputSimpleSettingOutdoorFile(filePath, template);
                }
                
            }
        }

        /// <summary>
        /// TXTファイルを出力します。
        /// </summary>
        private void OutputTxtFile(string filePath, TemplateEntity template)
        {
            this.SetEncoding(template);
            // TXT templates reuse other writers. apparatus and epcpackage build hex listings for
            // server index 0, given as the third argument, while outdoor, interface and owner go
            // to the DEF writers, so the TXT and DEF forms of those files share the same field
            // rules.
            if (template.SourceType.IsKeyStart("apparatus"))
            {
                OutputTxtApparatusFile(filePath, template, 0);
            }
            else if (template.SourceType.IsKeyStart("epcpackage"))
            {
                OutputTxtEpcPackage(filePath, template, 0);
            }
            else if (template.SourceType.IsKeyStart("outdoor"))
            {
                OutputDefOutdoorFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("interface"))
            {
                OutputDefInterfaceFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("owner"))
            {
                OutputDefOwnerFile(filePath, template);
            }
        }

        /// <summary>
        /// XMLファイルを出力します。
        /// </summary>
        private void OutputXmlFile(string filePath, TemplateEntity template)
        {
            this.SetEncoding(template);
            // XML templates share the setting writer with DEF. The FixedFileWithCheck and
            // ReplaceCopy keys are passed to IsKeyStart in mixed case, exactly as written.
            if (template.SourceType.IsKeyStart("setting"))
            {
                this.OutputDefSettingFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("FixedFileWithCheck"))
            {
                // A FixedFileWithCheck template produces nothing, not even an empty file, unless
                // Is128TouchScreen holds or the system defaults set AllowMiddleEastESMA.
                if (this.Settings.Is128TouchScreen()
                    || this.Settings.SystemDefault().AllowMiddleEastESMA)
                {
                    this.OutputFixedFileWithCheckSetting(filePath, template);
                }
            }
            else if (template.SourceType.IsKeyStart("ReplaceCopy"))
            {
                this.OutputReplaceCopyFile(filePath, template);
            }
        }

        /// <summary>
        /// PRMファイルを出力します。
        /// </summary>
        private void OutputPrmFile(string filePath, TemplateEntity template)
        {
            this.SetEncoding(template);
            // For PRM templates, replacecopy is tested before copy.
            if (template.SourceType.IsKeyStart("replacecopy"))
            {
                this.OutputReplaceCopyFile(filePath, template);
            }
            else if (template.SourceType.IsKeyStart("copy"))
            {
                this.OutputDefCopyFile(filePath, template);
            }
        }

        /// <summary>
        /// 設定系DEFファイルを出力します。
        /// </summary>
        private void OutputDefSettingFile(string filePath, TemplateEntity template)
        {
            // A file name holding the CONT_no(no).DEF placeholder is renamed with the controller
            // number. Every existing CONT_no*.DEF file in the target folder is deleted first, so
            // at most one such file remains afterwards.
            if(filePath.IndexOf("CONT_no(no).DEF") >= 0)
            {
                string indexNum = string.Empty;
                object obj;
                // ControllerNo is read by property name. When the result is null the number stays
                // empty and the file becomes CONT_no.DEF; a ControllerNo of 3 gives CONT_no3.DEF.
                obj = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue("ControllerNo", this.Settings.SystemSetting);
                if (obj != null )
                {
                    indexNum = Convert.ToString(obj);
                }

                filePath = filePath.Replace("CONT_no(no).DEF", "CONT_no" + indexNum + ".DEF");

                // The search pattern also matches the name just built, so a file from an earlier
                // run with the same number is removed here and then written again below.
                string[] indexFiles = System.IO.Directory.GetFiles(Path.GetDirectoryName(filePath), "CONT_no*.DEF");

                foreach(string indexFile in indexFiles)
                {
                    File.Delete(indexFile);
                }
            }

            // CanOutput on CheckAllowOutput decides whether the file is created at all. For
            // CONT_no files the old ones are already deleted at this point, so a rejected template
            // leaves none in the folder.
            if (!this.CanOutput(template.GetTemplate(FormatAreas.Common), "CheckAllowOutput"))
            {
                return;
            }
            using (StreamWriter writer = new StreamWriter(filePath, false, this.Encoding))
            {
                // Header and Title are written before the null and AllowHeaderOnly checks. Either
                // early return therefore leaves a file holding just those two parts, which the
                // using block closes.
                writer.Write(template.GetTemplateValue(FormatAreas.Header, "-1"));
                writer.Write(template.GetTemplateValue(FormatAreas.Title, "-1"));
                if (this.Settings == null)
                {
                    return;
                }
                if (!this.CanOutput(template.GetTemplate(FormatAreas.Common), "AllowHeaderOnly"))
                {
                    return;
                }
                // Body uses composite-format placeholders, so splitting on '{' gives a leading
                // piece plus one slot per placeholder; "{0},{1}" splits into three pieces. Slot i
                // is then replaced from Field template i. A slot with no Field template keeps its
                // raw fragment, which string.Format ignores unless Body refers to that index.
                string[] bodys = template.GetTemplateValue(FormatAreas.Body, "-1").Split('{');
                for (int i = 0; i <= bodys.Length - 1; i++)
                {
                    // Field templates are looked up by the decimal index as a string. Their keys
                    // in the template file must therefore be "0", "1" and so on, matching the
                    // placeholder numbers in Body.
                    FormatEntity format = template.GetTemplate(FormatAreas.Field, i.ToString());
                    if (format != null)
                    {
                        string tgt = format.Value;
                        string[] tgts = null;
                        // A Value such as "levelsettingX,format" is split at its commas: the first
                        // part selects the data and the second is a processing option applied
                        // below. IndexOf > 0 means a comma in the first position does not split,
                        // and the whole Value stays the key.
                        if (tgt.IndexOf(",") > 0)
                        {
                            tgts = tgt.Split(',');
                            tgt = tgts[0];
                        }
                        // An empty key blanks the slot, and continue skips both
                        // ManufactureParameter and GlobalizeParameter for it.
                        if (string.IsNullOrEmpty(tgt))
                        {
                            bodys[i] = string.Empty;
                            continue;
                        }
                        // const copies the text after the five-letter prefix verbatim, so "const1"
                        // gives "1".
                        if (tgt.StartsWith("const", StringComparison.InvariantCultureIgnoreCase))
                        {
                            bodys[i] = tgt.Substring(5);
                        }
                        else if (tgt.StartsWith("contact", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // contactN writes Contacts[N] followed by a line break, but only when
                            // some contact at index N or later is non-empty. For Contacts
                            // {"a","","c"}, contact1 writes an empty line so that contact2 keeps
                            // its position, while contact3 or a non-numeric suffix writes nothing.
                            string contactLine = string.Empty;
                            int contactIndex = -1;
                            if (int.TryParse(tgt.Substring(7), out contactIndex))
                            {
                                bool hasContact = false;
                                for (int m = contactIndex; m <= this.Settings.SystemSetting.Contacts.Length - 1; m++)
                                {
                                    if (!string.IsNullOrEmpty(this.Settings.SystemSetting.Contacts[m]))
                                    {
                                        hasContact = true;
                                    }
                                }
                                // When every contact is empty, contact0 still writes one line
                                // break, so this section is never left entirely empty.
                                if (contactIndex == 0 && string.IsNullOrEmpty(string.Join("", this.Settings.SystemSetting.Contacts)))
                                {
                                    hasContact = true;
                                }
                                if (hasContact)
                                {
                                    contactLine = string.Format("{0}{1}", this.Settings.SystemSetting.Contacts[contactIndex], Environment.NewLine);
                                }
                            }
                            bodys[i] = contactLine;
                        }
                        else if (tgt.StartsWith("controllerno", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // ControllerNo is converted to int before ToString, so the digits of
                            // its numeric value are written whatever its declared type is.
                            bodys[i] = Convert.ToInt32(this.Settings.SystemSetting.ControllerNo).ToString();
                        }
                        else if (tgt.StartsWith("blockname", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string strValue = string.Empty;
                            // blockname lists the FloorNames collection, with a fixed third column
                            // of 2; a floor with No 1 and Name F1 becomes the line "1,F1,2".
                            foreach (ZoneNameEntity zoneNameEntity in this.Settings.ZoneNameSetting.FloorNames)
                            {
                                strValue = string.Format("{0}{1},{2},{3}{4}", new object[]
                                {
                                    strValue,
                                    zoneNameEntity.No,
                                    zoneNameEntity.Name,
                                    2,
                                    Environment.NewLine
                                });
                            }
                            bodys[i] = strValue;
                        }
                        else if (tgt.StartsWith("floorname", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string strValue2 = string.Empty;
                            string floorType = "2";
                            // floorname, tenantname and areaname take the third column from
                            // SubValue[0] when the Field template has sub values, and default to
                            // "2". With SubValue {"5"}, floor No 1 named F1 gives "1,F1,5".
                            if (format.SubValue.Any<string>())
                            {
                                floorType = format.SubValue[0];
                            }
                            foreach (ZoneNameEntity zoneNameEntity2 in this.Settings.ZoneNameSetting.FloorNames)
                            {
                                strValue2 = string.Format("{0}{1},{2},{3}{4}", new object[]
                                {
                                    strValue2,
                                    zoneNameEntity2.No,
                                    zoneNameEntity2.Name,
                                    floorType,
                                    Environment.NewLine
                                });
                            }
                            bodys[i] = strValue2;
                        }
                        else if (tgt.StartsWith("tenantname", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string strValue3 = string.Empty;
                            string tenantType = "2";
                            if (format.SubValue.Any<string>())
                            {
                                tenantType = format.SubValue[0];
                            }
                            foreach (ZoneNameEntity zoneNameEntity3 in this.Settings.ZoneNameSetting.TenantNames)
                            {
                                strValue3 = string.Format("{0}{1},{2},{3}{4}", new object[]
                                {
                                    strValue3,
                                    zoneNameEntity3.No,
                                    zoneNameEntity3.Name,
                                    tenantType,
                                    Environment.NewLine
                                });
                            }
                            bodys[i] = strValue3;
                        }
                        else if (tgt.StartsWith("areaname", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string strValue4 = string.Empty;
                            string areaType = "2";
                            if (format.SubValue.Any<string>())
                            {
                                areaType = format.SubValue[0];
                            }
                            foreach (ZoneNameEntity zoneNameEntity4 in this.Settings.ZoneNameSetting.AreaNames)
                            {
                                strValue4 = string.Format("{0}{1},{2},{3}{4}", new object[]
                                {
                                    strValue4,
                                    zoneNameEntity4.No,
                                    zoneNameEntity4.Name,
                                    areaType,
                                    Environment.NewLine
                                });
                            }
                            bodys[i] = strValue4;
                        }
                        else if (tgt.StartsWith("anbunname", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string strValue5 = string.Empty;
                            // anbunname lists MonthlyReportTenants and puts the integer value of
                            // TallyClassification in the third column.
                            foreach (ZoneNameEntity zoneNameEntity5 in this.Settings.ZoneNameSetting.MonthlyReportTenants)
                            {
                                strValue5 = string.Format("{0}{1},{2},{3}{4}", new object[]
                                {
                                    strValue5,
                                    zoneNameEntity5.No,
                                    zoneNameEntity5.Name,
                                    Convert.ToInt32(zoneNameEntity5.TallyClassification),
                                    Environment.NewLine
                                });
                            }
                            bodys[i] = strValue5;
                        }
                        else if (tgt.StartsWith("anbunmap", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string strValue6 = string.Empty;
                            // anbunmap writes one line per tenant: its No and a comma, then the No
                            // of the first MonthlyReportTenants entry whose No equals the tenant's
                            // MonthlyReportTenantNo. Tenant 7 mapped to 2 gives "7,2"; a tenant
                            // with no match gives "7,".
                            foreach (ZoneNameEntity item in this.Settings.ZoneNameSetting.TenantNames)
                            {
                                strValue6 = string.Format("{0}{1},", strValue6, item.No);

                                foreach (ZoneNameEntity item2 in this.Settings.ZoneNameSetting.MonthlyReportTenants)
                                {
                                    if (item.MonthlyReportTenantNo == item2.No)
                                    {
                                        strValue6 = string.Format("{0}{1}", strValue6, item2.No);
                                        break;
                                    }
                                }
                                strValue6 = string.Format("{0}{1}", strValue6, Environment.NewLine);
                            }
                            bodys[i] = strValue6;    
                        }
                        else if (tgt.StartsWith("contipaddress", StringComparison.InvariantCultureIgnoreCase))
                        {
                            ServerSetting controllerSetting = Settings.ControllerSetting;
                            // contipaddress writes the controller address with no trailing line
                            // break, unlike the mail fields further down.
                            bodys[i] = controllerSetting.IPAddress.ToString();
                        }
                        else if (tgt.StartsWith("localserver", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // "localserver" fills consecutive slots from i onward, one per
                            // gateway, and writes "n+1,IP" for each configured gateway. Slots past
                            // GatewayCount become empty. The loop runs to Length-2 and stops at
                            // the last slot of bodys, so slot i plus that range stays inside bodys.
                            for (int n = 0; n <= bodys.Length - 2 && i + n <= bodys.Length - 1; n++)
                            {
                                bodys[i + n] = string.Empty;
                                if (this.Settings.SystemSetting.GatewayCount >= n + 1)
                                {
                                    // Later passes of the outer loop still visit the slots from
                                    // i+1 onward, so a Field template defined at one of those
                                    // indices overwrites the server line placed there. Only slot i
                                    // gets the GlobalizeParameter step below.
                                    ServerSetting serverSetting = this.Settings.IntelligentServerSettings[n];
                                    bodys[i + n] = string.Format("{0},{1}{2}", (n + 1), serverSetting.IPAddress, Environment.NewLine);
                                }
                            }
                        }
                        else if (tgt.StartsWith("ioipaddress", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // ioipaddress writes the first kit's IPAddress, and only when
                            // IOKitCount is above zero.
                            if (this.Settings.SystemSetting.IOKitCount > 0)
                            {
                                bodys[i] = this.Settings.IOKitSettings[0].IPAddress;
                            }
                        }
                        else if (tgt.StartsWith("server", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // serverN takes the single digit after "server" as a one-based server
                            // number and the rest as a property name. "server2IPAddress" reads
                            // IPAddress from IntelligentServerSettings[1]; only servers 1 to 9 can
                            // be addressed this way.
                            tgt = tgt.Substring(6);
                            int serverNo = int.Parse(tgt.Substring(0, 1));
                            tgt = tgt.Substring(1);
                            // A server number above GatewayCount gives an empty slot. The one
                            // exception is server1 IP address, which falls back to the
                            // controller's own setting when GatewayCount is 0.
                            if (serverNo > this.Settings.SystemSetting.GatewayCount)
                            {
                                if (serverNo == 1 && tgt.StartsWith("ipaddress", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    bodys[i] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, Settings.ControllerSetting).ToString();
                                }
                                else
                                {
                                    bodys[i] = string.Empty;
                                }
                            }
                            else
                            {
                                bodys[i] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, Settings.IntelligentServerSettings[serverNo - 1]).ToString();
                            }
                        }
                        else if (tgt.StartsWith("levelsetting", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // levelsetting reads the named property of LevelSetting itself. It is
                            // tested before the plain level branch, because "level" is also a
                            // prefix of this key.
                            tgt = tgt.Substring(12);
                            bodys[i] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, Settings.LevelSetting).ToString();
                        }
                        else if (tgt.StartsWith("levelname", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string strValue7 = string.Empty;
                            // levelname joins the names of Levels[0] to Levels[2] with commas,
                            // such as "A,B,C", so Levels must hold at least three entries.
                            for (int levelIndex = 0; levelIndex <= 2; levelIndex++)
                            {
                                strValue7 = string.Format("{0}{1}", strValue7, Settings.LevelSetting.Levels[levelIndex].Name);
                                if (levelIndex < 2)
                                {
                                    strValue7 = string.Format("{0},", strValue7);
                                }
                            }
                            bodys[i] = strValue7;
                        }
                        else if (tgt.StartsWith("level", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // levelN takes one digit as the LevelSetting index and the rest as the
                            // property name, so "level2Name" reads Name from LevelSetting[2]. It
                            // is tested after levelsetting and levelname because "level" is their
                            // prefix.
                            tgt = tgt.Substring(5);
                            int levelNo = int.Parse(tgt.Substring(0, 1));
                            tgt = tgt.Substring(1);
                            bodys[i] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, Settings.LevelSetting[levelNo]).ToString();
                        }
                        else if (tgt.StartsWith("system", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // system keys read from SystemSetting once the six-letter prefix has
                            // been removed.
                            tgt = tgt.Substring(6);
                            if (tgt.StartsWith("contacts", StringComparison.InvariantCultureIgnoreCase))
                            {
                                int index;
                                // systemcontactsN takes its last character as the array index and
                                // drops it from the property name, so "systemContacts2" reads
                                // Contacts[2]. Only indices 0 to 9 fit, and a non-digit last
                                // character leaves index 0.
                                int.TryParse(tgt.Substring(tgt.Length - 1), out index);
                                tgt = tgt.Substring(0, tgt.Length - 1);
                                bodys[i] = ((string[])VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, this.Settings.SystemSetting))[index];
                            }
                            else if (tgt.StartsWith("dailyreport", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // systemdailyreport formats DailyReport with the pattern in
                                // SubValue[0] and invariant date formatting, so the text does not
                                // depend on the machine culture.
                                bodys[i] = this.Settings.SystemSetting.DailyReport.ToString(format.SubValue[0], DateTimeFormatInfo.InvariantInfo);
                            }
                            else
                            {
                                // Any other system key goes through the base GetPropertyValue,
                                // which returns text rather than an object.
                                bodys[i] = base.GetPropertyValue(tgt, this.Settings.SystemSetting);
                            }
                        }
                        else if (tgt.StartsWith("smtpaddress", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Every mail key below ends its value with a literal CR LF rather than
                            // Environment.NewLine.
                            bodys[i] = string.Format("{0}{1}", Settings.MailSetting.SmtpServer.IPAddress, "\r\n");
                        }
                        else if (tgt.StartsWith("smtpport", StringComparison.InvariantCultureIgnoreCase))
                        {
                            bodys[i] = string.Format("{0}{1}", Settings.MailSetting.SmtpServer.PortNumber.ToString(), "\r\n");
                        }
                        else if (tgt.StartsWith("sendauthentication", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var authentication = (int)Settings.MailSetting.SendAuthentication;
                            bodys[i] = string.Format("{0}{1}", authentication.ToString(), "\r\n");
                        }
                        else if (tgt.StartsWith("popaddress", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // POP address and port are filled only for PopBeforeSmtp. With any
                            // other method the slot holds just the line break.
                            string popaddress = Settings.MailSetting.SendAuthentication == SendAuthenticationMethod.PopBeforeSmtp 
                                ? Settings.MailSetting.Pop3Server.IPAddress 
                                : string.Empty;
                            bodys[i] = string.Format("{0}{1}", popaddress, "\r\n");
                        }
                        else if (tgt.StartsWith("popport", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string popport = Settings.MailSetting.SendAuthentication == SendAuthenticationMethod.PopBeforeSmtp 
                                ? Settings.MailSetting.Pop3Server.PortNumber.ToString()
                                : string.Empty;        
                            bodys[i] = string.Format("{0}{1}", popport, "\r\n");
                        }
                        else if (tgt.StartsWith("popuserid", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // User ID and password are written for every authentication method
                            // except None, SmtpAuthentication included, and the values still come
                            // from Pop3Server.
                            string popuserid = Settings.MailSetting.SendAuthentication != SendAuthenticationMethod.None
                                ? Settings.MailSetting.Pop3Server.UserID
                                : string.Empty;
                            bodys[i] = string.Format("{0}{1}", popuserid, "\r\n");
                        }
                        else if (tgt.StartsWith("poppassword", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string poppassword = Settings.MailSetting.SendAuthentication != SendAuthenticationMethod.None
                                ? Settings.MailSetting.Pop3Server.Password
                                : string.Empty;
                            bodys[i] = string.Format("{0}{1}", poppassword, "\r\n");
                        }
                        else if (tgt.StartsWith("mailsender", StringComparison.InvariantCultureIgnoreCase))
                        {
                            bodys[i] = string.Format("{0}{1}", Settings.MailSetting.Address, "\r\n");
                        }
                        else if (tgt.StartsWith("mailsubject", StringComparison.InvariantCultureIgnoreCase))
                        {
                            bodys[i] = string.Format("{0}{1}", Settings.MailSetting.Subject, "\r\n");
                        }
                        else if (tgt.StartsWith("mailbody", StringComparison.InvariantCultureIgnoreCase))
                        {
                            bodys[i] = string.Format("{0}{1}", Settings.MailSetting.Body, "\r\n");
                        }
                        else if (tgt.StartsWith("smtpauthentication", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // smtpauthentication writes the enum member name of
                            // SmtpServer.Authentication, or the name of
                            // SmtpAuthenticationMethod.None for other methods. sendauthentication
                            // and popauthentication, by contrast, write integer values.
                            string smtpauth = Settings.MailSetting.SendAuthentication == SendAuthenticationMethod.SmtpAuthentication
                                ? Settings.MailSetting.SmtpServer.Authentication.ToString()
                                : SmtpAuthenticationMethod.None.ToString();
                            bodys[i] = string.Format("{0}{1}", smtpauth, "\r\n");
                        }
                        else if (tgt.StartsWith("smtpusesecuritylayer", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // UseConnectionSecurity is converted to an integer and printed with
                            // invariant culture.
                            var useSecurityLayer = Convert.ToInt32(Settings.MailSetting.SmtpServer.UseConnectionSecurity);
                            bodys[i] = string.Format("{0}{1}", useSecurityLayer.ToString(CultureInfo.InvariantCulture), "\r\n");
                        }
                        else if (tgt.StartsWith("popauthentication", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // POP authentication and the POP security layer fall back to 0 unless
                            // the method is PopBeforeSmtp.
                            var popAuth = Settings.MailSetting.SendAuthentication == SendAuthenticationMethod.PopBeforeSmtp
                                ? (int)Settings.MailSetting.Pop3Server.Authentication
                                : 0;
                            bodys[i] = string.Format("{0}{1}", popAuth.ToString(CultureInfo.InvariantCulture), "\r\n");
                        }
                        else if (tgt.StartsWith("popusesecuritylayer", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var popSecurityLayer = Settings.MailSetting.SendAuthentication == SendAuthenticationMethod.PopBeforeSmtp
                                ? (int)Settings.MailSetting.Pop3Server.UseConnectionSecurity
                                : 0;
                            bodys[i] = string.Format("{0}{1}", popSecurityLayer.ToString(CultureInfo.InvariantCulture), "\r\n");
                        }
                        else if (tgt.IsKeyStart("PeakcutSetting"))
                        {
                            // PeakcutSettingX reads property X of PeakCutSetting through the base
                            // GetPropertyValue.
                            tgt = tgt.Substring("PeakcutSetting".Length);
                            bodys[i] = GetPropertyValue(tgt, Settings.PeakCutSetting);
                        }
                        else if (tgt.IsKeyStart("SelectPattern"))
                        {
                            tgt = tgt.Substring("SelectPattern".Length);
                            // SelectPatternA/B names two SystemSetting properties separated by a
                            // slash, so the key needs both names. Both values go with the slot and
                            // SubValue to SetSelectValueParameter, which writes the slot by
                            // reference.
                            var targets = tgt.Split(new[] {'/' }, StringSplitOptions.RemoveEmptyEntries);
                            var joined = GetPropertyValue(targets[0], Settings.SystemSetting);
                            var cooling = GetPropertyValue(targets[1], Settings.SystemSetting);
                            SetSelectValueParameter(ref bodys[i], format.SubValue, joined, cooling);
                        }

                        // ManufactureParameter runs only when the Value carried an option after
                        // its comma, and receives that option and SubValue. The option "format"
                        // also hands SubValue[0] to GlobalizeParameter, and every resolved slot is
                        // globalized by its Type either way.
                        if (tgts != null && 1 < tgts.Length)
                        {
                            this.ManufactureParameter(tgts[1], ref bodys[i], format.SubValue);
                            if (string.Equals(tgts[1].ToLowerInvariant(), "format"))
                            {
                                this.GlobalizeParameter(format.Type, ref bodys[i], format.SubValue[0]);
                            }
                            else
                            {
                                this.GlobalizeParameter(format.Type, ref bodys[i]);
                            }
                        }
                        else
                        {
                            this.GlobalizeParameter(format.Type, ref bodys[i]);
                        }
                    }
                }
                // The string[] binds to the params object[] of string.Format, so slot n fills
                // placeholder {n}. Afterwards every literal \t in the result becomes a line break,
                // whether it came from Body or from a value.
                string line = string.Format(template.GetTemplateValue(FormatAreas.Body, "-1"), bodys);
                writer.Write(line.Replace("\\t", Environment.NewLine));
                writer.Write(template.GetTemplateValue(FormatAreas.Footer, "-1"));
                // REPORT.DEF gets a monthly section after its footer when there are any
                // MonthlyMeterReadings. That section is built from the separate
                // OutputReportMonthly template.
                if (template.FileName.Equals("REPORT.DEF", StringComparison.InvariantCultureIgnoreCase)
                    && this.Settings.SystemSetting.MonthlyMeterReadings.Any<MonthlyMeterReadingEntity>())
                {
                    TemplateEntity template2 = this.TemplateCollection.GetTemplate("OutputReportMonthly");
                    // Items.Sort() reorders the shared template's items in place. Its Title is
                    // then written once, before the readings.
                    template2.Items.Sort();
                    writer.Write(template2.GetTemplateValue(FormatAreas.Title, "-1"));
                    foreach (MonthlyMeterReadingEntity item3 in Settings.SystemSetting.MonthlyMeterReadings)
                    {
                        // Each reading produces one Body line. YearMonth is formatted with
                        // SubValue[0] and invariant date formatting, and every other field is read
                        // from the reading by property name. These lines skip both the
                        // globalization step and the \t replacement used for the main body.
                        string[] Bodys = template2.GetTemplateValue(FormatAreas.Body, "-1").Split(new []{'{'});
                        for (int i = 0; i <= Bodys.Length - 1; i++)
                        {
                            FormatEntity format2 = template2.GetTemplate(FormatAreas.Field, i.ToString());
                            if (format2 != null)
                            {
                                if (format2.Value.Equals("YearMonth", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    Bodys[i] = item3.YearMonth.ToString(format2.SubValue[0], DateTimeFormatInfo.InvariantInfo);
                                }
                                else
                                {
                                    Bodys[i] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(format2.Value, item3).ToString();
                                }
                            }
                        }
                        string line2 = string.Format(template2.GetTemplateValue(FormatAreas.Body, "-1"), Bodys);
                        writer.Write(line2);
                    }
                }
            }
        }

        /// <summary>
        /// 室内ユニット用DEFファイルを出力します。
        /// </summary>
        private void OutputDefIndoorFile(string filePath, TemplateEntity template)
        {
            // This writer has no CanOutput check, and Header, Title and Body are fetched without
            // the column argument the setting writer passes.
            using (StreamWriter writer = new StreamWriter(filePath, false, this.Encoding))
            {
                writer.Write(template.GetTemplateValue(FormatAreas.Header));
                writer.Write(template.GetTemplateValue(FormatAreas.Title));
                if (this.Settings == null)
                {
                    return;
                }
                // SourceType options after the first comma act as flags. parentonly drops child
                // units, and external appends rows for DigitalIOEquipmentSettings after the units.
                string[] stringArray = null;
                if (template.SourceType.HasKeyIndexOf(","))
                {
                    stringArray = template.SourceType.Split(',');
                }
                // One Body line is written per indoor unit from GetIndoorList whose FileWrite is
                // Allowed, in the order that list returns.
                foreach (IndoorSetting indoorSetting in this.Settings.ZoneSetting.GetIndoorList())
                {
                    if (indoorSetting.FileWrite == Permissions.Allowed)
                    {
                        if (!stringArray.HasKeyword("parentonly") || !indoorSetting.IsChild())
                        {
                            string[] bodys = template.GetTemplateValue(FormatAreas.Body).Split('{');
                            for (int i = 0; i <= bodys.Length - 1; i++)
                            {
                                FormatEntity format = template.GetTemplate(FormatAreas.Field, i.ToString());
                                if (format != null)
                                {
                                    string tgt = format.Value;
                                    string[] tgts = null;
                                    if (tgt.IndexOf(",") > 0)
                                    {
                                        tgts = tgt.Split(',');
                                        tgt = tgts[0];
                                    }
                                    // An empty key blanks the slot, but unlike in the setting
                                    // writer, GlobalizeParameter still runs on it below.
                                    if (string.IsNullOrEmpty(tgt))
                                    {
                                        bodys[i] = string.Empty;
                                    }
                                    else if (tgt.StartsWith("const", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        bodys[i] = tgt.Substring(5);
                                    }
                                    else if (tgt.StartsWith("indoorgroupcount", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // indoorgroupcount comes from GetIndoorUnitGroupCount: 0
                                        // for a non-multi unit, otherwise the unit itself plus its
                                        // children.
                                        bodys[i] = this.GetIndoorUnitGroupCount(indoorSetting).ToString();
                                    }
                                    else if (tgt.StartsWith("parentid", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // parentid inverts the stored parent value. The property
                                        // named by the key is read, and a value that parses to 0
                                        // writes "1"; any other value, or one that does not parse,
                                        // writes "0".
                                        bodys[i] = "0";
                                        int parentId;
                                        if (int.TryParse(VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, indoorSetting).ToString(), out parentId) && parentId == 0)
                                        {
                                            bodys[i] = "1";
                                        }
                                    }
                                    else if (tgt.StartsWith("indoormodel", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // indoormodelname writes the model's Name; any other
                                        // suffix after indoormodel leaves the slot empty.
                                        tgt = tgt.Substring(11);
                                        bodys[i] = string.Empty;
                                        IndoorModel indoorModel = this.EquipmentEntity.GetIndoorModel(indoorSetting.ModelType);
                                        if (tgt.StartsWith("name", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            bodys[i] = indoorModel.Name;
                                        }
                                    }
                                    else if (tgt.StartsWith("indoorcapacity", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // indoorcapacitymodelname writes the first CombinedModel
                                        // entry of the unit's capacity. An empty list or another
                                        // suffix leaves the slot empty.
                                        tgt = tgt.Substring(14);
                                        bodys[i] = string.Empty;
                                        IndoorCapacity indoorCapacity = this.EquipmentEntity.GetIndoorCapacity(indoorSetting.ModelType, indoorSetting.CapacityNo);
                                        if (tgt.StartsWith("modelname", StringComparison.InvariantCultureIgnoreCase) && indoorCapacity.CombinedModel.Any<string>())
                                        {
                                            bodys[i] = indoorCapacity.CombinedModel[0];
                                        }
                                    }
                                    else if (tgt.StartsWith("doorlockchannel", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // Door lock, fire alarm and power meter serials are
                                        // written only for parent units; a unit whose IsParent is
                                        // false gets "0".
                                        if (indoorSetting.IsParent)
                                        {
                                            bodys[i] = this.Settings.GetChannelSerialNo(indoorSetting.DoorLockChannel, IOFunctions.DoorLock).ToString();
                                        }
                                        else
                                        {
                                            bodys[i] = "0";
                                        }
                                    }
                                    else if (tgt.StartsWith("firealarmchannel", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        if (indoorSetting.IsParent)
                                        {
                                            bodys[i] = this.Settings.GetChannelSerialNo(indoorSetting.FireAlarmChannel, IOFunctions.FireAlarm).ToString();
                                        }
                                        else
                                        {
                                            bodys[i] = "0";
                                        }
                                    }
                                    else if (tgt.StartsWith("powermeterchannel", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        if (indoorSetting.IsParent)
                                        {
                                            // The power meter slot is resolved through
                                            // GetPowerMeterNo, which returns 0 when no power-meter
                                            // interface has that unique number.
                                            bodys[i] = this.GetPowerMeterNo(indoorSetting.PowerMeterChannel).ToString();
                                        }
                                        else
                                        {
                                            bodys[i] = "0";
                                        }
                                    }
                                    else if (tgt.StartsWith("ChannelSerialNo", StringComparison.OrdinalIgnoreCase))
                                    {
                                        if (indoorSetting.IsParent)
                                        {
                                            // ChannelSerialNo takes an IOFunctions member name
                                            // from SubValue[0]. It reads the unit's channel for
                                            // that function and converts the channel to its serial
                                            // number for the same function.
                                            var function = StringExtensions.GetEnum<IOFunctions>(format.SubValue[0]);
                                            bodys[i] = this.Settings.GetChannelSerialNo(indoorSetting.GetChannelValue(function), function).ToString();
                                        }
                                        else
                                        {
                                            bodys[i] = "0";
                                        }
                                    }
                                    else if (tgt.StartsWith("UnitAlarmSerialNo", StringComparison.OrdinalIgnoreCase))
                                    {
                                        if (indoorSetting.IsParent)
                                        {
                                            // UnitAlarmSerialNo resolves the UnitAlarmOutput
                                            // channel through GetChannelSerialNoMultiIO, across
                                            // both the UnitAlarmOutput and MalfunctionOut
                                            // functions.
                                            bodys[i] = this.Settings.GetChannelSerialNoMultiIO(indoorSetting.GetChannelValue(IOFunctions.UnitAlarmOutput), new[] { IOFunctions.UnitAlarmOutput, IOFunctions.MalfunctionOut }).ToString();
                                        }
                                        else
                                        {
                                            bodys[i] = "0";
                                        }
                                    }
                                    else if (tgt.StartsWith("outdoorlocalserialno", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // For a multi unit, the outdoor local serial comes from
                                        // the connected outdoor setting. When OutdoorSettings is
                                        // empty, it comes instead from the simple-setting entry
                                        // with the same InterfaceNo and LineAddress. Non-multi
                                        // units write the custom outdoor number for their
                                        // ModelType.
                                        if (indoorSetting.IsMulti)
                                        {
                                            if (this.Settings.OutdoorSettings.IsEmpty())
                                            {
                                                bodys[i] = this.GetIndoorListForSimpleSetting()
                                                    .Find(x => x.InterfaceNo == indoorSetting.InterfaceNo && x.LineAddress == indoorSetting.LineAddress)
                                                    .OutdoorUnitNo.ToString();
                                            }
                                            else 
                                            {
                                                var outdoor = this.Settings.OutdoorSettings.GetConnectedOutdoorSetting(indoorSetting);
                                                bodys[i] = outdoor.LocalSerialNo.ToString();
                                            }
                                        }
                                        else
                                        {
                                            bodys[i] = string.Format("{0}", ConstUtility.GetCustomOutdoorNo(this.Settings, indoorSetting.ModelType));
                                        }
                                    }
                                    else if (tgt.StartsWith("calculate", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // calculate keys strip their prefixes step by step and
                                        // hand the rest to a CoefficientCalculater, built fresh
                                        // for each slot from Settings and EquipmentEntity.
                                        // "calculategroupX" passes X to GetGroupValue.
                                        tgt = tgt.Substring(9);
                                        CoefficientCalculater coefficientcalculater = new CoefficientCalculater(this.Settings, this.EquipmentEntity);
                                        if (tgt.StartsWith("group", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            tgt = tgt.Substring(5);
                                            if (tgt.StartsWith("outdoorheater", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                // The group outdoor heater is always requested with
                                                // POHeaterTimingTiming.NotUse.
                                                bodys[i] = coefficientcalculater.GetGroupOutdoorHeater(indoorSetting, POHeaterTimingTiming.NotUse).ToString();
                                            }
                                            else if (tgt.StartsWith("interfacecoefficient", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                // With EnergyMonitoring Void the interface
                                                // coefficient is 0. Otherwise it is the sum of the
                                                // unit's indoor and outdoor general-purpose
                                                // interface values, so 2 and 3 give 5.
                                                if (this.Settings.SystemSetting.EnergyMonitoring == EnergyMonitorings.Void)
                                                {
                                                    bodys[i] = "0";
                                                }
                                                else
                                                {
                                                    bodys[i] = (indoorSetting.GeneralPurposeInterfaceIndoor + indoorSetting.GeneralPurposeInterfaceOutdoor).ToString();
                                                }
                                            }
                                            else if (tgt.StartsWith("powerconsumption", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                // Generic units of type GenericUnit3 take
                                                // PowerConsumption straight from their capacity
                                                // entry, or 0 when energy monitoring is Void. Every
                                                // other unit asks GetGroupValue with the key
                                                // powerconsumption.
                                                if (indoorSetting.IsGeneric && indoorSetting.ModelType == ModelTypes.GenericUnit3)
                                                {
                                                    if (this.Settings.SystemSetting.EnergyMonitoring == EnergyMonitorings.Void)
                                                    {
                                                        bodys[i] = "0";
                                                    }
                                                    else 
                                                    {
                                                        var capacityEntity = this.EquipmentEntity.GetIndoorCapacity(indoorSetting.ModelType, indoorSetting.CapacityNo);
                                                        bodys[i] = capacityEntity.PowerConsumption.ToString();
                                                    }
                                                }
                                                else
                                                {
                                                    bodys[i] = coefficientcalculater.GetGroupValue(tgt, indoorSetting).ToString();
                                                }
                                            }
                                            else
                                            {
                                                bodys[i] = coefficientcalculater.GetGroupValue(tgt, indoorSetting).ToString();
                                            }
                                        }
                                        else if (tgt.StartsWith("outdoor", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            tgt = tgt.Substring(7);
                                            if (tgt.StartsWith("horsepower", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                bodys[i] = coefficientcalculater.GetOutdoorHorsePower(indoorSetting).ToString();
                                            }
                                            else if (tgt.StartsWith("heater", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                int heaterNo;
                                                // calculateoutdoorheaterN takes its last character
                                                // as the heater number, 0 if it is not a digit. The
                                                // extended heater mode is used on the 512 touch
                                                // screen or when the system defaults report
                                                // IsLegacyUpdate(1).
                                                int.TryParse(tgt.Substring(tgt.Length - 1, 1), out heaterNo);
                                                bool extendHeater = Settings.Is512TouchScreen()
                                                    || Settings.SystemDefault().IsLegacyUpdate(1);
                                                bodys[i] = coefficientcalculater.GetOutdoorHeater(indoorSetting, heaterNo, extendHeater).ToString();
                                            }
                                        }
                                        else if(tgt.StartsWith("generic", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            tgt = tgt.Substring(7);
                                            // generic keys supply the group interface coefficient
                                            // or the coefficient equality; any other suffix
                                            // assigns nothing.
                                            if(tgt.StartsWith("interfacecoefficient", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                bodys[i] = coefficientcalculater.GetGroupInterfaceCoefficient(indoorSetting).ToString();
                                            }
                                            else if(tgt.StartsWith("coefficientequality", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                bodys[i] = coefficientcalculater.GetGroupCoefficientEquality(indoorSetting).ToString();
                                            }
                                        }
                                    }
                                    else if (tgt.StartsWith("customunittype", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // customunittype codes, tested in this order: multi 0,
                                        // custom 1, generic GenericUnit1 2, generic GenericUnit3
                                        // 1, generic GenericUnit6 3. A unit matching none of these
                                        // is not assigned here.
                                        if (indoorSetting.IsMulti)
                                        {
                                            bodys[i] = "0";
                                        }
                                        else if (indoorSetting.IsCustom)
                                        {
                                            bodys[i] = "1";
                                        }
                                        else if (indoorSetting.IsGeneric && indoorSetting.ModelType == ModelTypes.GenericUnit1)
                                        {
                                            bodys[i] = "2";
                                        }
                                        else if (indoorSetting.IsGeneric && indoorSetting.ModelType == ModelTypes.GenericUnit3)
                                        {
                                            bodys[i] = "1";
                                        }
                                        else if (indoorSetting.IsGeneric && indoorSetting.ModelType == ModelTypes.GenericUnit6)
                                        {
                                            bodys[i] = "3";
                                        }
                                    }
                                    else if (tgt.StartsWith("generalpurposeinterfaceindoor", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // Both general-purpose interface values are forced to 0
                                        // while EnergyMonitoring is Void.
                                        if (Settings.SystemSetting.EnergyMonitoring == EnergyMonitorings.Void)
                                        {
                                            bodys[i] = "0";
                                        }
                                        else
                                        {
                                            bodys[i] = indoorSetting.GeneralPurposeInterfaceIndoor.ToString();
                                        }
                                    }
                                    else if (tgt.StartsWith("generalpurposeinterfaceoutdoor", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        if (Settings.SystemSetting.EnergyMonitoring == EnergyMonitorings.Void)
                                        {
                                            bodys[i] = "0";
                                        }
                                        else
                                        {
                                            bodys[i] = indoorSetting.GeneralPurposeInterfaceOutdoor.ToString();
                                        }
                                    }
                                    else if (tgt.StartsWith("inrateda", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // inrateda, inratedb and inratedc are fixed codes per kind
                                        // of unit. inrateda gives 13 for multi and 11 for custom
                                        // or generic GenericUnit3, inratedb gives 4 for all three
                                        // kinds, inratedc is always 0, and every other unit gets
                                        // 0.
                                        if (indoorSetting.IsMulti)
                                        {
                                            bodys[i] = "13";
                                        }
                                        else if (indoorSetting.IsCustom)
                                        {
                                            bodys[i] = "11";
                                        }
                                        else if (indoorSetting.IsGeneric && indoorSetting.ModelType == ModelTypes.GenericUnit3)
                                        {
                                            bodys[i] = "11";
                                        }
                                        else
                                        {
                                            bodys[i] = "0";
                                        }
                                    }
                                    else if (tgt.StartsWith("inratedb", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        if (indoorSetting.IsMulti)
                                        {
                                            bodys[i] = "4";
                                        }
                                        else if (indoorSetting.IsCustom)
                                        {
                                            bodys[i] = "4";
                                        }
                                        else if (indoorSetting.IsGeneric && indoorSetting.ModelType == ModelTypes.GenericUnit3)
                                        {
                                            bodys[i] = "4";
                                        }
                                        else
                                        {
                                            bodys[i] = "0";
                                        }
                                    }
                                    else if (tgt.StartsWith("inratedc", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        bodys[i] = "0";
                                    }
                                    else
                                    {
                                        // Any other key names an IndoorSetting property, which is
                                        // read and written with ToString.
                                        bodys[i] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, indoorSetting).ToString();
                                    }
                                    if (tgts != null && 1 < tgts.Length)
                                    {
                                        this.ManufactureParameter(tgts[1], ref bodys[i], format.SubValue);
                                        if (string.Equals(tgts[1].ToLowerInvariant(), "format"))
                                        {
                                            this.GlobalizeParameter(format.Type, ref bodys[i], format.SubValue[0]);
                                        }
                                        else
                                        {
                                            this.GlobalizeParameter(format.Type, ref bodys[i]);
                                        }
                                        // A third option, sp, runs after globalization and
                                        // overrides the slot by ModelType. The two Zubadan3 types
                                        // get a leading 1, so "5" becomes "15"; GenericUnit3, 6,
                                        // 7, 8, 11 and 9 get fixed codes; GenericUnit10 gets 40
                                        // only when IsGeneric holds; other types keep the value.
                                        if (2 < tgts.Length && string.Equals(tgts[2].ToLowerInvariant(), "sp"))
                                        {
                                            switch (indoorSetting.ModelType)
                                            {
                                                case ModelTypes.PURF010Zubadan3:
                                                case ModelTypes.PUXF010Zubadan3:
                                                    bodys[i] = string.Format("1{0}", bodys[i]);
                                                    break;
                                                case ModelTypes.GenericUnit3:
                                                    bodys[i] = "5";
                                                    break;
                                                case ModelTypes.GenericUnit6:
                                                    bodys[i] = "3";
                                                    break;
                                                case ModelTypes.GenericUnit7:
                                                    bodys[i] = "20";
                                                    break;
                                                case ModelTypes.GenericUnit8:
                                                    bodys[i] = "21";
                                                    break;
                                                case ModelTypes.GenericUnit11:
                                                    bodys[i] = "22";
                                                    break;
                                                case ModelTypes.GenericUnit9:
                                                    bodys[i] = "30";
                                                    break;
                                                case ModelTypes.GenericUnit10:
                                                    bodys[i] = indoorSetting.IsGeneric ? "40" : bodys[i] ;
                                                    break;
                                            }
                                        }
                                    } 
                                    else
                                    {
                                        this.GlobalizeParameter(format.Type, ref bodys[i]);
                                    }
                                }
                            }
                            string line = string.Format(template.GetTemplateValue(FormatAreas.Body), bodys);
                            writer.Write(line.Replace("\\t", Environment.NewLine));
                        }
                    }
                }
                // The external rows go after all unit rows and before the footer, written through
                // the same open writer.
                if (stringArray.HasKeyword("external"))
                {
                    this.OutputDefIndoorFileAddFromExternal(writer, template);
                }
                writer.Write(template.GetTemplateValue(FormatAreas.Footer));
            }
        }

        /// <summary>
        /// 室外ユニット用DEFファイルを出力します。
        /// </summary>
        private void OutputDefOutdoorFile(string filePath, TemplateEntity template)
        {
            using (StreamWriter writer = new StreamWriter(filePath, false, this.Encoding))
            {
                writer.Write(template.GetTemplateValue(FormatAreas.Header));
                writer.Write(template.GetTemplateValue(FormatAreas.Title));
                if (this.Settings == null)
                {
                    return;
                }
                // Failing AllowHeaderOnly on the Common template ends the file after Header and
                // Title.
                if (!this.CanOutput(template.GetTemplate(FormatAreas.Common), "AllowHeaderOnly"))
                {
                    return;
                }
                // Options default to an empty array, so the keyword tests below still run when
                // SourceType has no comma.
                string[] stringArray = new string[0];
                if (template.SourceType.HasKeyIndexOf(","))
                {
                    stringArray = template.SourceType.Split(',');
                }
                // The rows come from MakeOutputOutdoorList: cloned outdoor settings, extra rows
                // for each combined model, and one synthetic row per non-multi indoor unit.
                OutdoorSetting[] outdoorList = this.MakeOutputOutdoorList();
                // countUp is shared by both passes, so the whm_out_map rows carry on the first
                // pass's numbering. With one countup field per row, four rows in the first pass
                // give 1 to 4, and the second pass starts at 5.
                int countUp = 0;
                foreach (OutdoorSetting outdoorSetting in outdoorList)
                {
                    if (outdoorSetting.FileWrite == Permissions.Allowed)
                    {
                        // multionly drops custom and generic rows, and parentonly keeps only rows
                        // whose IsParent holds; a row must pass both tests.
                        if (!stringArray.HasKeyword("multionly") || (!outdoorSetting.IsCustom && !outdoorSetting.IsGeneric))
                        {
                            if (!stringArray.HasKeyword("parentonly") || outdoorSetting.IsParent)
                            {
                                string[] Bodys = template.GetTemplateValue(FormatAreas.Body).Split(new []{'{'});
                                for (int i = 0; i <= Bodys.Length - 1; i++)
                                {
                                    FormatEntity format = template.GetTemplate(FormatAreas.Field, i.ToString());
                                    if (format != null)
                                    {
                                        string tgt = format.Value;
                                        string[] tgts = null;
                                        if (tgt.IndexOf(",") > 0)
                                        {
                                            tgts = tgt.Split(',');
                                            tgt = tgts[0];
                                        }
                                        if (string.IsNullOrEmpty(tgt))
                                        {
                                            Bodys[i] = string.Empty;
                                        }
                                        else if (tgt.StartsWith("const", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            Bodys[i] = tgt.Substring(5);
                                        }
                                        else if (tgt.StartsWith("powerinputno", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            // powerinputno maps the row's PowerMeterChannel to the
                                            // serial of the power-meter interface with that unique
                                            // number, or 0 when there is none.
                                            Bodys[i] = this.GetPowerMeterNo(outdoorSetting.PowerMeterChannel).ToString();
                                        }
                                        else if (tgt.StartsWith("heater", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            tgt = tgt.Substring(6);
                                            // heaterN writes Heater1, Heater2 or Heater3 of the
                                            // row's capacity entry, and heatercustom writes 0; any
                                            // other suffix assigns nothing. All heaters are 0 when
                                            // EnergyMonitoring is Void, and the capacity is looked
                                            // up only when it is not.
                                            if (this.Settings.SystemSetting.EnergyMonitoring == EnergyMonitorings.Void)
                                            {
                                                Bodys[i] = "0";
                                            }
                                            else
                                            {
                                                OutdoorCapacity outdoorCapacity = this.EquipmentEntity.GetOutdoorCapacity(outdoorSetting.UnitType, outdoorSetting.CapacityNo);
                                                switch (tgt)
                                                {
                                                    case "1":
                                                        Bodys[i] = outdoorCapacity.Heater1.ToString();
                                                        break;
                                                    case "2":
                                                        Bodys[i] = outdoorCapacity.Heater2.ToString();
                                                        break;
                                                    case "3":
                                                        Bodys[i] = outdoorCapacity.Heater3.ToString();
                                                        break;
                                                    case "custom":
                                                        Bodys[i] = "0";
                                                        break;
                                                }
                                            }
                                        }
                                        else if (tgt.ToLowerInvariant() == "modelno2" || tgt.ToLowerInvariant() == "airno")
                                        {
                                            // In this pass modelno2 and airno, each compared as a
                                            // whole key, are fixed at 0, as are
                                            // indoorlocalserialno and customunittype, while
                                            // serverno is 1. The whm_out_map pass below sets
                                            // several of these differently.
                                            Bodys[i] = "0";
                                        }
                                        else if (tgt.StartsWith("countup", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            // Each countup slot increments the counter before
                                            // writing, so the first row gets 1. Two countup fields
                                            // in one Body would both advance it.
                                            countUp++;
                                            Bodys[i] = countUp.ToString();
                                        }
                                        else if (tgt.StartsWith("indoorlocalserialno", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            Bodys[i] = "0";
                                        }
                                        else if (tgt.StartsWith("customunittype", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            Bodys[i] = "0";
                                        }
                                        else if (tgt.StartsWith("serverno", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            Bodys[i] = "1";
                                        }
                                        else if (tgt.IsKeyStart("Peakcut"))
                                        {
                                            // PeakcutX reads property X of the row's PeakCutDemand
                                            // through the base GetPropertyValue.
                                            tgt = tgt.Substring("Peakcut".Length);
                                            Bodys[i] = GetPropertyValue(tgt, outdoorSetting.PeakCutDemand);
                                        }
                                        else
                                        {
                                            // Any other key is an OutdoorSetting property, read by
                                            // name.
                                            Bodys[i] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, outdoorSetting).ToString();
                                        }
                                        if (tgts != null && 1 < tgts.Length)
                                        {
                                            this.ManufactureParameter(tgts[1], ref Bodys[i], format.SubValue);
                                            if (tgts.HasKeyword("format", 1))
                                            {
                                                this.GlobalizeParameter(format.Type, ref Bodys[i], format.SubValue[0]);
                                            }
                                            else
                                            {
                                                this.GlobalizeParameter(format.Type, ref Bodys[i]);
                                            }
                                        }
                                        else
                                        {
                                            this.GlobalizeParameter(format.Type, ref Bodys[i]);
                                        }
                                    }
                                }
                                string line = string.Format(template.GetTemplateValue(FormatAreas.Body), Bodys);
                                writer.Write(line.Replace("\\t", Environment.NewLine));
                            }
                        }
                    }
                }
                // Without whm_out_map, the footer is written and the method ends. With it, a
                // second pass over the same list follows and the footer comes last.
                if (!stringArray.HasKeyword("whm_out_map"))
                {
                    writer.Write(template.GetTemplateValue(FormatAreas.Footer));
                    return;
                }
                foreach (OutdoorSetting outdoorSetting2 in outdoorList)
                {
                    // The second pass covers only rows whose IsMulti is false. It honours
                    // parentonly but ignores multionly.
                    if (outdoorSetting2.FileWrite == Permissions.Allowed && !outdoorSetting2.IsMulti)
                    {
                        if (!stringArray.HasKeyword("parentonly") || outdoorSetting2.IsParent)
                        {
                            string[] Bodys2 = template.GetTemplateValue(FormatAreas.Body).Split(new []{'{'});
                            for (int j = 0; j <= Bodys2.Length - 1; j++)
                            {
                                FormatEntity format2 = template.GetTemplate(FormatAreas.Field, j.ToString());
                                if (format2 != null)
                                {
                                    string tgt2 = format2.Value;
                                    string[] tgts2 = null;
                                    if (tgt2.IndexOf(",") > 0)
                                    {
                                        tgts2 = tgt2.Split(',');
                                        tgt2 = tgts2[0];
                                    }
                                    if (string.IsNullOrEmpty(tgt2))
                                    {
                                        Bodys2[j] = string.Empty;
                                    }
                                    else if (tgt2.StartsWith("const", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        Bodys2[j] = tgt2.Substring(5);
                                    }
                                    else if (tgt2.ToLowerInvariant() == "no" || tgt2.ToLowerInvariant() == "server" || tgt2.ToLowerInvariant() == "interfaceno" || tgt2.ToLowerInvariant() == "lineaddress" || tgt2.ToLowerInvariant() == "modelno")
                                    {
                                        Bodys2[j] = "0";
                                    }
                                    else if (tgt2.ToLowerInvariant() == "localserialno")
                                    {
                                        Bodys2[j] = "0";
                                    }
                                    else if (tgt2.StartsWith("serverno", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        Bodys2[j] = "0";
                                    }
                                    else if (tgt2.StartsWith("powerinputno", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // powerinputno resolves the same way as in the first pass.
                                        Bodys2[j] = this.GetPowerMeterNo(outdoorSetting2.PowerMeterChannel).ToString();
                                    }
                                    else if (tgt2.StartsWith("modelno2", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // Here modelno2 carries the row's ModelNo, while the exact
                                        // key modelno, matched above, gives 0.
                                        Bodys2[j] = outdoorSetting2.ModelNo.ToString();
                                    }
                                    else if (tgt2.StartsWith("heater", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        tgt2 = tgt2.Substring(6);
                                        if (this.Settings.SystemSetting.EnergyMonitoring == EnergyMonitorings.Void)
                                        {
                                            Bodys2[j] = "0";
                                        }
                                        else
                                        {
                                            // Heaters 1 to 3 are 0 in this pass. heatercustom is
                                            // computed by GetCaseHeater for custom rows only and
                                            // is 0 for the rest.
                                            switch (tgt2)
                                            {
                                                case "1":
                                                case "2":
                                                case "3":
                                                    Bodys2[j] = "0";
                                                    break;
                                                case "custom":
                                                    Bodys2[j] = "0";
                                                    if (outdoorSetting2.IsCustom)
                                                    {
                                                        CoefficientCalculater coefficientCalculater = new CoefficientCalculater(this.Settings, this.EquipmentEntity);
                                                        Bodys2[j] = coefficientCalculater.GetCaseHeater(outdoorSetting2, tgt2).ToString();
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                    else if (tgt2.StartsWith("countup", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        countUp++;
                                        Bodys2[j] = countUp.ToString();
                                    }
                                    else if (tgt2.StartsWith("indoorlocalserialno", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // indoorlocalserialno scans the indoors connected to this
                                        // row for the one whose ModelID equals the row's
                                        // IndoorSerialNo, which MakeOutputOutdoorList copied from
                                        // the indoor's ModelID, and writes that indoor's
                                        // LocalSerialNo.
                                        foreach (IndoorSetting indoorSetting2 in this.Settings.ZoneSetting.GetConnectedIndoorList(outdoorSetting2, true))
                                        {
                                            if (indoorSetting2.ModelID == outdoorSetting2.IndoorSerialNo)
                                            {
                                                Bodys2[j] = indoorSetting2.LocalSerialNo.ToString();
                                                break;
                                            }
                                        }
                                    }
                                    else if (tgt2.StartsWith("customunittype", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // customunittype applies the indoor codes of the matched
                                        // indoor unit: custom 1, generic GenericUnit1 2, generic
                                        // GenericUnit3 1, generic GenericUnit6 3.
                                        foreach (IndoorSetting indoorSetting3 in this.Settings.ZoneSetting.GetConnectedIndoorList(outdoorSetting2, true))
                                        {
                                            if (indoorSetting3.ModelID == outdoorSetting2.IndoorSerialNo)
                                            {
                                                if (indoorSetting3.IsCustom)
                                                {
                                                    Bodys2[j] = "1";
                                                }
                                                else if (indoorSetting3.IsGeneric && indoorSetting3.ModelType == ModelTypes.GenericUnit1)
                                                {
                                                    Bodys2[j] = "2";
                                                }
                                                else if (indoorSetting3.IsGeneric && indoorSetting3.ModelType == ModelTypes.GenericUnit3)
                                                {
                                                    Bodys2[j] = "1";
                                                }
                                                else if (indoorSetting3.IsGeneric && indoorSetting3.ModelType == ModelTypes.GenericUnit6)
                                                {
                                                    Bodys2[j] = "3";
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Bodys2[j] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt2, outdoorSetting2).ToString();
                                    }
                                    if (tgts2 != null && 1 < tgts2.Length)
                                    {
                                        this.ManufactureParameter(tgts2[1], ref Bodys2[j], format2.SubValue);
                                        if (tgts2.HasKeyword("format", 1))
                                        {
                                            this.GlobalizeParameter(format2.Type, ref Bodys2[j], format2.SubValue[0]);
                                        }
                                        else
                                        {
                                            this.GlobalizeParameter(format2.Type, ref Bodys2[j]);
                                        }
                                    }
                                    else
                                    {
                                        this.GlobalizeParameter(format2.Type, ref Bodys2[j]);
                                    }
                                }
                            }
                            string line2 = string.Format(template.GetTemplateValue(FormatAreas.Body), Bodys2);
                            writer.Write(line2.Replace("\\t", Environment.NewLine));
                        }
                    }
                }
                writer.Write(template.GetTemplateValue(FormatAreas.Footer));
            }
        }

        /// <summary>
        /// Interface用ファイルを出力します。
        /// </summary>
        private void OutputDefInterfaceFile(string filePath, TemplateEntity template)
        {
            // Lines are collected in a StringBuilder and written in one go after Header and Title.
            // This writer emits no Footer.
            StringBuilder strBuilder = new StringBuilder();
            using (StreamWriter writer = new StreamWriter(filePath, false, this.Encoding))
            {
                writer.Write(template.GetTemplateValue(FormatAreas.Header));
                writer.Write(template.GetTemplateValue(FormatAreas.Title));
                if (this.Settings == null)
                {
                    return;
                }
                string[] funcs = new string[0];
                if (template.SourceType.HasKeyIndexOf(","))
                {
                    funcs = template.SourceType.Split(',');
                }

                // The enhanced option switches the digital-IO lines to GetEnhancedDioChannelLine,
                // which writes a three-digit interface address and the raw channel index.
                var isEnhanced = funcs.HasKeyword("enhanced");

                if (funcs.HasKeyStart("tsc", 1))
                {
                    // The tsc option picks one IOFunctions value: tsclock door lock, tscfire fire
                    // alarm, tscfailt fault signal, tscpower power meter, tscdemand demand.
                    // Anything else is None, which the switch ignores, so only Header and Title
                    // are written.
                    var outputIO = funcs.HasKeyword("tsclock", 1) ? IOFunctions.DoorLock : (funcs.HasKeyword("tscfire", 1) ? IOFunctions.FireAlarm : (funcs.HasKeyword("tscfailt", 1) ? IOFunctions.FaultSignal : (funcs.HasKeyword("tscpower", 1) ? IOFunctions.PowerMeter : (funcs.HasKeyword("tscdemand", 1) ? IOFunctions.Demand : IOFunctions.None))));
                    switch (outputIO)
                    {
                        case IOFunctions.FireAlarm:
                        case IOFunctions.DoorLock:
                        case IOFunctions.FaultSignal:
                        case IOFunctions.Demand:
                            // Digital functions are gathered from three sources in this order: the
                            // controller's built-in IOInterface, then the first DigitalIOCount
                            // server digital-IO interfaces, then the first IOKitCount IO kits.
                            // Only channels whose IOFunction matches produce a line, and power
                            // meters never do.
                            for (int j = 0; j <= this.Settings.ControllerBuildInSetting.IOInterface.Length - 1; j++)
                            {
                                RelayInterface relayInterface = this.Settings.ControllerBuildInSetting.IOInterface[j];
                                for (int k = 0; k <= relayInterface.Channels.Length - 1; k++)
                                {
                                    if (relayInterface.Channels[k].IOFunction == outputIO)
                                    {
                                        string value = string.Empty;
                                        if (isEnhanced)
                                        {
                                            // For built-in IO, the enhanced helper is called with
                                            // server 0 and isBuiltIn true, so its address column
                                            // becomes 001.
                                            value = this.GetEnhancedDioChannelLine(relayInterface, 0, j, k, outputIO, true);
                                        }
                                        else
                                        {
                                            value = this.GetControllerIOChannelLine(relayInterface, k, outputIO);
                                        }
                                        if (value != string.Empty)
                                        {
                                            strBuilder.AppendLine(value);
                                        }
                                    }
                                }
                            }
                            for (int m = 0; m <= this.Settings.ControllerSetting.DigitalIOCount - 1; m++)
                            {
                                RelayInterface relayInterface2 = this.Settings.ControllerSetting.DigitalIOInterface[m];
                                for (int n = 0; n <= relayInterface2.Channels.Length - 1; n++)
                                {
                                    string value2 = string.Empty;
                                    if (isEnhanced)
                                    {
                                        value2 = this.GetEnhancedDioChannelLine(relayInterface2, 0, m, n, outputIO, false);
                                    }
                                    else
                                    {
                                        // For server digital IO, the plain helper receives server
                                        // 0 and the interface index m. It rejects non-matching
                                        // channels itself, so this loop does not test the function
                                        // first.
                                        value2 = this.GetIDioChannelLine(relayInterface2, n, outputIO, 0, m);
                                    }
                                    if (value2 != string.Empty)
                                    {
                                        strBuilder.AppendLine(value2);
                                    }
                                }
                            }
                            for (int ioKitIndex = 0; ioKitIndex <= this.Settings.SystemSetting.IOKitCount - 1; ioKitIndex++)
                            {
                                IOKitInterface iokitInterface = this.Settings.IOKitSettings[ioKitIndex];
                                for (int ioKitChannel = 0; ioKitChannel <= iokitInterface.Channels.Length - 1; ioKitChannel++)
                                {
                                    // IO kits always use GetIOKitChannelLine, with the kit index
                                    // as its server argument, whether or not enhanced is set.
                                    string value3 = this.GetIOKitChannelLine(iokitInterface, ioKitChannel, outputIO, ioKitIndex);
                                    if (value3 != string.Empty)
                                    {
                                        strBuilder.AppendLine(value3);
                                    }
                                }
                            }
                            break;
                        case IOFunctions.PowerMeter:
                            // Power-meter lines come from the built-in pulse interfaces and then
                            // from the first PulseCount server pulse interfaces. A Field template
                            // keyed "0" switches both sources to GetPulseControllerFormattedLine,
                            // which fills Body per channel. Without it the fixed positional line
                            // is used, with the built-in flag set only for the built-in
                            // interfaces.
                            for (int i = 0; i <= this.Settings.ControllerBuildInSetting.IOInterfacePulse.Length - 1; i++)
                            {
                                RelayInterface relayInterface3 = this.Settings.ControllerBuildInSetting.IOInterfacePulse[i];
                                for (int pulseChannel = 0; pulseChannel <= relayInterface3.Channels.Length - 1; pulseChannel++)
                                {
                                    string value4 = string.Empty;
                                    if (template.GetTemplate(FormatAreas.Field, "0") != null)
                                    {
                                        value4 = this.GetPulseControllerFormattedLine(relayInterface3, pulseChannel, outputIO, template);
                                    }
                                    else
                                    {
                                        value4 = this.GetPulseControllerIOChannelLine(relayInterface3, pulseChannel, outputIO, i, true);
                                    }

                                    if (!string.IsNullOrEmpty(value4))
                                    {
                                        strBuilder.AppendLine(value4);
                                    }
                                }
                            }
                            for (int pulseIndex = 0; pulseIndex <= this.Settings.ControllerSetting.PulseCount - 1; pulseIndex++)
                            {
                                RelayInterface relayInterface4 = this.Settings.ServerPulseInterface()[pulseIndex];
                                for (int serverPulseChannel = 0; serverPulseChannel <= relayInterface4.Channels.Length - 1; serverPulseChannel++)
                                {
                                    string value5 = "";
                                    if (template.GetTemplate(FormatAreas.Field, "0") != null)
                                    {
                                        value5 = this.GetPulseControllerFormattedLine(relayInterface4, serverPulseChannel, outputIO, template);
                                    }
                                    else
                                    {
                                        value5 = this.GetPulseControllerIOChannelLine(relayInterface4, serverPulseChannel, outputIO, pulseIndex);
                                    }
                                    if (value5 != string.Empty)
                                    {
                                        strBuilder.AppendLine(value5);
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (funcs.HasKeyStart("demand", 1))
                {
                    // The demand options collect, for each DemandModeEntity, the local serial
                    // numbers of the units using it. intList keeps each distinct unit once for the
                    // ALL test below.
                    List<DemandModeEntity> demandModes = new List<DemandModeEntity>();
                    List<int> intList = new List<int>();
                    if (funcs.HasKeyEnd("indoor", 1))
                    {
                        List<IndoorSetting> indoorList = this.Settings.ZoneSetting.GetIndoorList();
                        // Indoors are sorted before collection, so indoor TargetUnit lists grow in
                        // sorted order. The outdoor branch takes OutdoorSettings as stored and
                        // does not apply parentonly.
                        indoorList.Sort();
                        foreach (IndoorSetting indoor in indoorList)
                        {
                            if (indoor.FileWrite == Permissions.Allowed)
                            {
                                if (!funcs.HasKeyword("parentonly") || !indoor.IsChild())
                                {
                                    if (!intList.Contains(indoor.LocalSerialNo))
                                    {
                                        intList.Add(indoor.LocalSerialNo);
                                    }
                                    foreach (DemandAlarmEntity demand in indoor.DemandAlarmSetting)
                                    {
                                        DemandModeEntity demandModeEntity = this.GetDemandMode(demand, indoor.LocalSerialNo, isEnhanced);
                                        if (demandModeEntity != null)
                                        {
                                            // BinarySearch needs demandModes sorted by the
                                            // entity's own comparison. A new entry is stored as a
                                            // clone and the list is re-sorted at once, keeping the
                                            // next search valid; a hit adds the unit to the
                                            // existing entry's TargetUnit.
                                            int index = demandModes.BinarySearch(demandModeEntity);
                                            if (index > -1)
                                            {
                                                demandModes[index].TargetUnit.Add(indoor.LocalSerialNo);
                                            }
                                            else
                                            {
                                                demandModes.Add(demandModeEntity.Clone());
                                                demandModes.Sort();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (funcs.HasKeyEnd("outdoor", 1))
                    {
                        foreach (OutdoorSetting outdoor in this.Settings.OutdoorSettings)
                        {
                            if (outdoor.FileWrite == Permissions.Allowed)
                            {
                                if (!intList.Contains(outdoor.LocalSerialNo))
                                {
                                    intList.Add(outdoor.LocalSerialNo);
                                }
                                foreach (DemandAlarmEntity demand2 in outdoor.DemandAlarmSetting)
                                {
                                    DemandModeEntity demandModeEntity2 = this.GetDemandMode(demand2, outdoor.LocalSerialNo, isEnhanced);
                                    if (demandModeEntity2 != null)
                                    {
                                        int index2 = demandModes.BinarySearch(demandModeEntity2);
                                        if (index2 > -1)
                                        {
                                            demandModes[index2].TargetUnit.Add(outdoor.LocalSerialNo);
                                        }
                                        else
                                        {
                                            demandModes.Add(demandModeEntity2.Clone());
                                            demandModes.Sort();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // intList is sorted so that it can be compared element by element with each
                    // sorted TargetUnit list.
                    intList.Sort();
                    foreach (DemandModeEntity demandModeEntity3 in demandModes)
                    {
                        bool isAll = false;
                        // A mode that applies to exactly the set of collected units is written as
                        // "DemandNo,ControlMode,ALL"; otherwise its units are listed. DemandNo 4
                        // with mode 2 and units 1 and 3 gives "4,2,1,3".
                        if (demandModeEntity3.TargetUnit.Count == intList.Count)
                        {
                            demandModeEntity3.TargetUnit.Sort();
                            isAll = true;
                            for (int l = 0; l <= demandModeEntity3.TargetUnit.Count - 1; l++)
                            {
                                if (demandModeEntity3.TargetUnit[l] != intList[l])
                                {
                                    isAll = false;
                                    break;
                                }
                            }
                        }
                        if (isAll)
                        {
                            strBuilder.AppendLine(string.Format("{0},{1},ALL", demandModeEntity3.DemandNo, demandModeEntity3.ControlMode));
                        }
                        else
                        {
                            string targetUnits = string.Empty;
                            foreach (int unitNo in demandModeEntity3.TargetUnit)
                            {
                                targetUnits += string.Format(",{0}", unitNo);
                            }
                            strBuilder.AppendLine(string.Format("{0},{1}{2}", demandModeEntity3.DemandNo, demandModeEntity3.ControlMode, targetUnits));
                        }
                    }
                }
                // When no line was produced, nothing beyond Header and Title is written.
                if (strBuilder.Length != 0)
                {
                    writer.Write(strBuilder.ToString());
                }
            }
        }

        /// <summary>
        /// オーナー情報用ファイルを出力します。
        /// </summary>
        private void OutputDefOwnerFile(string filePath, TemplateEntity template)
        {
            using (StreamWriter writer = new StreamWriter(filePath, false, this.Encoding))
            {
                writer.Write(template.GetTemplateValue(FormatAreas.Header, "-1"));
                writer.Write(template.GetTemplateValue(FormatAreas.Title, "-1"));
                if (this.Settings == null)
                {
                    return;
                }
                // The second SourceType part selects the source. indoor writes one row per indoor
                // unit; any other value, or a SourceType without a comma, writes one row per
                // DemandCollection entry.
                string[] strArray = null;
                if (template.SourceType.IndexOf(",") > 0)
                {
                    strArray = template.SourceType.Split(',');
                }
                if (strArray != null && strArray[1].StartsWith("indoor", StringComparison.InvariantCultureIgnoreCase))
                {
                    List<IndoorSetting> indoorList = this.Settings.ZoneSetting.GetIndoorList();
                    indoorList.Sort();
                    foreach (IndoorSetting indoorSetting in indoorList)
                    {
                        if (indoorSetting.FileWrite == Permissions.Allowed)
                        {
                            // parentonly in the third part keeps only parent units. A SourceType
                            // with just two parts applies no such filter.
                            if (strArray.Length < 3 || !strArray[2].StartsWith("parentonly", StringComparison.InvariantCultureIgnoreCase) || indoorSetting.IsParent)
                            {
                                // Units with DemandNo 0 get no row.
                                if (indoorSetting.DemandNo != 0)
                                {
                                    string[] Bodys = template.GetTemplateValue(FormatAreas.Body, "-1").Split(new []{'{'});
                                    for (int i = 0; i <= Bodys.Length - 1; i++)
                                    {
                                        FormatEntity format = template.GetTemplate(FormatAreas.Field, i.ToString());
                                        if (format != null)
                                        {
                                            string tgt = format.Value;
                                            string[] tgts = null;
                                            if (tgt.IndexOf(",") > 0)
                                            {
                                                tgts = tgt.Split(',');
                                                tgt = tgts[0];
                                            }
                                            if (string.IsNullOrEmpty(tgt))
                                            {
                                                Bodys[i] = string.Empty;
                                            }
                                            else if (tgt.StartsWith("const", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                Bodys[i] = tgt.Substring(5);
                                            }
                                            else if (tgt.StartsWith("unitserialno", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                // unitserialno writes the unit's ModelID.
                                                Bodys[i] = indoorSetting.ModelID.ToString();
                                            }
                                            else
                                            {
                                                Bodys[i] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, indoorSetting).ToString();
                                            }
                                            if (tgts != null && 1 < tgts.Length)
                                            {
                                                ManufactureParameter(tgts[1], ref Bodys[i], format.SubValue);
                                                if (string.Equals(tgts[1].ToLowerInvariant(), "format"))
                                                {
                                                    GlobalizeParameter(format.Type, ref Bodys[i], format.SubValue[0]);
                                                }
                                                else
                                                {
                                                    GlobalizeParameter(format.Type, ref Bodys[i]);
                                                }
                                            }
                                            else
                                            {
                                                this.GlobalizeParameter(format.Type, ref Bodys[i]);
                                            }
                                        }
                                    }
                                    string line = string.Format(template.GetTemplateValue(FormatAreas.Body, "-1"), Bodys);
                                    writer.Write(line.Replace("\\t", Environment.NewLine));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Demand rows have no const or empty-key handling: each key, including the
                    // first part of a Value containing a comma, is read from the DemandEntity by
                    // property name.
                    foreach (DemandEntity demandEntity in this.Settings.DemandCollection.Demands)
                    {
                        string[] Bodys = template.GetTemplateValue(FormatAreas.Body, "-1").Split(new[] { '{' });
                        for (int i = 0; i <= Bodys.Length - 1; i++)
                        {
                            FormatEntity format = template.GetTemplate(FormatAreas.Field, i.ToString());
                            if (format != null)
                            {
                                string tgt = format.Value;
                                string[] Tgts = null;
                                if (tgt.IndexOf(",") > 0)
                                {
                                    Tgts = tgt.Split(',');
                                    tgt = Tgts[0];
                                }
                                Bodys[i] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, demandEntity).ToString();

                                if (Tgts != null && 1 < Tgts.Length)
                                {
                                    ManufactureParameter(Tgts[1], ref Bodys[i], format.SubValue);
                                    if (string.Equals(Tgts[1].ToLowerInvariant(), "format"))
                                    {
                                        GlobalizeParameter(format.Type, ref Bodys[i], format.SubValue[0]);
                                    }
                                    else
                                    {
                                        GlobalizeParameter(format.Type, ref Bodys[i]);
                                    }
                                }
                                else
                                {
                                    GlobalizeParameter(format.Type, ref Bodys[i]);
                                }
                            }
                        }
                        string line = string.Format(
                            template.GetTemplateValue(FormatAreas.Body, "-1"),
                            Bodys);
                        writer.Write(line.Replace("\\t", Environment.NewLine));
                    }
                }
                writer.Write(template.GetTemplateValue(FormatAreas.Footer, "-1"));
            }
        }

        /// <summary>
        /// DEF番号情報用ファイルを出力します。
        /// </summary>
        private void OutputDefNoFile(string filePath, TemplateEntity template)
        {
            // DefNoEntity is created with Information set to today's date as yyyy/MM/dd in
            // invariant digits, and the no and information keys read from this fresh object. The
            // date is taken once per file.
            DefNoEntity defNo = new DefNoEntity();
            defNo.Information = DateTime.Now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
            using (StreamWriter writer = new StreamWriter(filePath, false, this.Encoding))
            {
                writer.Write(template.GetTemplateValue(FormatAreas.Header));
                writer.Write(template.GetTemplateValue(FormatAreas.Title));
                if (this.Settings == null)
                {
                    return;
                }
                string[] Bodys = template.GetTemplateValue(FormatAreas.Body).Split(new[] { '{' });
                for (int i = 0; i <= Bodys.Length - 1; i++)
                {
                    FormatEntity format = template.GetTemplate(FormatAreas.Field, i.ToString());
                    if (format != null)
                    {
                        string tgt = format.Value;
                        string[] Tgts = null;
                        if (tgt.IndexOf(",") > 0)
                        {
                            Tgts = tgt.Split(',');
                            tgt = Tgts[0];
                        }
                        if (string.IsNullOrEmpty(tgt))
                        {
                            Bodys[i] = string.Empty;
                        }
                        else if (tgt.StartsWith("const", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Bodys[i] = tgt.Substring(5);
                        }
                        else if (tgt.StartsWith("no", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Any key starting with no, not just no itself, is read from
                            // DefNoEntity by name, so the key must be a real property name. Keys
                            // of other kinds assign nothing.
                            Bodys[i] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, defNo).ToString();
                        }
                        else if (tgt.StartsWith("information", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Bodys[i] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, defNo).ToString();
                        }
                        if (Tgts != null && 1 < Tgts.Length)
                        {
                            this.ManufactureParameter(Tgts[1], ref Bodys[i], format.SubValue);
                            if (string.Equals(Tgts[1].ToLowerInvariant(), "format"))
                            {
                                GlobalizeParameter(format.Type, ref Bodys[i], format.SubValue[0]);
                            }
                            else
                            {
                                GlobalizeParameter(format.Type, ref Bodys[i]);
                            }
                        }
                        else
                        {
                            GlobalizeParameter(format.Type, ref Bodys[i]);
                        }
                    }
                }
                string line = string.Format(template.GetTemplateValue(FormatAreas.Body, "-1"), Bodys);
                writer.Write(line.Replace("\\t", Environment.NewLine));
                writer.Write(template.GetTemplateValue(FormatAreas.Footer, "-1"));
            }
        }

        /// <summary>
        /// テキストのアプアラタスファイルを出力します。
        /// </summary>
        private void OutputTxtApparatusFile(string filePath, TemplateEntity template, int serverNo)
        {
            // number stays 1 and becomes the byte after the date. serverNo selects the
            // IntelligentServerSettings entry whose IP address is appended, while units are
            // counted and listed for ControllerSetting.No.
            int number = 1;
            string date = string.Empty;
            string allMaker = string.Empty;
            string maker = string.Empty;
            string maker2 = string.Empty;
            ServerSetting controllerSetting = this.Settings.ControllerSetting;
            using (StreamWriter writer = new StreamWriter(filePath, false, this.Encoding))
            {
                writer.Write(template.GetTemplateValue(FormatAreas.Header, "-1"));
                writer.Write(template.GetTemplateValue(FormatAreas.Title, "-1"));
                if (this.Settings == null)
                {
                    return;
                }
                // The whole listing goes into the slot of each Field template; beyond splitting
                // off options, the field key is not consulted.
                string[] bodys = template.GetTemplateValue(FormatAreas.Body, "-1").Split(new[] {'{'});
                for (int i = 0; i <= bodys.Length - 1; i++)
                {
                    FormatEntity format = template.GetTemplate(FormatAreas.Field, i.ToString());
                    if (format != null)
                    {
                        string tgt = format.Value;
                        if (tgt.IndexOf(",") > 0)
                        {
                            tgt = tgt.Split(',')[0];
                        }
                        DateTime now = DateTime.Now;
                        // The first line is 0x followed by two hex digits each for the year modulo
                        // 100, month, day, number and every dotted octet of the server IP. Month
                        // 11 gives 0B and octet 200 gives C8.
                        date = string.Format("0x{0:X2}{1:X2}{2:X2}", (now.Year % 100), now.Month, now.Day);
                        date = string.Format("{0}{1:X2}", date, number);
                        foreach (string d in this.Settings.IntelligentServerSettings[serverNo].IPAddress.Split('.'))
                        {
                            date = string.Format("{0}{1:X2}", date, Convert.ToInt32(d));
                        }
                        // unitCount covers the controller's indoors except GenericUnit6, its multi
                        // outdoors, and one per digital-IO interface and per pulse interface.
                        int unitCount = 0;
                        foreach (IndoorSetting countIndoor in this.Settings.ZoneSetting.GetIndoorListToServer(controllerSetting.No))
                        {
                            if (countIndoor.ModelType != ModelTypes.GenericUnit6)
                            {
                                unitCount++;
                            }
                        }
                        foreach (OutdoorSetting countOutdoor in this.Settings.OutdoorSettings.GetOutdoorListToServer(controllerSetting.No, this.EquipmentEntity, this.Settings.ZoneSetting))
                        {
                            if (countOutdoor.IsMulti)
                            {
                                unitCount++;
                            }
                        }
                        unitCount += controllerSetting.DigitalIOCount;
                        unitCount += controllerSetting.PulseCount;
                        // maker2 is that count and maker is the count times 9 plus 4, both as four
                        // hex digits, so 5 units give 0x0005 and 0x0031.
                        maker2 = string.Format("0x{0:X4}", unitCount);
                        unitCount = (unitCount * 9) + 4;
                        maker = string.Format("0x{0:X4}", unitCount);
                        // Addresses start from hex 2000 and each written row takes the next one,
                        // so the first row gets 0x2001.
                        int address = int.Parse("2000", NumberStyles.HexNumber);
                        bool hasParent = false;
                        Dictionary<int, string> dictionary = new Dictionary<int, string>();
                        List<IndoorSetting> indoorList = this.Settings.ZoneSetting.GetIndoorListToServer(controllerSetting.No);
                        indoorList.Sort();
                        int parentAddress = address;
                        dictionary.Clear();
                        // This pre-pass walks the same eligible units in the same order as the row
                        // loop, so parentAddress reaches the address each unit will get. Units
                        // with ParentID 0 are recorded under their No, letting every child print
                        // its parent's address wherever it sits in the list.
                        foreach (IndoorSetting parentIndoor in indoorList)
                        {
                            if ((parentIndoor.FileWrite != Permissions.NotAllowed) && (parentIndoor.ModelType != ModelTypes.GenericUnit6))
                            {
                                parentAddress++;
                                if (parentIndoor.ParentID == 0)
                                {
                                    dictionary.Add(parentIndoor.No, string.Format("0x{0:X4}", parentAddress));
                                }
                            }
                        }
                        foreach (IndoorSetting indoor in indoorList)
                        {
                            if ((indoor.FileWrite != Permissions.NotAllowed) && (indoor.ModelType != ModelTypes.GenericUnit6))
                            {
                                hasParent = true;
                                // Each row holds the parent address, its own address, InterfaceNo,
                                // LineAddress, the parameter table's X1 and X2, and ModelNo, all
                                // in hex. Top-level units print 0x0000 as parent, so a parent at
                                // 0x2001 and its child give rows beginning 0x0000,0x2001 and
                                // 0x2001,0x2002.
                                if (indoor.ParentID == 0)
                                {
                                    allMaker = string.Format("{0}0x0000", allMaker);
                                    hasParent = false;
                                }
                                address++;
                                if (hasParent)
                                {
                                    // The child's ParentID must equal the No of an eligible
                                    // top-level unit; otherwise the Dictionary indexer throws
                                    // KeyNotFoundException.
                                    allMaker = string.Format("{0}{1}", allMaker, dictionary[indoor.ParentID]);
                                    allMaker = string.Format("{0},0x{1:X4}", allMaker, address);
                                }
                                else
                                {
                                    allMaker = string.Format("{0},0x{1:X4}", allMaker, address);
                                }
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, indoor.InterfaceNo);
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, indoor.LineAddress);
                                // X1 and X2 are printed from the parameter table reached through
                                // the capacity entry's ManagementNo.
                                IndoorCapacity indoorCapacity = this.EquipmentEntity.GetIndoorCapacity(indoor.ModelType, indoor.CapacityNo);
                                ParameterTable parameterTable = this.EquipmentEntity.GetParameterTable(indoorCapacity.ManagementNo);
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, parameterTable.X1);
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, parameterTable.X2);
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, indoor.ModelNo);
                                allMaker = string.Format("{0}{1}", allMaker, Environment.NewLine);
                            }
                        }
                        List<OutdoorSetting> outdoorListToServer = this.Settings.OutdoorSettings.GetOutdoorListToServer(controllerSetting.No, this.EquipmentEntity, this.Settings.ZoneSetting);
                        outdoorListToServer.Sort();
                        // Outdoor rows continue the address sequence after the indoor rows and get
                        // their own parent map, cleared first so that indoor entries cannot match.
                        parentAddress = address;
                        dictionary.Clear();
                        foreach (OutdoorSetting parentOutdoor in outdoorListToServer)
                        {
                            if ((parentOutdoor.FileWrite != Permissions.NotAllowed) && parentOutdoor.IsMulti)
                            {
                                parentAddress++;
                                if (parentOutdoor.ParentID == 0)
                                {
                                    dictionary.Add(parentOutdoor.No, string.Format("0x{0:X4}", parentAddress));
                                }
                            }
                        }
                        foreach (OutdoorSetting outdoor in outdoorListToServer)
                        {
                            if ((outdoor.FileWrite != Permissions.NotAllowed) && outdoor.IsMulti)
                            {
                                hasParent = true;
                                if (outdoor.ParentID == 0)
                                {
                                    allMaker = string.Format("{0}0x0000", allMaker);
                                    hasParent = false;
                                }
                                address++;
                                if (hasParent)
                                {
                                    allMaker = string.Format("{0}{1}", allMaker, dictionary[outdoor.ParentID]);
                                    allMaker = string.Format("{0},0x{1:X4}", allMaker, address);
                                }
                                else
                                {
                                    allMaker = string.Format("{0},0x{1:X4}", allMaker, address);
                                }
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, outdoor.InterfaceNo);
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, outdoor.LineAddress);
                                OutdoorCapacity outdoorCapacity = this.EquipmentEntity.GetOutdoorCapacity(outdoor.UnitType, outdoor.CapacityNo);
                                ParameterTable outdoorParameterTable = this.EquipmentEntity.GetParameterTable(outdoorCapacity.ManagementNo);
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, outdoorParameterTable.X1);
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, outdoorParameterTable.X2);
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, outdoor.ModelNo);
                                allMaker = string.Format("{0}{1}", allMaker, Environment.NewLine);
                            }
                        }
                        // Each digital-IO interface adds a row: parent 0x0000, the next address,
                        // 0x40 plus its InterfaceNo, then the fixed values 0x01, 0x0F, 0x70 and
                        // 0x01. Pulse interfaces below use 0x80 and 0x71 instead. X2 only sets a
                        // minimum width, so addresses from 0x2000 still print four digits.
                        if (controllerSetting.DigitalIOCount > 0)
                        {
                            for (int j = 0; j <= controllerSetting.DigitalIOCount - 1; j++)
                            {
                                allMaker = string.Format("{0}0x0000", allMaker);
                                address++;
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, address);
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, int.Parse("40", NumberStyles.HexNumber) + controllerSetting.DigitalIOInterface[j].InterfaceNo);
                                allMaker = string.Format("{0},0x01", allMaker);
                                allMaker = string.Format("{0},0x0F", allMaker);
                                allMaker = string.Format("{0},0x70", allMaker);
                                allMaker = string.Format("{0},0x01{1}", allMaker, Environment.NewLine);
                            }
                        }
                        if (controllerSetting.PulseCount > 0)
                        {
                            for (int k = 0; k <= controllerSetting.PulseCount - 1; k++)
                            {
                                allMaker = string.Format("{0}0x0000", allMaker);
                                address++;
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, address);
                                allMaker = string.Format("{0},0x{1:X2}", allMaker, int.Parse("80", NumberStyles.HexNumber) + this.Settings.ServerPulseInterface()[k].InterfaceNo);
                                allMaker = string.Format("{0},0x01", allMaker);
                                allMaker = string.Format("{0},0x0F", allMaker);
                                allMaker = string.Format("{0},0x71", allMaker);
                                allMaker = string.Format("{0},0x01{1}", allMaker, Environment.NewLine);
                            }
                        }
                        // The three header lines and the rows are joined with Environment.NewLine,
                        // and allMaker already ends each row with one.
                        bodys[i] = string.Format("{0}{1}{2}{3}{4}{5}{6}", new object[] { date, Environment.NewLine, maker, Environment.NewLine, maker2, Environment.NewLine, allMaker });
                    }
                }
                string line = string.Format(template.GetTemplateValue(FormatAreas.Body, "-1"), bodys);
                writer.Write(line.Replace("\\t", Environment.NewLine));
                writer.Write(template.GetTemplateValue(FormatAreas.Footer, "-1"));
            }
        }

        /// <summary>
        /// テキストのEPCパッケージファイルを出力します。
        /// </summary>
        private void OutputTxtEpcPackage(string filePath, TemplateEntity template, int serverNo)
        {
            // The header line is built as in the apparatus listing: the date, number 1 and the
            // octets of the selected server IP.
            int number = 1;
            string date = string.Empty;
            string maker = string.Empty;
            string maker2 = string.Empty;
            string allMaker = string.Empty;
            ServerSetting controllerSetting = this.Settings.ControllerSetting;

            using (StreamWriter writer = new StreamWriter(filePath, false, this.Encoding))
            {
                writer.Write(template.GetTemplateValue(FormatAreas.Header, "-1"));
                writer.Write(template.GetTemplateValue(FormatAreas.Title, "-1"));
                if (this.Settings == null)
                {
                    return;
                }
                string[] bodys = template.GetTemplateValue(FormatAreas.Body, "-1").Split(new[] { '{' });
                for (int i = 0; i <= bodys.Length - 1; i++)
                {
                    FormatEntity format = template.GetTemplate(FormatAreas.Field, i.ToString());
                    if (format != null)
                    {
                        string tgt = format.Value;
                        if (tgt.IndexOf(",") > 0)
                        {
                            tgt = tgt.Split(',')[0];
                        }
                        DateTime now = DateTime.Now;
                        date = string.Format("0x{0:X2}{1:X2}{2:X2}", (now.Year % 100), now.Month, now.Day);
                        date = string.Format("{0}{1:X2}", date, number);
                        foreach (string d in this.Settings.IntelligentServerSettings[serverNo].IPAddress.Split('.'))
                        {
                            date = string.Format("{0}{1:X2}", date, Convert.ToInt32(d));
                        }
                        int dataSize = 0;
                        List<int> list = new List<int>();
                        List<IndoorSetting> indoorList = this.Settings.ZoneSetting.GetIndoorListToServer(controllerSetting.No);
                        indoorList.Sort();
                        // One row is written per distinct ManagementNo among eligible indoors,
                        // then separately among multi outdoors, so a number used by both appears
                        // once in each group.
                        foreach (IndoorSetting indoor in indoorList)
                        {
                            if (indoor.FileWrite != Permissions.NotAllowed && indoor.ModelType != ModelTypes.GenericUnit6)
                            {
                                int managementNo =
                                    this.EquipmentEntity.GetIndoorCapacity(indoor.ModelType, indoor.CapacityNo).ManagementNo;
                                if (!list.Contains(managementNo))
                                {
                                    list.Add(managementNo);
                                    ParameterTable parameterTable = this.EquipmentEntity.GetParameterTable(managementNo);
                                    // Rows are tab separated and hold X1, X2, the Epc count and
                                    // each Epc value, all as two hex digits.
                                    allMaker = string.Format("{0}0x{1:X2}", allMaker, parameterTable.X1);
                                    allMaker = string.Format("{0}{1}0x{2:X2}", allMaker, "\t", parameterTable.X2);
                                    allMaker = string.Format("{0}{1}0x{2:X2}", allMaker, "\t", parameterTable.Epc.Length);
                                    for (int j = 1; j <= parameterTable.Epc.Length; j++)
                                    {
                                        allMaker = string.Format("{0}{1}0x{2:X2}", allMaker, "\t", parameterTable.Epc[j - 1]);
                                    }
                                    allMaker = string.Format("{0}{1}", allMaker, Environment.NewLine);
                                    // dataSize adds the Epc count plus 3 for each table with
                                    // entries and nothing for an empty one, although the empty
                                    // table's row is still written.
                                    dataSize += ((parameterTable.Epc.Length != 0) ? (parameterTable.Epc.Length + 3) : 0);
                                }
                            }
                        }
                        List<int> list2 = new List<int>();
                        List<OutdoorSetting> outdoorListToServer = this.Settings.OutdoorSettings.GetOutdoorListToServer(
                            controllerSetting.No, this.EquipmentEntity, this.Settings.ZoneSetting);
                        outdoorListToServer.Sort();
                        foreach (OutdoorSetting os in outdoorListToServer)
                        {
                            if (os.FileWrite != Permissions.NotAllowed && os.IsMulti)
                            {
                                int managementNo2 =
                                    this.EquipmentEntity.GetOutdoorCapacity(os.UnitType, os.CapacityNo).ManagementNo;
                                if (!list2.Contains(managementNo2))
                                {
                                    list2.Add(managementNo2);
                                    ParameterTable parameterTable2 = this.EquipmentEntity.GetParameterTable(managementNo2);
                                    allMaker = string.Format("{0}0x{1:X2}", allMaker, parameterTable2.X1);
                                    allMaker = string.Format("{0}{1}0x{2:X2}", allMaker, "\t", parameterTable2.X2);
                                    allMaker = string.Format("{0}{1}0x{2:X2}", allMaker, "\t", parameterTable2.Epc.Length);
                                    for (int j = 1; j <= parameterTable2.Epc.Length; j++)
                                    {
                                        allMaker = string.Format("{0}{1}0x{2:X2}", allMaker, "\t", parameterTable2.Epc[j - 1]);
                                    }
                                    allMaker = string.Format("{0}{1}", allMaker, Environment.NewLine);
                                    dataSize += ((parameterTable2.Epc.Length != 0) ? (parameterTable2.Epc.Length + 3) : 0);
                                }
                            }
                        }
                        // maker2 is the number of rows in two hex digits and maker is dataSize
                        // plus 3 in four, so tables with 4 and 0 entries give 0x02 and 0x000A.
                        maker2 = string.Format("0x{0:X2}", list.Count + list2.Count);
                        maker = string.Format("0x{0:X4}", dataSize + 3);
                        bodys[i] = string.Format("{0}{1}{2}{3}{4}{5}{6}", date, Environment.NewLine, maker, Environment.NewLine, maker2, Environment.NewLine, allMaker);
                    }
                }
                string line = string.Format(template.GetTemplateValue(FormatAreas.Body, "-1"), bodys);
                writer.Write(line.Replace("\\t", Environment.NewLine));
                writer.Write(template.GetTemplateValue(FormatAreas.Footer, "-1"));
            }
        }

        /// <summary>
        /// 指定したファイルのコピーを出力します。
        /// </summary>
        private void OutputDefCopyFile(string filePath, TemplateEntity template)
        {
            if (this.Settings == null)
            {
                return;
            }
            // The (countory) placeholder is removed from the target file name.
            filePath = filePath.Replace("(countory)", string.Empty);

            // Source paths are relative to the application folder. A '{' in the path marks a
            // format placeholder filled with CodeFileLanguage, which lets one template pick a
            // language-specific source.
            string sourceCopyFilePath = Path.Combine(AppUtils.GetAppPath(), template.GetTemplateValue(FormatAreas.ExportFilePath));
            if (StringExtensions.HasKeyIndexOf(sourceCopyFilePath, "{"))
            {
                sourceCopyFilePath = string.Format(sourceCopyFilePath, Settings.SystemSetting.CodeFileLanguage);
            }
            // A missing source writes nothing. An existing target first has its attributes reset
            // to Normal, so a read-only file from an earlier run can still be overwritten.
            if (File.Exists(sourceCopyFilePath))
            {
                if (File.Exists(filePath))
                {
                    File.SetAttributes(filePath, FileAttributes.Normal);
                }
                File.Copy(sourceCopyFilePath, filePath, true);
            }
        }

        /// <summary>
        /// 指定したファイルのコピーを出力します。
        /// </summary>
        private void OutputDefSelectCopyFile(string filePath, TemplateEntity template)
        {
            if (this.Settings == null)
            {
                return;
            }

            // ファイル名記載用
            string[] template40 = template.GetTemplateValue(FormatAreas.Title).Split(',');
            string TouchScreenValue = string.Empty;
            // When the Title list contains SYSTEM, its second element names a SystemSetting
            // property whose value becomes the key for choosing the ExportFilePath entry. Without
            // SYSTEM the key is empty.
            if (StringExtensions.HasKeyword(template40, "SYSTEM"))
            {
                TouchScreenValue = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(template40[1], this.Settings.SystemSetting).ToString();
            }
            // This path is used as returned, with no application folder prepended, unlike in
            // OutputDefCopyFile.
            string str = template.GetTemplateValue(FormatAreas.ExportFilePath, TouchScreenValue);

            if (File.Exists(str))
            {
                if (File.Exists(filePath))
                {
                    File.SetAttributes(filePath, FileAttributes.Normal);
                }
                File.Copy(str, filePath, true);
            }
        }

        /// <summary>
        /// 外部入出力連動設定の機器情報をファイルに追記します。
        /// </summary>
        private void OutputDefIndoorFileAddFromExternal(StreamWriter writer, TemplateEntity template)
        {
            // One Body line is written per DigitalIOEquipmentSettings entry, appended to the
            // indoor file that is already open.
            foreach (DigitalIOEquipmentSetting dioDevice in Settings.DigitalIOEquipmentSettings)
            {
                string[] Bodys = template.GetTemplateValue(FormatAreas.Body, "-1").Split('{');

                for (int i = 0; i <= Bodys.Length - 1; i++)
                {
                    // A Field template keyed "Ex" plus the index takes precedence over the plain
                    // index, so the indoor template can define separate columns for these rows.
                    FormatEntity format = template.GetTemplate(FormatAreas.Field, $"Ex{i}") ?? template.GetTemplate(FormatAreas.Field, $"{i}");
                    if (format != null)
                    {
                        string tgt = format.Value;
                        // Tgts starts as an empty array, so the option test below needs no null
                        // check.
                        string[] Tgts = new string[0];
                        if (tgt.IndexOf(",") > 0)
                        {
                            Tgts = tgt.Split(',');
                            tgt = Tgts[0];
                        }

                        // There is no empty-key branch here. Door lock, fire alarm, power meter,
                        // ChannelSerialNo and UnitAlarmSerialNo resolve as they do for indoor
                        // parents, but without the parent condition.
                        if (tgt.StartsWith("const", StringComparison.OrdinalIgnoreCase))
                        {
                            Bodys[i] = tgt.Substring(5);
                        }
                        else if (tgt.StartsWith("doorlockchannel", StringComparison.OrdinalIgnoreCase))
                        {
                            Bodys[i] = Settings.GetChannelSerialNo(dioDevice.DoorLockChannel, IOFunctions.DoorLock).ToString();
                        }
                        else if (tgt.StartsWith("firealarmchannel", StringComparison.OrdinalIgnoreCase))
                        {
                            Bodys[i] = Settings.GetChannelSerialNo(dioDevice.FireAlarmChannel, IOFunctions.FireAlarm).ToString();
                        }
                        else if (tgt.StartsWith("powermeterchannel", StringComparison.OrdinalIgnoreCase))
                        {
                            Bodys[i] = GetPowerMeterNo(dioDevice.PowerMeterChannel).ToString();
                        }
                        else if (tgt.StartsWith("ChannelSerialNo", StringComparison.OrdinalIgnoreCase))
                        {
                            var function = StringExtensions.GetEnum<IOFunctions>(format.SubValue[0]);
                            Bodys[i] = Settings.GetChannelSerialNo(dioDevice.GetChannelValue(function), function).ToString();
                        }
                        else if (tgt.StartsWith("UnitAlarmSerialNo", StringComparison.OrdinalIgnoreCase))
                        {
                            Bodys[i] = Settings.GetChannelSerialNoMultiIO(dioDevice.GetChannelValue(IOFunctions.UnitAlarmOutput), new[] { IOFunctions.UnitAlarmOutput, IOFunctions.MalfunctionOut }).ToString();
                        }
                        else
                        {
                            Bodys[i] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, dioDevice).ToString();
                        }

                        if (1 < Tgts.Length)
                        {
                            this.ManufactureParameter(Tgts[1], ref Bodys[i], format.SubValue);
                            if (string.Equals(Tgts[1].ToLowerInvariant(), "format"))
                            {
                                GlobalizeParameter(format.Type, ref Bodys[i], format.SubValue[0]);
                            }
                            else
                            {
                                GlobalizeParameter(format.Type, ref Bodys[i]);
                            }
                        }
                        else
                        {
                            GlobalizeParameter(format.Type, ref Bodys[i]);
                        }
                    }
                }

                string line = string.Format(template.GetTemplateValue(FormatAreas.Body, "-1"), Bodys);
                writer.Write(line.Replace("\\t", Environment.NewLine));
            }
        }

        /// <summary>
        /// 改良タイプInterface用ファイルを出力します。
        /// </summary>
        private void OutputDefEnhancedInterfaceFile(string filePath, TemplateEntity template)
        {
            StringBuilder strBuilder = new StringBuilder();
            using (StreamWriter writer = new StreamWriter(filePath, false, this.Encoding))
            {
                writer.Write(template.GetTemplateValue(FormatAreas.Header, "-1"));
                writer.Write(template.GetTemplateValue(FormatAreas.Title, "-1"));
                if (this.Settings == null)
                {
                    return;
                }
                // SourceType must contain a comma, and its second part chooses the functions.
                // faults, inputs and outputs name fixed groups; any other text is parsed as a
                // single IOFunctions member name.
                string[] definedFunctions = template.SourceType.Split(',');
                var targetFunctions = new IOFunctions[] { };

                var keyword = definedFunctions[1].ToLowerInvariant();
                switch (keyword)
                {
                    case "faults":
                        targetFunctions = new[] { IOFunctions.UnitAlarmOutput, IOFunctions.MalfunctionOut };
                        break;
                    case "inputs":
                        targetFunctions = new[] { IOFunctions.Alert, IOFunctions.Security, IOFunctions.DoorLock, IOFunctions.FireAlarm, IOFunctions.Demand, IOFunctions.SimpleSwitch, IOFunctions.HighClassTempSensor };
                        break;
                    case "outputs":
                        targetFunctions = new[] { IOFunctions.UnitAlarmOutput, IOFunctions.MalfunctionOut, IOFunctions.BoosterPumpOut, IOFunctions.JockyPumpOut, IOFunctions.RotationTransferOut, IOFunctions.SupplyOut };
                        break;
                    default:    
                        targetFunctions = new[] { StringExtensions.GetEnum<IOFunctions>(definedFunctions[1]) };
                        break;
                }

                // Lines are produced per function and per interface returned by TargetInterfaces.
                // Each line is formatted with the whole group, so MultiIoSerialNo fields see every
                // function in it.
                foreach (var func in targetFunctions)
                {
                    foreach (var interfaceDetail in this.Settings.TargetInterfaces(func))
                    {
                        strBuilder.AppendLine(this.GetEnhancedDioFormattedLine(interfaceDetail, targetFunctions,template));
                    }
                }

                if (strBuilder.Length != 0)
                {
                    writer.Write(strBuilder.ToString());
                }
                else
                {
                    // With no lines, the unsetoutput option writes one line built from the Unset
                    // field templates; otherwise the file holds only Header and Title.
                    if (definedFunctions.HasKeyword("unsetoutput"))
                    {
                        writer.WriteLine(this.GetUnsetOutputFormattedLine(template));
                    }
                }
            }
        }

        /// <summary>
        /// 外部入出力連動設定用ファイルを出力します。
        /// </summary>
        private void OutputDefExternalDigitalIOFile(string filePath, TemplateEntity template)
        {
            // columnKey becomes update1 when any device allows operation answer back, and a null
            // Settings gives an empty key. The same key selects the Header, Title and Body
            // variants, so all rows share one column layout.
            var columnKey = this.Settings?.DigitalIOEquipmentSettings.Any(x => x.AllowOperationAnswerBack.IsAllow()) == true ? "update1" : string.Empty;

            StringBuilder strBuilder = new StringBuilder();
            using (StreamWriter writer = new StreamWriter(filePath, false, this.Encoding))
            {
                writer.Write(template.GetTemplateValue(FormatAreas.Header, columnKey));
                writer.Write(template.GetTemplateValue(FormatAreas.Title, columnKey));
                if (this.Settings == null)
                {
                    return;
                }
                
                foreach (var dioEquipment in Settings.DigitalIOEquipmentSettings)
                {
                    // Each device line comes from the Body chosen by columnKey. Rows are appended
                    // with no line break added, so Body must supply its own.
                    strBuilder.Append(this.GetExternalDioSettingFormattedLine(dioEquipment, template, columnKey));
                }

                if (strBuilder.Length != 0)
                {
                    writer.Write(strBuilder.ToString());
                }
            }
        }

        /// <summary>
        /// 指定項目を書き換えて、別ファイルに書きだします。
        /// </summary>
        private void OutputReplaceCopyFile(string filePath, TemplateEntity template)
        {
            // Nothing happens when Settings is null or the source template file is missing, so in
            // that case an older target file is kept.
            string sourceCopyFilePath = Path.Combine(AppUtils.GetAppPath(), template.GetTemplateValue(FormatAreas.ExportFilePath));
            if (this.Settings == null || !File.Exists(sourceCopyFilePath))
            {
                return;
            }

            // 対象ファイルが存在する場合は削除してから書きこむ
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            string templateString = string.Empty;
            // テンプレートファイルを読み込む
            using (StreamReader sr = new StreamReader(sourceCopyFilePath, Encoding))
            {
                templateString = sr.ReadToEnd();
            }

            // Body holds the highest placeholder index, not a template: "3" gives four slots, 0 to
            // 3. A non-numeric Body makes Convert.ToInt32 throw.
            string[] replaces = new string[System.Convert.ToInt32(template.GetTemplateValue(FormatAreas.Body)) + 1];
            for (int i = 0; i <= replaces.Length - 1; i++)
            {
                FormatEntity format = template.GetTemplate(FormatAreas.Field, i.ToString());
                if (format != null)
                {
                    // Each format value is "SOURCE,Property". TCCLINK reads from LantaliaLinkSetting
                    // and SETTING reads from Settings itself.
                    string[] splited = format.Value.Split(',');

                    object value = null;

                    if (splited.HasKeyword("TCCLINK"))
                    {
                        value = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(splited[1], this.Settings.LantaliaLinkSetting);
                    }
                    else if (splited.HasKeyword("SETTING"))
                    {
                        value = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(splited[1], this.Settings);
                    }

                    // With a behaviour set, FORMAT formats the value with SubValue[0], and SELECT
                    // passes the value's text through ManufactureParameter with the behaviour
                    // name. Any other behaviour leaves the slot null, which string.Format prints
                    // as empty.
                    if (format.IsBehave)
                    {
                        switch (format.Behavior.ToUpperInvariant())
                        {
                            case "FORMAT":
                                replaces[i] = string.Format(format.SubValue[0], value);
                                break;
                            case "SELECT":
                                replaces[i] = value.ToString();
                                this.ManufactureParameter(format.Behavior, ref replaces[i], format.SubValue);
                                break;
                        }
                    }
                    else
                    {
                        replaces[i] = value.ToString();
                    }
                }
            }
            // The template file is itself a composite format string: literal braces in it must be
            // doubled, and a placeholder above the slot count raises FormatException.
            using (StreamWriter writer = new StreamWriter(filePath, false, this.Encoding))
            {
                // Formatを使って、テンプレートファイルに値を書きこみ
                writer.Write(string.Format(templateString, replaces));
            }

        }

        /// <summary>
        /// 簡易設定モード用の室外ユニットファイルを出力します。
        /// </summary>
        private void OutputSimpleSettingOutdoorFile(string filePath, TemplateEntity template)
        {
            if (Settings == null)
                return;

            using (StreamWriter writer = new StreamWriter(filePath, false, this.Encoding))
            {
                writer.Write(template.GetTemplateValue(FormatAreas.Header));
                writer.Write(template.GetTemplateValue(FormatAreas.Title));
                // ファイルに書きだす元の情報
                IndoorSetting[] connectIndoorList = GetIndoorListForSimpleSetting().ToArray();

                foreach (IndoorSetting indoor in connectIndoorList)
                {
                    string[] Bodys = template.GetTemplateValue(FormatAreas.Body).Split('{');
                    for (int i = 0; i <= Bodys.Length - 1; i++)
                    {
                        // A Field template keyed "Simple" plus the index takes precedence over the
                        // plain index.
                        FormatEntity format = template.GetTemplate(FormatAreas.Field, $"Simple{i}") ?? template.GetTemplate(FormatAreas.Field, $"{i}");
                        if (format != null)
                        {
                            string tgt = format.Value;
                            if (tgt.IsKeyStart("const"))
                            {
                                Bodys[i] = tgt.Substring(5);
                            }
                            else if (tgt.IsKeyStart("unitnameconst"))
                            {
                                // unitnameconst formats SubValue[0] with the entry's
                                // OutdoorUnitNo, so "OU{0}" and 3 give "OU3".
                                Bodys[i] = string.Format(format.SubValue[0], indoor.OutdoorUnitNo);
                            }
                            else
                            {
                                Bodys[i] = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, indoor).ToString();
                            }
                        }
                    }
                    string line = string.Format(template.GetTemplateValue(FormatAreas.Body), Bodys);
                    writer.Write(line.Replace("\\t", Environment.NewLine));
                }
            }
        }

        /// <summary>
        /// 出力する室外機情報を構築します。
        /// </summary>
        private OutdoorSetting[] MakeOutputOutdoorList()
        {
            // The list holds clones, and the rows added below are new objects, so the field
            // changes made here fall on those objects rather than on the entries of
            // OutdoorSettings.
            List<OutdoorSetting> outdoorList = new List<OutdoorSetting>();
            foreach (OutdoorSetting outdoor in this.Settings.OutdoorSettings)
            {
                outdoorList.Add(outdoor.Clone());
            }

            int orgCount = outdoorList.Count;

            int add = 0;
            // add counts the rows inserted so far, so i + add points at the next original. A first
            // unit with No 10 and three combined models gets clones No 11 and 12 at positions 1
            // and 2; add becomes 2 and the next original is read at position 3.
            for (int i = 0; i <= orgCount - 1; i++)
            {
                OutdoorSetting item = outdoorList[i + add];
                OutdoorCapacity outdoorCapacity = this.EquipmentEntity.GetOutdoorCapacity(item.UnitType, item.CapacityNo);
                for (int j = 1; j <= outdoorCapacity.CombinedModel.Count - 1; j++)
                {
                    OutdoorSetting clone = item.Clone();
                    // Each extra model row takes the original's No plus its offset, the original's
                    // No as ParentID, ModelNo j+1 and the j-th combined model name. The original
                    // row keeps its own values.
                    clone.No = item.No + j;
                    clone.ParentID = item.No;
                    clone.ModelNo = j + 1;
                    clone.ModelName = outdoorCapacity.CombinedModel[j];
                    outdoorList.Insert(i + add + j, clone);
                }

                if (1 < outdoorCapacity.CombinedModel.Count)
                {
                    add += outdoorCapacity.CombinedModel.Count - 1;
                }
            }

            // Each non-multi indoor unit with FileWrite Allowed adds a synthetic outdoor row,
            // built from its capacity and the outdoor capacity named by OutdoorNo. The row is
            // numbered with the indoor's OutdoorUnitNo and carries its ModelID as IndoorSerialNo
            // for the whm_out_map lookups.
            foreach (IndoorSetting indoor in this.Settings.ZoneSetting.GetIndoorList())
            {
                if (indoor.FileWrite == Permissions.Allowed && !indoor.IsMulti)
                {
                    IndoorCapacity indoorCapacity = this.EquipmentEntity.GetIndoorCapacity(indoor.ModelType, indoor.CapacityNo);
                    OutdoorCapacity outdoorCapacity2 = this.EquipmentEntity.GetOutdoorCapacity(indoor.UnitType, indoorCapacity.OutdoorNo);

                    OutdoorSetting addEntity = new OutdoorSetting(indoor, indoorCapacity, outdoorCapacity2)
                    {
                        No = indoor.OutdoorUnitNo,
                        LocalSerialNo = indoor.OutdoorLocalSerialNo,
                        IndoorSerialNo = indoor.ModelID,
                    };

                    outdoorList.Add(addEntity);
                }
            }

            return outdoorList.ToArray();
        }

        /// <summary>
        /// 集中室内ユニットのグループ数を取得します。
        /// </summary>
        private int GetIndoorUnitGroupCount(IndoorSetting indoor)
        {
            // Non-multi units have no group and count 0.
            if (!indoor.IsMulti)
            {
                return 0;
            }

            int serverNo = indoor.Server;
            int count = 1;

            List<IndoorSetting> indoorList = this.Settings.ZoneSetting.GetIndoorListToServer(serverNo);
            indoorList.Sort();

            // The count starts at 1 for the unit itself and adds each unit on the same server
            // whose ParentID equals this unit's ModelID, so two children give 3. The sort does not
            // change the count.
            foreach (IndoorSetting item in indoorList)
            {
                if (indoor.ModelID == item.ParentID)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// 制御Controllerチャンネルの記載内容を出力用文字列で取得します。
        /// </summary>
        private string GetControllerIOChannelLine(RelayInterface relay, int counterNo, IOFunctions targetIOFunction)
        {
            string str = string.Empty;
            // Only channels with the requested function, and never power meters, produce a line;
            // otherwise the result is empty and the caller skips it.
            if (relay.Channels[counterNo].IOFunction == targetIOFunction && relay.Channels[counterNo].IOFunction != IOFunctions.PowerMeter)
            {
                // The unique number uses server 0, interface 0 and the zero-based InterfaceNo as
                // the position. A negative result means there is no mapping, and the line stays
                // empty.
                int uniqueNo = this.Settings.GetInterfaceUniqueNo(0, 0, relay.InterfaceNo - 1, IFFunctions.ControllerIO);
                if (0 > uniqueNo)
                {
                    return str;
                }

                str = this.Settings.GetChannelSerialNo(uniqueNo, targetIOFunction).ToString();
                // The line is the serial, then 20 for a fault signal or 10 otherwise, then
                // InterfaceNo minus 1; serial 7 for a door lock on interface 1 gives "7,10,0".
                if (targetIOFunction == IOFunctions.FaultSignal)
                {
                    str = string.Format("{0},20", str);
                }
                else
                {
                    str = string.Format("{0},10", str);
                }
                str = string.Format("{0},{1}", str, relay.InterfaceNo - 1);

                // For door lock, fire alarm and demand, the channel's SignalLogic is appended as
                // an integer when the SignalLogic value read from SystemSetting is non-null and
                // Allowed.
                if (targetIOFunction == IOFunctions.DoorLock || targetIOFunction == IOFunctions.FireAlarm || targetIOFunction == IOFunctions.Demand)
                {
                    var propertyValue = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue("SignalLogic", Settings.SystemSetting);
                    if (!(propertyValue is null) && (Permissions)propertyValue == Permissions.Allowed)
                    {
                        str = $"{str},{Convert.ToInt32(relay.Channels[counterNo].SignalLogic)}";
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// 多機能入出力基板(メインコントローラ接続)のチャンネルの記載内容を出力用文字列で取得します。
        /// </summary>
        private string GetIOKitChannelLine(IOKitInterface relay, int counterNo, IOFunctions targetIOFunction, int serverNo)
        {
            string str = string.Empty;
            int interfaceNo = 0;
            if (relay.Channels[counterNo].IOFunction == targetIOFunction && relay.Channels[counterNo].IOFunction != IOFunctions.PowerMeter)
            {
                // The unique number uses the kit index as server, 1 as interface and the channel
                // index.
                int uniqueNo = this.Settings.GetInterfaceUniqueNo(serverNo, 1, counterNo, IFFunctions.IOKit);
                if (0 > uniqueNo)
                {
                    return str;
                }

                str = this.Settings.GetChannelSerialNo(uniqueNo, targetIOFunction).ToString();
                str = string.Format("{0},{1}", str, serverNo);
          

                interfaceNo = counterNo;
                // On IOKit2 kits, channels are numbered within banks of eight, so channel 10 is
                // written as 2; other kit types write the index unchanged.
                if (IOKitChannelCountTypes.IOKit2 == relay.ChannelCountType && 8 <= counterNo)
                {
                    interfaceNo = counterNo - 8;
                }

                str = string.Format("{0},{1}", str, interfaceNo);

                // Signal logic is appended here only for door lock and fire alarm, not for demand.
                if (targetIOFunction == IOFunctions.DoorLock || targetIOFunction == IOFunctions.FireAlarm)
                {
                    var propertyValue = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue("SignalLogic", Settings.SystemSetting);
                    if (!(propertyValue is null) && (Permissions)propertyValue == Permissions.Allowed)
                    {
                        str = $"{str},{Convert.ToInt32(relay.Channels[counterNo].SignalLogic)}";
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// I/DIOのチャンネルの記載内容を出力用文字列で取得します。
        /// </summary>
        private string GetIDioChannelLine(RelayInterface relay, int counterNo, IOFunctions targetIOFunction, int serverNo, int interfaceNo)
        {
            if (relay.Channels[counterNo].IOFunction != targetIOFunction
                || relay.Channels[counterNo].IOFunction == IOFunctions.PowerMeter)
            {
                return string.Empty;
            }

            int uniqueNo = Settings.GetInterfaceUniqueNo(serverNo, interfaceNo, counterNo, IFFunctions.DigitalIO);
            if (0 > uniqueNo)
            {
                return string.Empty;
            }

            string str = Settings.GetChannelSerialNo(uniqueNo, targetIOFunction).ToString();
            // The interface column is 110 plus InterfaceNo, and channels from index 8 up are
            // reduced by 8, so InterfaceNo 2 and channel 9 give "serial,112,1".
            int interfaceAddress = 110 + relay.InterfaceNo;
            str = string.Format("{0},{1}", str, interfaceAddress);
            int channelNo = counterNo;
            if (8 <= counterNo)
            {
                channelNo = counterNo - 8;
            }
            str = string.Format("{0},{1}", str, channelNo);
            if (targetIOFunction == IOFunctions.DoorLock
                || targetIOFunction == IOFunctions.FireAlarm
                || targetIOFunction == IOFunctions.Demand)
            {
                var propertyValue = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue("SignalLogic", Settings.SystemSetting);
                if (!(propertyValue is null) && (Permissions)propertyValue == Permissions.Allowed)
                {
                    str = $"{str},{Convert.ToInt32(relay.Channels[counterNo].SignalLogic)}";
                }
            }
            return str;
        }

        /// <summary>
        /// 改良タイプInterfaceのチャンネルの記載内容を出力用文字列で取得します。
        /// </summary>
        private string GetEnhancedDioChannelLine(RelayInterface relay, int serverNo, int interfaceNo, int counterNo, IOFunctions targetIOFunction, bool isBuiltIn)
        {
            string str = string.Empty;
            if (relay.Channels[counterNo].IOFunction != targetIOFunction)
            {
                return str;
            }

            if (relay.Channels[counterNo].IOFunction == IOFunctions.PowerMeter)
            {
                return str;
            }

            var interfaceKind = isBuiltIn ? IFFunctions.ControllerIO : IFFunctions.DigitalIO;
            int uniqueNo = this.Settings.GetInterfaceUniqueNo(serverNo, interfaceNo, counterNo, interfaceKind);
            if (0 > uniqueNo)
            {
                return str;
            }

            str = this.Settings.GetChannelSerialNo(uniqueNo, targetIOFunction).ToString();

            // Built-in IO writes address 1 and other interfaces write 110 plus InterfaceNo, both
            // padded to three digits by "000", so 1 prints as 001. The channel index is written
            // unreduced.
            var interfaceAddress = isBuiltIn ? 1 : 110 + relay.InterfaceNo;
            str = string.Format("{0},{1:000}", str, interfaceAddress);
            str = string.Format("{0},{1}", str, counterNo);

            if (targetIOFunction == IOFunctions.DoorLock
                || targetIOFunction == IOFunctions.FireAlarm
                || targetIOFunction == IOFunctions.Demand)
            {
                // 信号論理は必ず出力します
                str = $"{str},{Convert.ToInt32(relay.Channels[counterNo].SignalLogic)}";
            }

            return str;
        }

        /// <summary>
        /// 改良タイプInterfaceのチャンネルの記載内容を出力用文字列で取得します。
        /// </summary>
        private string GetEnhancedDioFormattedLine(InterfaceDetail detail, IOFunctions[] targetIOs, TemplateEntity template)
        {
            string body = template.GetTemplateValue(FormatAreas.Body);
            // Body is split on the template's Separator characters rather than on '{', and slot i
            // is filled from Field template i.
            string[] splited = body.Split(template.Separator.ToCharArray());
            for (int i = 0; i <= splited.Length-1; i++)
            {
                FormatEntity format = template.GetTemplate(FormatAreas.Field, i.ToString(CultureInfo.InvariantCulture));
                if (format == null)
                {
                    continue;
                }

                string tgt = format.Value;
                string[] Tgts = new string[] { };
                if (tgt.HasKeyIndexOf(","))
                {
                    Tgts = tgt.Split(',');
                    tgt = Tgts[0];
                }

                // The tests run in order and match by prefix, so any key starting with Channel
                // yields FixChannelNo and never reaches the reflection fallback.
                if (tgt.StartsWith("MultiIoSerialNo", StringComparison.OrdinalIgnoreCase))
                {
                    splited[i] = Settings.GetChannelSerialNoMultiIO(detail.UniqueNo, targetIOs).ToString();
                }
                else if (tgt.StartsWith("SystemAlarmSerialNo", StringComparison.OrdinalIgnoreCase))
                {
                    splited[i] = Settings.GetChannelSerialNoMultiIO(detail.UniqueNo, new[] { IOFunctions.UnitAlarmOutput, IOFunctions.MalfunctionOut }).ToString();
                }
                else if (tgt.StartsWith("SerialNo", StringComparison.OrdinalIgnoreCase))
                {
                    splited[i] = Settings.GetChannelSerialNo(detail.UniqueNo, detail.Channel.IOFunction).ToString();
                }
                else if (tgt.StartsWith("DeviceID", StringComparison.OrdinalIgnoreCase))
                {
                    splited[i] = detail.DeviceID + detail.ChannelID;
                }
                else if (tgt.StartsWith("Channel", StringComparison.OrdinalIgnoreCase))
                {
                    splited[i] = detail.FixChannelNo.ToString();
                }
                else
                {
                    // Other keys are read from the channel, and Convert.ToString turns a null
                    // result into an empty string.
                    object result = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(tgt, detail.Channel);
                    splited[i] = Convert.ToString(result);
                }

                // An option after the comma goes to ManufactureParameter. This line format applies
                // no GlobalizeParameter, and the final string.Format uses invariant culture.
                if (1 < Tgts.Length)
                {
                    this.ManufactureParameter(Tgts[1], ref splited[i], format.SubValue);
                }
            }

            return String.Format(CultureInfo.InvariantCulture, body, splited);
        }

        /// <summary>
        /// パルス入力状態通知(Controller)のチャンネルの記載内容を出力。
        /// </summary>
        private string GetPulseControllerFormattedLine(RelayInterface relay, int counterNo, IOFunctions targetIOFunction, TemplateEntity template)
        {
            var channel = relay.Channels[counterNo];
            // A line is produced only when the channel's function is both the requested one and
            // PowerMeter. Every field key is then read from the channel by property name.
            if (channel.IOFunction != targetIOFunction || channel.IOFunction != IOFunctions.PowerMeter)
            {
                return string.Empty;
            }

            string body = template.GetTemplateValue(FormatAreas.Body);
            string[] splited = body.Split(template.Separator.ToCharArray());
            for (int i = 0; i <= splited.Length - 1; i++)
            {
                FormatEntity format = template.GetTemplate(FormatAreas.Field, i.ToString(CultureInfo.InvariantCulture));
                if (format == null)
                {
                    continue;
                }

                object result = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(format.Value, channel);
                splited[i] = Convert.ToString(result);
            }

            return String.Format(CultureInfo.InvariantCulture, body, splited);
        }

        /// <summary>
        /// パルス入力状態通知(Controller)のチャンネルの記載内容を出力用文字列で取得します。
        /// </summary>
        private string GetPulseControllerIOChannelLine(RelayInterface relay, int counterNo, IOFunctions targetIOFunction, int interfaceNo, bool isBuiltInIO = false)
        {
            if (relay.Channels[counterNo].IOFunction != targetIOFunction
                || relay.Channels[counterNo].IOFunction != IOFunctions.PowerMeter)
            {
                return string.Empty;
            }

            // The unique number is computed as a controller-IO channel only to reject unmapped
            // channels; the serial actually written is the channel's own SerialNo.
            int uniqueNo = this.Settings.GetInterfaceUniqueNo(
                             0, interfaceNo,
                             counterNo, IFFunctions.ControllerIO);
            if (0 > uniqueNo)
            {
                return string.Empty;
            }

            string str = relay.Channels[counterNo].SerialNo.ToString();
            // Built-in IO writes address 001 and other interfaces write 110 plus InterfaceNo,
            // padded to three digits. The channel number is one-based, so serial 5 on built-in
            // channel 0 gives "5,001,1".
            int interfaceAddress = isBuiltInIO ? 1 : 110 + relay.InterfaceNo;
            str = string.Format("{0},", str);
            str = string.Format("{0}{1:000}", str, interfaceAddress);
            str = string.Format("{0},{1}", str, counterNo + 1);
            // Pulse constants are appended, with invariant number formatting, only when the
            // PulseConstants value read from SystemSetting is non-null and Allowed.
            var PulseConstants = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue("PulseConstants", Settings.SystemSetting);
            if (!(PulseConstants is null) && (Permissions)PulseConstants == Permissions.Allowed)
            {
                str = $"{str},{relay.Channels[counterNo].PulseConstants.ToString(CultureInfo.InvariantCulture.NumberFormat)}";
            }

            return str;
        }

        /// <summary>
        /// 外部入出力連動設定行を取得します。
        /// </summary>
        private string GetExternalDioSettingFormattedLine(DigitalIOEquipmentSetting dioDevice, TemplateEntity template, string columnKey)
        {
            string body = template.GetTemplateValue(FormatAreas.Body, columnKey);
            string[] splited = body.Split(template.Separator.ToCharArray());

            for (int i = 0; i < splited.Length; i++)
            {
                FormatEntity format = template.GetTemplate(FormatAreas.Field, i.ToString(CultureInfo.InvariantCulture));
                if (format == null)
                {
                    continue;
                }

                string tgt = format.Value;
                // SerialNoX names an IOFunctions member. The device's channel for that function is
                // converted to its serial number, so SerialNoDoorLock uses the door lock channel.
                if (tgt.IsKeyStart("SerialNo"))
                {
                    var function = StringExtensions.GetEnum<IOFunctions>(tgt.Substring("SerialNo".Length));
                    splited[i] = Settings.GetChannelSerialNo(dioDevice.GetChannelValue(function), function).ToString();
                }
                else
                {
                    object result = VALRIVIA.Framework.Util.ReflectionUtils.GetPropertyValue(format.Value, dioDevice);
                    splited[i] = Convert.ToString(result);
                }
            }

            return String.Format(CultureInfo.InvariantCulture, body, splited);
        }

        /// <summary>
        /// 改良タイプDemandningのチャンネルの記載内容を出力用文字列で取得します。
        /// </summary>
        private DemandModeEntity GetDemandMode(DemandAlarmEntity demand, int targetUnitNo, bool isEnhanced)
        {
            // A DemandAlarm of -1, and a demand number that Settings cannot resolve, both give
            // null, which the callers skip.
            if (demand.DemandAlarm == -1)
            {
                return null;
            }

            int? demandNo = Settings.GetDemandNo(demand, isEnhanced);
            if (demandNo == null)
            {
                return null;
            }

            // The new entity starts with this one unit and with ControlMode equal to DemandAlarm.
            // Later units using the same mode are added by the caller to the stored clone.
            return new DemandModeEntity()
            {
                DemandNo = demandNo.Value,
                ControlMode = demand.DemandAlarm,
                TargetUnit = { targetUnitNo }
            };
        }

        /// <summary>
        /// パルス入力状態通知に紐づけられている通知番号を取得します。
        /// </summary>
        private int GetPowerMeterNo(int powerMeterChannel)
        {
            // The power-meter interfaces are searched for the one whose UniqueNo equals the
            // channel setting, and its serial is returned. The first match wins, and 0 means none
            // was found.
            foreach(var interfaceDetail in Settings.TargetInterfaces(IOFunctions.PowerMeter))
            {
                if(interfaceDetail.UniqueNo == powerMeterChannel)
                {
                    return interfaceDetail.Channel.SerialNo;
                }
            }

            return 0;
        }

        /// <summary>
        /// 未設定チャンネルのデータを取得します。
        /// </summary>
        private string GetUnsetOutputFormattedLine(TemplateEntity template)
        {
            string body = template.GetTemplateValue(FormatAreas.Body);
            string[] splited = body.Split(template.Separator.ToCharArray());
            for (var i = 0; i <= splited.Length - 1; i++)
            {
                // Unset fields are keyed "Unset" plus the index, and their Value is inserted
                // verbatim; slots without one keep the fragment from the split.
                var format = template.GetTemplate(FormatAreas.Field, $"Unset{i}");
                if (format != null)
                {
                    splited[i] = format.Value;
                }
            }

            return String.Format(CultureInfo.InvariantCulture, body, splited);
        }
    }
}
