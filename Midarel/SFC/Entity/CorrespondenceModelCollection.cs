/*
 * Looks up supported-model entries in a collection of CorrespondenceModel. Each query skips
 * entries whose CanSelect is false. Three of the lookups let the caller pass withIngoreModel true
 * to include those entries. Single lookups return the first match in enumeration order, or null
 * when nothing matches, so later duplicates are never returned. List lookups copy their matches,
 * in order, into a new collection.
 */
using System.Collections;
using System.Linq;
using VALRIVIA.Framework.Collections;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 対応機種一覧
    /// </summary>
    public class CorrespondenceModelCollection : GenericCollection<CorrespondenceModel>
    {
        /// <summary>
        /// リストに変換
        /// </summary>
        /// <returns>リスト</returns>
        public IList ToList()
        {
            // Exposes the base collection's List member as a non-generic IList.
            return this.List;
        }

        /// <summary>
        /// システムNoから該当データを抜き出し。
        /// </summary>
        /// <param name="systemType">システム種別。</param>
        /// <param name="no">システムNo。</param>
        /// <param name="withIngoreModel">選択不可フラグ。</param>
        /// <returns>対応機種。</returns>
        public CorrespondenceModel GetCorrespondenceModel(SystemTypes systemType, int no, bool withIngoreModel = false)
        {
            return this.FirstOrDefault(m =>
            {
                // When withIngoreModel is true, unselectable models can also match. A model
                // matches only if both its system type and its No are equal to the arguments.
                if (withIngoreModel || m.CanSelect)
                {
                    if (m.SystemType == systemType)
                    {
                        return m.No == no;
                    }
                }

                return false;
            });
        }

        /// <summary>
        /// 対応機種リストから該当対応機種を抜き出し。
        /// </summary>
        /// <param name="systemType">システム種別。</param>
        /// <param name="withIngoreModel">選択不可フラグ。</param>
        /// <returns></returns>
        public CorrespondenceModelCollection GetCorrespondenceModelCollection(SystemTypes systemType, bool withIngoreModel = false)
        {
            var result = new CorrespondenceModelCollection();
            // ToArray runs the whole filter before AddRange fills the new collection, so this
            // collection is only read during the copy.
            result.AddRange(this.Where(m =>
           {
               if (withIngoreModel || m.CanSelect)
               {
                   return m.SystemType == systemType;
               }

               return false;
           }).ToArray());
            return result;
        }

        /// <summary>
        /// 対応機種リストから対応品種かつ機密管理下等のフラグ付きの機種を抜き出し。
        /// </summary>
        /// <param name="systemType">システム種別。</param>
        /// <param name="isSecret">機密管理対象者フラグ。</param>
        /// <param name="withIngoreModel">選択不可フラグ。</param>
        /// <returns></returns>
        public CorrespondenceModelCollection GetCorrespondenceModelCollectionWithSecret(SystemTypes systemType, bool isSecret, bool withIngoreModel = false)
        {
            var result = new CorrespondenceModelCollection();

            result.AddRange(this.Where(m =>
            {
                if (withIngoreModel || m.CanSelect)
                {
                    if (m.SystemType == systemType)
                    {
                        // Models that are not secret-only always qualify. Secret-only models
                        // qualify only when isSecret is true; for example, SecretOnly true with
                        // isSecret false is left out.
                        if (m.SecretOnly == false)
                        {
                            return true;
                        }

                        return isSecret;
                    }
                }

                return false;
            }).ToArray());

            return result;
        }

        /// <summary>
        /// デフォルトフラグを設定されている機種を抜き出し。
        /// </summary>
        /// <returns>機種データ。</returns>
        public CorrespondenceModel GetDefaultModel()
        {
            return this.FirstOrDefault(m =>
                   {
                       // System type is ignored here: the first selectable model flagged
                       // DefaultModel anywhere in the collection wins.
                       return m.CanSelect && m.DefaultModel;
                   });
        }

        /// <summary>対応機種からシステム種別ごとにデフォルトフラグを設定されている機種を抜き出し。</summary>
        /// <param name="systemType">システム種別。</param>
        /// <returns>機種データ。</returns>
        public CorrespondenceModel GetDefaultModel(SystemTypes systemType)
        {
            return this.FirstOrDefault(m =>
            {
                // If two models of the same system type are both flagged as default, the earlier
                // one is returned.
                return m.CanSelect && m.SystemType == systemType && m.DefaultModel;
            });
        }

        /// <summary>システム種別・サーバー種別・アップデート実施番号からモデルを取得。</summary>
        /// <param name="systemType">システム種別。</param>
        /// <param name="serverType">サーバータイプ。</param>
        /// <param name="updateNo">アップデート実施番号。</param>
        /// <returns></returns>
        public CorrespondenceModel GetModelWithUpdateNo(SystemTypes systemType, ServerTypes serverType, int updateNo)
        {
            return this.FirstOrDefault(m =>
            {
                // All four conditions must hold. Unselectable models never match here, and this
                // method has no parameter to include them.
                return m.CanSelect && m.SystemType == systemType && (m.TargetServerType == serverType) && m.Update == updateNo;
            });
        }
    }
}
