using System;
using System.Text;
using System.Windows.Forms;
using VALRIVIA.Framework.Trace;

namespace Midarel.Common
{
    /// <summary>
    /// 例外の情報をトレースログに書き出します。
    /// </summary>
    /// <remarks>
    /// 書き出した文字列は System.Diagnostics.Trace のリスナーと、製品のログファイル
    /// (<see cref="LogWriter"/>、名前は <see cref="Application.ProductName"/>) の両方へ渡します。
    /// </remarks>
    public static class Trace
    {
        #region Field

        /// <summary>ソフトウェアの情報</summary>
        private static string _informationSoftWare = string.Empty;

        /// <summary>OSの情報</summary>
        private static string _informationOS = string.Empty;

        #endregion

        #region Property

        /// <summary>
        /// ログに書き出すソフトウェアの情報を取得または設定します。
        /// </summary>
        public static string InformationSoftWare
        {
            get { return _informationSoftWare; }
            set { _informationSoftWare = value ?? string.Empty; }
        }

        /// <summary>
        /// ログに書き出すOSの情報を取得または設定します。
        /// </summary>
        public static string InformationOS
        {
            get { return _informationOS; }
            set { _informationOS = value ?? string.Empty; }
        }

        #endregion

        #region Method

        /// <summary>
        /// 例外の情報をトレースログに書き出します。
        /// </summary>
        /// <param name="exception">書き出す例外</param>
        /// <param name="detail">true のときはスタックトレースと内部例外も書き出す</param>
        public static void Write(Exception exception, bool detail)
        {
            if (exception == null)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("[{0}]\r\n", DateTime.Now);
            sb.AppendFormat("(Software)  {0}\r\n", InformationSoftWare);
            sb.AppendFormat("(OS)        {0}\r\n", InformationOS);

            // Each exception of the inner chain gets its own block when detail is true; otherwise
            // only the outer exception's message is written.
            Exception current = exception;
            while (current != null)
            {
                sb.AppendFormat("(Source)    {0}\r\n", current.Source);
                sb.AppendFormat("(Name)      {0}\r\n", current.TargetSite == null ? string.Empty : current.TargetSite.Name);
                sb.AppendFormat("(Type)      {0}\r\n", current.GetType().FullName);
                sb.AppendFormat("(Exception) {0}\r\n", current.Message);
                if (!detail)
                {
                    break;
                }
                sb.AppendFormat("(StackTrace)\r\n{0}\r\n", current.StackTrace);
                current = current.InnerException;
                if (current != null)
                {
                    sb.Append("(InnerException)\r\n");
                }
            }
            sb.AppendLine();

            string text = sb.ToString();
            System.Diagnostics.Trace.WriteLine(text);

            // A log file that cannot be written must not hide the exception being reported, so
            // the failure goes to the trace listeners only.
            try
            {
                LogWriter writer = new LogWriter();
                writer.Name = Application.ProductName;
                writer.Write(text);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        #endregion
    }
}
