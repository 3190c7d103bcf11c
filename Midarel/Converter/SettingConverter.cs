/*
 * Converts a settings tree in both directions between the Midarel.Entity types (X aliases) and the
 * Midarel.Json.Entity types (J aliases). The constructor builds two AutoMapper mappers, one per
 * direction, and ConvertToJson and ConvertToXML each hand the root object to one of them. Most
 * types map member-to-member by name. Custom rules cover key/value option lists, the zone tree,
 * unit-type enums and renamed unit address fields.
 */
using System.Collections.Generic;
using System.Linq;

using AutoMapper;

using VALRIVIA.Framework.Collections;

namespace Midarel.Converter
{
    using Midarel.Json.Entity;
    using JSetting = Midarel.Json.Entity.Settings;
    using JSystem = Midarel.Json.Entity.SystemSetting;
    using JServer = Midarel.Json.Entity.ServerSetting;
    using JOption = Midarel.Json.Entity.OptionEntity;
    using JInter = Midarel.Json.Entity.RelayInterface;
    using JChannel = Midarel.Json.Entity.Channel;
    using JController = Midarel.Json.Entity.ControllerBuildInSetting;
    using JOutdoor = Midarel.Json.Entity.OutdoorSetting;
    using JDemand = Midarel.Json.Entity.DemandAlarmEntity;
    using JPeakOut = Midarel.Json.Entity.PeakCutOutdoor;
    using JZoneCom = Midarel.Json.Entity.ZoneComposite;
    using JZoneComponent = Midarel.Json.Entity.ZoneComponent;
    using JIndoor = Midarel.Json.Entity.IndoorSetting;
    using JLevel = Midarel.Json.Entity.LevelSetting;
    using JLevelData = Midarel.Json.Entity.LevelEntity;
    using JZoneSet = Midarel.Json.Entity.ZoneNameSetting;
    using JZoneData = Midarel.Json.Entity.ZoneNameEntity;
    using JMail = Midarel.Json.Entity.MailSettingEntity;
    using JServerMail = Midarel.Json.Entity.MailServerSettingEntity;
    using JPopServer = Midarel.Json.Entity.PopServerSetting;
    using JSmtpServer = Midarel.Json.Entity.SmtpServerSetting;
    using JExtend = Midarel.Json.Entity.DigitalIOEquipmentSetting;
    using JPeakCut = Midarel.Json.Entity.PeakCutSetting;
    using JMonthlyMeter = Midarel.Json.Entity.MonthlyMeterReadingEntity;

    using XML = Midarel.Entity;
    using XSetting = Midarel.Entity.Settings;
    using XSystem = Midarel.Entity.SystemSetting;
    using XServer = Midarel.Entity.ServerSetting;
    using XOption = Midarel.Entity.OptionEntity;
    using XInter = Midarel.Entity.RelayInterface;
    using XChannel = Midarel.Entity.Channel;
    using XController = Midarel.Entity.ControllerBuildInSetting;
    using XOutdoor = Midarel.Entity.OutdoorSetting;
    using XDemand = Midarel.Entity.DemandAlarmEntity;
    using XPeakOut = Midarel.Entity.PeakCutOutdoor;
    using XZoneCom = Midarel.Entity.ZoneComposite;
    using XZoneComponent = Midarel.Entity.ZoneComponent;
    using XIndoor = Midarel.Entity.IndoorSetting;
    using XLevel = Midarel.Entity.LevelSetting;
    using XLevelData = Midarel.Entity.LevelEntity;
    using XZoneSet = Midarel.Entity.ZoneNameSetting;
    using XZoneData = Midarel.Entity.ZoneNameEntity;
    using XMail = Midarel.Entity.MailSettingEntity;
    using XServerMail = Midarel.Entity.MailServerSettingEntity;
    using XPopServer = Midarel.Entity.PopServerSetting;
    using XSmtpServer = Midarel.Entity.SmtpServerSetting;
    using XExtend = Midarel.Entity.DigitalIOEquipmentSetting;
    using XPeakCut = Midarel.Entity.PeakCutSetting;
    using XMonthlyMeter = Midarel.Entity.MonthlyMeterReadingEntity;

    public class SettingConverter
    {
        /// <summary>
        /// Maps only X types to J types. It is built once in the constructor and reused for every
        /// ConvertToJson call.
        /// </summary>
        private readonly IMapper mapperFromXML;
        /// <summary>
        /// Maps only J types back to X types. The ZoneSetting resolver inside its own configuration
        /// also calls back into it for each child.
        /// </summary>
        private readonly IMapper mapperFromJSON;

        public SettingConverter()
        {
            this.mapperFromXML = new MapperConfiguration(config =>
            {
                // Root map. Options become a List of KeyValuePair, and ZoneSetting is filled by
                // hand instead of by member matching.
                config.CreateMap<XSetting, JSetting>()
                      .ForMember(d => d.Options, o => o.MapFrom(s => s.Options.Select(x => new KeyValuePair<string, string>(x.Key, x.Value)).ToList()))
                      .ForMember(d => d.ZoneSetting, o => o.MapFrom((s, d) =>
                            {
                                // The resolver writes into the ZoneSetting the destination already
                                // holds rather than creating one. So d.ZoneSetting and its
                                // Children must be non-null at this point. Because that same
                                // object is returned, Name is copied here explicitly.
                                d.ZoneSetting.Name = s.ZoneSetting.Name;
                                // The lambda captures mapperFromXML while the field is still
                                // unassigned. It works because the lambda runs only during a later
                                // Map call, after the constructor has stored the mapper. Every
                                // child is requested as JIndoor and appended, so children already
                                // on the destination are kept.
                                d.ZoneSetting.Children.AddRange(s.ZoneSetting.Children.Select(x => mapperFromXML.Map<JIndoor>(x)));
                                return d.ZoneSetting;
                            }));
                // These maps have no custom rules. Members are matched by identical name, so
                // renaming a property on only one side silently leaves it unmapped.
                config.CreateMap<XSystem, JSystem>();
                config.CreateMap<XOption, JOption>();
                config.CreateMap<XServer, JServer>()
                      .ForMember(d => d.Options, o => o.MapFrom(s => s.Options.Select(x => new KeyValuePair<string, string>(x.Key, x.Value)).ToList()));
                config.CreateMap<XInter, JInter>();
                config.CreateMap<XChannel, JChannel>();
                config.CreateMap<XController, JController>();
                // Outdoor units use the same three field renames as indoor units; a change to one
                // map usually needs the matching change here and in the reverse map.
                // Unit types map by name, except the fresh-air unit: FRESH_TANK in XML, Fresh in JSON.
                config.CreateMap<UnitTypes, Json.UnitTypes>().ConvertUsing(s => s == UnitTypes.FRESH_TANK ? Json.UnitTypes.Fresh : (Json.UnitTypes)System.Enum.Parse(typeof(Json.UnitTypes), s.ToString(), true));
                // Server, InterfaceNo and LineAddress are read into the differently named J
                // members ServerNo, TCCLINKNo and RefLineAddress.
                config.CreateMap<XOutdoor, JOutdoor>()
                      .ForMember(d => d.ServerNo, o => o.MapFrom(s => s.Server))
                      .ForMember(d => d.TCCLINKNo, o => o.MapFrom(s => s.InterfaceNo))
                      .ForMember(d => d.RefLineAddress, o => o.MapFrom(s => s.LineAddress));
                // Plain name-matched maps for the demand, peak-cut, zone and level types.
                config.CreateMap<XDemand, JDemand>();
                config.CreateMap<XPeakOut, JPeakOut>();
                config.CreateMap<XZoneCom, JZoneCom>();
                config.CreateMap<XZoneComponent, JZoneComponent>();
                // Indoor units add a fourth rename on top of the outdoor three. For example, an
                // XIndoor with ModelNo 12 yields a JIndoor with IDUAddress 12.
                config.CreateMap<XIndoor, JIndoor>()
                      .ForMember(d => d.ServerNo, o => o.MapFrom(s => s.Server))
                      .ForMember(d => d.TCCLINKNo, o => o.MapFrom(s => s.InterfaceNo))
                      .ForMember(d => d.RefLineAddress, o => o.MapFrom(s => s.LineAddress))
                      .ForMember(d => d.IDUAddress, o => o.MapFrom(s => s.ModelNo));
                config.CreateMap<XLevel, JLevel>();
                config.CreateMap<XLevelData, JLevelData>();
                config.CreateMap<XZoneSet, JZoneSet>();
                config.CreateMap<XZoneData, JZoneData>();
                // Mail and server maps, then the remaining plain maps through the monthly meter
                // reading type.
                config.CreateMap<XMail, JMail>();
                config.CreateMap<XServerMail, JServerMail>();
                config.CreateMap<XPopServer, JPopServer>();
                config.CreateMap<XSmtpServer, JSmtpServer>();
                config.CreateMap<XExtend, JExtend>();
                config.CreateMap<XPeakCut, JPeakCut>();
                config.CreateMap<XMonthlyMeter, JMonthlyMeter>();
            }).CreateMapper();

            // The reverse direction. Every rename and custom rule here has to undo its counterpart
            // above, otherwise values are lost when a setting is converted to JSON and back.
            this.mapperFromJSON = new MapperConfiguration(config =>
            {
                config.CreateMap<JSetting, XSetting>()
                      .ForMember(d => d.Options, o => o.MapFrom((s, _) =>
                            {
                                // A fresh KeyValueCollection is built with one KeyValueEntity per
                                // pair, added in the order the source list yields them.
                                var keyValues = new XML.KeyValueCollection();
                                foreach (var item in s.Options)
                                {
                                    keyValues.Add(new XML.KeyValueEntity(item.Key, item.Value));
                                }
                                return keyValues;
                            }))
                      .ForMember(d => d.ZoneSetting, o => o.MapFrom((s, d) =>
                            {
                                // As in the forward map, the destination's existing ZoneSetting is
                                // filled and returned, so Name is copied by hand.
                                d.ZoneSetting.Name = s.ZoneSetting.Name;
                                foreach (var item in s.ZoneSetting.Children)
                                {
                                    // Each child is dispatched on its runtime type. A JIndoor goes
                                    // through the indoor map and gets its four renamed fields. Any
                                    // other child goes through the plain ZoneComponent map.
                                    var child = item is JIndoor indoor ? this.mapperFromJSON.Map<XIndoor>(indoor) : this.mapperFromJSON.Map<XZoneComponent>(item);
                                    d.ZoneSetting.Children.Add(child);
                                }
                                return d.ZoneSetting;
                            }));
                config.CreateMap<JSystem, XSystem>();
                config.CreateMap<JOption, XOption>();
                // Server options are rebuilt into a KeyValueCollection in the same way as the root
                // options.
                config.CreateMap<JServer, XServer>()
                      .ForMember(d => d.Options, o => o.MapFrom((s, _) =>
                            {
                                var keyValues = new XML.KeyValueCollection();
                                foreach (var item in s.Options)
                                {
                                    keyValues.Add(new XML.KeyValueEntity(item.Key, item.Value));
                                }
                                return keyValues;
                            }));
                config.CreateMap<JInter, XInter>();
                config.CreateMap<JChannel, XChannel>();
                config.CreateMap<JController, XController>();
                // Apart from Fresh, values are matched by name ignoring case. A J value whose name
                // has no counterpart in UnitTypes makes Enum.Parse throw ArgumentException, and
                // that aborts the whole conversion.
                config.CreateMap<Json.UnitTypes, UnitTypes>().ConvertUsing(s => s == Json.UnitTypes.Fresh ? UnitTypes.FRESH_TANK : (UnitTypes)System.Enum.Parse(typeof(UnitTypes), s.ToString(), true));
                // Mirrors the outdoor renames: ServerNo to Server, TCCLINKNo to InterfaceNo,
                // RefLineAddress to LineAddress.
                config.CreateMap<JOutdoor, XOutdoor>()
                      .ForMember(d => d.Server, o => o.MapFrom(s => s.ServerNo))
                      .ForMember(d => d.InterfaceNo, o => o.MapFrom(s => s.TCCLINKNo))
                      .ForMember(d => d.LineAddress, o => o.MapFrom(s => s.RefLineAddress));
                config.CreateMap<JDemand, XDemand>();
                config.CreateMap<JPeakOut, XPeakOut>();
                config.CreateMap<JZoneCom, XZoneCom>();
                config.CreateMap<JZoneComponent, XZoneComponent>();
                // Mirrors the indoor renames, including IDUAddress back to ModelNo.
                config.CreateMap<JIndoor, XIndoor>()
                      .ForMember(d => d.Server, o => o.MapFrom(s => s.ServerNo))
                      .ForMember(d => d.InterfaceNo, o => o.MapFrom(s => s.TCCLINKNo))
                      .ForMember(d => d.LineAddress, o => o.MapFrom(s => s.RefLineAddress))
                      .ForMember(d => d.ModelNo, o => o.MapFrom(s => s.IDUAddress));
                // Plain name-matched reverse maps for the level, zone, mail, IO, peak-cut and
                // meter types.
                config.CreateMap<JLevel, XLevel>();
                config.CreateMap<JLevelData, XLevelData>();
                config.CreateMap<JZoneSet, XZoneSet>();
                config.CreateMap<JZoneData, XZoneData>();
                config.CreateMap<JMail, XMail>();
                config.CreateMap<JServerMail, XServerMail>();
                config.CreateMap<JPopServer, XPopServer>();
                config.CreateMap<JSmtpServer, XSmtpServer>();
                config.CreateMap<JExtend, XExtend>();
                config.CreateMap<JPeakCut, XPeakCut>();
                config.CreateMap<JMonthlyMeter, XMonthlyMeter>();
            }).CreateMapper();
        }

        /// <summary>
        /// A null source returns null before the mapper is called. Otherwise the result is a new J
        /// tree built by mapperFromXML.
        /// </summary>
        public JSetting ConvertToJson(XSetting source)
        {
            if (source == null) return null;
            return this.mapperFromXML.Map<XSetting, JSetting>(source);
        }

        /// <summary>
        /// A null source returns null. Otherwise a new X tree is built by mapperFromJSON, with its
        /// zone children typed by their runtime J type.
        /// </summary>
        public XSetting ConvertToXML(JSetting source)
        {
            if (source == null) return null;
            return this.mapperFromJSON.Map<JSetting, XSetting>(source);
        }
    }
}
