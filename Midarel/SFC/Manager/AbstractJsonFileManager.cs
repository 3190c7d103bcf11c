/*
 * Writes settings in the JSON format: UpdateOutputSetting converts the current settings object,
 * lets a subclass adjust the result through UpdateSetting, and then writes it. JsonSettings is
 * rebuilt on each call, so changes made to it earlier are lost.
 */
using VALRIVIA.Framework.Util;
using System.Linq;
using Midarel.Converter;
using Midarel.Entity;
using Midarel.Json;
using Midarel.Json.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Manager
{
    public abstract class AbstractJsonFileManager : AbstractCommonFileManager
    {
        protected abstract void UpdateSetting();

        /// <summary>
        /// A second name for the inherited Settings; reading and writing it reads and replaces the
        /// same object.
        /// </summary>
        protected Midarel.Entity.Settings XmlSettings
        {
            get { return Settings; }
            set { Settings = value; }
        }

        /// <summary>
        /// 新しい形式の設定情報を取得または設定します。
        /// </summary>
        protected Midarel.Json.Entity.Settings JsonSettings { get; set; }

        /// <summary>
        /// 対象機器の設定情報を取得します。
        /// </summary>
        protected Midarel.Json.Entity.ServerSetting TargetServer => JsonSettings?.ServerSettings.FirstOrDefault();

        public AbstractJsonFileManager(Midarel.Entity.Settings settings, EquipmentEntity equipmentEntity, TemplateCollection templateCollection)
            : base(settings, equipmentEntity, templateCollection) { }

        /// <summary>
        /// 出力設定ファイルを更新します。
        /// </summary>
        /// <param name="jsonFilePath"></param>
        public void UpdateOutputSetting(string jsonFilePath)
        {
            // The order matters: conversion creates JsonSettings, UpdateSetting works on it, and
            // WriteJson needs it to be non-null.
            JsonSettings = new SettingConverter().ConvertToJson(XmlSettings);
            UpdateSetting();
            WriteJson(jsonFilePath);
        }

        /// <summary>
        /// 設定情報をJSON形式で出力します。
        /// </summary>
        /// <param name="path"></param>
        protected void WriteJson(string path)
        {
            JsonSettings.OptimizeSettingCommonWrite();
            // The settings are optimized and marked as validated before the write, so the file
            // carries that flag.
            JsonSettings.OptionSetting.ValidatedOutput = true;
            new SettingJsonManager().Write(JsonSettings, path);
        }
    }
}
