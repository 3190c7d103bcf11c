/*
 * One uploader definition, keyed by system type, server type and update number, that holds its
 * list of processes.
 */
using System.Collections.Generic;
namespace Midarel.SFC.Entity
{
	public class UploaderEntity
	{
		/// <summary>
		/// SystemType starts as None and Update as 0 until they are set.
		/// </summary>
		private SystemTypes _systemType = SystemTypes.None;

		private ServerTypes _serverType;

		private List<ProcessEntity> _process = new List<ProcessEntity>();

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

		public int Update
		{
			get;
			set;
		}

		public List<ProcessEntity> Process
		{
			get
			{
				return _process;
			}
			set
			{
				_process = value;
			}
		}

		/// <summary>
		/// Returns the first process of the given type, or null when none matches.
		/// </summary>
		public ProcessEntity GetProcess(ProcessTypes processType)
		{
			foreach (ProcessEntity item in Process)
			{
				if (item.ProcessType == processType)
				{
					return item;
				}
			}
			return null;
		}
	}
}
