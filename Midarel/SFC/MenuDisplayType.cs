namespace Midarel.SFC
{
    /// <summary>
    /// 取込・アドレス検索メニューでのシステムの表示方法
    /// </summary>
    public enum MenuDisplayType
    {
        /// <summary>メニューに出さない</summary>
        None = 0,

        /// <summary>システム名だけで表示する</summary>
        SystemType = 1,

        /// <summary>システム名に機種名を付けて表示する</summary>
        WithModelName = 2,

        /// <summary>詳細設定モードでだけ、システム名だけで表示する</summary>
        OnlySecretSystemType = 3,

        /// <summary>詳細設定モードでだけ、システム名に機種名を付けて表示する</summary>
        OnlySecretWithModelName = 4
    }
}
