/*
 * Converts a settings file into one for another model. The user picks a source file, a target
 * model and a destination file; Convert then reads and checks the source, retargets and corrects
 * it, writes it and records it in the history. Initialize builds the target list from the systems
 * whose country settings allow data conversion, with one entry for each correspondence model.
 * Input_Changed keeps Convert enabled only while all three inputs are filled in. IsConverted tells
 * the caller whether any file was written before the dialog closed.
 */
namespace Midarel.SFC
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Midarel.SFC.Entity;
    using Midarel.SFC.Extensions;
    using Midarel.SFC.Manager;
    using Midarel.SFC.Utilities;

    /// <summary>
    /// 設定ファイルを別の機種の設定ファイルに変換するダイアログです。
    /// </summary>
    /// <remarks>
    /// 変換元にできるのは、変換元の用途 (ConvertionUses) を持つ機種の、今の仕向地の設定ファイルです。
    /// 変換先の機種は、仕向地の設定でデータ変換 (FunctionTypes.DataConvert) ができるシステムの機種です。
    /// 変換したファイルは履歴に加えます。
    /// </remarks>
    public partial class DataConvertDialog : BaseWindow
    {

        #region <基本Constructor>

        /// <summary>
        /// Midarel.SFC.DataConvertDialog の新しいインスタンスを作成します。
        /// </summary>
        public DataConvertDialog()
            : base()
        {
            this.InitializeComponent();
        }

        #endregion

        #region <プロパティ>

        /// <summary>
        /// このダイアログで設定ファイルを変換したかどうかを取得します。
        /// </summary>
        public bool IsConverted { get; private set; }

        /// <summary>
        /// 選択している変換先の機種を取得します。
        /// </summary>
        private CorrespondenceModel TargetModel
        {
            // The as cast yields null when nothing is selected, which the destination browse and
            // Input_Changed test for.
            get { return this.TargetComboBox.SelectedValue as CorrespondenceModel; }
        }

        #endregion

        #region <イベントMethod>

        /// <summary>
        /// 変換元の[参照]が呼び出されたときに発生します。
        /// </summary>
        private void SourceBrowseButton_Click(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                using (var dialog = new OpenFileDialog())
                {
                    // The open filter lists every extension SystemModelDefaultManager knows,
                    // joined with ';' into the localized filter text.
                    dialog.Filter = string.Format(this.GetMessage(MessageID.ChangeSelectFileFilter), string.Join(";", new SystemModelDefaultManager().GetAllFileExtensions(true)));
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        this.SourceFileTextBox.Text = dialog.FileName;
                    }
                }
            });
        }

        /// <summary>
        /// 変換先の[参照]が呼び出されたときに発生します。
        /// </summary>
        private void DestinationBrowseButton_Click(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                // With no target model there is no extension to offer, so the browse does nothing.
                if (this.TargetModel == null)
                {
                    return;
                }
                using (var dialog = new SaveFileDialog())
                {
                    // The save filter and default extension come from the target model's default;
                    // for example, an extension xyz gives the pattern *.xyz.
                    var extension = new SystemModelDefaultManager().GetSystemModelDefault(this.TargetModel).FileExtension;
                    dialog.Filter = string.Format(this.GetMessage(MessageID.ChangeSelectFileFilter), "*." + extension);
                    dialog.DefaultExt = extension;
                    // The overwrite question is asked once, by the conversion itself.
                    dialog.OverwritePrompt = false;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        this.DestinationFileTextBox.Text = dialog.FileName;
                    }
                }
            });
        }

        /// <summary>
        /// 入力が変わったときに発生します。変換に要るものがそろったときだけ[変換]を有効にします。
        /// </summary>
        private void Input_Changed(object sender, EventArgs e)
        {
            // Shared by both text boxes and the target combo; a path of only whitespace counts as
            // empty.
            this.ConvertButton.Enabled = this.TargetModel != null
                && !string.IsNullOrWhiteSpace(this.SourceFileTextBox.Text)
                && !string.IsNullOrWhiteSpace(this.DestinationFileTextBox.Text);
        }

        /// <summary>
        /// [変換]が呼び出されたときに発生します。
        /// </summary>
        private void ConvertButton_Click(object sender, EventArgs e)
        {
            // The paths are passed as typed; Convert does all the file and model checks, and any
            // exception it throws goes to TryAction.
            this.TryAction(() => this.Convert(this.SourceFileTextBox.Text, this.TargetModel, this.DestinationFileTextBox.Text));
        }

        /// <summary>
        /// [閉じる]が呼び出されたときに発生します。
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Overrideメソッド

        /// <summary>
        /// フォームが表示されます。変換先の機種の一覧を作ります。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // One entry a model of each system that may be converted to, as "System (Model)".
            var targets = new CountrySettingManager().GetFunctionSystems(FunctionTypes.DataConvert)
                .SelectMany(s => this.Parameter.SystemModelNameEntity
                    .GetCorrespondenceModelCollection(s.System, this.IsSecretMode)
                    .Select(m => new KeyValuePair<string, CorrespondenceModel>(this.GetMessage(MessageID.Model, s.Name, m.ModelName), m)))
                .ToList();
            this.TargetComboBox.DisplayMember = "Key";
            this.TargetComboBox.ValueMember = "Value";
            this.TargetComboBox.DataSource = targets;
            // Index -1 on an empty list leaves no model selected, so TargetModel is null.
            this.TargetComboBox.SelectedIndex = targets.Count > 0 ? 0 : -1;
            // Called directly so the button state matches the starting inputs; with both paths
            // empty, Convert starts disabled.
            this.Input_Changed(this, EventArgs.Empty);
        }

        #endregion

        #region PrivateMethod

        /// <summary>
        /// 設定ファイルを変換先の機種の設定にして保存し、履歴に加えます。
        /// </summary>
        /// <param name="sourcePath">変換元の設定ファイル</param>
        /// <param name="target">変換先の機種</param>
        /// <param name="destinationPath">変換先のファイル</param>
        private void Convert(string sourcePath, CorrespondenceModel target, string destinationPath)
        {
            // The reader is kept in a variable so that its failing line number and text can be put
            // in the error when Read returns null.
            var reader = new SettingManager();
            var settings = reader.Read(sourcePath);
            if (settings == null)
            {
                throw new ApplicationException(this.GetMessage(MessageID.ReferenceErrorLine, reader.LastReadErrorLineNumber, reader.LastReadErrorLineText));
            }
            // Only files of the current country can be converted.
            if (settings.CountryType != Country.Current)
            {
                throw new ApplicationException(this.GetMessage(MessageID.ExecuteFailedInvalidCountry));
            }

            // Only a file of a model marked as a conversion source may be converted.
            var source = new SystemModelDefaultManager().GetSystemModelDefault(settings, false);
            // A file whose model has no default, or whose model is not allowed as a source, is
            // refused.
            if (source == null || !source.AllowConvertionAsSource)
            {
                throw new ApplicationException(this.GetMessage(MessageID.SpecifyOtherFile));
            }

            // An existing destination is overwritten only after the user confirms; declining
            // returns before anything is written and leaves IsConverted unchanged.
            if (File.Exists(destinationPath)
                && this.ShowConfirmMessage(MessageID.ConfirmSaveExistFile, MessageBoxIcon.Question, Path.GetFileName(destinationPath)) != DialogResult.OK)
            {
                return;
            }

            // The system, server type and model number are replaced before the correction, so the
            // correction works on the target model's values.
            settings.SystemType = target.SystemType;
            settings.ServerType = target.TargetServerType;
            settings.SystemModelNo = target.No;
            // Entries the target model does not have are dropped or made up as on opening a file.
            SettingUtility.CheckCorrectionSetting(settings);

            // The history and IsConverted are updated only after Write returns.
            new SettingManager().Write(destinationPath, settings);
            this.Parameter.ProjectEntity.HistoryCollection.AddFileHistory(destinationPath, settings);
            // Once set, it stays true for the rest of the dialog's life, even if a later
            // conversion is declined.
            this.IsConverted = true;

            // Convert does not close the dialog, so several files can be converted before Close.
            this.MessageManager.Show(MessageID.CompleteFileOutput);
        }

        #endregion

    }
}
