/*
 * Parses one nine-field string array into a parameter record that cannot change after
 * construction, except Value.
 */
using System;
using VALRIVIA.Framework;
namespace Midarel.SFC.Entity
{
	public class AacParameter : AbstractEntity
	{
		private string _fileName;

		private string _searchString;

		private char _separator;

		private int _changeIndex;

		private string _changeString;

		private string _encodeType;

		private string _getDatafileName;

		private string _getDataSearchString;

		private int _getDataPosition;

		private string _value;

		public string FileName => _fileName;

		public string SearchString => _searchString;

		public char Separator => _separator;

		public int ChangeIndex => _changeIndex;

		public string ChangeString => _changeString;

		public string EncodeType => _encodeType;

		public string GetDatafileName => _getDatafileName;

		public string GetDataSearchString => _getDataSearchString;

		public int GetDataPosition => _getDataPosition;

		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		/// <summary>
		/// Fields map by position: 0 file name, 1 search string, 2 separator, 3 change index, 4
		/// change string, 5 encode type, 6 and 7 the get-data file and search string, 8 get-data
		/// position. Fewer than nine elements throws ArgumentException, and extra elements are
		/// ignored.
		/// </summary>
		public AacParameter(string[] parameter)
		{
			if (parameter.Length < 9)
			{
				throw new ArgumentException("parameter の要素が不足しています。", "parameter");
			}
			_fileName = parameter[0];
			_searchString = parameter[1];
			// Convert.ToChar needs exactly one character, so "," gives ',' while ", " throws
			// FormatException. Fields 3 and 8 must be integer text, and a null there becomes 0.
			_separator = Convert.ToChar(parameter[2]);
			_changeIndex = Convert.ToInt32(parameter[3]);
			_changeString = parameter[4];
			_encodeType = parameter[5];
			_getDatafileName = parameter[6];
			_getDataSearchString = parameter[7];
			_getDataPosition = Convert.ToInt32(parameter[8]);
		}
	}
}
