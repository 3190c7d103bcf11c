#region using

using System.Windows.Forms;
using Midarel.Entity;

#endregion

// ReSharper disable once CheckNamespace
namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// 運用方式拡張メソッド
	/// </summary>
	public static class ServerTypesExtensions
	{
		/// <summary>
		/// BACnet連動
		/// </summary>
		/// <param name="self">運用方式</param>
		/// <returns></returns>
		public static bool IsBNIF(this ServerTypes self)
		{
			// All three BNIF variants count as BACnet linkage here. A new variant must be added to
			// this list to be included.
			switch (self)
			{
				case ServerTypes.BNIF:
				case ServerTypes.BNIF2:
				case ServerTypes.BNIF_Logan:
					return true;
			}

			return false;
		}

		/// <summary>
		///  ローカルサーバー
		/// </summary>
		/// <param name="self">運用方式</param>
		/// <returns></returns>
		public static bool IsLocalServer(this ServerTypes self)
		{
			// Only LocalServer gives true. Any other member falls through to false.
			switch (self)
			{
				case ServerTypes.LocalServer:
					return true;
			}
			return false;
		}
	}
}
