using System;

namespace Midarel.SFC
{
    /// <summary>
    /// システムが対応する SFC の機能（国別設定のシステム一覧を機能ごとに絞り込むためのフラグ）
    /// </summary>
    [Flags]
    public enum FunctionTypes
    {
        /// <summary>
        /// 機能の指定なし。HasFlag(None) は常に真なので、指定しない絞り込みは全システムを返す。
        /// </summary>
        None = 0,

        /// <summary>設定ファイル作成</summary>
        SettingFileCreation = 1,

        /// <summary>システム取込（Excel 入力シートのテンプレート出力と取込）</summary>
        SystemImport = 2,

        /// <summary>アップロード</summary>
        Upload = 4,

        /// <summary>初期化</summary>
        Initialize = 8,

        /// <summary>アドレス検索</summary>
        AddressSearch = 16,

        /// <summary>データ変換</summary>
        DataConvert = 32
    }
}
