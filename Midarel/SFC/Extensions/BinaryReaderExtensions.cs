/*
 * Reads one value of a named numeric type from a binary stream and always returns it boxed as a
 * double, so callers can treat every supported type the same way.
 */
using System;
using System.IO;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// BinaryReaderExtensionsメソッド の概要の説明です
	/// </summary>
	public static class BinaryReaderExtensions
	{
		/// <summary>
		/// 種類に合った方法で値を読み取る
		/// </summary>
		/// <param name="self"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public static object ReadType(this BinaryReader self, string type)
		{
			// The type name is matched with IsKeyword against the framework type names, and each
			// read advances the stream by that type's size. Int64 and UInt64 values above 2^53 may
			// lose precision when converted to double. An unrecognised name throws
			// ArgumentException before anything is read.
			switch (type)
			{
				case string s when s.IsKeyword(nameof(SByte)): return (double)self.ReadSByte();
				case string s when s.IsKeyword(nameof(Int16)): return (double)self.ReadInt16();
				case string s when s.IsKeyword(nameof(Int32)): return (double)self.ReadInt32();
				case string s when s.IsKeyword(nameof(Int64)): return (double)self.ReadInt64();
				case string s when s.IsKeyword(nameof(Byte)): return (double)self.ReadByte();
				case string s when s.IsKeyword(nameof(UInt16)): return (double)self.ReadUInt16();
				case string s when s.IsKeyword(nameof(UInt32)): return (double)self.ReadUInt32();
				case string s when s.IsKeyword(nameof(UInt64)): return (double)self.ReadUInt64();
				case string s when s.IsKeyword(nameof(Single)): return (double)self.ReadSingle();
				case string s when s.IsKeyword(nameof(Double)): return self.ReadDouble();
				default:
					throw new ArgumentException("未実装 もしくは 対応していない種類です。");
			}
		}
	}
}
