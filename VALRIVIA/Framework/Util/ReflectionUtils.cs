/*
 * Gets and sets public instance properties by name, creates objects from an assembly name and a
 * type name, and walks a type's base classes to match a full name. Both property methods go
 * through FindProperty, which returns null for a null target, an empty name or no match.
 * GetPropertyValue turns that into a null result, while SetPropertyValue throws
 * MissingMemberException instead.
 */
using System;
using System.Reflection;

namespace VALRIVIA.Framework.Util
{
    /// <summary>
    /// リフレクションのユーティリティ静的クラスです。
    /// </summary>
    public static class ReflectionUtils
    {
        /// <summary>
        /// 指定した名前のプロパティの値を取得します。
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        /// <param name="target">対象のオブジェクト</param>
        /// <returns>プロパティの値。対象またはプロパティがない場合は null。</returns>
        public static object GetPropertyValue(string propertyName, object target)
        {
            PropertyInfo property = FindProperty(propertyName, target);
            // A null result can mean there is no such property, or that the property exists and
            // holds null.
            return property == null ? null : property.GetValue(target, null);
        }

        /// <summary>
        /// 指定した名前のプロパティに値を設定します。
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        /// <param name="target">対象のオブジェクト</param>
        /// <param name="value">設定する値</param>
        public static void SetPropertyValue(string propertyName, object target, object value)
        {
            PropertyInfo property = FindProperty(propertyName, target);
            if (property == null)
            {
                // When the target is null, the class name passed to the exception is empty.
                throw new MissingMemberException(target == null ? string.Empty : target.GetType().FullName, propertyName);
            }
            property.SetValue(target, value, null);
        }

        /// <summary>
        /// 指定したアセンブリの型のインスタンスを作成します。
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeName">型の完全名</param>
        /// <param name="args">コンストラクターの引数</param>
        /// <returns>作成したインスタンス。アセンブリまたは型がない場合は null。</returns>
        public static object CreateInstance(string assemblyName, string typeName, params object[] args)
        {
            Type type;
            try
            {
                // Any failure to load the assembly ends in the catch and returns null. Because
                // throwOnError is false, an unknown type name gives null without an exception.
                type = Assembly.Load(assemblyName).GetType(typeName, false);
            }
            catch (Exception)
            {
                return null;
            }
            // Exceptions from Activator are not caught and reach the caller, for example when no
            // constructor matches args.
            return type == null ? null : Activator.CreateInstance(type, args);
        }

        /// <summary>
        /// 型またはその基底の型が、指定した完全名の型かどうかを判定します。
        /// </summary>
        /// <param name="type">判定する型</param>
        /// <param name="baseTypeFullName">基底の型の完全名</param>
        /// <returns>継承している場合は true</returns>
        public static bool IsInherited(Type type, string baseTypeFullName)
        {
            // The walk starts with the type itself, so a type matches its own full name. A null
            // type gives false.
            for (Type current = type; current != null; current = current.BaseType)
            {
                if (current.FullName == baseTypeFullName)
                {
                    return true;
                }
            }
            return false;
        }

        private static PropertyInfo FindProperty(string propertyName, object target)
        {
            if (target == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }
            // The name is trimmed first, so " Count " finds Count. The lookup is case-sensitive.
            return target.GetType().GetProperty(propertyName.Trim(), BindingFlags.Public | BindingFlags.Instance);
        }
    }
}
