using Midarel.Entity;
using System;
using System.IO;

namespace Midarel.File
{

    /// <summary>
    /// 最終パルスファイルストリーム
    /// </summary>
    /// <remarks></remarks>
    public class LastPulseFileStream : AbstractFileStream
    {

        /// <summary>
        /// 指定されたパスを使用して、指定された読み取り/書き込みアクセス許可、共有許可、およびバッファサイズで、
        /// ストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <remarks></remarks>
        public LastPulseFileStream(string path) : base(path)
        {
        }

        /// <summary>
        /// 指定されたパスおよび作成モードを使用して、指定された読み取り/書き込みアクセス許可、共有許可、
        /// およびバッファ サイズでストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <remarks></remarks>
        public LastPulseFileStream(string path, FileMode mode) : base(path, mode)
        {
        }

        /// <summary>
        /// 指定されたパス、作成モード、および読み取り/書き込みのアクセス許可 を使用してストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <remarks></remarks>
        public LastPulseFileStream(string path, FileMode mode, FileAccess access) : base(path, mode, access)
        {
        }

        /// <summary>
        /// 指定されたパス、作成モード、読み取り/書き込みアクセス許可、および共有許可を使用してストリームを
        /// 初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <param name="share"></param>
        /// <remarks></remarks>
        public LastPulseFileStream(string path, FileMode mode, FileAccess access, FileShare share) : base(path, mode, access, share)
        {
        }

        /// <summary>
        /// 指定されたパス、作成モード、読み取り/書き込みアクセス許可、共有許可、およびバッファ サイズを使用して
        /// ストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <param name="share"></param>
        /// <param name="bufferSize"></param>
        /// <remarks></remarks>
        public LastPulseFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize) : base(path, mode, access, share, bufferSize)
        {
        }

        /// <summary>
        /// 指定されたパス、作成モード、読み取り/書き込みのアクセス許可、共有許可、バッファ サイズ、
        /// およびその他のファイルオプションを使用してストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <param name="share"></param>
        /// <param name="bufferSize"></param>
        /// <param name="options"></param>
        /// <remarks></remarks>
        public LastPulseFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options) : base(path, mode, access, share, bufferSize, options)
        {
        }

        /// <summary>
        /// 指定された入力ストリームからストリームを作成する
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks></remarks>
        public LastPulseFileStream(Stream stream) : base(stream)
        {
        }

        /// <summary>
        /// 指定されたアンマネージド ストリームを読み込んで、最終パルス集計のプロパティに設定する。
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public override int Read(ReportCollection collection)
        {

            //読み込んだ件数を初期化
            int result = 0;

            //月報の場合は先頭から期間を取得する
            if (this.ReportType == ReportType.Monthly)
            {
                // Same 8-byte period header as the other monthly files, with little-endian years.
                byte[] buffer = new byte[8];
                result += Read(buffer);
                collection.StartYear = Convert.ToInt32((buffer[1] * 256) + buffer[0]);
                collection.StartMonth = buffer[2];
                collection.StartDay = buffer[3];
                collection.FinalYear = Convert.ToInt32((buffer[5] * 256) + buffer[4]);
                collection.FinalMonth = buffer[6];
                collection.FinalDay = buffer[7];
            }

            //指定された件数分、最終パルスのプロパティに設定する
            while (Length > Position)
            {

                // Every record is 6 bytes whatever the report type: meter number, final pulse
                // count (4 bytes) and meter setting.
                LastPulseEntity entity = new LastPulseEntity();
                entity.ReportType = this.ReportType;
                result += this.Read(entity, 6);

                // As in the power meter file, records numbered 0 are empty and are not added.
                if (Convert.ToInt32(entity.Key) > 0)
                {
                    collection.Items.Add(entity);
                }

            }

            return result;

        }

        /// <summary>
        /// 指定されたアンマネージド ストリームを読み込んで、最終パルスのプロパティに設定する。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int Read(LastPulseEntity entity, int length)
        {

            byte[] buffer = new byte[length - 1 + 1];
            // A short final record leaves its remaining bytes at 0.
            int result = this.Read(buffer, 0, buffer.Length);

            //電力量計番号（LastPulseEntityには番号がないため、キーに設定する）
            entity.Key = buffer[0].ToString();

            //電力量最終パルス数
            entity.PulseCount = entity.GetValue(buffer, 1, 4, ByteOrders.Intel);

            //電力量計設定値
            entity.SettingType = buffer[5];

            return result;

        }

    }

}
