/*
 * Keeps a list of zone name entries and the operations used to look them up. The collection finds
 * an entry by its number with a front-to-back scan, turns a miss into an empty name, and can list
 * the distinct names in first-seen order. Each entry carries a number, a name, and display and
 * tallying settings. It copies itself field by field and orders itself against another entry by
 * number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    public class ZoneNameCollection :
        GenericCollection<ZoneNameEntity>
    {
        public ZoneNameCollection()
        {
        }
        /// <summary>
        /// A linear scan that returns the first entry whose No matches, so when numbers repeat,
        /// later entries are never found; it returns null when nothing matches.
        /// </summary>
        public ZoneNameEntity GetEntity(int no)
        {
            foreach (ZoneNameEntity entity in this)
            {
                if (entity.No == no)
                {
                    return entity;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns an empty string, not null, for a missing number; a found entry's Name is
        /// returned as stored.
        /// </summary>
        public string GetZoneName(int no)
        {
            ZoneNameEntity entity=this.GetEntity(no);
            if (entity == null)
            {
                return string.Empty;
            }
            return entity.Name;
        }

        /// <summary>
        /// ゾーン名の一覧を取得します。
        /// </summary>
        /// <returns></returns>
        public string[] GetZoneNames()
        {
            // The Contains check keeps only the first occurrence of each name, in collection
            // order: names A, B, A give {A, B}. Each check scans the list, so the cost grows with
            // the square of the count.
            List<string> list = new List<string>();
            foreach (ZoneNameEntity entity in this)
            {
                if (!list.Contains(entity.Name))
                {
                    list.Add(entity.Name);
                }
            }
            return list.ToArray();
        }
    }
    public class ZoneNameEntity :
        ICloneable,IComparable
    {
        private int _no;
        private string _name;
        private string _afterName;
        private int _size;
        private ListDisplays _listDisplayValidity;
        private int _monthlyReportTenantNo;
        private TallyClassifications _tallyClassification;

        /// <summary>
        /// 番号を取得または設定します。
        /// </summary>
        [XmlAttribute]
        public int No
        {
            get { return _no; }
            set { _no = value; }
        }

        /// <summary>
        /// 名称を取得または設定します。
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 名称(後尾)を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string AfterName
        {
            get { return _afterName; }
            set { _afterName = value; }
        }

        /// <summary>
        /// 規模を取得または設定します。
        /// </summary>
        [DefaultValue(1)]
        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// リスト表示可否を取得または設定します。
        /// </summary>
        [DefaultValue(ListDisplays.Display)]
        public ListDisplays ListDisplayValidity
        {
            get { return _listDisplayValidity; }
            set { _listDisplayValidity = value; }
        }

        /// <summary>
        /// テナント月報帳票転送先を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int MonthlyReportTenantNo
        {
            get { return _monthlyReportTenantNo; }
            set { _monthlyReportTenantNo = value; }
        }

        /// <summary>
        /// 集計区分を取得または設定します。
        /// </summary>
        [DefaultValue(TallyClassifications.Tenant)]
        public TallyClassifications TallyClassification
        {
            get { return _tallyClassification; }
            set { _tallyClassification = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ZoneNameEntity()
        {
            // These values match the DefaultValue attributes on the properties, so XmlSerializer
            // omits them while unchanged, and a reloaded entry gets the same values from this
            // constructor.
            _name = string.Empty;
            _afterName = string.Empty;
            _size = 1;
            _listDisplayValidity = ListDisplays.Display;
            _monthlyReportTenantNo = 0;
            _tallyClassification = TallyClassifications.Tenant;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="no"></param>
        public ZoneNameEntity(int no)
        {
            // Repeats the defaults of the parameterless constructor, then sets the number.
            _name = string.Empty;
            _afterName = string.Empty;
            _size = 1;
            _listDisplayValidity = ListDisplays.Display;
            _monthlyReportTenantNo = 0;
            _tallyClassification = TallyClassifications.Tenant;
            _no = no;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="no"></param>
        /// <param name="name"></param>
        /// <param name="size"></param>
        public ZoneNameEntity(int no, string name, int size)
        {
            // Sets the defaults first, then overwrites name and size, so only AfterName, list
            // display, tenant number and tally class keep their defaults. new ZoneNameEntity(3,
            // "1F", 2) gives No 3, Name 1F, Size 2.
            _name = string.Empty;
            _afterName = string.Empty;
            _size = 1;
            _listDisplayValidity = ListDisplays.Display;
            _monthlyReportTenantNo = 0;
            _tallyClassification = TallyClassifications.Tenant;
            _no = no;
            _name = name;
            _size = size;
        }

        /// <summary>
        /// 複製を行います。
        /// </summary>
        /// <returns></returns>
        public ZoneNameEntity Clone()
        {
            return (ZoneNameEntity)this.CloneableClone();
        }
        protected object CloneableClone()
        {
            // Reads the private fields directly and writes through the setters; strings are
            // immutable, so a later assignment on either entry does not reach the other.
            ZoneNameEntity cloneData = new ZoneNameEntity();
            cloneData.No = this._no;
            cloneData.Name = this._name;
            cloneData.AfterName = this._afterName;
            cloneData.Size = this._size;
            cloneData.ListDisplayValidity = this._listDisplayValidity;
            cloneData.MonthlyReportTenantNo = this._monthlyReportTenantNo;
            cloneData.TallyClassification = this._tallyClassification;
            return cloneData;
        }

        #region ICloneable メンバ
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
        #endregion


        #region IComparable メンバ

        public int CompareTo(object obj)
        {
            // Any argument that is not a ZoneNameEntity, null included, compares as equal (0).
            if (!(obj is ZoneNameEntity))
            {
                return 0;
            }
            ZoneNameEntity entity=(ZoneNameEntity)obj;
            // The difference of the numbers gives the order: No 3 against No 7 returns -4. checked
            // makes a difference outside int range, such as int.MinValue against 1, throw
            // OverflowException instead of wrapping.
            return checked(this.No - entity.No);
        }

        #endregion
    }
}
