/*
 * Carries the worksheet row and a formatted message for a failure that occurs while importing
 * Excel data.
 */
using System;

namespace Midarel.SFC.Manager
{
    /// <summary>
    ///     Excel取込中に発生したエラーを表します。
    /// </summary>
    public class ImportExcelException : Exception
    {
        /// <summary>
        ///     エラーが発生した行を取得します。
        /// </summary>
        /// <value>エラーが発生した行。</value>
        public int TargetRow { get; }

        public string ImportErrotMessage { get; }

        public ImportExcelException(int row, string mainMessage, params object[] arrayMessage)
        {
            TargetRow = row;
            // mainMessage is a composite format string filled from arrayMessage; for example, "Row
            // {0}" with 5 gives "Row 5". The base Exception message is not set from this text.
            ImportErrotMessage = string.Format(mainMessage, arrayMessage);
        }
    }
}
