using System;
using System.Collections.Generic;
using System.IO;
using Midarel.Entity;
using Midarel.Manager;
using VALRIVIA.Framework.Net;
using VALRIVIA.Framework.Net.Scripts;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// 装置が答えたバージョン情報を装置のエンティティに設定する処理です(スクリプトの Process のアクション)。
    /// </summary>
    public class VersionProcessManager : AbstractProcessManager
    {
        /// <summary>
        /// args[0] is the device's answer to its version command, "KEY:version[:release]" lines
        /// (ServerEntity.SetRomInformation). An answer without any version is refused.
        /// </summary>
        public override void Execute(INetDevice server, ActionEntity action, List<object> args)
        {
            var entity = server as ServerEntity;
            if (entity == null) throw new ArgumentException("装置が ServerEntity ではありません。", "server");
            if (args == null || args.Count < 1) throw new ArgumentException("バージョン情報がありません。", "args");

            entity.SetRomInformation(Convert.ToString(args[0]));
            if (string.IsNullOrEmpty(entity.Version) && string.IsNullOrEmpty(entity.UIVersion)
                && string.IsNullOrEmpty(entity.WebVersion) && string.IsNullOrEmpty(entity.EMVersion))
            {
                throw new InvalidDataException("装置の応答にバージョン情報がありません: " + args[0]);
            }
        }
    }
}
