using System;
using System.Reflection;

namespace VALRIVIA.Framework.Attribute
{
    /// <summary>
    /// 列挙型のメンバーに値を関連付ける属性です。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class ValueAttribute : System.Attribute
    {
        /// <summary>
        /// 関連付けられた値を取得します。
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// 指定した値で ValueAttribute クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="value">関連付ける値</param>
        public ValueAttribute(object value)
        {
            this.Value = value;
        }

        /// <summary>
        /// 列挙型のメンバーに関連付けられた値を取得します。
        /// </summary>
        /// <param name="value">列挙型のメンバー</param>
        /// <returns>関連付けられた値。属性がない場合は null。</returns>
        public static object GetValueAttribute(Enum value)
        {
            if (value == null)
            {
                return null;
            }

            FieldInfo field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            if (field == null)
            {
                return null;
            }

            ValueAttribute attribute = (ValueAttribute)System.Attribute.GetCustomAttribute(field, typeof(ValueAttribute));
            return attribute == null ? null : attribute.Value;
        }
    }
}
