/*
 * Holds one process type's ordered list of orders, with lookups by file name and filtering by
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
namespace Midarel.SFC.Entity
{
	public class ProcessEntity
	{
		public ProcessTypes ProcessType
		{
			get;
			set;
		}

		public List<OrderEntity> Order
		{
			get;
			set;
		} = new List<OrderEntity>();

		/// <summary>
		/// Matches only File orders, comparing names while ignoring case, so "Setup.INI" matches
		/// "setup.ini".
		/// </summary>
		public bool CheckSameFileOrder(string targetFile)
		{
			foreach (OrderEntity item in Order)
			{
				if (item.ObjectType == ObjectTypes.File && item.Name.Equals(targetFile, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Keeps the orders in their original sequence. An order with no SubValue is always kept,
		/// as is one whose first SubValue has fewer than three comma fields, such as "A,B". An
		/// order like "A,B,C,True" is kept only if CheckMatchSetting passes.
		/// </summary>
		public OrderEntity[] GetMatchOrders(Settings settings, SystemModelDefault systemDefault)
		{
			List<OrderEntity> list = new List<OrderEntity>();
			foreach (OrderEntity item in Order)
			{
				if (item.SubValue.Any())
				{
					string[] values = item.SubValue[0].Split(',');
					if (values.Length > 2 && !CheckMatchSetting(settings, systemDefault, values))
					{
						continue;
					}
				}
				list.Add(item);
			}
			return list.ToArray();
		}

		/// <summary>
		/// Fields 0 to 2 go to SettingValidator as text, and fields 3 and 4 become flags by testing
		/// them with HasKeyword against bool.TrueString.
		/// </summary>
		private bool CheckMatchSetting(Settings settings, SystemModelDefault systemDefault, string[] values)
		{
			string text = values.GetIndexItem(0);
			string text2 = values.GetIndexItem(1);
			string text3 = values.GetIndexItem(2);
			bool flag = values.HasKeyword(bool.TrueString, 3);
			bool flag2 = values.HasKeyword(bool.TrueString, 4);
			return SettingValidator.Validate(settings, systemDefault, text, text2, text3, flag, flag2);
		}
	}
}
