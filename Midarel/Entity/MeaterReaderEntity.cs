/*
 * Report entry holding a year, a month and two day numbers, with the day numbers exposed as text
 * through Day1 and Day2.
 */
namespace Midarel.Entity
{
	public class MeaterReaderEntity : ReportEntity
	{
        #region フィールド、プロパティ

        /// <summary>
        /// 年
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// 月
        /// </summary>
        public int Month { get; set; }
		
        /// <summary>
        /// 日
        /// </summary>
        public int[] Day { get; private set; }

        public string Day1
        {
            get
            {
                string result = string.Empty;

                // Zero or negative days show as an empty string, so Day values {5, 0} give Day1
                // "5" and Day2 "".
                if (this.Day[0] > 0)
                {
                    result = this.Day[0].ToString();
                }

                return result;
            }
        }

        public string Day2
        {
            get
            {
                string result = string.Empty;

                if (this.Day[1] > 0)
                {
                    result = this.Day[1].ToString();
                }

                return result;
            }
        }

		#endregion

        #region コンストラクタ

        public MeaterReaderEntity()
        {
            this.Year = 0;
            this.Month = 0;
            // Day always has two slots. Its setter is private, but callers can still write
            // elements through the returned array.
            this.Day = new int[2];
        }

        #endregion
	}
}
