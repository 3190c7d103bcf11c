/*
 * One upload history record (date, event, system and server type, name and a parameter string),
 * ordered by date.
 */
using System;
using System.ComponentModel;
using VALRIVIA.Framework;
namespace Midarel.SFC.Entity
{
	public class UploadHistoryEntity : AbstractEntity, IComparable<UploadHistoryEntity>
	{
		private DateTime _date;

		private EventType _eventType;

		private SystemTypes _systemType;

		private ServerTypes _serverType;

		private string _name;

		private string _parameter;

		public DateTime Date
		{
			get
			{
				return _date;
			}
			set
			{
				_date = value;
			}
		}

		public EventType EventType
		{
			get
			{
				return _eventType;
			}
			set
			{
				_eventType = value;
			}
		}

		public SystemTypes SystemType
		{
			get
			{
				return _systemType;
			}
			set
			{
				_systemType = value;
			}
		}

		/// <summary>
		/// Marks None as the default for components that honor DefaultValueAttribute.
		/// </summary>
		[DefaultValue(typeof(ServerTypes), "None")]
		public ServerTypes ServerType
		{
			get
			{
				return _serverType;
			}
			set
			{
				_serverType = value;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		public string Parameter
		{
			get
			{
				return _parameter;
			}
			set
			{
				_parameter = value;
			}
		}

		public UploadHistoryEntity()
		{
		}

		/// <summary>
		/// Stamps the record with the local time of creation; ServerType and Parameter keep their
		/// defaults.
		/// </summary>
		public UploadHistoryEntity(EventType eventType, SystemTypes systemType, string name)
		{
			_date = DateTime.Now;
			_eventType = eventType;
			_systemType = systemType;
			_name = name;
		}

		public UploadHistoryEntity Clone()
		{
			return (UploadHistoryEntity)ShallowClone();
		}

		/// <summary>
		/// Compares by Date only, so a sort puts the oldest first and records with equal dates
		/// compare as equal. A null other throws NullReferenceException.
		/// </summary>
		public int CompareTo(UploadHistoryEntity other)
		{
			return Date.CompareTo(other.Date);
		}
	}
}
