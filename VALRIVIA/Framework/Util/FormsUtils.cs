using System.Windows.Forms;

namespace VALRIVIA.Framework.Util
{
    /// <summary>
    /// Windowsフォーム拡張ユーティリティ静的クラスです。
    /// 
    /// Windowsフォームにおける拡引のユーティリティ汎用機能が含まれています。
    /// </summary>
    public class FormsUtils
    {
        /// <summary>
        /// Controlを再帰呼出で検索し、条件に合うControlを返します
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Control FindControl(Control parent, string name)
        {
            Control target = null;

            foreach (Control child in parent.Controls)
            {
                // Each child is compared first and, if it does not match, its children are searched.
                // The first match in depth-first order wins; if nothing matches, the result is null.
                if (child.Name == name)
                {
                    target = child;
                }
                else if (child.Controls.Count > 0)
                {
                    target = FindControl(child, name);
                }

                if (target != null)
                {
                    break;
                }
            }

            return target;
        }
    }
}
