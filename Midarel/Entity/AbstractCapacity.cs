/*
 * Maps capacity numbers onto four bands and gives the bounds of each band: Standard 1 to 40000,
 * Capacity 40001 to 50000, User 50001 to 90000 and General 90001 to 99999. Subclasses report their
 * own type through the abstract flags. GetCapacityType classifies a number into a band, and the
 * two static limit methods return the same bands starting from the type.
 */
namespace Midarel.Entity
{
    /// <summary>抽象能力クラス</summary>
    public abstract class AbstractCapacity
    {
        #region 内部定数
        /// <summary>カスタム能力の最小番号</summary>
        internal const int StartNoCapacity = 40001;
        /// <summary>標準1のユーザー能力の最小番号</summary>
        internal const int StartNoUser = 50001;
        /// <summary>全社共通能力の最小番号</summary>
        internal const int StartNoGeneral = 90001;
        /// <summary>最大能力番号</summary>
        internal const int MaxCapacityNo = 99999;
        #endregion

        /// <summary>能力のタイプ</summary>
        public abstract ModelCapacityType CapacityType { get; }
        /// <summary>標準能力かどうか</summary>
        public abstract bool IsStandardModel { get; }
        /// <summary>ユーザー能力かどうか</summary>
        public abstract bool IsUserModel { get; }
        /// <summary>全社共通能力かどうか</summary>
        public abstract bool IsGeneralModel { get; }
        /// <summary>カスタム能力かどうか</summary>
        public abstract bool IsCapacityModel { get; }

        /// <summary>抽象能力インスタンスを初期化します</summary>
        protected AbstractCapacity()
        {
        }

        /// <summary>指定した能力No.から能力タイプを取得する</summary>
        protected ModelCapacityType GetCapacityType(int no)
        {
            int capacityNo = no;

            /* 全社共通能力のNo.か本体等能力のNo.かで判断する
             * (標準1と標準2の違いとユーザー能力と全社共通能力の違い) */
            if (capacityNo >= StartNoGeneral)
            {
                return ModelCapacityType.General;
            }
            else if (capacityNo >= StartNoUser)
            {
                return ModelCapacityType.User;
            }
            else if (capacityNo >= StartNoCapacity)
            {
                return ModelCapacityType.Capacity;
            }
            else
            {
                // Everything below 40001 is treated as Standard, including zero and negative
                // numbers.
                return ModelCapacityType.Standard;
            }
        }

        /// <summary>指定した能力の下限値を取得する</summary>
        internal static int GetLowerLimitNo(ModelCapacityType type)
        {
            switch (type)
            {
              case ModelCapacityType.Standard: return 1;
              case ModelCapacityType.User: return StartNoUser;
              case ModelCapacityType.General: return StartNoGeneral;
              case ModelCapacityType.Capacity: return StartNoCapacity;
              // Any type value outside the four named cases yields 0, and GetUpperLimitNo does the
              // same.
              default: return 0;
            }
        }

        /// <summary> 指定した能力の上限値を取得する</summary>
        internal static int GetUpperLimitNo(ModelCapacityType type)
        {
            switch (type)
            {
              case ModelCapacityType.Standard: return StartNoCapacity - 1;  //標準能力は40000以下
              case ModelCapacityType.User:   return StartNoGeneral - 1;   //ユーザー能力は90000以下
              case ModelCapacityType.General: return MaxCapacityNo;
              case ModelCapacityType.Capacity: return StartNoUser - 1;    //カスタム能力は50000以下
              default: return 0;
            }
        }
    }
}
