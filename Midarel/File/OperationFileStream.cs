/*
 * Decodes the binary operation report into one OperationEntity per fixed-size record, with the
 * layout chosen by the ReportType the factory set. The Read override first reads an 8-byte period
 * header for monthly reports. It then reads records until the stream position reaches its length
 * and passes each one to the record overload. That overload takes group and tenant numbers from
 * the first two bytes and the counters from fixed offsets. Daily records are 34 bytes with mostly
 * 2-byte values; monthly records are 50 bytes with 4-byte values. All counters are read in
 * ByteOrders.Intel order.
 */
using Midarel.Entity;
using System;
using System.IO;

namespace Midarel.File
{

    /// <summary>
    /// 運転ファイルストリーム
    /// </summary>
    /// <remarks></remarks>
    public class OperationFileStream : AbstractFileStream
    {

        /// <summary>
        /// 指定されたパスを使用して、指定された読み取り/書き込みアクセス許可、共有許可、およびバッファサイズで、
        /// ストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <remarks></remarks>
        public OperationFileStream(string path) : base(path)
        {
        }

        /// <summary>
        /// 指定されたパスおよび作成モードを使用して、指定された読み取り/書き込みアクセス許可、共有許可、
        /// およびバッファ サイズでストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <remarks></remarks>
        public OperationFileStream(string path, FileMode mode) : base(path, mode)
        {
        }

        /// <summary>
        /// 指定されたパス、作成モード、および読み取り/書き込みのアクセス許可 を使用してストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <remarks></remarks>
        public OperationFileStream(string path, FileMode mode, FileAccess access) : base(path, mode, access)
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
        public OperationFileStream(string path, FileMode mode, FileAccess access, FileShare share) : base(path, mode, access, share)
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
        public OperationFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize) : base(path, mode, access, share, bufferSize)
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
        public OperationFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options) : base(path, mode, access, share, bufferSize, options)
        {
        }

        /// <summary>
        /// 指定された入力ストリームからストリームを作成する
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks></remarks>
        public OperationFileStream(Stream stream) : base(stream)
        {
        }

        /// <summary>
        /// 指定されたアンマネージド ストリームを読み込んで、運転集計のプロパティに設定する。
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
                // Only monthly files start with this header; daily files begin directly with
                // records. A wrong ReportType therefore shifts every record by 8 bytes.
                byte[] buffer = new byte[8];
                result += Read(buffer);
                // Years are two bytes, low byte first: bytes 0x01 and 0x02 give 2 * 256 + 1 = 513.
                // Month and day are single bytes after each year.
                collection.StartYear = Convert.ToInt32((buffer[1] * 256) + buffer[0]);
                collection.StartMonth = buffer[2];
                collection.StartDay = buffer[3];
                collection.FinalYear = Convert.ToInt32((buffer[5] * 256) + buffer[4]);
                collection.FinalMonth = buffer[6];
                collection.FinalDay = buffer[7];
            }

            //指定された件数分、運転プロパティに設定する
            while (Length > Position)
            {

                //運転の情報を作成する
                OperationEntity entity = new OperationEntity();
                // Each entity carries the report type of the stream it came from.
                entity.ReportType = this.ReportType;

                //日報の場合は34バイト、それ以外は50バイトを読み込んで、運転のプロパティに値を設定する。
                if (this.ReportType == ReportType.Daily)
                    result += this.Read(entity, 34);
                else
                    result += this.Read(entity, 50);

                //集計リストに追加する。
                collection.Items.Add(entity);

            }

            // The total is the sum of the values returned by every read, header included. It is
            // not the number of entities added.
            return result;

        }

        /// <summary>
        /// 指定されたアンマネージド ストリームを読み込んで、運転のプロパティに設定する。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int Read(OperationEntity entity, int length)
        {

            // length - 1 + 1 equals length, so the buffer holds exactly one record. If the stream
            // ends early, the read returns fewer bytes and the unfilled bytes stay zero, but the
            // entity is still filled and added.
            byte[] buffer = new byte[length - 1 + 1];
            int result = this.Read(buffer, 0, buffer.Length);

            //グループとテナント番号
            entity.GroupNo = buffer[0];
            entity.TenantNo = buffer[1];

            //日報の場合は2バイト、月報の場合は4バイトの値を主に読み込む。
            if (this.ReportType == ReportType.Daily)
            {

                // Daily layout: 2-byte counters, except the four compressor and fan equivalents,
                // which take 4 bytes. Offsets run 2, 4, 6, 8, 12, 16, 18, 20, 22, 26, 30 and 32,
                // and the last field ends at byte 34, the daily record length.
                entity.OnOffCount = entity.GetValue(buffer, 2, 2, ByteOrders.Intel);

                entity.OperationTime = entity.GetValue(buffer, 4, 2, ByteOrders.Intel);

                entity.InOperationHours = entity.GetValue(buffer, 6, 2, ByteOrders.Intel);

                entity.InCompressorEquivalent = entity.GetValue(buffer, 8, 4, ByteOrders.Intel);

                entity.InFanEquivalent = entity.GetValue(buffer, 12, 4, ByteOrders.Intel);

                entity.InIndoorHeaterHours = entity.GetValue(buffer, 16, 2, ByteOrders.Intel);

                entity.InOutdoorHeaterHours = entity.GetValue(buffer, 18, 2, ByteOrders.Intel);

                entity.OutOperationHours = entity.GetValue(buffer, 20, 2, ByteOrders.Intel);

                entity.OutCompressorEquivalent = entity.GetValue(buffer, 22, 4, ByteOrders.Intel);

                entity.OutFanEquivalent = entity.GetValue(buffer, 26, 4, ByteOrders.Intel);

                entity.OutIndoorHeaterHours = entity.GetValue(buffer, 30, 2, ByteOrders.Intel);

                entity.OutOutdoorHeaterHours = entity.GetValue(buffer, 32, 2, ByteOrders.Intel);

            }
            else if (this.ReportType == ReportType.Monthly)
            {

                // Monthly layout: twelve 4-byte values from offset 2, so the last ends at 2 + 12 *
                // 4 = 50, the monthly record length. Any ReportType other than Daily or Monthly
                // still reads 50 bytes but sets only GroupNo and TenantNo.
                entity.OnOffCount = entity.GetValue(buffer, 2, 4, ByteOrders.Intel);

                entity.OperationTime = entity.GetValue(buffer, 6, 4, ByteOrders.Intel);

                entity.InOperationHours = entity.GetValue(buffer, 10, 4, ByteOrders.Intel);

                entity.InCompressorEquivalent = entity.GetValue(buffer, 14, 4, ByteOrders.Intel);

                entity.InFanEquivalent = entity.GetValue(buffer, 18, 4, ByteOrders.Intel);

                entity.InIndoorHeaterHours = entity.GetValue(buffer, 22, 4, ByteOrders.Intel);

                entity.InOutdoorHeaterHours = entity.GetValue(buffer, 26, 4, ByteOrders.Intel);

                entity.OutOperationHours = entity.GetValue(buffer, 30, 4, ByteOrders.Intel);

                entity.OutCompressorEquivalent = entity.GetValue(buffer, 34, 4, ByteOrders.Intel);

                entity.OutFanEquivalent = entity.GetValue(buffer, 38, 4, ByteOrders.Intel);

                entity.OutIndoorHeaterHours = entity.GetValue(buffer, 42, 4, ByteOrders.Intel);

                entity.OutOutdoorHeaterHours = entity.GetValue(buffer, 46, 4, ByteOrders.Intel);
            }

            // Returns the byte count from the single Read call, which the caller adds to its
            // total.
            return result;

        }

    }

}
