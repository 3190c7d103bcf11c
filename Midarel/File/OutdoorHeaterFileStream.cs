/*
 * Decodes the binary outdoor heater report into one OutdoorHeaterEntity per fixed-size record,
 * with the layout chosen by ReportType. The Read override reads an 8-byte period header for
 * monthly reports. It then passes one record after another to the record overload until the
 * position reaches the length. Each record starts with a group number byte followed by six
 * electricity-hour values, read in ByteOrders.Intel order. Daily records use 2 bytes per value for
 * 13 bytes in all; monthly records use 4 bytes per value for 25 bytes. Entities are added whatever
 * their contents.
 */
using Midarel;
using Midarel.Entity;
using System;
using System.IO;

namespace Midarel.File
{

    /// <summary>
    /// 室外ヒータファイルストリーム
    /// </summary>
    /// <remarks></remarks>
    public class OutdoorHeaterFileStream : AbstractFileStream
    {

        /// <summary>
        /// 指定されたパスを使用して、指定された読み取り/書き込みアクセス許可、共有許可、およびバッファサイズで、
        /// ストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <remarks></remarks>
        public OutdoorHeaterFileStream(string path) : base(path)
        {
        }

        /// <summary>
        /// 指定されたパスおよび作成モードを使用して、指定された読み取り/書き込みアクセス許可、共有許可、
        /// およびバッファ サイズでストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <remarks></remarks>
        public OutdoorHeaterFileStream(string path, FileMode mode) : base(path, mode)
        {
        }

        /// <summary>
        /// 指定されたパス、作成モード、および読み取り/書き込みのアクセス許可 を使用してストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <remarks></remarks>
        public OutdoorHeaterFileStream(string path, FileMode mode, FileAccess access) : base(path, mode, access)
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
        public OutdoorHeaterFileStream(string path, FileMode mode, FileAccess access, FileShare share) : base(path, mode, access, share)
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
        public OutdoorHeaterFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize) : base(path, mode, access, share, bufferSize)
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
        public OutdoorHeaterFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options) : base(path, mode, access, share, bufferSize, options)
        {
        }

        /// <summary>
        /// 指定された入力ストリームからストリームを作成する
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks></remarks>
        public OutdoorHeaterFileStream(Stream stream) : base(stream)
        {
        }

        /// <summary>
        /// 指定されたアンマネージド ストリームを読み込んで、室外ヒータ集計のプロパティに設定する。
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
                // Monthly files only: start year, month and day, then final year, month and day.
                // Daily files start straight with records.
                byte[] buffer = new byte[8];
                result += Read(buffer);
                // Low byte first: bytes 0x10 and 0x00 give 0 * 256 + 16 = 16.
                collection.StartYear = Convert.ToInt32((buffer[1] * 256) + buffer[0]);
                collection.StartMonth = buffer[2];
                collection.StartDay = buffer[3];
                collection.FinalYear = Convert.ToInt32((buffer[5] * 256) + buffer[4]);
                collection.FinalMonth = buffer[6];
                collection.FinalDay = buffer[7];
            }

            //指定された件数分、室外ヒータのプロパティに設定する
            while (Length > Position)
            {

                //室外ヒータの情報を作成する
                OutdoorHeaterEntity entity = new OutdoorHeaterEntity();
                // The entity keeps the stream's ReportType, the same value that chose its layout.
                entity.ReportType = this.ReportType;

                //日報印刷なら13バイト、それ以外は25バイトを読み込む
                if (this.ReportType == ReportType.Daily)
                    result += this.Read(entity, 13);
                else
                    result += this.Read(entity, 25);

                //集計リストに追加する
                collection.Items.Add(entity);

            }

            // This is the sum of the bytes reported by all reads, header included, not the record
            // count.
            return result;

        }

        /// <summary>
        /// 指定されたアンマネージド ストリームを読み込んで、グループ室外ヒータ集計のプロパティに設定する。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int Read(OutdoorHeaterEntity entity, int length)
        {

            // The buffer is exactly one record long. A short read at the end of the stream leaves
            // trailing zeros, and the caller still adds the entity.
            byte[] buffer = new byte[length - 1 + 1];
            int result = this.Read(buffer, 0, buffer.Length);

            //グループNo
            entity.GroupNo = buffer[0];

            //日報印刷の場合
            if (this.ReportType == ReportType.Daily)
            {

                // Daily: 1 + 6 * 2 = 13 bytes, with values at offsets 1, 3, 5, 7, 9 and 11.
                entity.InElectricityHours1 = entity.GetValue(buffer, 1, 2, ByteOrders.Intel);

                entity.InElectricityHours2 = entity.GetValue(buffer, 3, 2, ByteOrders.Intel);

                entity.InElectricityHours3 = entity.GetValue(buffer, 5, 2, ByteOrders.Intel);

                entity.OutElectricityHours1 = entity.GetValue(buffer, 7, 2, ByteOrders.Intel);

                entity.OutElectricityHours2 = entity.GetValue(buffer, 9, 2, ByteOrders.Intel);

                entity.OutElectricityHours3 = entity.GetValue(buffer, 11, 2, ByteOrders.Intel);

            }
            else if (this.ReportType == ReportType.Monthly)
            {

                // Monthly: 1 + 6 * 4 = 25 bytes, with values at offsets 1, 5, 9, 13, 17 and 21.
                // Any other ReportType also reads 25 bytes but sets only GroupNo.
                entity.InElectricityHours1 = entity.GetValue(buffer, 1, 4, ByteOrders.Intel);

                entity.InElectricityHours2 = entity.GetValue(buffer, 5, 4, ByteOrders.Intel);

                entity.InElectricityHours3 = entity.GetValue(buffer, 9, 4, ByteOrders.Intel);

                entity.OutElectricityHours1 = entity.GetValue(buffer, 13, 4, ByteOrders.Intel);

                entity.OutElectricityHours2 = entity.GetValue(buffer, 17, 4, ByteOrders.Intel);

                entity.OutElectricityHours3 = entity.GetValue(buffer, 21, 4, ByteOrders.Intel);

            }

            // Returns the byte count from the single Read call, which the caller adds to its
            // total.
            return result;

        }

    }

}
