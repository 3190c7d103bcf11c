/*
 * Runs server operations on the thread pool and reports their progress as status events. Each
 * Begin method starts a task that calls Execute with a start, success and failure event. Execute
 * raises start, gets a fresh CommandManager from CreateCommandManager, runs the server's
 * Operation, then raises success, or failure with the exception. Every run gets its own
 * ProxyInvoker and CommandManager, wired to the controller's handlers and SynchronizingObject.
 */
using System;
using System.Threading.Tasks;
using VALRIVIA.Framework.Net;
using Midarel.Entity;
using VALRIVIA.Framework.Net.Scripts;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
namespace Midarel.SFC.Controllers
{
	public partial class OperationController : AbstractCommandController
	{
		/// <summary>
		/// Holds the ActionExecuting subscribers in a field so the combined delegate can be handed
		/// to each ProxyInvoker when a run starts.
		/// </summary>
		private EventHandler<ActionCancelEventArgs> _actionExecuting;

		public event EventHandler<ActionCancelEventArgs> ActionExecuting
		{
			add
			{
				_actionExecuting += value;
			}
			remove
			{
				_actionExecuting -= value;
			}
		}

		/// <summary>
		/// Returns at once, so the outcome arrives only as UploadStart, UploadSuccess or
		/// UploadFailure events. Since a directory is passed, Execute does not call
		/// MakeBackupDirectory.
		/// </summary>
		public void BeginUpload(string workDirectory, ServerEntity server)
		{
			Task.Run(delegate
			{
				Execute(server, EventType.UploadStart, EventType.UploadSuccess, EventType.UploadFailure, workDirectory);
			});
		}

		public void BeginPulseDownload(string workDirectory, ServerEntity server)
		{
			Task.Run(delegate
			{
				Execute(server, EventType.PulseDownloadStart, EventType.PulseDownloadComplete, EventType.PulseDownloadError, workDirectory);
			});
		}

		public void BeginSettingDownload(string downloadDirectory, ServerEntity server)
		{
			Task.Run(delegate
			{
				Execute(server, EventType.SettingDownloadStart, EventType.SettingDownloadComplete, EventType.SettingDownloadError, downloadDirectory);
			});
		}

		/// <summary>
		/// Picks the event triple from the server's operation, and several operations share one
		/// triple: OSUpgrade, for example, reports through the Update events. An operation not
		/// listed here starts no task and raises no event.
		/// </summary>
		public void BeginInitializer(ServerEntity server)
		{
			switch (server.GetOperation())
			{
			case OperationSFC.Initialize:
				Task.Run(delegate
				{
					Execute(server, EventType.InitializeStart, EventType.InitializeSuccess, EventType.InitializeFailure);
				});
				break;
			case OperationSFC.Truncate:
				Task.Run(delegate
				{
					Execute(server, EventType.TruncateStart, EventType.TruncateSuccess, EventType.TruncateFailure);
				});
				break;
			case OperationSFC.Update:
			case OperationSFC.UpdatePattern2:
			case OperationSFC.OSUpdate:
			case OperationSFC.OSUpgrade:
			case OperationSFC.AdvantechOSUpgrade:
				Task.Run(delegate
				{
					Execute(server, EventType.UpdateStart, EventType.UpdateSuccess, EventType.UpdateFailure);
				});
				break;
			case OperationSFC.Backup:
			case OperationSFC.DataManagementBackup:
			case OperationSFC.FullBackup:
				Task.Run(delegate
				{
					Execute(server, EventType.BackupStart, EventType.BackupSuccess, EventType.BackupFailure);
				});
				break;
			case OperationSFC.Restore:
			case OperationSFC.DataManagementRestore:
				Task.Run(delegate
				{
					Execute(server, EventType.RestoreStart, EventType.RestoreSuccess, EventType.RestoreFailure);
				});
				break;
			case OperationSFC.Download:
			case OperationSFC.DownloadSpecificFile:
			case OperationSFC.DownloadOSUpdateResultFile:
			case OperationSFC.Searchobjectlogdownload:
				Task.Run(delegate
				{
					Execute(server, EventType.DownloadStart, EventType.DownloadSuccess, EventType.DownloadFailure);
				});
				break;
			case OperationSFC.GetVersion:
			case OperationSFC.ShowSoftwareVersion:
				Task.Run(delegate
				{
					Execute(server, EventType.GetVersionStart, EventType.GetVersionSuccess, EventType.GetVersionFailure);
				});
				break;
			case OperationSFC.Reboot:
				Task.Run(delegate
				{
					// The failure event here is the reboot-specific RebootFailure event, so
					// listeners see a failed reboot as a reboot failure.
					Execute(server, EventType.RebootStart, EventType.RebootSuccess, EventType.RebootFailure);
				});
				break;
			}
		}

		/// <summary>
		/// Exceptions from choosing the directory, building the manager or running the operation
		/// all land in the catch. The task therefore never faults, and the failure event is the
		/// only signal. Start is raised before the directory is chosen, so listeners see start even
		/// when that step fails.
		/// </summary>
		private void Execute(ServerEntity server, EventType start, EventType success, EventType failure, string path = null)
		{
			try
			{
				OnStatusChanged(start, server, null);
				// A null path, as from BeginInitializer, means MakeBackupDirectory supplies the
				// directory.
				path = path ?? MakeBackupDirectory(server);
				CreateCommandManager(path).Execute(server.Operation, server);
				OnStatusChanged(success, server, null);
			}
			catch (Exception exception)
			{
				OnStatusChanged(failure, server, exception);
			}
		}

		/// <summary>
		/// Each += adds the handler delegate as it is at this moment. Handlers subscribed to the
		/// controller later do not hear this run, and a null field adds nothing. ActionExecuting
		/// reaches only the proxy invoker, and ProgressChanged only the command manager.
		/// </summary>
		private CommandManager CreateCommandManager(string workDirectory)
		{
			ProxyInvoker proxyInvoker = new ProxyInvoker();
			proxyInvoker.StatusChanged += _statusChanged;
			proxyInvoker.ActionExecuting += _actionExecuting;
			proxyInvoker.ActionExecution += _actionExecution;
			proxyInvoker.ProcessStateChanged += _processStateChanged;
			proxyInvoker.SynchronizingObject = base.SynchronizingObject;
			proxyInvoker.WorkDirectory = workDirectory;
			CommandManager commandManager = new CommandManager(proxyInvoker);
			commandManager.StatusChanged += _statusChanged;
			commandManager.ActionExecution += _actionExecution;
			commandManager.ProcessStateChanged += _processStateChanged;
			commandManager.ProgressChanged += _progressChanged;
			commandManager.SynchronizingObject = base.SynchronizingObject;
			// The manager takes its directory from the invoker, so both use the same path.
			commandManager.WorkDirectory = proxyInvoker.WorkDirectory;
			commandManager.Messages = base.Messages;
			commandManager.Load();
			return commandManager;
		}

		/// <summary>
		/// Both overloads pass the EventType to the base as its underlying integer through
		/// Convert.ToInt32.
		/// </summary>
		private void OnStatusChanged(EventType eventType, INetDevice server)
		{
			base.OnStatusChanged(Convert.ToInt32(eventType), server);
		}

		private void OnStatusChanged(EventType eventType, INetDevice server, Exception exception)
		{
			base.OnStatusChanged(Convert.ToInt32(eventType), server, exception);
		}
	}
}
