using Midarel.Entity;
using System;
using System.IO;

namespace Midarel.File
{

    /// <summary>
    /// パルスカウンタファイルストリーム
    /// </summary>
    /// <remarks></remarks>
    public class PowerMeterFileStream : AbstractFileStream
    {

        /// <summary>
        /// 指定されたパスを使用して、指定された読み取り/書き込みアクセス許可、共有許可、およびバッファサイズで、
        /// ストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <remarks></remarks>
        public PowerMeterFileStream(string path) : base(path)
        {
        }

        /// <summary>
        /// 指定されたパスおよび作成モードを使用して、指定された読み取り/書き込みアクセス許可、共有許可、
        /// およびバッファ サイズでストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <remarks></remarks>
        public PowerMeterFileStream(string path, FileMode mode) : base(path, mode)
        {
        }

        /// <summary>
        /// 指定されたパス、作成モード、および読み取り/書き込みのアクセス許可 を使用してストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <remarks></remarks>
        public PowerMeterFileStream(string path, FileMode mode, FileAccess access) : base(path, mode, access)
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
        public PowerMeterFileStream(string path, FileMode mode, FileAccess access, FileShare share) : base(path, mode, access, share)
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
        public PowerMeterFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize) : base(path, mode, access, share, bufferSize)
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
        public PowerMeterFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options) : base(path, mode, access, share, bufferSize, options)
        {
        }

        /// <summary>
        /// 指定された入力ストリームからストリームを作成する
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks></remarks>
        public PowerMeterFileStream(Stream stream) : base(stream)
        {
        }

        /// <summary>
        /// 指定されたアンマネージド ストリームを読み込んで、パルス集計のプロパティに設定する。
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
                // Monthly files begin with the same 8-byte start and final period, years stored
                // low byte first.
                byte[] buffer = new byte[8];
                result += Read(buffer);
                collection.StartYear = Convert.ToInt32((buffer[1] * 256) + buffer[0]);
                collection.StartMonth = buffer[2];
                collection.StartDay = buffer[3];
                collection.FinalYear = Convert.ToInt32((buffer[5] * 256) + buffer[4]);
                collection.FinalMonth = buffer[6];
                collection.FinalDay = buffer[7];
            }

            //指定された件数分、パルスのプロパティに設定する
            while (Length > Position)
            {

                // Daily and monthly records alike are 5 bytes: a 1-byte number and a 4-byte
                // little-endian pulse count.
                PowerMeterEntity entity = new PowerMeterEntity();
                entity.ReportType = this.ReportType;
                result += this.Read(entity, 5);

                // Records numbered 0 are treated as empty and are not added, but their bytes still
                // count toward the result.
                if (entity.No > 0)
                {
                    collection.Items.Add(entity);
                }

            }
            return result;

        }

        /// <summary>
        /// 指定されたアンマネージド ストリームを読み込んで、パルスのプロパティに設定する。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int Read(PowerMeterEntity entity, int length)
        {

            byte[] buffer = new byte[length - 1 + 1];
            // A short final record leaves the remaining pulse bytes at 0.
            int result = this.Read(buffer, 0, buffer.Length);

            //番号
            entity.No = buffer[0];

            //パルスカウンタ
            entity.Pulse = entity.GetValue(buffer, 1, 4, ByteOrders.Intel);

            return result;

        }

    }

}
