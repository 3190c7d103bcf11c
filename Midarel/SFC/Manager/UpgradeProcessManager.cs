using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Midarel.Entity;
using Midarel.Manager;
using VALRIVIA.Framework.Net;
using VALRIVIA.Framework.Net.Scripts;

namespace Midarel.SFC.Manager
{
    using File = System.IO.File;

    /// <summary>
    /// 更新のファイル一式が揃っていて、そのバージョンが装置のバージョンと合うかを確かめる処理です(スクリプトの Process のアクション)。
    /// </summary>
    public class UpgradeProcessManager : AbstractProcessManager
    {
        /// <summary>
        /// args[0] is the device's answer to its version command, args[1] the upgrade folder
        /// (ServerEntity.RestoreDirectory), args[2] its list of files to install ("upgrade.txt" or
        /// "os_upgrade.txt"). The folder must hold version.txt, backup.txt and the list, as an
        /// upgrade package does (ZipStreamExtensions.CheckUpgradeFile), and each version of the
        /// package must have the device's major version (UpgradeManager.ValidateMajorVersion).
        /// </summary>
        public override void Execute(INetDevice server, ActionEntity action, List<object> args)
        {
            var entity = server as ServerEntity;
            if (entity == null) throw new ArgumentException("装置が ServerEntity ではありません。", "server");
            if (args == null || args.Count < 3) throw new ArgumentException("バージョン情報、更新のフォルダーと一覧のファイル名がありません。", "args");

            var answer = Convert.ToString(args[0]);
            var folder = Convert.ToString(args[1]);
            var versionFile = Path.Combine(folder, "version.txt");
            foreach (var name in new[] { "version.txt", "backup.txt", Convert.ToString(args[2]) })
            {
                if (!File.Exists(Path.Combine(folder, name))) throw new FileNotFoundException("更新のファイルがありません: " + name, Path.Combine(folder, name));
            }

            entity.SetRomInformation(answer);
            var manager = new UpgradeManager();
            var current = manager.GetServerVersions(entity, new MemoryStream(Encoding.UTF8.GetBytes(answer)));
            var update = manager.GetServerVersions(entity, File.OpenRead(versionFile));
            manager.ValidateMajorVersion(current, update);
        }
    }
}
