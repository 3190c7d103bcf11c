/*
 * Loads and saves the equipment-series model as XML. The file is either at a path the caller gives
 * or at the path the app settings give for the "SeriesModel" key. Each parameterless overload
 * passes that default path to its path overload. Each call creates a new GenericXmlSerializer, so
 * the class keeps no state between calls.
 */
using System;
using Midarel.SFC.Entity;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// 機器シリーズ管理クラス
    /// </summary>
    public class EquipmentSeriesManager
    {
        #region プロパティ

        /// <summary>
        /// 既定のファイルパスを返します。
        /// </summary>
        private String DefaultPath
        {
            get
            {
                // The path is looked up again on every access, so each Read or Write without a
                // path resolves it anew.
                return FileUtility.GetAppSettingPath("SeriesModel");
            }
        }

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// 指定されたファイルから機器シリーズの情報を取得します。
        /// </summary>
        /// <returns></returns>
        public EquipmentSeriesModel Read()
        {
            return Read(DefaultPath);
        }

        /// <summary>
        /// 指定されたファイルから機器シリーズの情報を取得します。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public EquipmentSeriesModel Read(String path)
        {
            var serializer = new GenericXmlSerializer<EquipmentSeriesModel>();
            // The result is whatever the serializer produces; this method does no null check of
            // its own, unlike Write.
            return serializer.ReadObject(path);
        }

        /// <summary>
        /// 指定された機器シリーズの情報をファイルに書き込みます。
        /// </summary>
        /// <param name="collection"></param>
        public void Write(EquipmentSeriesModel collection)
        {
            Write(collection, DefaultPath);
        }

        /// <summary>
        /// 指定された機器シリーズの情報をファイルパスに書き込みます。
        /// </summary>
        /// <param name="model"></param>
        /// <param name="path"></param>
        public void Write(EquipmentSeriesModel model, String path)
        {
            if (model == null)
            {
                // A null model is rejected before any serializer is created, so nothing is written
                // to the file.
                throw new ApplicationException();
            }

            var serializer = new GenericXmlSerializer<EquipmentSeriesModel>();
            serializer.WriteObject(path, model);
        }

        #endregion メソッド
    }
}
