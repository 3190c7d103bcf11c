/*
 * Report collection that adds an hour, a minute and a day, all set to 0 by the constructor.
 */
namespace Midarel.Entity
{
	public class MeaterReaderCollection : ReportCollection
	{
        #region フィールド、プロパティ

        public int Hour { get; set; }

        public int Minute { get; set; }

        public int Day { get; set; }

		#endregion

        #region コンストラクタ

        public MeaterReaderCollection()
        {
            this.Hour = 0;
            this.Minute = 0;
            this.Day = 0;
        }

        #endregion
    }
}
