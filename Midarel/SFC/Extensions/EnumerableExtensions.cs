using System;
using System.Collections.Generic;
using System.Linq;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// IEnumerable拡張メソッド
	/// </summary>
	public static class EnumerableExtensions
	{
		/// <summary>
		/// 全ての要素を反復処理を行います。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="source"></param>
		/// <param name="action"></param>
		public static void Iterate<T>(this IEnumerable<T> source, Action<T> action)
		{
			// Runs the action on each item in enumeration order. The source is enumerated once,
			// and an exception from the action stops the loop.
			foreach (var item in source)
			{
				action(item);
			}
		}

		/// <summary>
		/// 全ての要素を反復処理を行います。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="TState"></typeparam>
		/// <param name="source"></param>
		/// <param name="action"></param>
		public static void Iterate<T, TState>(this IEnumerable<T> source, Action<T, TState> action, TState state)
		{
			// Passes the same state to every call, so the caller can use a static lambda that
			// captures nothing.
			foreach (var item in source)
			{
				action(item, state);
			}
		}

		/// <summary>
		/// 全ての要素をindexを一緒に反復処理を行います。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="source"></param>
		/// <param name="action"></param>
		public static void Iterate<T>(this IEnumerable<T> source, Action<T, int> action)
		{
			// Pairs each item with its zero-based position in enumeration order. For "a","b" the
			// action gets (a,0) and then (b,1).
			foreach (var (item, i) in source.Select((x, i) => (x, i)))
			{
				action(item, i);
			}
		}

		/// <summary>
		/// 全ての要素をindexを一緒に反復処理を行います。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="TState"></typeparam>
		/// <param name="source"></param>
		/// <param name="action"></param>
		/// <param name="state"></param>
		public static void Iterate<T, TState>(this IEnumerable<T> source, Action<T, int, TState> action, TState state)
		{
			// Same as the indexed overload, but the one state value is also passed to every call.
			foreach (var (item, i) in source.Select((x, i) => (x, i)))
			{
				action(item, i, state);
			}
		}

		/// <summary>
		/// 条件を満たす最初の要素を返します。条件内でstateを使用することができます。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="TState"></typeparam>
		/// <param name="source"></param>
		/// <param name="predicate"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public static T FirstOrDefault<T, TState>(this IEnumerable<T> source, Func<T, TState, bool> predicate, TState state)
		{
			// ReSharper disable once ExpressionIsAlwaysNull
			if (source == null) { new ArgumentNullException(nameof(source)); }
			// ReSharper disable once ConditionIsAlwaysTrueOrFalse
			if (predicate == null) { new ArgumentNullException(nameof(predicate)); }
			// Returns the first match in enumeration order and stops enumerating there.
			foreach (var item in source)
			{
				if (predicate(item, state))
				{
					return item;
				}
			}
			// When nothing matches, returns default(T): null for reference types and zero for
			// numbers. A matching item that equals the default cannot be told apart from "not
			// found".
			return default(T);
		}

		/// <summary>
		/// 空のコレクションを判定します。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="source"></param>
		/// <returns></returns>
		public static bool IsEmpty<T>(this IEnumerable<T> source)
		{
			// Any() stops after the first element, so even an infinite sequence returns quickly.
			return !source.Any();
		}

		/// <summary>
		/// 指定した列挙にある指定したindexを返す。見つからなかったらデフォルト値を返す。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="source"></param>
		/// <param name="index"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public static T GetIndexItem<T>(this IEnumerable<T> source, int index, T defaultValue = default)
		{
			// A negative index gives the default instead of letting Skip treat it as zero.
			if (index < 0) { return defaultValue; }
			// Skip is lazy, so Any and FirstOrDefault below each enumerate the source up to the
			// index.
			var item = source.Skip(index);
			// Any() is checked first so that a real default value stored at the index is returned
			// rather than defaultValue.
			return item.Any() ? item.FirstOrDefault() : defaultValue;
		}

		/// <summary>
		/// 指定した配列の指定したindexを返す。見つからなかったらデフォルト値を返す。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="source"></param>
		/// <param name="index"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public static T GetIndexItem<T>(this T[] source, int index, T defaultValue = default)
		{
			if (index < 0) { return defaultValue; }
			// Any index at or past Length gives the default. For a three-item array, index 3
			// returns defaultValue.
			return source.Length <= index ? defaultValue : source[index];
		}

		/// <summary>
		/// 条件がTrueの場合に合体する。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="source"></param>
		/// <param name="condition"></param>
		/// <param name="addSource"></param>
		/// <returns></returns>
		public static IEnumerable<T> ConcatOrSelf<T>(this IEnumerable<T> source, bool condition, IEnumerable<T> addSource)
		{
			// Concat is deferred, so addSource is read only when the result is enumerated.
			return condition ? source.Concat(addSource) : source;
		}

		/// <summary>
		/// 条件がTrueの場合に合体する。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="source"></param>
		/// <param name="condition"></param>
		/// <param name="addItems"></param>
		/// <returns></returns>
		public static IEnumerable<T> ConcatOrSelf<T>(this IEnumerable<T> source, bool condition, params T[] addItems)
		{
			// With no items passed, the params array is empty and the result enumerates the same
			// as source.
			return condition ? source.Concat(addItems) : source;
		}

		/// <summary>
		/// Returns defaultValue for a null or empty source, where Max would throw on an empty
		/// sequence of values.
		/// </summary>
		public static TResult MaxOrDefault<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> func, TResult defaultValue = default)
		{
			// The comparison is against false, so a null source (null?.IsEmpty() gives null) goes
			// to the default.
			if (source?.IsEmpty() == false)
			{
				return source.Max(func);
			}
			return defaultValue;
		}

		/// <summary>
		/// Mirrors MaxOrDefault: a null or empty source returns defaultValue instead of calling
		/// Min.
		/// </summary>
		public static TResult MinOrDefault<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> func, TResult defaultValue = default)
		{
			if (source?.IsEmpty() == false)
			{
				return source.Min(func);
			}
			return defaultValue;
		}
	}
}
