using System.Collections.Generic;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// ゾーン名称設定から出力される名称リスト
    /// </summary>
    public class ZoneNameCollection : List<ZoneNameEntity>
    {
    }
}
