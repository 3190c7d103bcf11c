/*
 * Lets the user choose a settings data file, a target system and model, a settings folder and a
 * controller address, then uploads the folder's files to that controller. The handlers feed each
 * other. Picking a data file selects the system, model and address. Picking a model selects a
 * process from the uploader configuration, resets the folder and rebuilds the file grid. The
 * grid's existence check, together with the folder, system and ping-button state, decides whether
 * Upload is enabled. Upload copies any added files into the folder, runs an OperationController
 * behind a modal progress dialog, logs the added files and may replace the address. A background
 * worker scrolls the status label while overwrite saving is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ProgressChangedEventArgs = System.ComponentModel.ProgressChangedEventArgs;
using VALRIVIA.Framework.Collections;
using VALRIVIA.Framework.Globalization.Formatter;
using VALRIVIA.Framework.Globalization.Localizer;
using VALRIVIA.Framework.Net.Scripts;
using VALRIVIA.Framework.UI.Forms.Control;
using VALRIVIA.Framework.Util;
using Midarel.Entity;
using Midarel.File;
using Midarel.Manager;
using Midarel.SFC.Controllers;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.UI.Forms.Control;
using Midarel.SFC.Utilities;

namespace Midarel.SFC;

public partial class UploadWindow : BaseWindow
{
	/// <summary>
	/// Stays true until the last step of Initialize, so the two combo handlers ignore the
	/// selections Initialize makes while filling the combos.
	/// </summary>
	private bool _isInitialize = true;

	/// <summary>
	/// Extra files picked through FileAddButton. ChangeSystemType empties this list on every system
	/// or model change. Execute copies these files into the folder before uploading, and OutputLogs
	/// logs them.
	/// </summary>
	private List<FileInfo> _addFileList = new List<FileInfo>();

	/// <summary>
	/// Created once by ShowDebugWindow during Initialize and disposed when the form closes. Execute
	/// attaches it to the controller when it exists.
	/// </summary>
	private DebugWindow _debug;

	/// <summary>
	/// Copied from the grid's IsAllExist by SetFileList. It keeps its previous value when
	/// SetFileList returns early because there is no model or no matching process. Check and
	/// ChangeUploadEnabled both require it to be true.
	/// </summary>
	private bool _allExists;

	/// <summary>
	/// Keeps MessageBackgroundWorker_DoWork looping. Setting it false ends that loop within one 15
	/// ms tick.
	/// </summary>
	private bool _messageScroll;

	private UploaderManager _uploaderManager = new UploaderManager();

	/// <summary>
	/// The caller may preset this before the form initializes, and Initialize selects the matching
	/// system entry from it. After initialization only the system combo handler changes it, and
	/// ChangeSystemType switches on it.
	/// </summary>
	public SystemTypes SelectedSystem { get; set; } = SystemTypes.None;


	/// <summary>
	/// After initialization this is written only by the model combo handler, from the model's
	/// ServerType. For DIDO it decides which default and stored address is used, and GetNewAddress
	/// reads it.
	/// </summary>
	public ServerTypes SelectedServer { get; set; }

	/// <summary>
	/// Read only in Initialize, to preselect the model.
	/// </summary>
	public int SelectedModelNo { get; set; }

	/// <summary>
	/// The initial data file path, which Initialize writes into the text box. The browse button
	/// also updates it.
	/// </summary>
	public string SelectedFile { get; set; } = string.Empty;


	/// <summary>
	/// Hidden from the designer's property grid; it always returns yellow.
	/// </summary>
	[Browsable(false)]
	public Color AddFileColor => Color.Yellow;

	/// <summary>
	/// The Upload subfolder of the application's temporary path. It replaces the user's folder for
	/// models with AllowNewSettingFileFormat, and CreateUploadJsonSetting recreates it every time
	/// SetFileList finds a process.
	/// </summary>
	private string WorkUploadPath { get; } = Path.Combine(AppUtility.GetAppTemporaryPath(), "Upload");


	/// <summary>
	/// Together with CurrentSetting, this caches the last settings read, keyed by the path they
	/// came from (see GetSettings).
	/// </summary>
	private string CurrentSettingFilePath { get; set; }

	private Settings CurrentSetting { get; set; }

	public UploadWindow()
	{
		// Subscribed before InitializeComponent so closing always stops the scroll loop and
		// disposes the debug window.
		base.FormClosed += CompliantUploadWindow_FormClosed;
		InitializeComponent();
	}

	private void CompliantUploadWindow_FormClosed(object sender, FormClosedEventArgs e)
	{
		try
		{
			_messageScroll = false;
			// The debug window is shown without an owner, so it does not close with this form and
			// has to be disposed here.
			if (_debug != null && !_debug.IsDisposed)
			{
				_debug.Dispose();
			}
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
	}

	/// <summary>
	/// Reacts to a new data file path. A missing file does nothing. Otherwise the file's settings
	/// choose the system, model, folder and address, and the upload button state is always
	/// refreshed in finally.
	/// </summary>
	private void DataFileTextBox_TextChanged(object sender, EventArgs e)
	{
		try
		{
			if (string.IsNullOrEmpty(DataFileTextBox.Text) || !System.IO.File.Exists(DataFileTextBox.Text))
			{
				return;
			}
			Settings settings = GetSettings();
			if (settings == null)
			{
				return;
			}
			// The lookup runs with throwException false, so an unknown system or model returns
			// null and is reported through the same message as a country mismatch.
			SystemModelDefault systemDefault = GetSystemDefault(settings.SystemType, settings.SystemModelNo, throwException: false);
			if (systemDefault == null || systemDefault.CountryType != settings.CountryType)
			{
				// Clearing the text raises this handler again. That nested call returns early
				// because the text is empty, and the exception below then reaches the user as an
				// application message.
				DataFileTextBox.Text = string.Empty;
				throw new ApplicationException(GetMessage(MessageID._111));
			}
			// Setting the value raises TargetSystemComboBox_SelectedValueChanged, which, after
			// initialization, picks the system's default model. The next two calls rebuild the
			// model list and then override that choice with the model stored in the file.
			TargetSystemComboBox.SelectedValue = Convert.ToInt32(settings.SystemType);
			ChangeModelName();
			SetModelName(settings.SystemType, settings.SystemModelNo);
			HistoryEntity historyEntity = base.Parameter.ProjectEntity.HistoryCollection.GetFileHistory(DataFileTextBox.Text);
			// The history path is used only while the folder box is enabled. A disabled box means
			// the folder is fixed to WorkUploadPath.
			if (FileFolderTextBox.Enabled && historyEntity != null && Enumerable.Any(historyEntity.OutputPath))
			{
				FileFolderTextBox.Text = historyEntity.OutputPath[0];
			}
			SetAddress();
		}
		catch (ApplicationException ex)
		{
			ShowApplicationException(ex);
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
		finally
		{
			ChangeUploadEnabled();
		}
	}

	private void DataFileBrowseButton_Click(object sender, EventArgs e)
	{
		try
		{
			IEnumerable<string> extensions = Enumerable.Empty<string>();
			// With no system selected the filter lists every known extension. Otherwise it lists
			// only the selected model's extension; with no model selected the pattern becomes
			// "*.".
			if (!(TargetSystemComboBox.SelectedValue is int))
			{
				extensions = new SystemModelDefaultManager().GetAllFileExtensions(true);
			}
			else
			{
				extensions = new string[] { string.Format("*.{0}", GetSystemDefault()?.FileExtension) };
			}
			// The localized message is used as a format string, and its placeholder receives the
			// patterns joined by semicolons. For example, extensions a and b give "*.a;*.b".
			string filter = string.Format(GetMessage(MessageID._5), string.Join(";", extensions));
			using OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = filter;
			openFileDialog.FileName = DataFileTextBox.Text;
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				DataFileTextBox.Text = openFileDialog.FileName;
				// The text box is read-only, so this dialog is the user's only way to change the
				// data file. The assignment above has already run DataFileTextBox_TextChanged.
				SelectedFile = DataFileTextBox.Text;
			}
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
	}

	private void FileFolderTextBox_TextChanged(object sender, EventArgs e)
	{
		try
		{
			// Every folder change rebuilds the grid, so the existence check reflects the new
			// folder.
			SetFileList();
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
		finally
		{
			ChangeUploadEnabled();
		}
	}

	private void FileFolderButton_Click(object sender, EventArgs e)
	{
		try
		{
			using FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.Description = GetMessage(MessageID._903);
			folderBrowserDialog.SelectedPath = FileFolderTextBox.Text;
			// Without a New Folder button, the user can only pick an existing folder.
			folderBrowserDialog.ShowNewFolderButton = false;
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				FileFolderTextBox.Text = folderBrowserDialog.SelectedPath;
			}
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
	}

	private void TargetSystemComboBox_SelectedValueChanged(object sender, EventArgs e)
	{
		try
		{
			if (TargetSystemComboBox.SelectedValue is int && !_isInitialize)
			{
				// Picking a system loads its model list and selects its default model. That in
				// turn raises the model handler.
				SelectedSystem = (SystemTypes)(int)TargetSystemComboBox.SelectedValue;
				ChangeModelName(isSetDefault: true);
			}
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
		finally
		{
			ChangeUploadEnabled();
		}
	}

	private void TargetSystemModelComboBox_SelectedValueChanged(object sender, EventArgs e)
	{
		try
		{
			if (TargetSystemModelComboBox.SelectedValue is SystemModelDefault && !_isInitialize)
			{
				SystemModelDefault systemDefault = GetSystemDefault();
				// The server type is set first because ChangeSystemType reads SelectedServer.
				// ChangeSystemType also clears the added files and may reset the folder before
				// SetFileList rebuilds the grid.
				SelectedServer = systemDefault.ServerType;
				ChangeSystemType();
				SetFileList();
				// If the box was checked, unchecking it raises CheckedChanged, which stops the
				// scrolling message.
				FileSaveCheckBox.Checked = false;
			}
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
		finally
		{
			ChangeUploadEnabled();
		}
	}

	private void FileSaveCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		try
		{
			ChangeFileSaveChecked();
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
	}

	private void FileOutlineTextBox_EnabledChanged(object sender, EventArgs e)
	{
		try
		{
			BasicTextBox basicTextBox = (BasicTextBox)sender;
			// Keeps the outline box's back colour in step with its enabled state: window colour
			// when enabled, DisabledBackColor when disabled.
			Color disabledBackColor = (basicTextBox.Enabled ? SystemColors.Window : basicTextBox.DisabledBackColor);
			basicTextBox.BackColor = disabledBackColor;
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
	}

	private void IpAddressNetworkBox_FieldChanged(object sender, NetworkBoxFieldChangedEventArgs e)
	{
		// Each field edit re-runs validation, so the ping and upload buttons follow the address as
		// it is typed.
		IpAddressNetworkBox_Validated(sender, e);
	}

	private void IpAddressNetworkBox_KeyDown(object sender, KeyEventArgs e)
	{
		// Enter acts as a Ping click, but only while the button is enabled, that is, while the
		// address parses.
		if (e.KeyCode == Keys.Return && PingButton.Enabled)
		{
			PingButton.PerformClick();
		}
	}

	private void IpAddressNetworkBox_Validated(object sender, EventArgs e)
	{
		try
		{
			// Ping is enabled only when the text parses as an IPAddress; the box's initial "..."
			// does not parse. Ping being enabled is also one of the conditions ChangeUploadEnabled
			// checks, so an unparseable address also disables Upload.
			PingButton.Enabled = IPAddress.TryParse(IpAddressNetworkBox.Text, out var _);
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
		finally
		{
			ChangeUploadEnabled();
		}
	}

	private async void PingButton_Click(object sender, EventArgs e)
	{
		try
		{
			// The whole form is disabled while the ping runs on the thread pool and is re-enabled
			// in finally, even after an error.
			Enabled = false;
			StringBuilder result = null;
			await Task.Run(() => result = NetworkUtility.CheckPing(IpAddressNetworkBox.Text, MessageManager));
			if (result != null)
			{
				MessageBox.Show(this, result?.ToString(), "ping");
			}
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
		finally
		{
			Enabled = true;
		}
	}

	/// <summary>
	/// Reports progress 0 about every 15 ms, which moves the label one pixel each time. The flag is
	/// tested after the first report, so at least one report is always sent.
	/// </summary>
	private void MessageBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
	{
		while (true)
		{
			MessageBackgroundWorker.ReportProgress(0);
			Thread.Sleep(15);
			if (!_messageScroll)
			{
				break;
			}
		}
	}

	private void MessageBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
	{
		try
		{
			// Only progress value 0 moves the label; DoWork never reports any other value.
			if (e.ProgressPercentage != 0)
			{
				return;
			}
			// When the label's right edge reaches x=0 or less, it jumps back to the form's width.
			// For example, with Left -100 and Width 100 the sum is 0, so Left becomes the form
			// width, minus the 1 taken off below.
			if (StatusMessageLabel.Left + StatusMessageLabel.Width <= 0)
			{
				StatusMessageLabel.Left = base.Width;
			}
			StatusMessageLabel.Left -= 1;
		}
		catch (Exception ex)
		{
			// Errors here are only traced, because this runs about every 15 ms and a dialog on
			// each tick would flood the user.
			Trace.TraceError(ex.ToString());
		}
	}

	private void MessageBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		try
		{
			if (e.Error != null)
			{
				ShowException(e.Error);
			}
			// Puts the label back at the left edge once scrolling stops.
			StatusMessageLabel.Left = 0;
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
	}

	private void UploadButton_Click(object sender, EventArgs e)
	{
		try
		{
			// Check refreshes the grid and throws an InadequateInputGridException when files are
			// missing. That exception is reported as an application message, not as an unexpected
			// error.
			Check();
			Execute();
		}
		catch (InadequateInputGridException ex)
		{
			ShowApplicationException(ex);
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
	}

	private void FileAddButton_Click(object sender, EventArgs e)
	{
		try
		{
			using OpenFileDialog openFileDialog = new OpenFileDialog();
			SystemModelDefault systemDefault = GetSystemDefault();
			// The model's additional-file extensions fill the localized filter format.
			openFileDialog.Filter = GetMessage(MessageID._1408, new object[] { systemDefault.AdditionalUploadFileExtensions });
			openFileDialog.Multiselect = true;
			if (openFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string[] invalidFiles = GetInvalidFileAsAdditional(openFileDialog.FileNames);
			// Adding is all-or-nothing: if any picked file fails the name rules, none are added,
			// and the failing names are listed one per line.
			if (invalidFiles.Length != 0)
			{
				string[] fileNames = Array.ConvertAll(invalidFiles, Path.GetFileName);
				string joinedFileNames = string.Join(Environment.NewLine, fileNames);
				string message = GetMessage(MessageID._1410, new object[] { joinedFileNames });
				MessageBox.Show(this, message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				AddFileList(openFileDialog.FileNames);
			}
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
	}

	private void StatusChanged(object sender, StatusChangedEventArgs e)
	{
		try
		{
			EventType eventType = (EventType)e.EventType;
			// The unsigned subtraction passes only event values 18 through 20. For example, 19
			// becomes 1, which passes, while 17 wraps to 4294967295, which fails.
			if ((uint)(eventType - 18) <= 2u)
			{
				string folderPath = FileFolderTextBox.Text;
				string defFileName = AppUtils.GetAppSetting("DefNo");
				string defFilePath = Path.Combine(folderPath, defFileName);
				// The temporary name swaps the configured name's extension for ".$$$". For
				// example, a.b becomes a.$$$ in the same folder.
				string tempFilePath = Path.Combine(folderPath, defFileName.Replace(Path.GetExtension(defFileName), ".$$$"));
				if (System.IO.File.Exists(tempFilePath))
				{
					// Only on a success event does the temporary copy replace the configured file.
					// On the other two events it is simply deleted.
					if (eventType == EventType.UploadSuccess)
					{
						System.IO.File.Copy(tempFilePath, defFilePath, overwrite: true);
					}
					System.IO.File.Delete(tempFilePath);
				}
			}
		}
		catch (Exception ex)
		{
			ShowException(ex);
		}
	}

	protected override void Initialize()
	{
		base.Initialize();
		BasicStatusBar1.Visible = true;
		UploadFileListGridView.Initialize(base.MessageManager);
		TargetSystemComboBox.DataSource = new CountrySettingManager().GetSystemListResource(FunctionTypes.Upload);
		// Clears the selection that binding the data source applies, so the assignment below
		// starts from no selection.
		TargetSystemComboBox.SelectedIndex = -1;
		// Selects the entry whose value is the preset SelectedSystem; when none matches, the value
		// falls back to SystemTypes.None so the combo is left without a matching selection instead
		// of throwing.
		TargetSystemComboBox.SelectedValue = Enumerable.FirstOrDefault(Enumerable.OfType<ResourceItem>(TargetSystemComboBox.Items), (ResourceItem i) => i.Value is int && (SystemTypes)i.Value == SelectedSystem).GetOrDefault((ResourceItem i) => i.Value, (object)SystemTypes.None);
		ChangeModelName();
		SetModelName(SelectedSystem, SelectedModelNo);
		ChangeSystemType();
		// Raises DataFileTextBox_TextChanged when the text changes, and that handler is not held
		// back by _isInitialize. A preset file can therefore override the system, model and
		// address chosen above.
		DataFileTextBox.Text = SelectedFile;
		SetFileList();
		IpAddressNetworkBox_Validated(this, EventArgs.Empty);
		DataFileTextBox.Select(0, 0);
		// FileAddButton is shown only in secret mode. ChangeSystemType still decides whether it is
		// enabled.
		if (base.IsSecretMode)
		{
			FileAddButton.Visible = true;
		}
		ShowDebugWindow();
		// Cleared last, so the combo handlers respond only to changes the user makes after setup.
		_isInitialize = false;
	}

	private void Check()
	{
		// Rebuilds the grid first, so the existence check reads the disk as it is at click time.
		SetFileList();
		if (!_allExists)
		{
			throw new InadequateInputGridException(GetMessage(MessageID._1405), UploadFileListGridView.Grid, -1, 0);
		}
	}

	/// <summary>
	/// 一覧のフォルダーをコントローラーへアップロードします。追加したファイルはフォルダーに加えてからアップロードし、
	/// 進み具合をダイアログに表示して、終わったら結果を知らせます。
	/// </summary>
	private void Execute()
	{
		SystemModelDefault systemDefault = GetSystemDefault();
		string folderPath = FileFolderTextBox.Text;
		foreach (FileInfo addFile in _addFileList)
		{
			// Files with the same name already in the folder are overwritten.
			System.IO.File.Copy(addFile.FullName, Path.Combine(folderPath, addFile.Name), overwrite: true);
		}
		ServerEntity server = new ServerEntity(IpAddressNetworkBox.Text)
		{
			SystemType = systemDefault.SystemType,
			ServerType = systemDefault.ServerType
		};
		server.SetOperation(OperationSFC.Upload);
		server.SetLanguage();
		server.SetSystemDefault(systemDefault);
		server.SetSettingFilePath(DataFileTextBox.Text);
		server.SetAdditionalFiles(_addFileList);
		StatusChangedEventArgs result = null;
		using (DownloadProgressDialog progressDialog = new DownloadProgressDialog
		{
			Parameter = base.Parameter
		})
		{
			OperationController controller = new OperationController
			{
				SynchronizingObject = this
			};
			// The dialog closes on the end event rather than on the script's Completed state, so
			// the result is known when ShowDialog returns, also for a failure before the script
			// starts.
			controller.ProcessStateChanged += delegate(object sender, ProcessStateChangedEventArgs e)
			{
				// Only the Started state is passed to the dialog.
				if (e.State == ProcessState.Started)
				{
					progressDialog.ProcessStateChanged(sender, e);
				}
			};
			controller.ProgressChanged += progressDialog.ProgressChanged;
			controller.StatusChanged += StatusChanged;
			controller.StatusChanged += delegate(object sender, StatusChangedEventArgs e)
			{
				// Either end event stores the arguments and sets DialogResult, which closes the
				// modal dialog and lets ShowDialog below return.
				if (e.EventType == (int)EventType.UploadSuccess || e.EventType == (int)EventType.UploadFailure)
				{
					result = e;
					progressDialog.DialogResult = DialogResult.OK;
				}
			};
			if (_debug != null)
			{
				controller.ActionExecution += _debug.ActionExecution;
			}
			// The upload starts before the dialog is shown. Its events are raised through this
			// form, which uses SynchronizingObject, and are processed while the dialog's modal
			// loop runs.
			controller.BeginUpload(folderPath, server);
			progressDialog.ShowDialog(this);
		}
		_debug?.OutputLog();
		// A failure event carries its Exception, which is rethrown wrapped. Logging, the address
		// update and the completion message therefore run only after a success.
		if (result.Exception != null)
		{
			throw new ApplicationException(GetMessage(MessageID.UploadFailed, result.Exception.Message), result.Exception);
		}
		OutputLogs();
		// A BNIF takes the address of its interface file once the files are in, so the next
		// connection goes there.
		string newAddress = GetNewAddress();
		if (!string.IsNullOrEmpty(newAddress))
		{
			IpAddressNetworkBox.Text = newAddress;
		}
		MessageBox.Show(this, GetMessage(MessageID.UploadCompleted), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
	}

	private void ChangeUploadEnabled()
	{
		// Upload needs all four: an existing folder, a selected system, a parseable address (shown
		// by Ping being enabled) and every required file present.
		UploadButton.Enabled = Directory.Exists(FileFolderTextBox.Text) && TargetSystemComboBox.SelectedIndex != -1 && PingButton.Enabled && _allExists;
	}

	private void ChangeFileSaveChecked()
	{
		// Also runs on the checkbox's EnabledChanged, so disabling the checkbox stops the
		// scrolling as well. When checked, the message is appended to the current label text
		// rather than replacing it.
		if (FileSaveCheckBox.Checked && FileSaveCheckBox.Enabled)
		{
			StatusMessageLabel.Text += GetMessage(MessageID._1407);
			_messageScroll = true;
			MessageBackgroundWorker.RunWorkerAsync();
		}
		else
		{
			_messageScroll = false;
			StatusMessageLabel.Text = GetMessage(MessageID._1406);
		}
	}

	private void ChangeSystemType()
	{
		SystemModelDefault systemDefault = GetSystemDefault();
		// DIDO lets the user edit the address in secret mode or for a BNIF server, and picks
		// default address 1 for BNIF, otherwise 0. VMS and MultiVMS allow editing only in secret
		// mode. Every other system allows editing and shows the status label.
		switch (SelectedSystem)
		{
		case SystemTypes.DIDO:
			IpAddressNetworkBox.Enabled = base.IsSecretMode || SelectedServer.IsBNIF();
			StatusMessageLabel.Visible = false;
			IpAddressNetworkBox.Text = (SelectedServer.IsBNIF() ? systemDefault.DefaultAddress[1] : systemDefault.DefaultAddress[0]);
			break;
		case SystemTypes.VMS:
		case SystemTypes.MultiVMS:
			IpAddressNetworkBox.Enabled = base.IsSecretMode;
			StatusMessageLabel.Visible = false;
			IpAddressNetworkBox.Text = systemDefault.DefaultAddress[0];
			break;
		default:
			IpAddressNetworkBox.Enabled = true;
			StatusMessageLabel.Visible = true;
			break;
		}
		if (systemDefault != null)
		{
			FileAddButton.Enabled = systemDefault.IsUploadableAdditionalFile(base.IsSecretMode);
			FileSaveCheckBox.Enabled = systemDefault.AllowSelectingOverwrite;
			FileFolderTextBox.Enabled = !systemDefault.AllowNewSettingFileFormat;
			// New-format models lock the folder to WorkUploadPath. Setting the text raises
			// FileFolderTextBox_TextChanged, which rebuilds the grid.
			FileFolderTextBox.Text = (FileFolderTextBox.Enabled ? FileFolderTextBox.Text : WorkUploadPath);
			FileFolderButton.Enabled = FileFolderTextBox.Enabled;
		}
		else
		{
			FileAddButton.Enabled = false;
			FileSaveCheckBox.Enabled = false;
		}
		// Files added for the previous model are dropped on every system or model change.
		_addFileList.Clear();
		if (FileSaveCheckBox.Enabled)
		{
			FileOutlineTextBox.Enabled = true;
			return;
		}
		FileOutlineTextBox.Enabled = false;
		FileOutlineTextBox.Clear();
	}

	private Entity.UploaderEntity GetUploader(SystemModelDefault systemDefault)
	{
		// Returns null when the manager has no collection. Otherwise it looks up the uploader by
		// system type, server type and Update.
		Entity.UploaderCollection uploaderCollection = _uploaderManager.GetUploaderCollection();
		if (uploaderCollection == null)
		{
			return null;
		}
		return uploaderCollection.GetUploader(systemDefault.SystemType, systemDefault.ServerType, systemDefault.Update);
	}

	private ProcessEntity GetProcess(Entity.UploaderEntity uploader, ProcessTypes processType)
	{
		// Returns the first process of the given type, or null when there is none.
		return Enumerable.FirstOrDefault(uploader.Process, (ProcessEntity p) => p.ProcessType == processType);
	}

	/// <summary>
	/// Starts from the 前処理 process. Detail-setting models switch to 詳細設定保護モード in secret mode, or
	/// when the data file's SystemSetting is in Detail mode. Otherwise AllowMiddleEastESMA, or a
	/// matching additional-file condition, switches to 追加アップロードリスト順序. Any of these falls back to
	/// 前処理 when the uploader lacks that process.
	/// </summary>
	private ProcessEntity GetMatchProcess(SystemModelDefault systemDefault)
	{
		Entity.UploaderEntity uploader = GetUploader(systemDefault);
		if (uploader == null)
		{
			return null;
		}
		ProcessEntity process = GetProcess(uploader, ProcessTypes.前処理);
		Settings settings = GetSettings();
		if (systemDefault.DetailSettingMode)
		{
			if (base.IsSecretMode)
			{
				process = GetProcess(uploader, ProcessTypes.詳細設定保護モード) ?? process;
			}
			else if (settings != null && settings.SystemSetting.DetailSettingMode == SettingModeType.Detail)
			{
				process = GetProcess(uploader, ProcessTypes.詳細設定保護モード) ?? process;
			}
		}
		else if (systemDefault.AllowMiddleEastESMA)
		{
			process = GetProcess(uploader, ProcessTypes.追加アップロードリスト順序) ?? process;
		}
		else if (IsUploadListAdditionalFile(settings, systemDefault))
		{
			process = GetProcess(uploader, ProcessTypes.追加アップロードリスト順序) ?? process;
		}
		return process;
	}

	private bool IsUploadListAdditionalFile(Settings settings, SystemModelDefault systemDefault)
	{
		if (settings == null)
		{
			return false;
		}
		// UploadableAdditionalFile is comma-separated: field 1 names a SystemSetting property and
		// field 2 gives the expected value, while field 0 is not read here. For example,
		// "x,Mode,On" reads SystemSetting.Mode and matches "on", since the comparison ignores
		// case. Fewer than three fields gives false.
		string[] conditions = systemDefault.UploadableAdditionalFile.Split(new char[] { ',' });
		if (conditions.Length < 3)
		{
			return false;
		}
		string propertyName = conditions[1];
		string expectedValue = conditions[2];
		string actualValue = ReflectionUtils.GetPropertyValue(propertyName, settings.SystemSetting).ToString();
		return string.Equals(expectedValue, actualValue, StringComparison.OrdinalIgnoreCase);
	}

	private void SetAddress()
	{
		// Without an existing data file, all three address boxes are cleared.
		if (string.IsNullOrEmpty(DataFileTextBox.Text) || !System.IO.File.Exists(DataFileTextBox.Text))
		{
			IpAddressNetworkBox.Text = string.Empty;
			SubnetNetworkBox.Text = string.Empty;
			GatewayNetworkBox.Text = string.Empty;
			return;
		}
		Settings settings = GetSettings();
		switch (settings.SystemType)
		{
		case SystemTypes.集中コントローラ端子台:
		case SystemTypes.集中コントローラ本体:
			IpAddressNetworkBox.Text = settings.ControllerSetting.IPAddress;
			SubnetNetworkBox.Text = settings.ControllerSetting.SubnetMask;
			GatewayNetworkBox.Text = settings.ControllerSetting.DefaultGateway;
			break;
		case SystemTypes._0Wire_settlement:
		case SystemTypes.One_wire_settlement:
		case SystemTypes.TwoWire_settlement:
		case SystemTypes.MultiSetController:
			IpAddressNetworkBox.Text = settings.CompliantSetting.IPAddress;
			SubnetNetworkBox.Text = settings.CompliantSetting.SubnetMask;
			GatewayNetworkBox.Text = settings.CompliantSetting.DefaultGateway;
			break;
		case SystemTypes.DIDO:
			// A stored address made only of dots, like "...", counts as empty and is filled from
			// the model's first default address. This writes into the cached settings.
			if (string.IsNullOrEmpty(((GenericCollection<ServerSetting>)settings.ServerSettings)[0].IPAddress.Replace(".", string.Empty)))
			{
				((GenericCollection<ServerSetting>)settings.ServerSettings)[0].IPAddress = GetSystemDefault().DefaultAddress[0];
			}
			// For a BNIF server the IP comes from the second server entry, but the subnet and
			// gateway still come from the first.
			IpAddressNetworkBox.Text = (SelectedServer.IsBNIF() ? ((GenericCollection<ServerSetting>)settings.ServerSettings)[1].IPAddress : ((GenericCollection<ServerSetting>)settings.ServerSettings)[0].IPAddress);
			SubnetNetworkBox.Text = ((GenericCollection<ServerSetting>)settings.ServerSettings)[0].SubnetMask;
			GatewayNetworkBox.Text = ((GenericCollection<ServerSetting>)settings.ServerSettings)[0].DefaultGateway;
			break;
		case SystemTypes.VMS:
		case SystemTypes.MultiVMS:
			if (string.IsNullOrEmpty(((GenericCollection<ServerSetting>)settings.ServerSettings)[0].IPAddress.Replace(".", string.Empty)))
			{
				((GenericCollection<ServerSetting>)settings.ServerSettings)[0].IPAddress = GetSystemDefault().DefaultAddress[0];
			}
			IpAddressNetworkBox.Text = ((GenericCollection<ServerSetting>)settings.ServerSettings)[0].IPAddress;
			SubnetNetworkBox.Text = ((GenericCollection<ServerSetting>)settings.ServerSettings)[0].SubnetMask;
			GatewayNetworkBox.Text = ((GenericCollection<ServerSetting>)settings.ServerSettings)[0].DefaultGateway;
			break;
		case SystemTypes.QPIC:
			IpAddressNetworkBox.Text = ((GenericCollection<ServerSetting>)settings.ServerSettings)[0].IPAddress;
			SubnetNetworkBox.Text = ((GenericCollection<ServerSetting>)settings.ServerSettings)[0].SubnetMask;
			GatewayNetworkBox.Text = ((GenericCollection<ServerSetting>)settings.ServerSettings)[0].DefaultGateway;
			break;
		}
	}

	/// <summary>
	/// Returns without touching the grid or _allExists when no model is selected or no process
	/// matches.
	/// </summary>
	private void SetFileList()
	{
		SystemModelDefault systemDefault = GetSystemDefault();
		if (systemDefault == null)
		{
			return;
		}
		ProcessEntity matchProcess = GetMatchProcess(systemDefault);
		if (matchProcess != null)
		{
			// Runs before the grid update, so for new-format models the data file is already
			// copied into WorkUploadPath when the grid checks which files exist.
			CreateUploadJsonSetting(matchProcess);
			UploadFileListGridView.UpdateValue(systemDefault, FileFolderTextBox.Text, GetMatchOrders(matchProcess, systemDefault), _addFileList);
			_allExists = UploadFileListGridView.IsAllExist;
		}
	}

	private void AddFileList(string[] filePaths)
	{
		// Skips paths already in the list, comparing full paths as exact, case-sensitive strings.
		// Only the new files are passed to the grid.
		FileInfo[] newFiles = Enumerable.ToArray(Enumerable.Select(Enumerable.Where(filePaths, (string f) => !_addFileList.Exists((FileInfo info) => info.FullName == f)), (string f) => new FileInfo(f)));
		_addFileList.AddRange(newFiles);
		UploadFileListGridView.SetAdditionalFiles(newFiles);
	}

	private void OutputLogs()
	{
		LogCollection logCollection = new LogCollection();
		foreach (FileInfo addFile in _addFileList)
		{
			LogEntity logEntity = new LogEntity
			{
				FileName = addFile.FullName.Replace(Path.DirectorySeparatorChar.ToString(), "/"),
				Size = addFile.Length,
				LastWriteDate = addFile.LastWriteTime
			};
			((GenericCollection<LogEntity>)logCollection).Add(logEntity);
		}
		// No log file is written when no files were added.
		if (EnumerableExtensions.IsEmpty(logCollection))
		{
			return;
		}
		// The configured path is a format string whose placeholder receives a 14-digit timestamp,
		// such as 20240101093000 for 9:30:00 on 1 January 2024.
		string path = string.Format(FileUtility.GetAppSettingPath("AddFileLog"), DateTime.Now.ToString("yyyyMMddHHmmss"));
		FileUtility.TryCreateDirectory(Path.GetDirectoryName(path));
		using LogStream logStream = new LogStream(path, GetSystemDefault().GetTemplateFullPath());
		logStream.Write(logCollection);
	}

	private string GetNewAddress()
	{
		// Only a BNIF server gets a new address; the empty string tells Execute to keep the
		// current one.
		if (!SelectedServer.IsBNIF())
		{
			return string.Empty;
		}
		DefFileCommonManager manager = new DefFileCommonManager();
		((AbstractTemplateManager)manager).Load(GetSystemDefault().GetTemplateFullPath());
		return manager.GetAddressFromInterface(FileFolderTextBox.Text);
	}

	private void ChangeModelName()
	{
		ChangeModelName(isSetDefault: false);
	}

	private void ChangeModelName(bool isSetDefault)
	{
		CorrespondenceModelCollection correspondenceModelCollection = base.Parameter.SystemModelNameEntity.GetCorrespondenceModelCollection(SelectedSystem, base.IsSecretMode);
		TargetSystemModelComboBox.DataSource = new SystemModelDefaultManager().GetSystemModelDefaultList(correspondenceModelCollection, true);
		TargetSystemModelComboBox.DisplayMember = "ModelName";
		// The model combo is enabled only when the system has more than one model, and only then
		// is the default model applied. Replacing DataSource can raise the model handler.
		TargetSystemModelComboBox.Enabled = ((GenericCollection<CorrespondenceModel>)correspondenceModelCollection).Count > 1;
		if (isSetDefault && TargetSystemModelComboBox.Enabled)
		{
			SetModelName(correspondenceModelCollection.GetDefaultModel());
		}
	}

	private void SetModelName(SystemTypes systemType, int modelNo)
	{
		CorrespondenceModel correspondenceModel = base.Parameter.SystemModelNameEntity.GetCorrespondenceModel(systemType, modelNo);
		SetModelName(correspondenceModel);
	}

	private void SetModelName(CorrespondenceModel setModel)
	{
		if (setModel == null)
		{
			return;
		}
		IReadOnlyList<SystemModelDefault> currentSystemModelDefaultList = (IReadOnlyList<SystemModelDefault>)TargetSystemModelComboBox.DataSource;
		// Selects the list index whose ModelNo equals the model's No. When none matches, the
		// current index is kept.
		TargetSystemModelComboBox.SelectedIndex = Enumerable.FirstOrDefault(Enumerable.Select(currentSystemModelDefaultList, (SystemModelDefault d, int i) => new
		{
			item = d,
			index = i
		}), x => x.item.ModelNo == setModel.No).GetOrDefault(x => x.index, TargetSystemModelComboBox.SelectedIndex);
	}

	private string[] GetInvalidFileAsAdditional(string[] selectedAdditionalFiles)
	{
		SystemModelDefault systemDefault = GetSystemDefault();
		Entity.UploaderEntity uploader = GetUploader(systemDefault);
		if (uploader == null)
		{
			// With no uploader or no 例外あり追加リスト順序 process, the empty result means every picked file
			// is accepted.
			return Enumerable.ToArray(Enumerable.Empty<string>());
		}
		ProcessEntity process = GetProcess(uploader, ProcessTypes.例外あり追加リスト順序);
		if (process == null)
		{
			return Enumerable.ToArray(Enumerable.Empty<string>());
		}
		List<string> invalidFiles = new List<string>();
		foreach (string filePath in selectedAdditionalFiles)
		{
			bool matched = false;
			OrderEntity[] matchOrders = GetMatchOrders(process, systemDefault);
			foreach (OrderEntity orderEntity in matchOrders)
			{
				// A file passes if its name matches any File order's Name used as a
				// case-insensitive pattern. The pattern is not anchored, so "abc" also matches
				// "xabcx.txt".
				if (orderEntity.ObjectType == ObjectTypes.File && new Regex(orderEntity.Name, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant).IsMatch(Path.GetFileName(filePath)))
				{
					matched = true;
					break;
				}
			}
			if (!matched)
			{
				invalidFiles.Add(filePath);
			}
		}
		return invalidFiles.ToArray();
	}

	private Settings GetSettings()
	{
		// Returns the cached settings when IsKeyword matches the stored path against the current
		// text. Otherwise it reads the file again, or stores null for empty text, and records the
		// path.
		if (CurrentSettingFilePath.IsKeyword(DataFileTextBox.Text))
		{
			return CurrentSetting;
		}
		CurrentSetting = (DataFileTextBox.Text.IsNotEmpty(false) ? new SettingManager().Read(DataFileTextBox.Text) : null);
		CurrentSettingFilePath = DataFileTextBox.Text;
		return CurrentSetting;
	}

	private SystemModelDefault GetSystemDefault(SystemTypes systemType, int modelNo, bool throwException = true)
	{
		// With throwException false, an unknown system or model returns null for the caller to
		// handle.
		return new SystemModelDefaultManager().GetSystemModelDefault(systemType, modelNo, throwException);
	}

	private SystemModelDefault GetSystemDefault()
	{
		// Null while no model is selected.
		return TargetSystemModelComboBox.SelectedValue as SystemModelDefault;
	}

	private OrderEntity[] GetMatchOrders(ProcessEntity process, SystemModelDefault systemDefault)
	{
		// The process filters its orders by the current data file's settings and the model.
		return process.GetMatchOrders(GetSettings(), systemDefault);
	}

	private bool CanValidateVersion()
	{
		DefFileCommonManager manager = new DefFileCommonManager();
		((AbstractTemplateManager)manager).Load(GetSystemDefault().GetTemplateFullPath());
		// Loads the model's template, then asks whether the folder's files have the data column
		// length it describes.
		return manager.ExistDataColumnLength(FileFolderTextBox.Text);
	}

	private bool HasResidentialRAC()
	{
		// These checks read the data file directly, bypassing the GetSettings cache. They fall
		// back to scanning the folder through the model's template when the file yields no
		// settings.
		Settings settings = new SettingManager().Read(DataFileTextBox.Text);
		if (settings != null)
		{
			return Enumerable.Any(SettingsExtensions.GetIndoors(settings), (IndoorSetting x) => IndoorSettingExtensions.IsResidentialRAC(x));
		}
		DefFileCommonManager manager = new DefFileCommonManager();
		((AbstractTemplateManager)manager).Load(GetSystemDefault().GetTemplateFullPath());
		return manager.ExistResidentialRacFile(FileFolderTextBox.Text);
	}

	private bool HasDualSetpointSetting()
	{
		Settings settings = new SettingManager().Read(DataFileTextBox.Text);
		if (settings != null)
		{
			return PermissionsExtensions.IsAllow(settings.SystemSetting.AllowedDualSetPointSetting);
		}
		DefFileCommonManager manager = new DefFileCommonManager();
		((AbstractTemplateManager)manager).Load(GetSystemDefault().GetTemplateFullPath());
		return manager.ExistAutoSetpoint(FileFolderTextBox.Text);
	}

	private void ShowDebugWindow()
	{
		// The window is created once even when it stays hidden, so Execute can still attach it and
		// write its log.
		_debug = _debug ?? new DebugWindow
		{
			Parameter = base.Parameter
		};
		if (base.IsSecretMaxLavel || AppUtility.AllowConnectionLog())
		{
			_debug.Show();
		}
	}

	private void CreateUploadJsonSetting(ProcessEntity process)
	{
		// The work folder is recreated on every call, also for models that do not use it.
		FileUtility.TryRecreateDirectory(WorkUploadPath);
		if (!GetSystemDefault().AllowNewSettingFileFormat)
		{
			return;
		}
		// The data file is copied under the name of the process's first File order.
		string fileName = Enumerable.FirstOrDefault(process.Order, (OrderEntity x) => x.ObjectType == ObjectTypes.File).GetOrDefault((OrderEntity x) => x.Name, string.Empty);
		if (System.IO.File.Exists(DataFileTextBox.Text))
		{
			System.IO.File.Copy(DataFileTextBox.Text, Path.Combine(WorkUploadPath, fileName), overwrite: true);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout and event wiring. FileSaveCheckBox routes both CheckedChanged and
	/// EnabledChanged to one handler. The path text boxes are read-only, and CancelActionButton is
	/// the form's CancelButton.
	/// </summary>
	private void InitializeComponent()
	{
		FileGroupBox = new BasicGroupBox();
		TargetSystemModelComboBox = new BasicComboBox();
		TargetSystemModelLabel = new BasicLabel();
		FileOutlineTextBox = new BasicTextBox();
		FileOutlineLabel = new BasicLabel();
		FileSaveCheckBox = new BasicCheckBox();
		TargetSystemComboBox = new BasicComboBox();
		TargetSystemLabel = new BasicLabel();
		FileFolderButton = new BasicButton();
		FileFolderTextBox = new BasicTextBox();
		FileFolderLabel = new BasicLabel();
		DataFileBrowseButton = new BasicButton();
		DataFileTextBox = new BasicTextBox();
		DataFileLabel = new BasicLabel();
		AddressGroupBox = new BasicGroupBox();
		PingButton = new BasicButton();
		GatewayNetworkBox = new NetworkBox();
		SubnetNetworkBox = new NetworkBox();
		GatewayLabel = new BasicLabel();
		SubnetLabel = new BasicLabel();
		IpAddressNetworkBox = new NetworkBox();
		IpAddressLabel = new BasicLabel();
		FileListGroupBox = new BasicGroupBox();
		UploadFileListGridView = new UploadFileListGridView();
		CancelActionButton = new BasicButton();
		UploadButton = new BasicButton();
		StatusMessageLabel = new Label();
		MessageBackgroundWorker = new BackgroundWorker();
		FileAddButton = new BasicButton();
		FileGroupBox.SuspendLayout();
		AddressGroupBox.SuspendLayout();
		FileListGroupBox.SuspendLayout();
		SuspendLayout();
		FileGroupBox.Controls.Add(TargetSystemModelComboBox);
		FileGroupBox.Controls.Add(TargetSystemModelLabel);
		FileGroupBox.Controls.Add(FileOutlineTextBox);
		FileGroupBox.Controls.Add(FileOutlineLabel);
		FileGroupBox.Controls.Add(FileSaveCheckBox);
		FileGroupBox.Controls.Add(TargetSystemComboBox);
		FileGroupBox.Controls.Add(TargetSystemLabel);
		FileGroupBox.Controls.Add(FileFolderButton);
		FileGroupBox.Controls.Add(FileFolderTextBox);
		FileGroupBox.Controls.Add(FileFolderLabel);
		FileGroupBox.Controls.Add(DataFileBrowseButton);
		FileGroupBox.Controls.Add(DataFileTextBox);
		FileGroupBox.Controls.Add(DataFileLabel);
		FileGroupBox.Location = new System.Drawing.Point(12, 12);
		FileGroupBox.Name = "FileGroupBox";
		FileGroupBox.Size = new System.Drawing.Size(631, 178);
		FileGroupBox.TabIndex = 0;
		FileGroupBox.TabStop = false;
		FileGroupBox.Text = "ファイル設定";
		TargetSystemModelComboBox.DropDownHeight = 144;
		TargetSystemModelComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		TargetSystemModelComboBox.FormattingEnabled = true;
		TargetSystemModelComboBox.IntegralHeight = false;
		TargetSystemModelComboBox.ItemHeight = 12;
		TargetSystemModelComboBox.Location = new System.Drawing.Point(142, 110);
		TargetSystemModelComboBox.Name = "TargetSystemModelComboBox";
		TargetSystemModelComboBox.Size = new System.Drawing.Size(260, 20);
		TargetSystemModelComboBox.TabIndex = 12;
		TargetSystemModelComboBox.SelectedValueChanged += new EventHandler(TargetSystemModelComboBox_SelectedValueChanged);
		TargetSystemModelLabel.AutoSize = true;
		CustomFormatter customFormatter = new CustomFormatter();
		customFormatter.FormatPattern = string.Empty;
		TargetSystemModelLabel.CustomFormatter = customFormatter;
		TargetSystemModelLabel.Location = new System.Drawing.Point(8, 114);
		TargetSystemModelLabel.Name = "TargetSystemModelLabel";
		TargetSystemModelLabel.Size = new System.Drawing.Size(35, 12);
		TargetSystemModelLabel.TabIndex = 11;
		TargetSystemModelLabel.Text = "model";
		TargetSystemModelLabel.Value = "model";
		FileOutlineTextBox.BackColor = SystemColors.Window;
		CustomFormatter customFormatter2 = new CustomFormatter();
		customFormatter2.FormatPattern = string.Empty;
		FileOutlineTextBox.CustomFormatter = customFormatter2;
		FileOutlineTextBox.Location = new System.Drawing.Point(142, 141);
		FileOutlineTextBox.Name = "FileOutlineTextBox";
		FileOutlineTextBox.Size = new System.Drawing.Size(388, 19);
		FileOutlineTextBox.TabIndex = 10;
		FileOutlineTextBox.EnabledChanged += new EventHandler(FileOutlineTextBox_EnabledChanged);
		FileOutlineLabel.AutoSize = true;
		CustomFormatter customFormatter3 = new CustomFormatter();
		customFormatter3.FormatPattern = string.Empty;
		FileOutlineLabel.CustomFormatter = customFormatter3;
		FileOutlineLabel.Location = new System.Drawing.Point(8, 144);
		FileOutlineLabel.Name = "FileOutlineLabel";
		FileOutlineLabel.Size = new System.Drawing.Size(87, 12);
		FileOutlineLabel.TabIndex = 9;
		FileOutlineLabel.Text = "設定ファイル概要";
		FileOutlineLabel.Value = "設定ファイル概要";
		FileSaveCheckBox.AutoSize = true;
		FileSaveCheckBox.Location = new System.Drawing.Point(424, 82);
		FileSaveCheckBox.Name = "FileSaveCheckBox";
		FileSaveCheckBox.Size = new System.Drawing.Size(100, 16);
		FileSaveCheckBox.TabIndex = 8;
		FileSaveCheckBox.Text = "上書き保存する";
		FileSaveCheckBox.UseVisualStyleBackColor = true;
		FileSaveCheckBox.CheckedChanged += new EventHandler(FileSaveCheckBox_CheckedChanged);
		FileSaveCheckBox.EnabledChanged += new EventHandler(FileSaveCheckBox_CheckedChanged);
		TargetSystemComboBox.DropDownHeight = 144;
		TargetSystemComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		TargetSystemComboBox.FormattingEnabled = true;
		TargetSystemComboBox.IntegralHeight = false;
		TargetSystemComboBox.ItemHeight = 12;
		TargetSystemComboBox.Location = new System.Drawing.Point(142, 80);
		TargetSystemComboBox.Name = "TargetSystemComboBox";
		TargetSystemComboBox.Size = new System.Drawing.Size(260, 20);
		TargetSystemComboBox.TabIndex = 7;
		TargetSystemComboBox.SelectedValueChanged += new EventHandler(TargetSystemComboBox_SelectedValueChanged);
		TargetSystemLabel.AutoSize = true;
		CustomFormatter customFormatter4 = new CustomFormatter();
		customFormatter4.FormatPattern = string.Empty;
		TargetSystemLabel.CustomFormatter = customFormatter4;
		TargetSystemLabel.Location = new System.Drawing.Point(8, 84);
		TargetSystemLabel.Name = "TargetSystemLabel";
		TargetSystemLabel.Size = new System.Drawing.Size(67, 12);
		TargetSystemLabel.TabIndex = 6;
		TargetSystemLabel.Text = "対象システム";
		TargetSystemLabel.Value = "対象システム";
		FileFolderButton.Location = new System.Drawing.Point(536, 49);
		FileFolderButton.Name = "FileFolderButton";
		FileFolderButton.Size = new System.Drawing.Size(85, 23);
		FileFolderButton.TabIndex = 5;
		FileFolderButton.Text = "参照";
		FileFolderButton.UseVisualStyleBackColor = true;
		FileFolderButton.Click += new EventHandler(FileFolderButton_Click);
		FileFolderTextBox.BackColor = SystemColors.Window;
		CustomFormatter customFormatter5 = new CustomFormatter();
		customFormatter5.FormatPattern = string.Empty;
		FileFolderTextBox.CustomFormatter = customFormatter5;
		FileFolderTextBox.Location = new System.Drawing.Point(142, 51);
		FileFolderTextBox.Name = "FileFolderTextBox";
		FileFolderTextBox.ReadOnly = true;
		FileFolderTextBox.Size = new System.Drawing.Size(388, 19);
		FileFolderTextBox.TabIndex = 4;
		FileFolderTextBox.TextChanged += new EventHandler(FileFolderTextBox_TextChanged);
		FileFolderLabel.AutoSize = true;
		CustomFormatter customFormatter6 = new CustomFormatter();
		customFormatter6.FormatPattern = string.Empty;
		FileFolderLabel.CustomFormatter = customFormatter6;
		FileFolderLabel.Location = new System.Drawing.Point(8, 54);
		FileFolderLabel.Name = "FileFolderLabel";
		FileFolderLabel.Size = new System.Drawing.Size(98, 12);
		FileFolderLabel.TabIndex = 3;
		FileFolderLabel.Text = "設定ファイルフォルダ";
		FileFolderLabel.Value = "設定ファイルフォルダ";
		DataFileBrowseButton.Location = new System.Drawing.Point(536, 19);
		DataFileBrowseButton.Name = "DataFileBrowseButton";
		DataFileBrowseButton.Size = new System.Drawing.Size(85, 23);
		DataFileBrowseButton.TabIndex = 2;
		DataFileBrowseButton.Text = "参照";
		DataFileBrowseButton.UseVisualStyleBackColor = true;
		DataFileBrowseButton.Click += new EventHandler(DataFileBrowseButton_Click);
		DataFileTextBox.BackColor = SystemColors.Window;
		CustomFormatter customFormatter7 = new CustomFormatter();
		customFormatter7.FormatPattern = string.Empty;
		DataFileTextBox.CustomFormatter = customFormatter7;
		DataFileTextBox.Location = new System.Drawing.Point(142, 21);
		DataFileTextBox.Name = "DataFileTextBox";
		DataFileTextBox.ReadOnly = true;
		DataFileTextBox.Size = new System.Drawing.Size(388, 19);
		DataFileTextBox.TabIndex = 1;
		DataFileTextBox.TextChanged += new EventHandler(DataFileTextBox_TextChanged);
		DataFileLabel.AutoSize = true;
		CustomFormatter customFormatter8 = new CustomFormatter();
		customFormatter8.FormatPattern = string.Empty;
		DataFileLabel.CustomFormatter = customFormatter8;
		DataFileLabel.Location = new System.Drawing.Point(8, 24);
		DataFileLabel.Name = "DataFileLabel";
		DataFileLabel.Size = new System.Drawing.Size(91, 12);
		DataFileLabel.TabIndex = 0;
		DataFileLabel.Text = "設定ファイルデータ";
		DataFileLabel.Value = "設定ファイルデータ";
		AddressGroupBox.Controls.Add(PingButton);
		AddressGroupBox.Controls.Add(GatewayNetworkBox);
		AddressGroupBox.Controls.Add(SubnetNetworkBox);
		AddressGroupBox.Controls.Add(GatewayLabel);
		AddressGroupBox.Controls.Add(SubnetLabel);
		AddressGroupBox.Controls.Add(IpAddressNetworkBox);
		AddressGroupBox.Controls.Add(IpAddressLabel);
		AddressGroupBox.Location = new System.Drawing.Point(12, 206);
		AddressGroupBox.Name = "AddressGroupBox";
		AddressGroupBox.Size = new System.Drawing.Size(631, 120);
		AddressGroupBox.TabIndex = 1;
		AddressGroupBox.TabStop = false;
		AddressGroupBox.Text = "アドレス設定";
		PingButton.Location = new System.Drawing.Point(290, 19);
		PingButton.Name = "PingButton";
		PingButton.Size = new System.Drawing.Size(92, 23);
		PingButton.TabIndex = 2;
		PingButton.Text = "Ping";
		PingButton.UseVisualStyleBackColor = true;
		PingButton.Click += new EventHandler(PingButton_Click);
		GatewayNetworkBox.AllowInternalTab = false;
		GatewayNetworkBox.AutoHeight = true;
		GatewayNetworkBox.BackColor = SystemColors.Window;
		GatewayNetworkBox.BorderStyle = BorderStyle.Fixed3D;
		GatewayNetworkBox.Cursor = Cursors.IBeam;
		GatewayNetworkBox.Location = new System.Drawing.Point(142, 83);
		GatewayNetworkBox.MinimumSize = new System.Drawing.Size(90, 19);
		GatewayNetworkBox.Name = "GatewayNetworkBox";
		GatewayNetworkBox.ReadOnly = false;
		GatewayNetworkBox.Size = new System.Drawing.Size(128, 19);
		GatewayNetworkBox.TabIndex = 6;
		GatewayNetworkBox.Text = "...";
		SubnetNetworkBox.AllowInternalTab = false;
		SubnetNetworkBox.AutoHeight = true;
		SubnetNetworkBox.BackColor = SystemColors.Window;
		SubnetNetworkBox.BorderStyle = BorderStyle.Fixed3D;
		SubnetNetworkBox.Cursor = Cursors.IBeam;
		SubnetNetworkBox.Location = new System.Drawing.Point(142, 52);
		SubnetNetworkBox.MinimumSize = new System.Drawing.Size(90, 19);
		SubnetNetworkBox.Name = "SubnetNetworkBox";
		SubnetNetworkBox.ReadOnly = false;
		SubnetNetworkBox.Size = new System.Drawing.Size(128, 19);
		SubnetNetworkBox.TabIndex = 4;
		SubnetNetworkBox.Text = "...";
		GatewayLabel.AutoSize = true;
		CustomFormatter customFormatter9 = new CustomFormatter();
		customFormatter9.FormatPattern = string.Empty;
		GatewayLabel.CustomFormatter = customFormatter9;
		GatewayLabel.Location = new System.Drawing.Point(8, 86);
		GatewayLabel.Name = "GatewayLabel";
		GatewayLabel.Size = new System.Drawing.Size(102, 12);
		GatewayLabel.TabIndex = 5;
		GatewayLabel.Text = "デフォルトゲートウェイ";
		GatewayLabel.Value = "デフォルトゲートウェイ";
		SubnetLabel.AutoSize = true;
		CustomFormatter customFormatter10 = new CustomFormatter();
		customFormatter10.FormatPattern = string.Empty;
		SubnetLabel.CustomFormatter = customFormatter10;
		SubnetLabel.Location = new System.Drawing.Point(8, 55);
		SubnetLabel.Name = "SubnetLabel";
		SubnetLabel.Size = new System.Drawing.Size(75, 12);
		SubnetLabel.TabIndex = 3;
		SubnetLabel.Text = "サブネットマスク";
		SubnetLabel.Value = "サブネットマスク";
		IpAddressNetworkBox.AllowInternalTab = false;
		IpAddressNetworkBox.AutoHeight = true;
		IpAddressNetworkBox.BackColor = SystemColors.Window;
		IpAddressNetworkBox.BorderStyle = BorderStyle.Fixed3D;
		IpAddressNetworkBox.Cursor = Cursors.IBeam;
		IpAddressNetworkBox.Location = new System.Drawing.Point(142, 21);
		IpAddressNetworkBox.MinimumSize = new System.Drawing.Size(90, 19);
		IpAddressNetworkBox.Name = "IpAddressNetworkBox";
		IpAddressNetworkBox.ReadOnly = false;
		IpAddressNetworkBox.Size = new System.Drawing.Size(128, 19);
		IpAddressNetworkBox.TabIndex = 1;
		IpAddressNetworkBox.Text = "...";
		IpAddressNetworkBox.FieldChanged += new NetworkBoxFieldChangedEventHandler(IpAddressNetworkBox_FieldChanged);
		IpAddressNetworkBox.KeyDown += new KeyEventHandler(IpAddressNetworkBox_KeyDown);
		IpAddressNetworkBox.Validated += new EventHandler(IpAddressNetworkBox_Validated);
		IpAddressLabel.AutoSize = true;
		CustomFormatter customFormatter11 = new CustomFormatter();
		customFormatter11.FormatPattern = string.Empty;
		IpAddressLabel.CustomFormatter = customFormatter11;
		IpAddressLabel.Location = new System.Drawing.Point(8, 24);
		IpAddressLabel.Name = "IpAddressLabel";
		IpAddressLabel.Size = new System.Drawing.Size(51, 12);
		IpAddressLabel.TabIndex = 0;
		IpAddressLabel.Text = "IPアドレス";
		IpAddressLabel.Value = "IPアドレス";
		FileListGroupBox.Controls.Add(UploadFileListGridView);
		FileListGroupBox.Location = new System.Drawing.Point(12, 342);
		FileListGroupBox.Name = "FileListGroupBox";
		FileListGroupBox.Padding = new Padding(10);
		FileListGroupBox.Size = new System.Drawing.Size(631, 249);
		FileListGroupBox.TabIndex = 2;
		FileListGroupBox.TabStop = false;
		FileListGroupBox.Text = "ファイル一覧";
		UploadFileListGridView.Dock = DockStyle.Fill;
		UploadFileListGridView.Location = new System.Drawing.Point(10, 22);
		UploadFileListGridView.Name = "UploadFileListGridView";
		UploadFileListGridView.Size = new System.Drawing.Size(611, 217);
		UploadFileListGridView.TabIndex = 1;
		CancelActionButton.DialogResult = DialogResult.Cancel;
		CancelActionButton.Location = new System.Drawing.Point(559, 604);
		CancelActionButton.Name = "CancelActionButton";
		CancelActionButton.Size = new System.Drawing.Size(84, 24);
		CancelActionButton.TabIndex = 5;
		CancelActionButton.Text = "キャンセル";
		CancelActionButton.UseVisualStyleBackColor = true;
		UploadButton.Location = new System.Drawing.Point(463, 604);
		UploadButton.Name = "UploadButton";
		UploadButton.Size = new System.Drawing.Size(84, 24);
		UploadButton.TabIndex = 4;
		UploadButton.Text = "アップロード";
		UploadButton.UseVisualStyleBackColor = true;
		UploadButton.Click += new EventHandler(UploadButton_Click);
		StatusMessageLabel.AutoSize = true;
		StatusMessageLabel.BackColor = Color.Transparent;
		StatusMessageLabel.Font = new Font("メイリオ", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
		StatusMessageLabel.Location = new System.Drawing.Point(0, 642);
		StatusMessageLabel.Name = "StatusMessageLabel";
		StatusMessageLabel.Padding = new Padding(3, 0, 0, 0);
		StatusMessageLabel.Size = new System.Drawing.Size(61, 18);
		StatusMessageLabel.TabIndex = 6;
		StatusMessageLabel.Text = "Message";
		MessageBackgroundWorker.WorkerReportsProgress = true;
		MessageBackgroundWorker.DoWork += MessageBackgroundWorker_DoWork;
		MessageBackgroundWorker.ProgressChanged += MessageBackgroundWorker_ProgressChanged;
		MessageBackgroundWorker.RunWorkerCompleted += MessageBackgroundWorker_RunWorkerCompleted;
		FileAddButton.Location = new System.Drawing.Point(12, 604);
		FileAddButton.Name = "FileAddButton";
		FileAddButton.Size = new System.Drawing.Size(84, 24);
		FileAddButton.TabIndex = 3;
		FileAddButton.Text = "file add";
		FileAddButton.UseVisualStyleBackColor = true;
		FileAddButton.Click += new EventHandler(FileAddButton_Click);
		CancelButton = CancelActionButton;
		ClientSize = new System.Drawing.Size(658, 662);
		Controls.Add(FileAddButton);
		Controls.Add(StatusMessageLabel);
		Controls.Add(CancelActionButton);
		Controls.Add(UploadButton);
		Controls.Add(FileListGroupBox);
		Controls.Add(AddressGroupBox);
		Controls.Add(FileGroupBox);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "UploadWindow";
		base.SavePosition = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "アップロード設定";
		Controls.SetChildIndex(FileGroupBox, 0);
		Controls.SetChildIndex(AddressGroupBox, 0);
		Controls.SetChildIndex(FileListGroupBox, 0);
		Controls.SetChildIndex(UploadButton, 0);
		Controls.SetChildIndex(CancelActionButton, 0);
		Controls.SetChildIndex(StatusMessageLabel, 0);
		Controls.SetChildIndex(FileAddButton, 0);
		FileGroupBox.ResumeLayout(false);
		FileGroupBox.PerformLayout();
		AddressGroupBox.ResumeLayout(false);
		AddressGroupBox.PerformLayout();
		FileListGroupBox.ResumeLayout(false);
		ResumeLayout(false);
		PerformLayout();
	}

	private IContainer components;

	internal BasicGroupBox FileGroupBox;

	internal BasicTextBox FileOutlineTextBox;

	internal BasicLabel FileOutlineLabel;

	internal BasicCheckBox FileSaveCheckBox;

	internal BasicComboBox TargetSystemComboBox;

	internal BasicLabel TargetSystemLabel;

	internal BasicButton FileFolderButton;

	internal BasicTextBox FileFolderTextBox;

	internal BasicLabel FileFolderLabel;

	internal BasicButton DataFileBrowseButton;

	internal BasicTextBox DataFileTextBox;

	internal BasicLabel DataFileLabel;

	internal BasicGroupBox AddressGroupBox;

	internal NetworkBox IpAddressNetworkBox;

	internal BasicLabel IpAddressLabel;

	internal NetworkBox GatewayNetworkBox;

	internal NetworkBox SubnetNetworkBox;

	internal BasicLabel GatewayLabel;

	internal BasicLabel SubnetLabel;

	internal BasicButton PingButton;

	internal BasicGroupBox FileListGroupBox;

	internal BasicButton CancelActionButton;

	internal BasicButton UploadButton;

	internal Label StatusMessageLabel;

	internal BackgroundWorker MessageBackgroundWorker;

	internal BasicButton FileAddButton;

	internal BasicComboBox TargetSystemModelComboBox;

	internal BasicLabel TargetSystemModelLabel;

	/// <summary>
	/// Shows the files each order expects and the added files, and reports through IsAllExist
	/// whether all required files exist.
	/// </summary>
	private UploadFileListGridView UploadFileListGridView;
}
