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
    /// アップロードするファイルが装置のバージョンに合うかを確かめる処理です(スクリプトの Process のアクション)。
    /// </summary>
    public class UploadFileProcessManager : AbstractProcessManager
    {
        /// <summary>
        /// args[0] is the upload folder, args[1] the "version/position/file pattern" entries the
        /// device takes (UploadFileValidator.ValidateCopyFile). The server's versions must already
        /// be read (VersionProcessManager). A device version no entry takes throws
        /// VersionMismatchException; a folder without a file of the pattern throws
        /// FileNotFoundException.
        /// </summary>
        public override void Execute(INetDevice server, ActionEntity action, List<object> args)
        {
            var entity = server as ServerEntity;
            if (entity == null) throw new ArgumentException("装置が ServerEntity ではありません。", "server");
            if (args == null || args.Count < 2) throw new ArgumentException("アップロードのフォルダーと条件がありません。", "args");

            var folder = Convert.ToString(args[0]);
            var pattern = UploadFileValidator.ValidateCopyFile(entity, Convert.ToString(args[1]));
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, pattern).Length == 0)
            {
                throw new FileNotFoundException("装置のバージョン " + entity.Version + " に合うアップロードのファイル(" + pattern + ")がありません: " + folder);
            }
        }
    }
}
