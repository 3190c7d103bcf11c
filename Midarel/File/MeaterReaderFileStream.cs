using Midarel;
using Midarel.Entity;
using System;
using System.IO;

namespace Midarel.File
{

    /// <summary>
    /// 手動検針ファイルストリーム
    /// </summary>
    /// <remarks></remarks>
    public class MeaterReaderFileStream : AbstractFileStream
    {

        /// <summary>
        /// 指定されたパスを使用して、指定された読み取り/書き込みアクセス許可、共有許可、およびバッファサイズで、
        /// ストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <remarks></remarks>
        public MeaterReaderFileStream(string path) : base(path)
        {
        }

        /// <summary>
        /// 指定されたパスおよび作成モードを使用して、指定された読み取り/書き込みアクセス許可、共有許可、
        /// およびバッファ サイズでストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <remarks></remarks>
        public MeaterReaderFileStream(string path, FileMode mode) : base(path, mode)
        {
        }

        /// <summary>
        /// 指定されたパス、作成モード、および読み取り/書き込みのアクセス許可 を使用してストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <remarks></remarks>
        public MeaterReaderFileStream(string path, FileMode mode, FileAccess access) : base(path, mode, access)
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
        public MeaterReaderFileStream(string path, FileMode mode, FileAccess access, FileShare share) : base(path, mode, access, share)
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
        public MeaterReaderFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize) : base(path, mode, access, share, bufferSize)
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
        public MeaterReaderFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options) : base(path, mode, access, share, bufferSize, options)
        {
        }

        /// <summary>
        /// 指定された入力ストリームからストリームを作成する
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks></remarks>
        public MeaterReaderFileStream(Stream stream) : base(stream)
        {
        }

        /// <summary>
        /// 指定されたアンマネージド ストリームを読み込み、手動検針集計にプロパティを設定する。
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public override int Read(ReportCollection collection)
        {

            // Any other collection type reads nothing and returns 0.
            int result = 0;

            if (collection is MeaterReaderCollection)
                result = Read((MeaterReaderCollection)collection);

            return result;

        }

        /// <summary>
        /// 指定されたアンマネージド ストリームを読み込んで、手動検針のプロパティに設定する。
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int Read(MeaterReaderCollection collection)
        {

            //読み込んだ件数を初期化
            int result = 0;

            //時刻と日を取得
            byte[] buffer = new byte[3];
            // The 3-byte header holds hour, minute and day, one byte each.
            result += this.Read(buffer);
            collection.Hour = buffer[0];
            collection.Minute = buffer[1];
            collection.Day = buffer[2];

            //指定された件数分、手動検針のプロパティに設定する
            int monthCount = 1;
            // Each 4-byte record after the header stands for the next month number in turn,
            // starting at 1. Months are numbered by their position in the file, so skipped records
            // still advance the count.
            while (Length > Position)
            {

                //手動検針を作成する
                MeaterReaderEntity entity = new MeaterReaderEntity();
                // Every entity takes the stream's ReportType, which the factory set after
                // construction.
                entity.ReportType = this.ReportType;
                entity.Month = monthCount;
                monthCount += 1;

                //データを取得
                result += this.Read(entity, 4);

                // 有効データの場合，集計対象リストに追加する．
                if (entity.Year != 0)
                {
                    // Records whose year is 0 are treated as empty and dropped. The month counter
                    // has already advanced past them.
                    collection.Items.Add(entity);
                }

            }

            return result;

        }

        /// <summary>
        /// 指定されたアンマネージド ストリームを読み込んで、手動検針のプロパティに設定する。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int Read(MeaterReaderEntity entity, int length)
        {

            // length - 1 + 1 equals length, so the buffer is 4 bytes for these records.
            byte[] buffer = new byte[length - 1 + 1];
            int result = this.Read(buffer, 0, buffer.Length);

            //年数
            entity.Year = Convert.ToInt32((buffer[1] * 256) + buffer[0]);

            //0以外のときは日[0]に設定
            if (buffer[2] != 0)
                entity.Day[0] = buffer[2];

            //0以外のときは日[1]に設定
            if (buffer[3] != 0)
                entity.Day[1] = buffer[3];

            return result;

        }

    }

}
