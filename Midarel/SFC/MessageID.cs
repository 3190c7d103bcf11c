/*
 * Gives each message a fixed int that callers hand to the message lookup, either by name, as in
 * MessageID.M1804, or by casting a bare number, as in (MessageID)711. Because a lettered code's
 * digits are added to its band base, the number part must stay below 10000 or it spills into the
 * next band. Two entries reserve runs of values that other code reaches by adding an offset, so
 * those runs must stay free.
 */
namespace Midarel.SFC
{
    /// <summary>
    /// メッセージ番号（メッセージ管理クラスのメッセージリソースの番号）
    /// </summary>
    /// <remarks>
    /// 値はメッセージリソースの番号として (int) で渡すので、保存値と同じく変えてはならない。
    /// 1～9999 はメッセージ番号そのもの（M 番号・_ 番号。呼び出し側は (MessageID)1815 のように数値からも作る）、
    /// 10000 + n は E 番号、20000 + n は I 番号、30000 + n は W 番号、40000 以降は名前だけのメッセージを用途ごとに 100 ずつ区切る。
    /// Value 属性を持つものは、初期化のときにその値をキーとしてコントローラへ渡す。
    /// </remarks>
    public enum MessageID
    {
        /// <summary>指定なし</summary>
        None = 0,

        #region メッセージ番号（1～9999）

        /// <summary>
        /// Each value equals the number in its name, so a caller casting the bare number and one
        /// using the name get the same entry. Only listed numbers have names, but a cast can still
        /// produce any int.
        /// </summary>
        M001 = 1,
        M003 = 3,
        _5 = 5,
        M106 = 106,
        M107 = 107,
        M108 = 108,
        M109 = 109,
        _111 = 111,
        M214 = 214,
        M235 = 235,
        M241 = 241,
        M246 = 246,
        M248 = 248,
        M256 = 256,
        M272 = 272,
        M273 = 273,
        M274 = 274,
        M275 = 275,
        M278 = 278,
        /// <summary>
        /// The leading zero in the name does not carry into the value: M0604 is 604, the same as
        /// (MessageID)604.
        /// </summary>
        M0604 = 604,
        _903 = 903,
        M1401 = 1401,
        M1402 = 1402,
        M1403 = 1403,
        M1404 = 1404,
        _1405 = 1405,
        _1406 = 1406,
        _1407 = 1407,
        _1408 = 1408,
        _1410 = 1410,
        M1801 = 1801,
        M1803 = 1803,
        M1804 = 1804,
        M1805 = 1805,
        M1806 = 1806,
        M1807 = 1807,
        M1808 = 1808,
        M1809 = 1809,
        M1810 = 1810,
        M1811 = 1811,
        M1812 = 1812,
        M1813 = 1813,
        M1814 = 1814,
        M1815 = 1815,
        M1816 = 1816,
        M1817 = 1817,
        M1818 = 1818,
        M1819 = 1819,
        M1820 = 1820,
        M1821 = 1821,
        M1822 = 1822,
        M1823 = 1823,
        M1824 = 1824,
        M1825 = 1825,
        M1826 = 1826,
        M1827 = 1827,
        M1828 = 1828,
        M1829 = 1829,
        M1830 = 1830,
        M1831 = 1831,
        M1832 = 1832,
        M1833 = 1833,
        M1834 = 1834,
        M1835 = 1835,
        M1836 = 1836,
        M1837 = 1837,
        M1838 = 1838,
        M1839 = 1839,
        M1840 = 1840,
        M1841 = 1841,
        M1842 = 1842,
        M3003 = 3003,
        /// <summary>
        /// These values sit below 10000, so they share the plain-number band with the M codes.
        /// </summary>
        SFC_STD_MSG_9001 = 9001,
        SFC_STD_MSG_9002 = 9002,
        SFC_STD_MSG_9003 = 9003,
        SFC_STD_MSG_9004 = 9004,

        #endregion

        #region E 番号（10000 + 番号）

        E213 = 10213,
        E239 = 10239,
        E240 = 10240,
        E243 = 10243,
        E271 = 10271,

        #endregion

        #region I 番号（20000 + 番号）

        I003 = 20003,
        I005 = 20005,
        I008 = 20008,
        I226 = 20226,
        I601 = 20601,
        I903 = 20903,
        /// <summary>
        /// Four-digit codes fit the same way: I1701 is 20000 + 1701 = 21701.
        /// </summary>
        I1701 = 21701,
        I1702 = 21702,
        I1905 = 21905,

        #endregion

        #region W 番号（30000 + 番号）

        /// <summary>
        /// W2001 is 30000 + 2001 = 32001. A W code of 10001 would give 40001, the value of
        /// ExcelFileFilter.
        /// </summary>
        W2001 = 32001,

        #endregion

        #region ファイル選択（40000～）

        ExcelFileFilter = 40001,
        ExcelOpenFileFilter = 40002,
        ExcelSaveFileFilter = 40003,
        ModelListSaveFileFilter = 40004,
        ChangeSelectFileFilter = 40005,
        SelectModelList = 40006,
        SpecifyOtherFile = 40007,
        HistoryFileNotFound = 40008,
        NotSynchronizationFile = 40009,
        /// <summary>
        /// ModelEditorMainWindow fills this message with a line number and a file name when the
        /// model list cannot be read.
        /// </summary>
        ReferenceErrorLine = 40010,

        #endregion

        #region 確認（40100～）

        ApplicationExit = 40101,
        ConfirmDelete = 40102,
        ConfirmSaveExistFile = 40103,
        ConfirmConnectedDeviceListByNewFileSave = 40104,
        ConfirmTouchConnectedDeviceList = 40105,
        /// <summary>
        /// ModelEditorMainWindow passes the model file name as the argument when it asks whether to
        /// save before closing.
        /// </summary>
        Question_CancelEdit = 40106,

        #endregion

        #region 画面の表示と通知（40200～）

        ChangedLanguage = 40201,
        ChangedCountry = 40202,
        CompleteFileOutput = 40203,
        ExecuteFailedInvalidCountry = 40204,
        ExecuteFailedNoSecretMode = 40205,
        MessageDataCheckCleared = 40206,
        ItemOutputReplication = 40207,
        Model = 40208,
        SystemAndModel = 40209,

        #endregion

        #region 取込と機種リスト（40300～）

        ImportTitle = 40301,
        ImportMessage = 40302,
        /// <summary>
        /// This is also the message shown after ModelEditorMainWindow saves the model list.
        /// </summary>
        UpdateModelList = 40303,
        ModelEditorMessage = 40304,
        NewFormatModelDenyError = 40305,

        #endregion

        #region コントローラの操作（40400～）

        UpgradeWarning = 40401,
        CommonUpgradeWarning = 40402,
        RebootWarning = 40403,
        TrendFolderWarning = 40404,
        NoInputBackupDirectoryName = 40405,
        Error検索 = 40406,

        /// <summary>Web エージェントの結果コマンド成功（コントローラのメッセージ M1002）</summary>
        [VALRIVIA.Framework.Attribute.Value("M1002")]
        CreateMessageM1002WebAgentResultCommandSuccess = 40407,

        /// <summary>アップロードが終わった</summary>
        UploadCompleted = 40408,
        /// <summary>アップロードできなかった（{0}: 理由）</summary>
        UploadFailed = 40409,
        /// <summary>設定をダウンロードできなかった（{0}: 理由）</summary>
        SettingDownloadFailed = 40410,
        /// <summary>初期化ツールの処理が終わった</summary>
        OperationCompleted = 40411,
        /// <summary>初期化ツールの処理ができなかった（{0}: 理由）</summary>
        OperationFailed = 40412,
        /// <summary>初期化ツールの処理を中止した</summary>
        OperationCanceled = 40413,
        /// <summary>コントローラーのソフトウェアのバージョン（{0}: ROM、{1}: WEB、{2}: リリース日）</summary>
        SoftwareVersion = 40414,
        /// <summary>フォルダーにバックアップがない（{0}: バックアップのファイル名）</summary>
        NoBackupInFolder = 40415,
        /// <summary>フォルダーに更新のファイルがない（{0}: ファイル名）</summary>
        NoUpgradeFileInFolder = 40416,
        /// <summary>ファームウエアの更新が成功しなかった（{0}: 結果）</summary>
        FirmwareUpdateFailed = 40417,
        /// <summary>アドレス検索で装置が見つからなかった</summary>
        DeviceNotFound = 40418,
        /// <summary>設定をダウンロードするフォルダーの選択</summary>
        SelectDownloadFolder = 40419,
        /// <summary>リストアするバックアップのフォルダーの選択</summary>
        SelectBackupFolder = 40420,
        /// <summary>更新のファイルのフォルダーの選択</summary>
        SelectUpgradeFolder = 40421,

        #endregion

        #region パルスチェック（40500～）

        PulseCheckLogAdd = 40501,
        PulseCheckRuningStatus = 40502,
        PulseGetError = 40503,

        #endregion

        #region ファームウエア更新（40600～）

        /// <summary>
        /// This value lies below the reserved run 40610–40615 that starts at the next entry. New
        /// firmware messages can therefore use 40602–40609 or 40616–40699 without clashing with
        /// computed step numbers.
        /// </summary>
        Infoファームウエア更新進捗表示 = 40601,

        /// <summary>
        /// 機能書き込みの待機ステップ。続く各ステップの表示はこの値に FirmwareUpdateProcessStep の値を足した番号なので、
        /// 40610～40615 はほかのメッセージに使わない。
        /// </summary>
        Info機能書き込みステップ待機 = 40610,

        #endregion

        #region 仕向地（40700～）

        /// <summary>
        /// 仕向地の名前。各仕向地の名前はこの値に CountryTypes の値を足した番号なので、40700～40799 はほかのメッセージに使わない。
        /// </summary>
        CountryName = 40700,

        #endregion

        #region 機密モード（40800～）

        /// <summary>役割を切り替えるパスワードが一致しない</summary>
        PasswordMismatch = 40801

        #endregion
    }
}
