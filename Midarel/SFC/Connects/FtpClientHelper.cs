/*
 * Creates each level of a remote folder path in turn on an IFtpClient, starting and ending at the
 * root.
 */
using VALRIVIA.Framework.Net.Ftp;
using System;

namespace Midarel.SFC.Connects
{
    public static class FtpClientHelper
    {

        /// <summary>
        /// FTP サーバー上の指定したパスにフォルダをすべて作成する
        /// </summary>
        /// <param name="ftp">Prameters.GetParameterで設定した装置</param>
        /// <param name="remoteDirectory">移動させたいリモートディレクトリへのパス / (ルート ディレクトリから指定します。) </param>
        public static void MakeDirectoryRecursively(IFtpClient ftp, string remoteDirectory)
        {
            ftp.SetDirectory("/");

            var fullPath = "";
            // Empty segments are dropped, so "/a//b/" yields a and b.
            var dirNames = remoteDirectory.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var dirName in dirNames)
            {
                fullPath += $"/{dirName}";

                // For "/a/b", MKD runs with throwExeption false for "/a" and then "/a/b", and the
                // client moves into each level right after creating it.
                ftp.Invoke(FtpCommand.MKD, fullPath, false);
                ftp.SetDirectory(fullPath);
            }

            ftp.SetDirectory("/");
        }
    }
}
