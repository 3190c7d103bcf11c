/*
 * Resolves a SystemModelDefault by pairing a correspondence model, found by system type and model
 * number or by update number, with the BMS entry for that model's system type and target server
 * type. The model-name collection lives in a static field shared by all instances, while the BMS
 * manager belongs to each instance. PrepareSource loads whichever is missing before each lookup,
 * and the constructors can preload or reload both. Each lookup can fail at two points, with no
 * model or with no BMS entry, and then either throws ArgumentException or returns null, depending
 * on throwException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// システムモデルデフォルトの情報を管理するクラスです。
    /// </summary>
    public class SystemModelDefaultManager
    {
        #region フィールド

        /// <summary>
        /// Because this field is static, a constructor given paths or forceRefresh replaces the
        /// collection for every instance, including ones created earlier.
        /// </summary>
        private static SystemModelNameCollection _systemModelNames;
        private CountryBmsManager _systemManager;

        #endregion フィールド

        #region コンストラクタ

        /// <summary>
        /// Both sources stay unloaded until the first lookup; the model names are reused if another
        /// instance has already loaded them.
        /// </summary>
        public SystemModelDefaultManager()
        {
        }

        /// <summary>
        /// 対応機名一覧ファイルのパス、システムファイルのパスを指定して、システムモデルデフォルトの情報を管理するインスタンスを初期化します。
        /// </summary>
        /// <param name="modelFilePath"></param>
        /// <param name="bmsFilePath"></param>
        public SystemModelDefaultManager(string modelFilePath, string bmsFilePath)
        {
            // This also replaces the shared model names seen by every other instance.
            _systemModelNames = new CorrespondenceModelManager(modelFilePath).Read();
            _systemManager = new CountryBmsManager(bmsFilePath);
        }

        /// <summary>
        /// 初期化します。
        /// </summary>
        /// <param name="forceRefresh"></param>
        public SystemModelDefaultManager(bool forceRefresh)
        {
            // false leaves both fields as they are, the same as the parameterless constructor.
            if (forceRefresh)
            {
                _systemModelNames = new CorrespondenceModelManager().Read();
                _systemManager = new CountryBmsManager(true);
            }
        }

        #endregion コンストラクタ

        #region メソッド

        /// <summary>
        /// システム種別、モデル番号を指定して、システムモデルデフォルトを返します。
        /// </summary>
        /// <param name="systemType">システム種別</param>
        /// <param name="modelNo">モデル番号</param>
        /// <returns></returns>
        public SystemModelDefault GetSystemModelDefault(SystemTypes systemType, int modelNo, bool throwException = true)
        {
            PrepareSource();

            var correspondModel = _systemModelNames.GetSystemModelNameEntity().GetCorrespondenceModel(systemType, modelNo);

            if (correspondModel == null)
            {
                // throwException only controls these not-found cases; exceptions from loading or
                // lookup still propagate.
                if (!throwException) return null;
                throw new ArgumentException("対応するモデルが存在しません。");
            }

            // The BMS entry is keyed by the found model's system type and target server type, not
            // by the arguments.
            var systemBms = _systemManager.GetBmsEntity(correspondModel.SystemType, correspondModel.TargetServerType);

            if (systemBms == null)
            {
                if (!throwException) return null;
                throw new ArgumentException("対応するモデル情報が存在しません。");
            }

            return new SystemModelDefault(correspondModel, systemBms);
        }

        /// <summary>
        /// 設定を指定して、システムモデルデフォルトを返します。
        /// </summary>
        public SystemModelDefault GetSystemModelDefault(Settings settings, bool throwException = true)
        {
            // settings must not be null; it is dereferenced directly.
            return GetSystemModelDefault(settings.SystemType, settings.SystemModelNo, throwException);
        }

        /// <summary>
        /// 指定されたモデルの、システムモデルデフォルトを返します。
        /// </summary>
        /// <param name="model">モデル</param>
        public SystemModelDefault GetSystemModelDefault(CorrespondenceModel model, bool throwException = true)
        {
            return GetSystemModelDefault(model.SystemType, model.No, throwException);
        }

        /// <summary>
        /// This matches GetSystemModelDefault except that it uses GetCorrespondenceModelWithIgnore
        /// for the model lookup.
        /// </summary>
        public SystemModelDefault GetSystemModelDefaultWithIgnore(SystemTypes systemType, int modelNo, bool throwException = true)
        {
            PrepareSource();

            var correspondModel = _systemModelNames.GetSystemModelNameEntity().GetCorrespondenceModelWithIgnore(systemType, modelNo);

            if (correspondModel == null)
            {
                if (!throwException) return null;
                throw new ArgumentException("対応するモデルが存在しません。");
            }

            var systemBms = _systemManager.GetBmsEntity(correspondModel.SystemType, correspondModel.TargetServerType);

            if (systemBms == null)
            {
                if (!throwException) return null;
                throw new ArgumentException("対応するモデル情報が存在しません。");
            }

            return new SystemModelDefault(correspondModel, systemBms);
        }

        public SystemModelDefault GetSystemModelDefaultWithIgnore(Settings settings, bool throwException = true)
        {
            return GetSystemModelDefaultWithIgnore(settings.SystemType, settings.SystemModelNo, throwException);
        }

        public SystemModelDefault GetSystemModelDefaultWithIgnore(CorrespondenceModel model, bool throwException = true)
        {
            return GetSystemModelDefaultWithIgnore(model.SystemType, model.No, throwException);
        }

        public IReadOnlyList<SystemModelDefault> GetSystemModelDefaultList(CorrespondenceModelCollection modelList, bool withIngoreModel = true)
        {
            // With withIngoreModel true every model goes through the WithIgnore lookup; with false
            // only CanSelect models go through the normal lookup. Both lookups throw, so one
            // unresolvable model fails the whole call. For example, three models with one not
            // selectable and the flag false give two results.
            return modelList.Where(m => withIngoreModel || m.CanSelect).Select(m => withIngoreModel ? GetSystemModelDefaultWithIgnore(m) : GetSystemModelDefault(m)).ToArray();
        }

        /// <summary>
        /// アップデートモデルNoを指定して、システムモデルデフォルトを返します。
        /// </summary>
        public SystemModelDefault GetDefaultWithUpdateNo(SystemTypes systemType, ServerTypes serverType, int updateNo, bool throwException = true)
        {
            PrepareSource();

            // The model is found by update number and server type instead of by model number.
            var model = _systemModelNames.GetSystemModelNameEntity().CorrespondenceModels.GetModelWithUpdateNo(systemType, serverType, updateNo);

            if (model == null)
            {
                if (!throwException) return null;
                throw new ArgumentException("対応するモデルが存在しません。");
            }

            var systemBms = _systemManager.GetBmsEntity(model.SystemType, model.TargetServerType);

            if (systemBms == null)
            {
                if (!throwException) return null;
                throw new ArgumentException("対応するモデル情報が存在しません。");
            }

            return new SystemModelDefault(model, systemBms);
        }

        public string[] GetAllFileExtensions(bool addAsterisk = false)
        {
            PrepareSource();

            var addText = addAsterisk ? "*" : "";
            // Only selectable models are used, and duplicates are removed; with addAsterisk, two
            // models with extension "abc" give a single "*.abc". A selectable model that cannot be
            // resolved makes the call throw.
            return _systemModelNames.GetSystemModelNameEntity().CorrespondenceModels
                   .Where(m => m.CanSelect)
                   .Select(m => addText + "." + GetSystemModelDefault(m).FileExtension).Distinct().ToArray();
        }

        private void PrepareSource()
        {
            // The ?? operators keep sources that are already loaded, so the shared model names are
            // read at most once unless a constructor replaces them.
            _systemModelNames = _systemModelNames ?? new CorrespondenceModelManager().Read();
            _systemManager = _systemManager ?? new CountryBmsManager();
        }

        #endregion メソッド
    }
}
