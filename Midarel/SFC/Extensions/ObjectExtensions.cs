using System;
using System.Text;
using VALRIVIA.Framework.Util;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// Object拡張メソッド
	/// </summary>
	public static class ObjectExtensions
	{
		/// <summary>
		/// Nullチェック。値がNullならデフォルト値を返す。
		/// </summary>
		/// <typeparam name="TSource"></typeparam>
		/// <typeparam name="TResult"></typeparam>
		/// <param name="obj"></param>
		/// <param name="func"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public static TResult GetOrDefault<TSource, TResult>(this TSource obj, Func<TSource, TResult> func, TResult defaultValue = default)
		{
			// func runs only for a non-null obj. Otherwise defaultValue is returned without
			// calling it.
			return obj != null ? func(obj) : defaultValue;
		}

		/// <summary>
		/// 要素がNullでない場合、指定したアクションを実行する。
		/// </summary>
		/// <typeparam name="TSource"></typeparam>
		/// <param name="obj"></param>
		/// <param name="action"></param>
		public static void ExistAction<TSource>(this TSource obj, Action<TSource> action)
		{
			// When obj is null, nothing happens and no error is raised.
			if (obj == null) { return; }
			action(obj);
		}

		/// <summary>
		/// 要素がNullでない場合、指定したアクションを実行する。
		/// </summary>
		/// <typeparam name="TSource"></typeparam>
		/// <param name="obj"></param>
		/// <param name="action"></param>
		public static void ExistAction<TSource, TState>(this TSource obj, Action<TSource, TState> action, TState state)
		{
			// The state form lets the caller pass data without a capturing lambda.
			if (obj == null) { return; }
			action(obj, state);
		}

		/// <summary>
		/// 指定した配列の指定したindexを返す。見つからなかったらデフォルト値を返す。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="self"></param>
		/// <param name="index"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public static T GetItem<T>(this object[] self, int index, T defaultValue = default)
		{
			// The element is cast straight to T and not converted. An element of another type
			// throws InvalidCastException.
			return (T)(index < 0 ? defaultValue : self.Length > index ? self[index] : defaultValue);
		}

		/// <summary>
		/// 指定した配列の指定したindexを返す。見つからなかったらデフォルト値を返す。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="self"></param>
		/// <param name="index"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public static T GetConvertItem<T>(this object[] self, int index, T defaultValue = default)
		{
			// Unlike GetItem, this version converts the element to T.
			var item = default(object);
			// Encoding cannot be made by Convert.ChangeType, so it is looked up by name from the
			// element's text.
			if (typeof(T) == typeof(Encoding))
			{
				if (index < 0 || self.Length <= index)
				{
					item = defaultValue;
				}
				else
				{
					// The element's string must be a name or code page that Encoding.GetEncoding
					// knows, or the call throws.
					item = Encoding.GetEncoding(self[index].ToString());
				}
			}
			else
			{
				// Convert.ChangeType needs an IConvertible element. For example, the string "12"
				// becomes 12 when T is int.
				item = (index < 0 ? defaultValue : self.Length > index ? Convert.ChangeType(self[index], typeof(T)) : defaultValue);
			}
			return (T)item;
		}

		/// <summary>
		/// クラスのプロパティに値を代入する。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="obj"></param>
		/// <param name="propertyName">プロパティ名</param>
		/// <param name="value"></param>
		public static void SetPropertyValue<T>(this T obj, string propertyName, object value) where T : class
		{
			// The property is found by name at runtime, so renaming the property breaks callers
			// without a compile error.
			ReflectionUtils.SetPropertyValue(propertyName, obj, value);
		}

		/// <summary>
		/// クラスのプロパティの値を取得する。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="obj"></param>
		/// <param name="propertyName">プロパティ名</param>
		/// <returns></returns>
		public static object GetPropertyValue<T>(this T obj, string propertyName) where T : class
		{
			// The value is returned boxed as object, so the caller must cast it.
			return ReflectionUtils.GetPropertyValue(propertyName, obj);
		}
	}
}
