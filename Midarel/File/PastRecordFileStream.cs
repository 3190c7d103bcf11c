using Midarel.Entity;
using System;
using System.IO;

namespace Midarel.File
{

    /// <summary>
    /// 過去履歴ファイルストリーム
    /// </summary>
    /// <remarks></remarks>
    public class PastRecordFileStream : AbstractFileStream
    {

        /// <summary>
        /// 指定されたパスを使用して、指定された読み取り/書き込みアクセス許可、共有許可、およびバッファサイズで、
        /// ストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <remarks></remarks>
        public PastRecordFileStream(string path) : base(path)
        {
        }

        /// <summary>
        /// 指定されたパスおよび作成モードを使用して、指定された読み取り/書き込みアクセス許可、共有許可、
        /// およびバッファ サイズでストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <remarks></remarks>
        public PastRecordFileStream(string path, FileMode mode) : base(path, mode)
        {
        }

        /// <summary>
        /// 指定されたパス、作成モード、および読み取り/書き込みのアクセス許可 を使用してストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <remarks></remarks>
        public PastRecordFileStream(string path, FileMode mode, FileAccess access) : base(path, mode, access)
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
        public PastRecordFileStream(string path, FileMode mode, FileAccess access, FileShare share) : base(path, mode, access, share)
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
        public PastRecordFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize) : base(path, mode, access, share, bufferSize)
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
        public PastRecordFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options) : base(path, mode, access, share, bufferSize, options)
        {
        }

        /// <summary>
        /// 指定された入力ストリームからストリームを作成する
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks></remarks>
        public PastRecordFileStream(Stream stream) : base(stream)
        {
        }

        /// <summary>
        /// 指定されたアンマネージド ストリームを読み込んで、過去履歴集計のプロパティに設定する。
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

            //指定された件数分、過去履歴のプロパティに設定する
            while (Length > Position)
            {

                // Every record is 4 bytes whatever the report type: group, temperature (2 bytes)
                // and operation mode.
                PastRecordEntity entity = new PastRecordEntity();
                entity.ReportType = this.ReportType;
                result += this.Read(entity, 4);

                //集計リストに追加する
                collection.Items.Add(entity);

            }

            return result;

        }

        /// <summary>
        /// 指定されたアンマネージド ストリームを読み込んで、過去履歴のプロパティに設定する。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int Read(PastRecordEntity entity, int length)
        {

            byte[] buffer = new byte[length - 1 + 1];
            // A short final record leaves its remaining bytes at 0.
            int result = this.Read(buffer, 0, buffer.Length);

            //グループNo
            entity.GroupNo = buffer[0];

            //温度 (2バイト、符号付き)
            // The temperature is a signed 16-bit value, low byte first, so 0xFB 0xFF reads as -5.
            int temperature = Convert.ToInt32(entity.GetValue(buffer, 1, 2, ByteOrders.Intel));
            if (temperature >= 0x8000)
                temperature -= 0x10000;
            entity.Temperature = temperature;

            //運転モード
            entity.OperationMode = buffer[3];

            return result;

        }

    }

}
