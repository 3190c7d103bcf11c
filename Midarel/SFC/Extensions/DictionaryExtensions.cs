#region using

using System.Collections.Generic;

#endregion

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// Dictionaryの拡張メソッドを定義しています
	/// </summary>
	public static class DictionaryExtensions
	{
		/// <summary>
		/// Dictionaryに値を格納する機能を拡張します
		/// </summary>
		/// <typeparam name="TKey">Dictionaryのキーのデータ型</typeparam>
		/// <typeparam name="TValue">Dictionaryの値のデータ型</typeparam>
		/// <param name="self">Dictionaryのインスタンス</param>
		/// <param name="key">Dictionaryのキーに指定する値</param>
		/// <param name="value">Dictionaryの値に指定する値</param>
		public static void AddOrUpdate<TKey, TValue>(this Dictionary<TKey, TValue> self, TKey key, TValue value)
		{
			// Replaces the value for a key that exists and adds it otherwise. Calling Add alone
			// would throw on a duplicate key.
			if (self.ContainsKey(key))
			{
				self[key] = value;
			}
			else
			{
				self.Add(key, value);
			}
		}

		/// <summary>
		/// Dictionaryにキーが存在しない場合のみ値を入れる
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="self"></param>
		/// <param name="key"></param>
		/// <param name="value"></param>
		public static void AddWithContains<TKey, TValue>(this Dictionary<TKey, TValue> self, TKey key, TValue value)
		{
			// The first value stored for a key is kept. Later values for the same key are ignored.
			if (!self.ContainsKey(key))
			{
				self.Add(key, value);
			}
		}
	}
}
