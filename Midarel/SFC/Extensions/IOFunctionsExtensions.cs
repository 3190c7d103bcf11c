namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// IO機能の名称 の概要の説明です
	/// </summary>
	public static class IOFunctionsExtensions
	{
		/// <summary>
		/// パルス処理を行うか
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static bool IsPulseFunction(this IOFunctions self)
		{
			// Electric, power meter and demand control channels are pulse counted; all other
			// functions are not.
			switch (self)
			{
				case IOFunctions.Electric:
				case IOFunctions.PowerMeter:
				case IOFunctions.DemandControl:
					return true;
			}
			return false;
		}
	}
}
