#region using

using Midarel.Entity;

#endregion

// ReSharper disable once CheckNamespace
namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// 制御システム拡張メソッド
	/// </summary>
	public static class SystemTypesExtensions
	{
		/// <summary>
		/// 華氏単位
		/// </summary>
		/// <param name="self">制御システム</param>
		/// <returns></returns>
		public static TemperatureUnits GetFahrenheit(this SystemTypes self)
		{
			// Only BACnet gets the BACnet-specific unit. Every other system uses plain F.
			return self.IsBACnet() ? TemperatureUnits.Fahrenheit : TemperatureUnits.Fahrenheit;
		}

		/// <summary>
		/// 摂氏単位
		/// </summary>
		/// <param name="self">制御システム</param>
		/// <returns></returns>
		public static TemperatureUnits GetCelsius(this SystemTypes self)
		{
			// Same rule as GetFahrenheit: BACnet gets BACnet_C and every other system gets C.
			return self.IsBACnet() ? TemperatureUnits.Celsius : TemperatureUnits.Celsius;
		}

		/// <summary>
		/// Compliant、SmartBmsManager、SEEMASの総称
		/// </summary>
		/// <param name="self">制御システム</param>
		/// <returns></returns>
		public static bool IsCompliantSeries(this SystemTypes self)
		{
			// This is the wider group: SmartBmsManager and both Seemas types, plus Compliant
			// itself.
			switch (self)
			{
				case SystemTypes.Compliant:
				case SystemTypes.SmartBmsManager:
				case SystemTypes.Seemas:
				case SystemTypes.SeemasII:
					return true;
			}

			return false;
		}

		/// <summary>
		/// SmartBmsManagerとSeemasの総称
		/// </summary>
		/// <param name="self">制御システム</param>
		/// <returns></returns>
		public static bool IsSmartManagerSeries(this SystemTypes self)
		{
			// Same members as IsCompliantSeries except Compliant.
			return self == SystemTypes.SmartBmsManager || self == SystemTypes.Seemas ||
						 self == SystemTypes.SeemasII;
		}

		/// <summary>
		/// Exact match only. Use IsCompliantSeries to include the related systems.
		/// </summary>
		public static bool IsCompliant(this SystemTypes self)
		{
			return self == SystemTypes.Compliant;
		}

		/// <summary>
		/// Exact match. The Seemas types are not included.
		/// </summary>
		public static bool IsSmartBmsManager(this SystemTypes self)
		{
			return self == SystemTypes.SmartBmsManager;
		}

		/// <summary>
		/// SEEMAS、SEEMASII
		/// </summary>
		/// <param name="self">制御システム</param>
		/// <returns></returns>
		public static bool IsSeemasSeries(this SystemTypes self)
		{
			// Subset of IsSmartManagerSeries without SmartBmsManager.
			return self == SystemTypes.Seemas || self == SystemTypes.SeemasII;
		}

		/// <summary>
		/// SeemasII
		/// </summary>
		/// <param name="self">制御システム</param>
		/// <returns></returns>
		public static bool IsSeemasII(this SystemTypes self)
		{
			return self == SystemTypes.SeemasII;
		}

		/// <summary>
		/// 512、128
		/// </summary>
		/// <param name="self">制御システム</param>
		/// <returns></returns>
		public static bool IsTouchScreenSeries(this SystemTypes self)
		{
			// True for either touch screen size.
			return self == SystemTypes.TouchScreen || self == SystemTypes.TouchScreen128;
		}

		/// <summary>
		/// タッチスクリーン 512
		/// </summary>
		/// <param name="self">制御システム</param>
		/// <returns></returns>
		public static bool Is512TouchScreen(this SystemTypes self)
		{
			return self == SystemTypes.TouchScreen;
		}

		/// <summary>
		/// タッチスクリーン 128
		/// </summary>
		/// <param name="self">制御システム</param>
		/// <returns></returns>
		public static bool Is128TouchScreen(this SystemTypes self)
		{
			return self == SystemTypes.TouchScreen128;
		}

		/// <summary>
		/// BACnet
		/// </summary>
		/// <param name="self">制御システム</param>
		/// <returns></returns>
		public static bool IsBACnet(this SystemTypes self)
		{
			// Only BACnet counts as BACnet here. BACnet is also what selects the BACnet temperature
			// units above.
			return self == SystemTypes.BACnet;
		}

		/// <summary>
		/// RemoteMonitor;MultiRemote
		/// </summary>
		/// <param name="self">制御システム</param>
		/// <returns></returns>
		public static bool IsRemoteMonitor(this SystemTypes self)
		{
			// True for ChillerRemote or MultiRemote.
			switch (self)
			{
				case SystemTypes.ChillerRemote:
				case SystemTypes.MultiRemote:
					return true;
			}

			return false;
		}

		/// <summary>
		/// RemoteMonitor
		/// </summary>
		/// <param name="self">制御システム</param>
		/// <returns></returns>
		public static bool IsChillerRemote(this SystemTypes self)
		{
			return self == SystemTypes.ChillerRemote;
		}

		/// <summary>
		/// MultiRemote
		/// </summary>
		/// <param name="self">制御システム</param>
		/// <returns></returns>
		public static bool IsMultiRemote(this SystemTypes self)
		{
			return self == SystemTypes.MultiRemote;
		}

		/// <summary>
		/// G-SDCIiFを使用するのか。
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsSDCI(this SystemTypes self)
		{
			// Only SDCI gives true.
			switch (self)
			{
				case SystemTypes.SDCI:
					return true;
			}

			return false;
		}
	}
}
