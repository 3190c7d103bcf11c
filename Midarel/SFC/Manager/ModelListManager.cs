/*
 * Fills an Excel model-list template with the unit names in the parameter's equipment entity, then
 * saves it to a given path, raising progress and state events along the way. OutputModels loads
 * the template, resets four row cursors, walks outdoor models and then indoor models, and routes
 * each name to one of three column groups (multi, custom, other). It then writes series names
 * under the "other" group and saves. Output runs synchronously and OutputAsync awaits a pool
 * thread, while BeginOutput runs without returning a task and reports only through
 * ProcessStateChanged. The Excel controller stays in a field until Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using VALRIVIA.Framework.Collections;
using VALRIVIA.Framework.UI.Forms.Control;
using Midarel.Entity;
using Midarel.SFC.Controllers;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;
using ProgressChangedEventArgs = VALRIVIA.Framework.UI.Forms.Control.ProgressChangedEventArgs;
using ProgressChangedEventHandler = VALRIVIA.Framework.UI.Forms.Control.ProgressChangedEventHandler;

namespace Midarel.SFC.Manager
{
	/// <summary>
	/// 機種リストアウトプット管理クラス
	/// </summary>
	public class ModelListManager : IDisposable
	{

		private const string ModelSheetName = "model";
		/// <summary>
		/// Every row cursor starts at this row. The column groups are: multi uses columns 1
		/// (outdoor) and 2 (indoor), custom uses 4 and 5, and other uses 7 and 8.
		/// </summary>
		private const int SetTopRow = 3;
		private const int MultiTopColumn = 1;
		private const int CustomTopColumn = 4;
		private const int OtherTopColumn = 7;

		private IExcelController _excel;
		private Entity.Parameter _parameter;
		private MessageManager _messageManager;

		/// <summary>
		/// Each cursor advances on its own, so the two columns of a group can end at different
		/// rows.
		/// </summary>
		private int _multiRowOutdoor;
		private int _multiRowIndoor;
		private int _customRow;
		private int _otherRow;

		private ProcessStateChangedEventHandler _processStateChanged;
		private ProgressChangedEventHandler _progressChanged;
		/// <summary>
		/// Running count of processed units, to be read against GetMaxProcess.
		/// </summary>
		private int _passProcess;

		/// <summary>
		/// スレッドが最初にキャプチャを試みるコントロールを取得または設定します。
		/// </summary>
		public ISynchronizeInvoke SynchronizingObject { get; set; }
		/// <summary>
		/// Series territory for the parameter's equipment, resolved once in the constructor; the
		/// series writers guard it with ?.
		/// </summary>
		protected EquipmentSeriesTerritory EquipmentSeries { get; }
		private bool IsLegacyTscCarrier { get; }

		/// <summary>
		/// 機種リスト管理クラスインスタンス生成
		/// </summary>
		public ModelListManager(MessageManager messageManager, Entity.Parameter parameter, bool isLegacyCarrier)
		{
			_messageManager = messageManager;
			_parameter = parameter;
			IsLegacyTscCarrier = isLegacyCarrier;

			EquipmentSeriesModel model = new EquipmentSeriesManager().Read();
			EquipmentSeries = model.GetTerritory(parameter.EquipmentEntity);
		}

		/// <summary>
		/// 処理終了通知イベント
		/// </summary>
		public event ProcessStateChangedEventHandler ProcessStateChanged
		{
			add
			{
				_processStateChanged += value;
			}
			remove
			{
				_processStateChanged -= value;
			}
		}

		/// <summary>
		/// 進捗通知オブジェクトの取得または設定を行います。
		/// </summary>
		public event ProgressChangedEventHandler ProgressChanged
		{
			add
			{
				_progressChanged += value;
			}
			remove
			{
				_progressChanged -= value;
			}
		}

		/// <summary>
		/// Asyncで機種リスト出力
		/// </summary>
		/// <param name="outputPath">出力パス</param>
		public void BeginOutput(string outputPath)
		{

			// The task is not returned, so callers learn the outcome only from
			// ProcessStateChanged; OutputWithDialog turns exceptions into Error events.
			System.Threading.Tasks.Task.Run(() =>
			{
				this.OutputWithDialog(outputPath);
			});

		}

		/// <summary>
		/// 機種リスト出力
		/// </summary>
		/// <param name="outputPath">出力パス</param>
		public void Output(string outputPath)
		{
			OutputModels(outputPath);
		}

		/// <summary>
		/// 非同期で機種リスト出力
		/// </summary>
		public async System.Threading.Tasks.Task OutputAsync(string outputPath)
		{
			// Unlike BeginOutput, exceptions reach the awaiting caller and no ProcessStateChanged
			// event is raised.
			await System.Threading.Tasks.Task.Run(() =>
			{
				this.OutputModels(outputPath);
			});
		}

		/// <summary>
		/// 進捗の最大値を取得
		/// </summary>
		/// <returns>進捗の最大値</returns>
		public int GetMaxProcess()
		{
			// One progress step per outdoor and indoor model, e.g. 3 outdoor plus 5 indoor gives a
			// maximum of 8.
			return this._parameter.EquipmentEntity.Outdoor.Count + this._parameter.EquipmentEntity.Indoor.Count;
		}

		protected void SetProgress()
		{
			// The parameterless overload counts a step and sends an empty message;
			// SetProgress(message) reports the current count without incrementing it.
			SetProgress(string.Empty, true);
		}

		protected void SetProgress(string message)
		{
			SetProgress(message, false);
		}

		protected void SetProgress(string message, bool countUp)
		{
			if (countUp)
			{
				this._passProcess++;
			}

			this.OnProgressChange(this._passProcess, message);
		}

		/// <summary>
		/// 処理状態通知。
		/// </summary>
		protected virtual void OnProcessStateChange(ProcessState state)
		{
			OnProcessStateChange(state, string.Empty);
		}

		/// <summary>
		/// 指定のメッセージとともに、処理状態通知
		/// </summary>
		protected virtual void OnProcessStateChange(ProcessState state, string message)
		{
			OnProcessStateChange(new ProcessStateChangedEventArgs(state, message));
		}

		/// <summary>
		/// 指定の例外とともに、処理状態通知。
		/// </summary>
		protected virtual void OnProcessStateChange(ProcessState state, Exception ex)
		{
			OnProcessStateChange(new ProcessStateChangedEventArgs(state, ex));
		}

		/// <summary>
		/// 指定の例外、メッセージとともに、処理状態通知。
		/// </summary>
		protected virtual void OnProcessStateChange(ProcessState state, string message, Exception ex)
		{
			OnProcessStateChange(new ProcessStateChangedEventArgs(state, message, ex));
		}

		/// <summary>
		/// SynchronizingObjectプロパティがnull以外の場合、
		/// SynchronizingObjectプロパティから返されるISynchronizeInvokeの
		/// BeginInvokeメソッドを介してハンドラを実行します。
		/// </summary>
		protected virtual void OnProcessStateChange(ProcessStateChangedEventArgs e)
		{
			// イベントが設定されていない場合は、何もしない.
			if (_processStateChanged == null) return;

			// SynchronizingObjectプロパティがnull以外の場合、返されたインターフェイスを介して
			// ProcessStateChangedイベントを呼び出します。
			if (this.SynchronizingObject != null) {
				// BeginInvoke queues the handler on the synchronizing object's thread and does not
				// wait, so the handler can run after this method returns.
				this.SynchronizingObject.BeginInvoke(_processStateChanged, new object[] { this, e });
				return;
			}

			// SynchronizingObjectプロパティがnullの場合は、ProcessStateChangedイベントを直接呼び出します。
			this._processStateChanged(this, e);
		}

		/// <summary>
		/// 進捗を通知します。
		/// </summary>
		/// <param name="percentage">進捗値</param>
		protected virtual void OnProgressChange(int percentage)
		{
			OnProgressChange(percentage, string.Empty);
		}

		/// <summary>
		/// メッセージ付き進捗通知
		/// </summary>
		/// <param name="percentage">進捗値</param>
		/// <param name="message">メッセージ</param>
		protected virtual void OnProgressChange(int percentage, string message)
		{
			OnProgressChange(new ProgressChangedEventArgs(percentage, message));
		}

		/// <summary>
		/// SynchronizingObjectプロパティがnull以外の場合、
		/// SynchronizingObjectプロパティから返されるISynchronizeInvokeの
		/// BeginInvokeメソッドを介してハンドラを実行します。
		/// </summary>
		protected virtual void OnProgressChange(ProgressChangedEventArgs e)
		{
			// イベントが設定されていない場合は、何もしない.
			if (_progressChanged == null) return;

			// SynchronizingObjectプロパティがnull以外の場合、返されたインターフェイスを介して
			// ProgressChangedイベントを呼び出します。
			if (this.SynchronizingObject != null) {
				// Same marshalling as state events: the handler runs asynchronously when
				// SynchronizingObject is set, and inline on the worker thread otherwise.
				this.SynchronizingObject.BeginInvoke(_progressChanged, new object[] { this, e });
				return;
			}

			// SynchronizingObjectプロパティがnullの場合は、ProgressChangedイベントを直接呼び出します。
			this._progressChanged(this, e);
		}


		private void OutputWithDialog(string outputPath)
		{
			try
			{
				this.OutputModels(outputPath);
				// Completion is raised only after OutputModels returns normally, including the
				// save.
				OnProcessStateChange(ProcessState.Complete, this._messageManager.GetMessage(MessageID.M003));
			}
			catch (ApplicationException ex)
			{
				// ApplicationException, including a save IOException rewrapped in OutputModels, is
				// reported by its message text; any other exception is passed whole.
				OnProcessStateChange(ProcessState.Error, ex.Message);
			}
			catch (Exception ex)
			{
				OnProcessStateChange(ProcessState.Error, ex);
			}

		}

		private void OutputModels(string outputPath)
		{

			// テンプレート読込
			this._excel = ExcelControllerFactory.GetController();
			_excel.Load(AppUtility.GetLocalizedPath("ModelList"), false);
			_excel.Sheet = ModelSheetName;
			// Cursors are reset on every run, so each output starts writing at the template's
			// first data row.
			this._multiRowOutdoor = SetTopRow;
			this._multiRowIndoor = SetTopRow;
			this._customRow = SetTopRow;
			this._otherRow = SetTopRow;

			// 室外機
			foreach(OutdoorModel hOutdoorModel in this._parameter.EquipmentEntity.Outdoor)
			{

				// Outdoor types in this list write nothing but still count a progress step,
				// keeping the count in step with GetMaxProcess.
				var type = (UnitTypes)hOutdoorModel.No;
				switch(type)
				{
				case UnitTypes.MULTI:
				case UnitTypes.PURY_ST:
				case UnitTypes.FRESH_TANK:
				case UnitTypes.CHP_0502:
				case  UnitTypes.THC:
				case UnitTypes.PURY_SGD:
				case UnitTypes.PURY_PAC:
					SetProgress();
					continue;
				}

				foreach(OutdoorCapacity hOutdoorCapacity in hOutdoorModel.Capacity)
				{
					// Capacity-model entries are skipped; each remaining name takes the next row
					// of column 1.
					if(!hOutdoorCapacity.IsCapacityModel)
					{
						this._excel.SetValue(MultiTopColumn, this._multiRowOutdoor, hOutdoorCapacity.Name);
						this._multiRowOutdoor += 1;
					}
				}

				SetProgress();

			}

			// OA_PROCESSING_OUTER_AIRFLOW_2 models gathered here are written only after the loop,
			// as series rows.
			var models = new List<IndoorModel>();

			// The first default whose base settings are IsLegacyCarrier512Tsc; it is null when
			// none match.
			var legacyModel = new SystemModelDefaultManager()
				.GetSystemModelDefaultList(this._parameter.SystemModelNameEntity.CorrespondenceModels, false)
				.Select(d => new { Setting = d.MakeBaseSettings(), Default = d })
				.FirstOrDefault(x => x.Setting.IsLegacyCarrier512Tsc());

			// 室内機
			foreach(IndoorModel indoorModel in this._parameter.EquipmentEntity.Indoor)
			{

				if (IsLegacyTscCarrier)
				{
					// With the legacy flag set, a model is skipped, with no progress step, when
					// legacyModel exists and lists no connectable model equal to indoorModel.No.
					// If legacyModel is null, ?? true makes the condition false, so nothing is
					// filtered.
					if (!(legacyModel?.Default.ConnectableIndoorModel.Any(x => (int)x == indoorModel.No) ?? true))
					{
						continue;
					}
				}

				var type = (ModelTypes)indoorModel.No;
				switch (type)
				{
				case ModelTypes.OA_PROCESSING_INNER_AIRFLOW_2:
				case ModelTypes.OA_PROCESSING_INNER_AIRFLOW_3:
				case ModelTypes.OA_PROCESSING_INNER_AIRFLOW_4:
					OutputOtherIndoorModels(indoorModel);
					break;
				case ModelTypes.OA_PROCESSING_OUTER_AIRFLOW_2:
					models.Add(indoorModel);
					break;
				case ModelTypes.CASSETTE_4WAY_M:
				case ModelTypes.Hi_SP_WALL:
					// Only CHP_0502 capacities go to the custom columns and only FRESH_TANK
					// capacities to the other columns; capacities of other unit types are not
					// written.
					OutputIndoorModels(indoorModel.Capacity.Where(x => x.UnitType == UnitTypes.CHP_0502));
					OutputOtherIndoorModels(indoorModel.No, indoorModel.Capacity.Where(x => x.UnitType == UnitTypes.FRESH_TANK));
					break;
				case ModelTypes.OA_PROCESSING_SPECIAL_COMMERCIAL:
					// This model type writes no rows but still counts a progress step below.
					break;
				default:
					OutputIndoorModels(indoorModel.Capacity);
					break;
				}

				SetProgress();

			}

			// Series rows start at the other-group cursor, below the rows already written by
			// OutputOtherIndoorModels.
			OutputOtherSeriesModels(models);

			try
			{
				this._excel.Save(outputPath);
			}
			catch (System.IO.IOException ex)
			{
				// Save failures become ApplicationException so that OutputWithDialog reports only
				// the message.
				throw new ApplicationException(ex.Message, ex.InnerException);
			}

		}

		private void OutputIndoorModels(IEnumerable<IndoorCapacity> indoorCapacities)
		{

			foreach(IndoorCapacity hIndoorCapacity in indoorCapacities)
			{

				if(!hIndoorCapacity.IsCapacityModel)
				{
					var type = hIndoorCapacity.UnitType;

					// A custom row pairs the outdoor name, found by unit type and OutdoorNo, in
					// column 4 with the indoor name in column 5. If no outdoor match exists,
					// column 4 stays blank but the row still advances.
					if(type == UnitTypes.CHP_0502)
					{
						// カスタム制御機器選択の場合
						OutdoorCapacity hOutdoorCapacity = this._parameter.EquipmentEntity.GetOutdoorCapacity(hIndoorCapacity.UnitType, hIndoorCapacity.OutdoorNo);
						if(hOutdoorCapacity != null)
						{
							this._excel.SetValue(CustomTopColumn, this._customRow, hOutdoorCapacity.Name);
						}
						this._excel.SetValue(CustomTopColumn + 1, this._customRow, hIndoorCapacity.Name);
						this._customRow += 1;
					}
					else
					{
						// 制御機器選択以外
						this._excel.SetValue(MultiTopColumn + 1, this._multiRowIndoor, hIndoorCapacity.Name);
						this._multiRowIndoor += 1;
					}

				}

			}

		}

		/// <summary>
		/// その他機種出力
		/// </summary>
		/// <param name="indoorModel">室内機</param>
		private void OutputOtherIndoorModels(IndoorModel indoorModel)
		{
			OutputOtherIndoorModels(indoorModel.No, indoorModel.Capacity);
		}

		private void OutputOtherIndoorModels(int indoorModelNo, IEnumerable<IndoorCapacity> indoorCapacities)
		{

			var type = (ModelTypes)indoorModelNo;
			foreach (IndoorCapacity hIndoorCapacity in indoorCapacities)
			{

				if (hIndoorCapacity.IsCapacityModel)
				{
					continue;
				}

				OutdoorCapacity hOutdoorCapacity = this._parameter.EquipmentEntity.GetOutdoorCapacity(hIndoorCapacity.UnitType, hIndoorCapacity.OutdoorNo);
				if (hOutdoorCapacity != null)
				{
					// For OA_PROCESSING_SPECIAL_COMMERCIAL the indoor name goes into the outdoor
					// column as well; otherwise the matched outdoor name is used.
					string hOutdoorCapacityName = type == ModelTypes.OA_PROCESSING_SPECIAL_COMMERCIAL
						? hIndoorCapacity.Name
						: hOutdoorCapacity.Name;
					this._excel.SetValue(OtherTopColumn, this._otherRow, hOutdoorCapacityName);
				}
				// One row per non-capacity entry; column 7 is left blank when no outdoor capacity
				// matches.
				this._excel.SetValue(OtherTopColumn + 1, this._otherRow, hIndoorCapacity.Name);
				this._otherRow++;

			}
		}

		/// <summary>
		/// その他の機種出力（シリーズ）
		/// </summary>
		/// <param name="indoorModels">室内機一覧</param>
		private void OutputOtherSeriesModels(IEnumerable<IndoorModel> indoorModels)
		{

			// Both writers receive the same starting row, so indoor series (column 8) and
			// fresh-tank outdoor series (column 7) fill side by side, e.g. both from row 10 when
			// _otherRow is 10. _otherRow itself is not advanced.
			var rowIndex = _otherRow;

			this.OutputSeriesIndoorModels(indoorModels, rowIndex);
			this.OutputSeriesOutdoorModels(UnitTypes.FRESH_TANK, rowIndex);

		}


		private void OutputSeriesIndoorModels(IEnumerable<IndoorModel> indoorModels, int rowIndex)
		{

			// The lambda captures the rowIndex parameter, so rows keep counting across all models
			// rather than restarting for each one.
			indoorModels.Iterate(model =>
			{

				// Models with no indoor territory in the equipment series write nothing.
				var territory = this.EquipmentSeries?.Indoors.FirstOrDefault(x => x.No == model.No);
				if (territory == null)
				{
					return;
				}

				foreach (var indoor in model.Capacity)
				{
					if (indoor.IsCapacityModel)
					{
						continue;
					}

					// The first series whose SeriesName IsKeyword matches the indoor name; entries
					// with no matching series are skipped.
					var series = territory.SeriesList.FirstOrDefault(x => x.SeriesName.IsKeyword(indoor.Name));
					if (series == null)
					{
						continue;
					}

					// With UseCapacityEquipments, one row holds the series name; otherwise each
					// model in the series gets its own row.
					if (this._parameter.UseCapacityEquipments)
					{
						this._excel.SetValue(OtherTopColumn + 1, rowIndex++, series.SeriesName);
					}
					else
					{
						series.Models.Iterate(item => this._excel.SetValue(OtherTopColumn + 1, rowIndex++, item));
					}

				}

			});

		}

		private void OutputSeriesOutdoorModels(UnitTypes type, int rowIndex)
		{

			// Only the outdoor territory whose Type equals the given unit type is used; if there
			// is none, nothing is written.
			var territory = this.EquipmentSeries?.Outdoors.FirstOrDefault(x => x.Type == type);
			if (territory == null)
			{
				return;
			}

			if (this._parameter.UseCapacityEquipments)
			{
				territory.SeriesList.Iterate(series => this._excel.SetValue(OtherTopColumn, rowIndex++, series.SeriesName));
			}
			else
			{
				territory.SeriesList.Iterate(series => series.Models.Iterate(item => this._excel.SetValue(OtherTopColumn, rowIndex++, item)));
			}

		}


		#region IDisposable メンバー

		private bool disposedValue = false;

		protected virtual void Dispose(bool disposing)
		{
			// The flag makes repeat calls do nothing. The disposing argument is not consulted, so
			// the Excel controller is released on either path.
			if (!this.disposedValue)
			{

				if (this._excel != null)
				{
					this._excel.Dispose();
				}

				this._excel = null;

			}
			this.disposedValue = true;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

	}

}
