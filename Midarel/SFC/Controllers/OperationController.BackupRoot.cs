using Midarel.Entity;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.Net;

namespace Midarel.SFC.Controllers
{
	public partial class OperationController
	{
		/// <summary>
		/// The backup folder the window sets on the server (ServerEntity.BackupDirectory) is the
		/// root of the run's backup directory; without one the program's default backup folder is.
		/// </summary>
		protected override string GetBackupRoot(INetDevice device)
		{
			ServerEntity server = device as ServerEntity;
			if (server != null && !string.IsNullOrEmpty(server.BackupDirectory))
			{
				return server.BackupDirectory;
			}

			return AppUtility.GetDefaultBackupPath();
		}
	}
}
