/*
 * Builds a set of output files in one directory from the loaded settings and a collection of text
 * templates. OutputFiles picks a writer for each template by file extension. That writer then
 * picks a variant from the prefix and the comma-separated options in the template's SourceType.
 * Most writers split a template Body on '{' and fill each slot from a Settings entry keyed by slot
 * index; a slot can be a constant, a reflected property or a special case, and the slots are
 * passed to string.Format. Every writer opens its StreamWriter with append set to false, so
 * existing files are replaced.
 */
using System;
using System.Collections.Generic;
using System.IO;

using VALRIVIA.Framework.Util;

using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    using File = System.IO.File;

    public class WifiControlFileManager : AbstractFileManager
    {
        /// <summary>
        /// Dot separator of dotted addresses; removing it shows whether a value such as "..." or ""
        /// holds any digits at all.
        /// </summary>
        private const char addressSplitChar = '.';
        /// <summary>
        /// Separates the options inside a SourceType, as in "ZoneName,Floor" or
        /// "Outdoor,MultiOnly,ParentOnly".
        /// </summary>
        private const char templateSplitChar = ',';

        /// <summary>
        /// Every reader checks this for null before use, so when it is null a blank subnet mask or
        /// gateway stays blank.
        /// </summary>
        private Entity.SystemModelDefault _systemDefault = null;

        public WifiControlFileManager( Settings settings, EquipmentEntity equipmentEntity, TemplateCollection templateCollection )
            : base( settings, equipmentEntity, templateCollection )
        {
            var dfltMng = new SystemModelDefaultManager();
            // Looked up once per manager from the system type and model number in the settings,
            // and read later by the interfaces writer.
            _systemDefault = dfltMng.GetSystemModelDefault( settings.SystemType, settings.SystemModelNo, true );
        }

        /// <summary>
        /// Templates are processed in collection order, and each produces at most one file, named
        /// by its FileName inside the given directory.
        /// </summary>
        public override void OutputFiles( string diretory )
        {
            foreach( var tempEntity in TemplateCollection.Items )
            {
                // Upper-casing makes the extension match case-insensitive, so ".json" and ".JSON"
                // take the same branch.
                switch( tempEntity.Extension.ToUpperInvariant() )
                {
                    case ".DEF":
                        this.OutputDefFile( Path.Combine( diretory, tempEntity.FileName ), tempEntity );
                        break;
                    case ".INTERFACES":
                        this.OutputNetworkFile( Path.Combine( diretory, tempEntity.FileName ), tempEntity );
                        break;
                    case ".ENVIRONMENT":
                        this.OutputEnvironmentFile( Path.Combine( diretory, tempEntity.FileName ), tempEntity );
                        break;
                    case ".JSON":
                        this.OutputJsonFile( Path.Combine( diretory, tempEntity.FileName ), tempEntity );
                        break;
                    case ".CONF":
                        this.OutputConfigFile( Path.Combine( diretory, tempEntity.FileName ), tempEntity );
                        break;
                    // Templates with any other extension produce no file and no error.
                    default:
                        break;
                }
            }
        }

        private void OutputDefFile( string filePath, TemplateEntity template )
        {
            // Runs before the chosen writer constructs its StreamWriter with this.Encoding.
            this.SetEncoding( template );

            //「defs.h」の作成
            if( template.SourceType.StartsWith( "System", StringComparison.OrdinalIgnoreCase ) )
            {
                // Prefixes are tested in this order and only the first match runs; a SourceType
                // that matches none of them writes no file. StartsWith lets the SourceType carry
                // trailing options, such as ",Floor", which the chosen writer parses.
                this.OutputDefFileForSystem( filePath, template );
            }
            //「const_zone.def」の作成
            else if( template.SourceType.StartsWith( "ZoneName", StringComparison.OrdinalIgnoreCase ) )
            {
                this.OutputDefFileForZoneName( filePath, template );
            }
            //「const_address.def」の作成
            else if( template.SourceType.StartsWith( "Indoor", StringComparison.OrdinalIgnoreCase ) )
            {
                this.OutputDefFileForIndoor( filePath, template );
            }
            //「const_outdoor.def」の作成
            else if( template.SourceType.StartsWith( "Outdoor", StringComparison.OrdinalIgnoreCase ) )
            {
                this.OutputDefFileForOutdoor( filePath, template );
            }
            //「const_mail.def」の作成
            else if( template.SourceType.StartsWith( "Mail", StringComparison.OrdinalIgnoreCase ) )
            {
                this.OutputDefFileForMail( filePath, template );
            }
            else if( template.SourceType.StartsWith( "Copy", StringComparison.OrdinalIgnoreCase ) )
            {
                // Copies a ready-made file instead of filling a template.
                this.OutputDefFileCopy( filePath, template );
            }
        }

        private void OutputNetworkFile( string filePath, TemplateEntity template )
        {
            this.SetEncoding( template );

            //「interfaces」の作成
            this.OutputInterfaceSettingFile( filePath, template );
        }

        private void OutputEnvironmentFile( string filePath, TemplateEntity template )
        {
            this.SetEncoding( template );

            //「.environment」の作成
            this.OutputEnvironmentSettingFile( filePath, template );
        }

        private void OutputJsonFile( string filePath, TemplateEntity template )
        {
            this.SetEncoding( template );

            // Only a SourceType starting with "Machine" produces a JSON file; any other JSON
            // template is skipped after the encoding step.
            if( template.SourceType.StartsWith( "Machine", StringComparison.OrdinalIgnoreCase ) )
            {
                //「config.json」の作成
                this.OutputJsonFileForMachine( filePath, template );
            }
        }

        private void OutputConfigFile( string filePath, TemplateEntity template )
        {
            this.SetEncoding( template );

            // Only a SourceType starting with "Resolver" produces a file; any other .conf template
            // is skipped after the encoding step.
            if( template.SourceType.StartsWith( "Resolver", StringComparison.OrdinalIgnoreCase ) )
            {
                //「resolv.conf」の作成
                this.OutputConfigFileForDns( filePath, template );
            }
        }

        /// <summary>
        /// def.hファイルを出力する処理　システム定義
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="template"></param>
        private void OutputDefFileForSystem( string filePath, TemplateEntity template )
        {
            using( var writer = new StreamWriter( filePath, false, this.Encoding ) )
            {
                // The header is written verbatim once, before any body line.
                writer.WriteLine( template.GetTemplateValue( FormatAreas.Header ) );
                var fields = this.GetOutputSystemObjects( template );
                // The system def fills a single Body from the system settings, so the file has one
                // formatted body after the header.
                string buf = string.Format( template.GetTemplateValue( FormatAreas.Body ), fields );
                writer.WriteLine( buf );
            }
        }

        private void OutputDefFileForZoneName( string filePath, TemplateEntity template )
        {
            using( var writer = new StreamWriter( filePath, false, this.Encoding ) )
            {
                writer.WriteLine( template.GetTemplateValue( FormatAreas.Header ) );

                // For example, "ZoneName,Floor" splits into ["ZoneName","Floor"], giving keyType
                // "Floor"; a SourceType without a comma gives an empty keyType.
                var filter = template.SourceType.Split( templateSplitChar );
                string keyType = filter.Length > 1 ? filter[ 1 ] : string.Empty;

                ZoneNameCollection zoneCollection = null;
                if( keyType.Equals( "Floor", StringComparison.OrdinalIgnoreCase ) )
                {
                    zoneCollection = Settings.ZoneNameSetting.FloorNames;
                }
                else if( keyType.Equals( "Tenant", StringComparison.OrdinalIgnoreCase ) )
                {
                    zoneCollection = Settings.ZoneNameSetting.TenantNames;
                }
                else if( keyType.Equals( "MonthlyReport", StringComparison.OrdinalIgnoreCase ) )
                {
                    zoneCollection = Settings.ZoneNameSetting.MonthlyReportTenants;
                }
                else if( keyType.Equals( "Area", StringComparison.OrdinalIgnoreCase ) )
                {
                    zoneCollection = Settings.ZoneNameSetting.AreaNames;
                }
                else
                {
                    // An empty or unrecognised keyType, including the no-comma case, ends the
                    // whole OutputFiles run with this exception, so later templates are not
                    // processed.
                    throw new ArgumentException( "template設定が不足しています。" );
                }

                //ゾーン名
                foreach( ZoneNameEntity zone in zoneCollection )
                {
                    // Each zone gets its own body line, with slot values read from that zone.
                    var fields = this.GetOutputZoneNameObjects( zone as ZoneNameEntity, template );
                    string buf = string.Format( template.GetTemplateValue( FormatAreas.Body ), fields );
                    writer.WriteLine( buf );
                }
            }
        }

        private void OutputDefFileForIndoor( string filePath, TemplateEntity template )
        {
            using( var writer = new StreamWriter( filePath, false, this.Encoding ) )
            {
                writer.WriteLine( template.GetTemplateValue( FormatAreas.Header ) );

                List<string> filter = new List<string>( template.SourceType.Split( templateSplitChar ) );
                // Options are compared whole and without regard to case, so "Indoor,ParentOnly"
                // enables the filter but "Indoor,ParentOnlyX" does not.
                bool isParentOnly = filter.Exists( x => x.Equals( "ParentOnly", StringComparison.OrdinalIgnoreCase ) );

                //室内機情報
                foreach( var indoor in Settings.ZoneSetting.GetIndoorList() ) //アドレスリスト
                {
                    // With the filter on, only indoor units marked as parent get a line.
                    if( isParentOnly && !indoor.IsParent ) continue;

                    var fields = this.GetOutputIndoorObjects( indoor, template );
                    string buf = string.Format( template.GetTemplateValue( FormatAreas.Body ), fields );
                    writer.WriteLine( buf );
                }
            }
        }

        private void OutputDefFileForOutdoor( string filePath, TemplateEntity template )
        {
            using( var writer = new StreamWriter( filePath, false, this.Encoding ) )
            {
                writer.WriteLine( template.GetTemplateValue( FormatAreas.Header ) );

                List<string> filter = new List<string>( template.SourceType.Split( templateSplitChar ) );
                // Both options may be given together, as in "Outdoor,MultiOnly,ParentOnly"; an
                // entry must then pass both checks to be written.
                bool isMultiOnly = filter.Exists( x => x.Equals( "MultiOnly", StringComparison.OrdinalIgnoreCase ) );
                bool isParentOnly = filter.Exists( x => x.Equals( "ParentOnly", StringComparison.OrdinalIgnoreCase ) );

                //室外機情報
                foreach( var outdoor in this.MakeOutputOutdoorList() ) //ジャンクションリスト
                {
                    // The list iterated here includes the added combined-model entries and the
                    // entries built from indoor units, so these filters apply to them as well.
                    if( isMultiOnly && !outdoor.IsMulti ) continue;
                    if( isParentOnly && !outdoor.IsParent ) continue;

                    var fields = this.GetOutputOutdoorObjects( outdoor, template );
                    string buf = string.Format( template.GetTemplateValue( FormatAreas.Body ), fields );
                    writer.WriteLine( buf );
                }
            }
        }

        private void OutputDefFileForMail( string filePath, TemplateEntity template )
        {
            using( var writer = new StreamWriter( filePath, false, this.Encoding ) )
            {
                // The mail def has no header line; the whole file is one formatted Body.
                var fields = this.GetOutputMailObjects( template );
                string buf = string.Format( template.GetTemplateValue( FormatAreas.Body ), fields );
                writer.WriteLine( buf );
            }
        }

        private void OutputDefFileCopy( string filePath, TemplateEntity template )
        {
            // Here the Source value is a path relative to the application directory, not template
            // text.
            string fileName = Path.Combine( AppUtils.GetAppPath(), template.GetTemplateValue( FormatAreas.Source ) );
            // A brace marks a language placeholder: a Source such as "name_{0}.def" is formatted
            // with the configured CodeFileLanguage.
            if( fileName.IndexOf( '{' ) >= 0 ) fileName = string.Format( fileName, this.Settings.SystemSetting.CodeFileLanguage );
            // A missing source file is skipped without error, and no destination file is written.
            if( !File.Exists( fileName ) ) return;

            // File.Copy with overwrite cannot replace a read-only file, so the attributes of any
            // existing destination are reset first.
            if( File.Exists( filePath ) ) File.SetAttributes( filePath, FileAttributes.Normal );
            File.Copy( fileName, filePath, true );
        }

        private void OutputInterfaceSettingFile( string filePath, TemplateEntity template )
        {
            // Only the first server setting is used, so the list must hold at least one entry or
            // the indexer throws.
            ServerSetting interfaceSetting = this.Settings.ServerSettings[ 0 ];
            string address = string.Empty;
            string subnetmask = string.Empty;
            string gateway = string.Empty;

            // For any other address setting type, address, mask and gateway stay empty, so the
            // gateway section below is skipped and the Body receives empty values.
            if( interfaceSetting.AddressSettingType == SettingMethodType.Manual ) //Manual
            {
                address = interfaceSetting.IPAddress;
                subnetmask = interfaceSetting.SubnetMask;
                gateway = interfaceSetting.DefaultGateway;

                // Stripping the dots catches a mask with no digits, such as "..."; that mask is
                // replaced by the model default when one was loaded.
                if( string.IsNullOrEmpty( subnetmask.Replace( addressSplitChar.ToString(), string.Empty ) ) &&
                    this._systemDefault != null )
                {
                    subnetmask = this._systemDefault.DefaultNetMask;
                }
                if( string.IsNullOrEmpty( gateway.Replace( addressSplitChar.ToString(), string.Empty ) ) &&
                    this._systemDefault != null )
                {
                    gateway = this._systemDefault.DefaultGateway;
                }

                // This runs after the defaults are applied, so default values pass through
                // FixAddressString too.
                address = StringUtility.FixAddressString( address );
                subnetmask = StringUtility.FixAddressString( subnetmask );
                gateway = StringUtility.FixAddressString( gateway );
            }

            //ファイル出力処理
            using( var writer = new StreamWriter( filePath, false, this.Encoding ) )
            {
                //Noコード出力
                writer.Write( template.GetTemplateValue( FormatAreas.Title ) );

                //ネットワーク設定の出力
                writer.Write( string.Format( template.GetTemplateValue( FormatAreas.Body, interfaceSetting.AddressSettingType.ToString() ), address, subnetmask ) );

                //デフォルトゲートウェイ
                if( !string.IsNullOrEmpty( gateway ) )
                {
                    // Reached only in Manual mode with a non-empty gateway, whether entered by the
                    // user or taken from the defaults.
                    writer.Write( string.Format( template.GetTemplateValue( FormatAreas.Settings ), gateway ) );
                }

                //ネームサーバーの出力
                bool hasDns = !string.IsNullOrEmpty( interfaceSetting.Dns.Replace( addressSplitChar.ToString(), string.Empty ) );
                // The footer variant is keyed by hasDns printed as "True" or "False", and the
                // fixed DNS text is argument 0.
                writer.Write( string.Format( template.GetTemplateValue( FormatAreas.Footer, hasDns.ToString() ), StringUtility.FixAddressString( interfaceSetting.Dns ) ) );
            }
        }

        private void OutputEnvironmentSettingFile( string filePath, TemplateEntity template )
        {
            // Uses the same first-server-setting rule as the interfaces file. The Body variant
            // keyed "True" is used when a proxy is set and "False" otherwise, with the proxy text
            // as argument 0.
            ServerSetting serverSetting = this.Settings.ServerSettings[ 0 ];

            //ファイル出力処理
            using( var writer = new StreamWriter( filePath, false, this.Encoding ) )
            {
                //Proxyの出力
                writer.Write( string.Format(
                    template.GetTemplateValue( FormatAreas.Body, (!string.IsNullOrEmpty( serverSetting.Proxy )).ToString() ),
                    serverSetting.Proxy ) );
            }
        }

        private void OutputJsonFileForMachine( string filePath, TemplateEntity template )
        {
            // The name of the UsageCloud value selects the body here and the slot source in
            // GetOutputMachineObjects, so both use the same Body variant.
            string bodyTemplateKey = this.Settings.SystemSetting.UsageCloud.ToString();
            var bodyTemplate = template.GetTemplateValue( FormatAreas.Body, bodyTemplateKey );
            // Without a body for this key, the method returns before opening the file, so no file
            // is created and any existing one is left as it was.
            if( string.IsNullOrEmpty( bodyTemplate ) ) return;

            //ファイル出力処理
            using( var writer = new StreamWriter( filePath, false, this.Encoding ) )
            {
                // The template supplies only the inside of the JSON object; the braces are written
                // here, with a newline after the opening brace and none after the closing one.
                writer.Write( "{\n" );
                var fields = this.GetOutputMachineObjects( template, bodyTemplateKey );
                string buf = string.Format( bodyTemplate, fields );
                writer.Write( buf );
                writer.Write( "}" );
            }
        }

        private void OutputConfigFileForDns( string filePath, TemplateEntity template )
        {
            ServerSetting serverSetting = this.Settings.ServerSettings[ 0 ];

            bool hasDns = !string.IsNullOrEmpty( serverSetting.Dns.Replace( addressSplitChar.ToString(), string.Empty ) );
            // The key joins the address setting type and DNS presence; for example, Manual with a
            // DNS entry gives "Manual_HasDnsTrue".
            var body = template.GetTemplate( FormatAreas.Body, $"{serverSetting.AddressSettingType}_HasDns{hasDns}" );
            // No template for that combination means no file is written.
            if( body == null ) return;

            //ファイル出力処理
            using( var writer = new StreamWriter( filePath, false, this.Encoding ) )
            {
                writer.Write( string.Format( body.Value, StringUtility.FixAddressString( serverSetting.Dns ) ) );
            }
        }

        #region 個別パーツ作成

        private string[] GetOutputSystemObjects( TemplateEntity template )
        {
            // Splitting on '{' sizes the slot array. For a Body of "x={0} y={1}", the split gives
            // ["x=","0} y=","1}"], which is three entries, so slots 0 to 2 are looked up. A slot
            // without a Settings entry keeps its split text, which reaches the output only if the
            // Body has a placeholder with that index.
            var fields = template.GetTemplateValue( FormatAreas.Body ).Split( '{' );

            for( int index = 0 ; index <= ( fields.Length - 1 ) ; index++ )
            {
                // Settings entries are looked up by slot index as text ("0", "1", …), which ties
                // each entry to one placeholder number.
                FormatEntity format = template.GetTemplate( FormatAreas.Settings, index.ToString() );
                if( format != null )
                {
                    string property = format.Value;
                    string[] nameValue = null;
                    // A Value such as "Name,format" splits into the property name and a keyword
                    // for ManufactureAndGlobalizeValue. Because the test is > 0, a comma in first
                    // position is not treated as a separator.
                    if( property.IndexOf( ',' ) > 0 )
                    {
                        nameValue = property.Split( ',' );
                        property = nameValue[ 0 ];
                    }

                    // An entry with an empty Value blanks its slot.
                    if( string.IsNullOrEmpty( property ) )
                    {
                        fields[ index ] = string.Empty;
                    }
                    else if( property.Equals( "Const", StringComparison.OrdinalIgnoreCase ) )
                    {
                        // "Const" writes the first SubValue literally, so SubValue must then hold
                        // at least one element.
                        fields[ index ] = format.SubValue[ 0 ];
                    }
                    else
                    {
                        // Any other name is read by reflection from the system settings and
                        // formatted as described in GetPropertyValueWithFormat.
                        fields[ index ] = this.GetPropertyValueWithFormat( property, this.Settings.SystemSetting, format.SubValue );
                    }

                    // Runs for every configured slot, including blank and constant ones.
                    this.ManufactureAndGlobalizeValue( fields, index, format, nameValue );
                }
            }

            return fields;
        }

        /// <summary>
        /// Uses the same slot-filling scheme as GetOutputSystemObjects, but reads properties from
        /// the given zone.
        /// </summary>
        private string[] GetOutputZoneNameObjects( ZoneNameEntity zone, TemplateEntity template )
        {
            var fields = template.GetTemplateValue( FormatAreas.Body ).Split( '{' );

            for( int index = 0 ; index <= ( fields.Length - 1 ) ; index++ )
            {
                FormatEntity format = template.GetTemplate( FormatAreas.Settings, index.ToString() );
                if( format != null )
                {
                    string property = format.Value;
                    string[] nameValue = null;
                    if( property.IndexOf( ',' ) > 0 )
                    {
                        nameValue = property.Split( ',' );
                        property = nameValue[ 0 ];
                    }

                    if( string.IsNullOrEmpty( property ) )
                    {
                        fields[ index ] = string.Empty;
                    }
                    else if( property.Equals( "Const", StringComparison.OrdinalIgnoreCase ) )
                    {
                        fields[ index ] = format.SubValue[ 0 ];
                    }
                    else
                    {
                        fields[ index ] = this.GetPropertyValueWithFormat( property, zone, format.SubValue );
                    }

                    this.ManufactureAndGlobalizeValue( fields, index, format, nameValue );
                }
            }

            return fields;
        }

        /// <summary>
        /// Uses the same scheme, reading properties from the indoor unit, plus three names whose
        /// values come from other data.
        /// </summary>
        private string[] GetOutputIndoorObjects( IndoorSetting indoor, TemplateEntity template )
        {
            var fields = template.GetTemplateValue( FormatAreas.Body ).Split( '{' );

            for( int index = 0 ; index <= ( fields.Length - 1 ) ; index++ )
            {
                FormatEntity format = template.GetTemplate( FormatAreas.Settings, index.ToString() );
                if( format != null )
                {
                    string property = format.Value;
                    string[] nameValue = null;
                    if( property.IndexOf( ',' ) > 0 )
                    {
                        nameValue = property.Split( ',' );
                        property = nameValue[ 0 ];
                    }

                    if( string.IsNullOrEmpty( property ) )
                    {
                        fields[ index ] = string.Empty;
                    }
                    else if( property.Equals( "Const", StringComparison.OrdinalIgnoreCase ) )
                    {
                        fields[ index ] = format.SubValue[ 0 ];
                    }
                    else if( property.Equals( "UnitTypeCustomSelect", StringComparison.OrdinalIgnoreCase ) )
                    {
                        // The value is chosen from SubValue for this indoor unit by
                        // GetSelectValueFromIndoor.
                        fields[ index ] = this.GetSelectValueFromIndoor( indoor, format.SubValue );
                    }
                    else if( property.Equals( "OutdoorLocalSerialNo", StringComparison.OrdinalIgnoreCase ) )
                    {
                        // An indoor unit on a multi system takes the local serial number of its
                        // connected outdoor unit; any other unit gets a number from ConstUtility
                        // based on its model type.
                        if( indoor.IsMulti )
                        {
                            var outdoor = this.Settings.OutdoorSettings.GetConnectedOutdoorSetting( indoor );
                            fields[ index ] = outdoor.LocalSerialNo.ToString();
                        }
                        else
                        {
                            fields[ index ] = string.Format( "{0}", ConstUtility.GetCustomOutdoorNo( this.Settings, indoor.ModelType ) );
                        }
                    }
                    else if( property.Equals( "IndoorModelName", StringComparison.OrdinalIgnoreCase ) )
                    {
                        // The model name comes from the equipment data, looked up by the indoor
                        // model type, not from the indoor setting itself.
                        fields[ index ] = this.EquipmentEntity.GetIndoorModel( indoor.ModelType ).Name;
                    }
                    else
                    {
                        fields[ index ] = this.GetPropertyValueWithFormat( property, indoor, format.SubValue );
                    }

                    this.ManufactureAndGlobalizeValue( fields, index, format, nameValue );
                }
            }

            return fields;
        }

        /// <summary>
        /// Uses the same scheme, reading from an outdoor entry, which may be one of the added
        /// combined-model or indoor-derived entries from MakeOutputOutdoorList.
        /// </summary>
        private string[] GetOutputOutdoorObjects( OutdoorSetting outdoor, TemplateEntity template )
        {
            var fields = template.GetTemplateValue( FormatAreas.Body ).Split( '{' );

            for( int index = 0 ; index <= ( fields.Length - 1 ) ; index++ )
            {
                FormatEntity format = template.GetTemplate( FormatAreas.Settings, index.ToString() );
                if( format != null )
                {
                    string property = format.Value;
                    string[] nameValue = null;
                    if( property.IndexOf( ',' ) > 0 )
                    {
                        nameValue = property.Split( ',' );
                        property = nameValue[ 0 ];
                    }

                    if( string.IsNullOrEmpty( property ) )
                    {
                        fields[ index ] = string.Empty;
                    }
                    else if( property.Equals( "Const", StringComparison.OrdinalIgnoreCase ) )
                    {
                        fields[ index ] = format.SubValue[ 0 ];
                    }
                    else
                    {
                        fields[ index ] = this.GetPropertyValueWithFormat( property, outdoor, format.SubValue );
                    }

                    this.ManufactureAndGlobalizeValue( fields, index, format, nameValue );
                }
            }

            return fields;
        }

        /// <summary>
        /// Uses the same scheme, reading from the mail settings, with per-server names, and turns
        /// empty values into a space.
        /// </summary>
        private string[] GetOutputMailObjects( TemplateEntity template )
        {
            var fields = template.GetTemplateValue( FormatAreas.Body ).Split( '{' );

            for( int index = 0 ; index <= ( fields.Length - 1 ) ; index++ )
            {
                FormatEntity format = template.GetTemplate( FormatAreas.Settings, index.ToString() );
                if( format != null )
                {
                    string property = format.Value;
                    string[] nameValue = null;
                    if( property.IndexOf( ',' ) > 0 )
                    {
                        nameValue = property.Split( ',' );
                        property = nameValue[ 0 ];
                    }

                    if( string.IsNullOrEmpty( property ) )
                    {
                        fields[ index ] = string.Empty;
                    }
                    else if( property.Equals( "Const", StringComparison.OrdinalIgnoreCase ) )
                    {
                        fields[ index ] = format.SubValue[ 0 ];
                    }
                    else if( property.Equals( "SMTP", StringComparison.OrdinalIgnoreCase ) )
                    {
                        // The second part of a value such as "SMTP,Host" names the property read
                        // from the SMTP server object, so SMTP needs the comma form. That second
                        // part also goes on to ManufactureAndGlobalizeValue.
                        fields[ index ] = this.GetPropertyValueWithFormat( nameValue[ 1 ], this.Settings.MailSetting.SmtpServer, format.SubValue );
                    }
                    else if( property.Equals( "POP", StringComparison.OrdinalIgnoreCase ) )
                    {
                        // POP values are filled only when POP-before-SMTP is enabled; otherwise
                        // the slot is empty and becomes a space below.
                        if( this.Settings.MailSetting.PopBeforeSmtpCheck )
                        {
                            fields[ index ] = this.GetPropertyValueWithFormat( nameValue[ 1 ], this.Settings.MailSetting.Pop3Server, format.SubValue );
                        }
                        else
                        {
                            fields[ index ] = string.Empty;
                        }
                    }
                    else
                    {
                        fields[ index ] = this.GetPropertyValueWithFormat( property, this.Settings.MailSetting, format.SubValue );
                    }
                    // Empty results become a single space before further processing; this also
                    // applies to Const and blank entries.
                    fields[ index ] = ( string.IsNullOrEmpty( fields[ index ] ) ? " " : fields[ index ] );

                    this.ManufactureAndGlobalizeValue( fields, index, format, nameValue );
                }
            }

            return fields;
        }

        /// <summary>
        /// Uses the same scheme as the system def, but the Body is chosen by bodyKey, so the slot
        /// count matches the variant that OutputJsonFileForMachine formats.
        /// </summary>
        private string[] GetOutputMachineObjects( TemplateEntity template, string bodyKey )
        {
            var fields = template.GetTemplateValue( FormatAreas.Body, bodyKey ).Split( '{' );

            for( int index = 0 ; index <= ( fields.Length - 1 ) ; index++ )
            {
                FormatEntity format = template.GetTemplate( FormatAreas.Settings, index.ToString() );
                if( format != null )
                {
                    string property = format.Value;
                    string[] nameValue = null;
                    if( property.IndexOf( ',' ) > 0 )
                    {
                        nameValue = property.Split( ',' );
                        property = nameValue[ 0 ];
                    }

                    if( string.IsNullOrEmpty( property ) )
                    {
                        fields[ index ] = string.Empty;
                    }
                    else if( property.Equals( "Const", StringComparison.OrdinalIgnoreCase ) )
                    {
                        fields[ index ] = format.SubValue[ 0 ];
                    }
                    else
                    {
                        fields[ index ] = this.GetPropertyValueWithFormat( property, this.Settings.SystemSetting, format.SubValue );
                    }

                    this.ManufactureAndGlobalizeValue( fields, index, format, nameValue );
                }
            }

            return fields;
        }

        /// <summary>
        /// Builds one entry per outdoor model. Each configured outdoor unit is followed by its
        /// extra combined models, and then one entry is added for each non-multi indoor unit whose
        /// FileWrite is Allowed.
        /// </summary>
        private OutdoorSetting[] MakeOutputOutdoorList()
        {
            List<OutdoorSetting> outdoors = new List<OutdoorSetting>( Settings.OutdoorSettings.Count );

            //ジャンクション追加 ⇒ 1Indoorリスト
            foreach( OutdoorSetting outdoor in Settings.OutdoorSettings )
            {
                outdoors.Add( outdoor.Clone() );
            }

            // repeat fixes the count of configured units before any insertion, and insert counts
            // the entries inserted so far, so index + insert points at the next configured unit.
            // Example: unit A (No 1, three combined models) and unit B (No 5, one model). A gains
            // copies with No 2 and 3 and ModelNo 2 and 3, and insert becomes 2. Index 1 then reads
            // position 3, which is B, giving A, A2, A3, B.
            int repeat = outdoors.Count;
            int insert = 0;
            for( int index = 0 ; index <= ( repeat - 1 ) ; index++ )
            {
                OutdoorSetting outdoor = outdoors[ index + insert ];
                OutdoorCapacity capa = this.EquipmentEntity.GetOutdoorCapacity( (int)outdoor.UnitType, outdoor.CapacityNo );
                // Index 0 of CombinedModel is the configured unit itself, so added entries are
                // made only for the remaining models.
                for( int outdoorIndex = 1 ; outdoorIndex <= ( capa.CombinedModel.Count - 1 ) ; outdoorIndex++ )
                {
                    var add = outdoor.Clone();
                    // Added entries take consecutive numbers after the parent, point back to it
                    // through ParentID, and carry ModelNo counting from 2.
                    add.No = outdoor.No + outdoorIndex;
                    add.ParentID = outdoor.No;
                    add.ModelNo = ( outdoorIndex + 1 );
                    add.ModelName = capa.CombinedModel[ outdoorIndex ];

                    outdoors.Insert( index + insert + outdoorIndex, add );
                }
                if( capa.CombinedModel.Count > 1 ) insert += capa.CombinedModel.Count - 1;
            }

            // Non-multi indoor units get an outdoor entry built from their own capacity data and
            // appended after all configured units.
            foreach( IndoorSetting indoor in Settings.ZoneSetting.GetIndoorList() )
            {
                // Units whose FileWrite is anything other than Allowed are left out.
                if( indoor.FileWrite != Permissions.Allowed ) continue;
                if( indoor.IsMulti ) continue;

                var indoorCapa = this.EquipmentEntity.GetIndoorCapacity( (int)indoor.ModelType, indoor.CapacityNo );
                // The outdoor capacity is found through the OutdoorNo of the indoor capacity,
                // using the indoor unit's unit type.
                var outdoorCapa = this.EquipmentEntity.GetOutdoorCapacity( (int)indoor.UnitType, indoorCapa.OutdoorNo );

                // The number, local serial and indoor serial are taken from the indoor setting,
                // overriding what the constructor set.
                OutdoorSetting outdoor = new OutdoorSetting( indoor, indoorCapa, outdoorCapa )
                {
                    No = indoor.OutdoorUnitNo,
                    LocalSerialNo = indoor.OutdoorLocalSerialNo,
                    IndoorSerialNo = indoor.ModelID
                };

                outdoors.Add( outdoor );
            }

            return outdoors.ToArray();
        }

        /// <summary>
        /// Reads a property by name via reflection and formats it. SubValue[0] is used as the
        /// format only if it contains "{0"; for example, "{0:D3}" turns 7 into "007". A SubValue
        /// such as "abc", or an empty list, falls back to "{0}", and a null value then gives an
        /// empty string.
        /// </summary>
        private string GetPropertyValueWithFormat( string name, object entity, List<string> subValue )
        {
            object val = ReflectionUtils.GetPropertyValue( name, entity );
            string format = "{0}";
            if( subValue.Count > 0 && subValue[ 0 ].IndexOf( "{0", StringComparison.OrdinalIgnoreCase ) > -1 )
            {
                format = subValue[ 0 ];
            }
            return string.Format( format, val );
        }

        /// <summary>
        /// Post-processes one slot in place through ref, after its value has been filled.
        /// </summary>
        private void ManufactureAndGlobalizeValue( string[] fields, int index, FormatEntity entity, string[] nameValue )
        {
            // Only a property written with a comma gets ManufactureParameter, using the keyword
            // after the comma.
            if( nameValue != null && nameValue.Length > 1 )
            {
                this.ManufactureParameter( nameValue[ 1 ], ref fields[ index ], entity.SubValue );
                // The keyword "format", in any case, also passes SubValue[0] to
                // GlobalizeParameter; any other keyword calls it with the entity type alone.
                if( string.Equals( nameValue[ 1 ].ToLowerInvariant(), "format", StringComparison.OrdinalIgnoreCase ) )
                {
                    this.GlobalizeParameter( entity.Type, ref fields[ index ], entity.SubValue[ 0 ] );
                }
                else
                {
                    this.GlobalizeParameter( entity.Type, ref fields[ index ] );
                }
            }
            else
            {
                // Without a keyword, only GlobalizeParameter runs, with the entity type.
                this.GlobalizeParameter( entity.Type, ref fields[ index ] );
            }
        }

        #endregion 個別パーツ作成
    }
}
