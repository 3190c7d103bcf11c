/*
 * Holds one set of equipment master data, keyed by Frequency and Customer, as eight typed
 * collections: outdoor units, indoor units, parameter tables, joints, PMV controllers, FS models,
 * controllers and system models. Lookups by a single number or rank build a probe object and
 * binary-search the matching collection, so they depend on that collection being sorted in its
 * element order. Lookups by several criteria scan in collection order and return the first match
 * or null. Clone builds a new entity and fills its fresh collections with the result of each
 * collection's Clone. CompareTo orders entities by Frequency then Customer, the order the class
 * summary asks for when loading.
 */
using Microsoft.VisualBasic;
using VALRIVIA.Framework.Collections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
  /// <summary>
  /// DBに登録されているすべての型式が分割・シリアル化して登録されているエンティティです。
  /// <para>DBを読み込んで、エンティティを作成するときにはFrequency - Customerの順でSortしておいてください。</para>
  /// </summary>
  public class EquipmentEntity : ICloneable, IComparable, IComparable<EquipmentEntity>, IEquatable<EquipmentEntity>
  {

    #region FIELDs

    /// <summary>
    /// Compared first in CompareTo, so entities sort by frequency before customer.
    /// </summary>
    private int _frequency;

    /// <summary>
    /// Backs Customer, starts as an empty string, and is the second sort key after _frequency.
    /// </summary>
    private string _countryType;

    /// <summary>
    /// These collections are created in the parameterless constructor and exposed through get-only
    /// properties, so callers and Clone fill them in place rather than replacing them.
    /// </summary>
    private OutdoorModelCollection _outdoor;

    private IndoorModelCollection _indoor;

    private ParameterTableCollection _parameter;

    private JointModelCollection _joint;

    private PmvModelCollection _pmv;

    private FSModelCollection _fs;

    private ControllerModelCollection _controller;

    private SystemModelCollection _system;

    #endregion

    #region PROPERTies

    /// <summary>
    /// 周波数(50Hz = 0 or 60Hz = 1)を取得・設定します。
    /// </summary>
    public int Frequency
    {
      get
      {
        return this._frequency;
      }
      set
      {
        this._frequency = value;
      }
    }

    /// <summary>
    /// 仕向地を取得・設定します。
    /// </summary>
    [DefaultValue("")]
    public string Customer
    {
      get
      {
        return this._countryType;
      }
      set
      {
        this._countryType = value;
      }
    }

    /// <summary>
    /// 室外機情報を取得します。
    /// </summary>
    [XmlArrayItem(typeof(OutdoorModel))]
    public OutdoorModelCollection Outdoor
    {
      get
      {
        return this._outdoor;
      }
    }

    /// <summary>
    /// 室内機情報を取得します。
    /// </summary>
    [XmlArrayItem(typeof(IndoorModel))]
    public IndoorModelCollection Indoor
    {
      get
      {
        return this._indoor;
      }
    }

    /// <summary>
    /// 管理表番号情報を取得します。
    /// </summary>
    [XmlArrayItem(typeof(ParameterTable))]
    public ParameterTableCollection Parameter
    {
      get
      {
        return this._parameter;
      }
    }

    /// <summary>
    /// ジョイント情報を取得します。
    /// </summary>
    [XmlArrayItem(typeof(JointModel))]
    public JointModelCollection Joint
    {
      get
      {
        return this._joint;
      }
    }

    /// <summary>
    /// PMVコントローラ情報を取得・設定します。
    /// </summary>
    [XmlArrayItem(typeof(PmvModel))]
    public PmvModelCollection Pmv
    {
      get
      {
        return this._pmv;
      }
    }

    /// <summary>
    /// [未定義]を取得・設定します。
    /// </summary>
    [XmlArrayItem(typeof(FSModel))]
    public FSModelCollection FS
    {
      get
      {
        return this._fs;
      }
    }

    /// <summary>
    /// コントローラー情報を取得します。
    /// </summary>
    [XmlArrayItem(typeof(ControllerModel))]
    public ControllerModelCollection Controller
    {
      get
      {
        return this._controller;
      }
    }
    /// <summary>
    /// システム構成を決定するための情報を取得します。
    /// </summary>
    [XmlArrayItem(typeof(SystemModel))]
    public SystemModelCollection System
    {
      get
      {
        return this._system;
      }
    }

    #endregion

    #region CONSTRUCTORs


    /// <summary>
    /// EquipmentEntityクラスの新しいインスタンスを初期化します。
    /// </summary>
    public EquipmentEntity()
    {

      // 文字列を初期化
      this._countryType = string.Empty;
      // コレクションを初期化
      this._outdoor = new OutdoorModelCollection();
      this._indoor = new IndoorModelCollection();
      this._parameter = new ParameterTableCollection();
      this._joint = new JointModelCollection();
      this._pmv = new PmvModelCollection();
      this._fs = new FSModelCollection();
      this._controller = new ControllerModelCollection();
      this._system = new SystemModelCollection();

    }

    /// <summary>
    /// EquipmentEntityクラスの新しいインスタンスを初期化します。
    /// </summary>
    /// <param name="frequency">周波数(60Hz = 0, 50Hz = 1)を取得・設定します。</param>
    public EquipmentEntity(int frequency) : this()
    {

      // The parameterless constructor runs first, so the collections and Customer are already
      // initialized when the frequency is stored.
      this._frequency = frequency;

    }

    #endregion

    #region METHODs

    public EquipmentEntity Clone()
    {
      return (EquipmentEntity)((ICloneable)this).Clone();
    }

    object ICloneable.Clone()
    {

      // A fresh entity already owns empty collections, so each copied set is appended into them
      // with AddRange rather than assigned through the get-only properties.
      EquipmentEntity ret = new EquipmentEntity();
      ret.Frequency = this.Frequency;
      ret.Customer = this.Customer;

      // コレクションの複製
      ret.Outdoor.AddRange(this.Outdoor.Clone());
      ret.Indoor.AddRange(this.Indoor.Clone());
      ret.Parameter.AddRange(this.Parameter.Clone());
      ret.Joint.AddRange(this.Joint.Clone());
      ret.Pmv.AddRange(this.Pmv.Clone());
      ret.FS.AddRange(this.FS.Clone());
      ret.Controller.AddRange(this.Controller.Clone());
      ret.System.AddRange(this.System.Clone());

      return ret;
    }

    /// <summary>
    /// このインスタンスとobjを比較し、相対的な値を比較した結果を返却します。
    /// </summary>
    /// <param name="obj">比較するオブジェクトです。</param>
    protected int CompareTo(object obj)
    {
      // Any argument that is not an EquipmentEntity, null included, raises ArgumentException;
      // otherwise the typed overload decides.
      if ((!(obj is EquipmentEntity)))
        throw new ArgumentException("obj");
      return this.CompareTo((EquipmentEntity)obj);
    }

    /// <summary>
    /// このインスタンスと指定したオブジェクトを比較し、その相対値を示す値を返します。
    /// </summary>
    /// <param name="obj">このインスタンスと比較するオブジェクト。</param>
    /// <returns>符号付き数値。objの値が大きいと負数、同じだと0、objの値が小さいと正数。</returns>
    int IComparable.CompareTo(object obj)
    {
      // The argument is typed object, so this resolves to the protected CompareTo(object) above,
      // which does the type check before the typed comparison.
      return this.CompareTo(obj);
    }

    /// <summary>
    /// このインスタンスと指定した他のインスタンスを比較し、その相対値を示す値を返します。
    /// </summary>
    /// <param name="other">このインスタンスと比較するインスタンス。</param>
    /// <returns>
    /// 符号付き数値。otherの値が大きいと負数、同じだと0、otherの値が小さいと正数。
    /// </returns>
    public int CompareTo(EquipmentEntity other)
    {
      if ((other == null))
        throw new ArgumentNullException("other");

      // Frequency decides first, and Customer breaks a tie only when the frequencies are equal.
      // For example, frequency 0 with customer "B" sorts before frequency 1 with customer "A".
      int ret = this.Frequency.CompareTo(other.Frequency);
      if (ret == 0)
      {
        // string.Compare is culture-sensitive and treats a null Customer as less than any non-null
        // one.
        ret = string.Compare(this.Customer, other.Customer);
      }
      return ret;
    }

    /// <summary>
    /// 室内機情報を抜き出します。
    /// </summary>
    /// <param name="modelNo">工事用号機番号を指定します。</param>
    /// <returns>工事用号機番号に対応する室内機情報が返却されます。</returns>
    [Obsolete("ソートしていないと正常に検索が出来ないので非推奨。'GetIndoorModel(Integer, Boolean)' の使用を推奨。")]
    public IndoorModel GetIndoorModel(int modelNo)
    {

      // The probe carries only the number. BinarySearch returns a negative index when no element
      // compares equal, and that becomes null. The result is only reliable when _indoor is sorted
      // in the order IndoorModel compares by.
      IndoorModel ret = new IndoorModel() { No = modelNo };

      int index = this._indoor.BinarySearch(ret);

      if ((index < 0))
        ret = null;
      else
        ret = this._indoor[index];

      return ret;
    }

    /// <summary>
    /// 室内機情報を抜き出します。
    /// </summary>
    /// <param name="modelNo">工事用号機番号を指定します。</param>
    /// <param name="sortedSource">呼び出し元が工事用号機番号でソート済みの場合はTrue、それ以外はFalseを指定します。</param>
    /// <returns>工事用号機番号に対応する室内機情報が返却されます。</returns>
    public IndoorModel GetIndoorModel(int modelNo, bool sortedSource)
    {
      if ((sortedSource))
      {
        this.GetIndoorModel(modelNo);
      }

      // Linear scan returning the first indoor model whose No equals modelNo, or null; it does not
      // depend on _indoor being sorted.
      return this._indoor.Find((x) => x.No == modelNo);

    }

    /// <summary>
    /// 室内機能力情報を抜き出します。
    /// </summary>
    /// <param name="modelNo">工事用号機番号を指定します。</param>
    /// <param name="capacityNo">能力番号を指定します。</param>
    /// <returns>工事用号機番号と能力番号に対応する室内機能力情報が返却されます。</returns>
    public IndoorCapacity GetIndoorCapacity(int modelNo, int capacityNo)
    {

      // Goes through the binary-search GetIndoorModel(int), so _indoor must be sorted. A missing
      // model yields null before any capacity search.
      IndoorModel model = this.GetIndoorModel(modelNo);

      if ((model == null))
        return null;

      IndoorCapacity ret = new IndoorCapacity() { No = capacityNo };

      // Same probe-and-binary-search pattern on the model's Capacity list, which must be sorted
      // for the lookup to find a match.
      int index = model.Capacity.BinarySearch(ret);
      if ((index < 0))
        ret = null;
      else
        ret = model.Capacity[index];

      return ret;
    }

    /// <summary>
    /// 室内機能力情報コレクションを抜き出します。
    /// </summary>
    /// <param name="unitType">室内機のユニットタイプを指定します。</param>
    /// <param name="modelNo">工事用号機番号を指定します。</param>
    /// <returns>ユニットタイプと工事用号機番号に対応する室内機能力情報コレクションが返却されます。</returns>
    public IndoorCapacityCollection GetIndoorCapacityCollection(int unitType, int modelNo)
    {

      // An empty collection, not null, is returned when the model is missing or nothing matches.
      IndoorCapacityCollection ret = new IndoorCapacityCollection();

      IndoorModel model = this.GetIndoorModel(modelNo);

      if ((model == null))
        return ret;

      // A capacity is kept when every bit set in unitType is also set in its UnitType. For
      // example, unitType 5 keeps a capacity of type 7 (7 & 5 = 5) but not one of type 4 (4 & 5 =
      // 4). A unitType of 0 keeps every capacity.
      foreach (IndoorCapacity capacity in model.Capacity)
      {
        // ユニットタイプが一致し、要求タイプが有効なものだけを選択。
        if ((((int)capacity.UnitType & unitType) == unitType))
          ret.Add(capacity);
      }

      return ret;
    }

    /// <summary>
    /// 室内機能力情報コレクションを抜き出します。
    /// </summary>
    /// <param name="unitType">室内機のユニットタイプを指定します。</param>
    /// <param name="modelNo">工事用号機番号を指定します。</param>
    /// <param name="simpleSettingMode">簡易設定モード時の室内機能力情報コレクションを取得する時に指定します。</param>
    /// <returns>ユニットタイプと工事用号機番号に対応する室内機能力情報コレクションが返却されます。</returns>
    public IndoorCapacityCollection GetIndoorCapacityCollection(int unitType, int modelNo, Permissions simpleSettingMode)
    {
      // Uses the same bitmask filter as the two-argument overload, then the Permissions filter. An
      // empty collection is returned when the model is missing.
      IndoorCapacityCollection ret = new IndoorCapacityCollection();

      IndoorModel model = this.GetIndoorModel(modelNo);

      if ((model == null))
        return ret;

      foreach (IndoorCapacity capacity in model.Capacity)
      {

        // ユニットタイプが一致し、要求タイプが有効なものだけを選択。
        if (((int)capacity.UnitType & unitType) == unitType)
        {
          // Allowed keeps only general models and NotAllowed keeps only non-general ones. Any other
          // Permissions value keeps nothing.
          if (((simpleSettingMode == Permissions.Allowed) && (capacity.IsGeneralModel))
            || ((simpleSettingMode == Permissions.NotAllowed) && (!capacity.IsGeneralModel)))
          {
            ret.Add(capacity);
          }

        }

      }

      return ret;
    }

    /// <summary>
    /// 室外機情報を抜き出します。
    /// </summary>
    /// <param name="modelNo">工事用号機番号を指定します。</param>
    /// <returns>工事用号機番号に対応する室外機情報が返却されます。</returns>
    [Obsolete("ソートしていないと正常に検索が出来ないので非推奨。'GetOutdoorModel(Integer, Boolean)' の使用を推奨。")]
    public OutdoorModel GetOutdoorModel(int modelNo)
    {

      // Binary search by number over _outdoor with a probe holding only No. A negative index means
      // no match and gives null, and the result is reliable only when _outdoor is sorted.
      OutdoorModel ret = new OutdoorModel() { No = modelNo };

      int index = this._outdoor.BinarySearch(ret);

      if ((index < 0))
        ret = null;
      else
        ret = this._outdoor[index];

      return ret;
    }

    /// <summary>
    /// 室外機情報を抜き出します。
    /// </summary>
    /// <param name="modelNo">工事用号機番号を指定します。</param>
    /// <param name="sortedSource">呼び出し元が工事用号機番号でソート済みの場合はTrue、それ以外はFalseを指定します。</param>
    /// <returns>工事用号機番号に対応する室外機情報が返却されます。</returns>
    public OutdoorModel GetOutdoorModel(int modelNo, bool sortedSource)
    {
      if ((sortedSource))
      {
        this.GetOutdoorModel(modelNo);
      }

      // Linear scan that returns the first outdoor model with the given No, or null.
      return this._outdoor.Find((x) => x.No == modelNo);

    }

    /// <summary>
    /// 室外機能力情報コレクションを抜き出します。
    /// </summary>
    /// <param name="unitType">室外機のユニットタイプを指定します。</param>
    /// <returns>ユニットタイプに対応する室外機の能力情報コレクションが返却されます。</returns>
    public OutdoorCapacityCollection GetOutdoorCapacityCollection(int unitType)
    {

      // The unitType argument is passed as the model number to the binary-search
      // GetOutdoorModel(int). When a model is found, its own Capacity collection is returned, not
      // a copy, so changes to it affect this entity.
      OutdoorModel model = this.GetOutdoorModel(unitType);

      if (model != null)
        return model.Capacity;

      // Null, not an empty collection, signals a missing model here; GetOutdoorCoolingCollection
      // relies on that to return null too.
      return null;
    }

    /// <summary>
    /// 室外機能力情報を抜き出します。
    /// </summary>
    /// <param name="unitType">室外機のユニットタイプを指定します。</param>
    /// <param name="capacityNo">能力番号を指定します。</param>
    /// <returns>ユニットタイプと能力番号に対応する室外機能力情報が返却されます。</returns>
    public OutdoorCapacity GetOutdoorCapacity(int unitType, int capacityNo)
    {

      OutdoorModel model = this.GetOutdoorModel(unitType);

      if ((model == null))
        return null;

      OutdoorCapacity ret = new OutdoorCapacity() { No = capacityNo };

      // Capacity lookup by number uses binary search, so the model's Capacity list must be sorted
      // in OutdoorCapacity order.
      int index = model.Capacity.BinarySearch(ret);
      if ((index < 0))
        ret = null;
      else
        ret = model.Capacity[index];


      return ret;
    }

    /// <summary>
    /// Looks up the outdoor model using unitType as its number. It then scans the model's
    /// capacities in order and returns the first whose Name equals capacityName by ordinal,
    /// case-sensitive comparison, or null.
    /// </summary>
    public OutdoorCapacity GetOutdoorCapacity(int unitType, string capacityName)
    {
      OutdoorModel model = this.GetOutdoorModel(unitType);

      if ((model == null))
        return null;

      foreach (OutdoorCapacity i in model.Capacity)
      {
        if ((i.Name.Equals(capacityName)))
          return i;
      }

      return null;
    }

    /// <summary>
    /// リモコン情報を抜き出します。
    /// </summary>
    /// <param name="modelNo">工事用号機番号を指定します。</param>
    /// <param name="capacityNo">能力番号を指定します。</param>
    /// <returns>工事用号機番号/能力番号に一致するリモコンを返却します。</returns>
    public RemoteController GetRemoteControl(int modelNo, int capacityNo)
    {

      IndoorModel model = this.GetIndoorModel(modelNo);

      if ((model == null))
        return null;

      // Searches the indoor model's Remote list by capacityNo with the same
      // probe-and-binary-search pattern, so Remote must be sorted.
      RemoteController ret = new RemoteController() { No = capacityNo };

      int index = model.Remote.BinarySearch(ret);
      if ((index < 0))
        ret = null;
      else
        ret = model.Remote[index];

      return ret;
    }

    /// <summary>
    /// ジョイント情報を抜き出します。
    /// </summary>
    /// <param name="modelNo">工事用号機番号を指定します。</param>
    /// <returns>工事用号機番号に一致するジョイント情報を返却します。</returns>
    public JointModel GetJointModel(int modelNo)
    {
      // Joint lookup by number: binary search over _joint with a probe holding only No.
      JointModel ret = new JointModel();
      ret.No = modelNo;

      int index = this._joint.BinarySearch(ret);

      if (index < 0)
        ret = null;
      else
        ret = this._joint[index];

      return ret;
    }

    /// <summary>
    /// ジョイント情報を抜き出します。
    /// </summary>
    /// <param name="unitType">ユニットタイプを指定します。</param>
    /// <param name="branch">分岐系統数を指定します。</param>
    /// <param name="horsePower">合計馬力数を指定します。</param>
    /// <returns>ユニットタイプ、分岐系統数、合計馬力数に一致するジョイント情報を返却します。</returns>
    public JointModel GetJointModel(int unitType, int branch, double horsePower)
    {
      // Delegates with a pipe value of 2, so only joints whose Pipe is 2 can match.
      return this.GetJointModel(unitType, branch, horsePower, 2);
    }
    /// <summary>
    /// Scans _joint in collection order and returns the first joint with matching UnitType, Branch
    /// and Pipe whose horsepower range contains horsePower, or null when nothing matches. The range
    /// is half-open: with MinHorsePower 10 and MaxHorsePower 16, a value of 10 matches and 16 does
    /// not.
    /// </summary>
    public JointModel GetJointModel(int unitType, int branch, double horsePower, int pipe)
    {
      foreach (JointModel i in this._joint)
      {
        if ((i.UnitType == unitType) && (i.Branch == branch) && (i.MinHorsePower <= horsePower) && (horsePower < i.MaxHorsePower) && (pipe == i.Pipe))
        {
          return i;
        }
      }

      return null;
    }

    /// <summary>
    /// ジョイント情報を取得します。
    /// </summary>
    /// <param name="unitType">ユニットタイプを指定します。</param>
    /// <param name="branch">分岐系統数を指定します。</param>
    /// <param name="outdoorPower">室外機の合計馬力数を指定します。</param>
    /// <param name="indoorPower">室内機の合計馬力数を指定します。</param>
    /// <param name="pipe">パイプ添え字を指定します。</param>
    public JointModel GetJointModel(int unitType, int branch, double outdoorPower, double indoorPower, int pipe)
    {
      // Works like the four-argument overload, but outdoorPower must fall in [MinOutdoorPower,
      // MaxOutdoorPower) and indoorPower in [MinHorsePower, MaxHorsePower). The first joint in
      // collection order that meets all five conditions wins.
      foreach (JointModel i in this._joint)
      {
        if ((i.UnitType == unitType)
          && (i.Branch == branch)
          && (i.MinOutdoorPower <= outdoorPower) && (outdoorPower < i.MaxOutdoorPower)
          && (i.MinHorsePower <= indoorPower) && (indoorPower < i.MaxHorsePower)
          && (pipe == i.Pipe))
        {
          return i;
        }
      }

      return null;
    }

    /// <summary>
    /// PMVコントローラ情報を取得します。
    /// </summary>
    /// <param name="capacityRank">能力ランクを指定します。</param>
    /// <returns>能力ランクに一致する情報を返却します。</returns>
    public PmvModel GetPMVModel(string capacityRank)
    {

      // PMV models are found by capacity rank rather than by number, so _pmv must be sorted in the
      // order PmvModel compares ranks for the binary search to succeed.
      PmvModel ret = new PmvModel { CapacityRank = capacityRank };
      int index = this._pmv.BinarySearch(ret);

      if (index < 0)
        ret = null;
      else
        ret = this._pmv[index];

      return ret;
    }

    /// <summary>
    /// [未定義]情報を抜き出します。
    /// </summary>
    /// <param name="modelNo">工事用号機番号を指定します。</param>
    /// <returns>工事用号機番号に一致する[未定義]情報を返却します。</returns>
    public FSModel GetFSModel(int modelNo)
    {

      FSModel ret = new FSModel();
      ret.No = modelNo;

      // FSModel.CompareTo orders by No alone, so a probe with only No set can match, provided _fs
      // is sorted by ascending No.
      int index = this._fs.BinarySearch(ret);

      if (index < 0)
        ret = null;
      else
        ret = this._fs[index];

      return ret;
    }

    /// <summary>
    /// [未定義]情報を抜き出します。
    /// </summary>
    /// <param name="unitType">ユニットタイプを指定します。</param>
    /// <param name="branch">分岐数を指定します。</param>
    /// <param name="connect">接続台数を指定します。</param>
    /// <param name="horsePower">能力馬力を指定します。</param>
    /// <returns>指定した情報に一致する[未定義]情報を返却します。</returns>
    public FSModel GetFSModel(int unitType, int branch, int connect, double horsePower)
    {
      // Scans _fs in order and returns the first entry with matching UnitType and Branch, a
      // MaxConnect of at least connect, and horsePower in [MinHorsePower, MaxHorsePower). For
      // example, connect 4 matches MaxConnect 4 or 8 but not 3.
      foreach (FSModel i in this._fs)
      {
        if ((i.UnitType == unitType) && (i.Branch == branch) && (i.MaxConnect >= connect) && (i.MinHorsePower <= horsePower) && (horsePower < i.MaxHorsePower))
        {
          return i;
        }
      }

      return null;
    }

    public ControllerModel GetControllerModel(int modelNo)
    {

      // Controller lookup by number, using the same probe-and-binary-search pattern over
      // _controller.
      ControllerModel ret = new ControllerModel();
      ret.No = modelNo;

      int index = this._controller.BinarySearch(ret);

      if (index < 0)
        ret = null;
      else
        ret = this._controller[index];

      return ret;
    }

    public SystemModel GetSystemModel(SystemTypes systemType, int deviceType)
    {

      // Returns the first system model in collection order with the given SystemType and
      // DeviceType, or null.
      foreach (SystemModel i in this._system)
      {
        if ((i.SystemType == systemType) && (i.DeviceType == deviceType))
        {
          return i;
        }
      }

      return null;

    }

    public SystemModel GetSystemModel(SystemTypes systemType, int deviceType, int connectedCount, bool powerDistribution)
    {

      foreach (SystemModel i in this._system)
      {
        // Also requires a MaxConnection of at least connectedCount and an exact PowerDistribution
        // match. The first match in collection order is returned.
        if ((i.SystemType == systemType) && (i.DeviceType == deviceType) && (i.MaxConnection >= connectedCount) && (i.PowerDistribution == powerDistribution))
        {
          return i;
        }
      }

      return null;

    }

    /// <summary>
    /// Tジョイント情報を抜き出します。
    /// </summary>
    /// <param name="unitType">ユニットタイプを指定します。</param>
    /// <param name="horsePower">合計馬力数を指定します。</param>
    /// <returns>ユニットタイプ、合計馬力数に一致するTジョイント情報を返却します。</returns>
    public JointModel GetTShapeModel(int unitType, double horsePower)
    {
      // Passes branch 0 and, through the three-argument overload, pipe 2.
      return this.GetJointModel(unitType, 0, horsePower);
    }

    /// <summary>
    /// 指定した室外機ユニットに該当する号機(工事用号機名)の馬力数を取得します。
    /// </summary>
    /// <param name="unitType">対象室外機ユニットを表す値を指定します。</param>
    /// <param name="modelName">工事用号機名を指定します。</param>
    /// <returns>該当する工事用号機の馬力数を返却します。</returns>
    /// <remarks>指定された室外機ユニットと工事用号機名に一致する情報が存在しない、あるいは進入する引数が範囲外の場合は0を返却します。</remarks>
    public double GetOutdoorCapacityHp(int unitType, string modelName)
    {

      // unitType serves both as the model number for the binary search and as a filter on each
      // capacity's UnitType. A missing model, or no capacity with that UnitType and Name, gives 0
      // rather than null.
      OutdoorModel model = this.GetOutdoorModel(unitType);

      if (model == null)
        return 0;

      foreach (OutdoorCapacity i in model.Capacity)
      {
        if (((int)i.UnitType == unitType) && (i.Name.Equals(modelName)))
        {
          return i.HorsePower;
        }

      }

      return 0;
    }

    public OutdoorCapacityCollection GetOutdoorSetCollection(int unitType, double horsePower, bool coolingOnly)
    {
      // A maxConnection of 0 turns off the connection filter in the four-argument overload.
      return this.GetOutdoorSetCollection(unitType, horsePower, 0, coolingOnly);
    }

    public OutdoorCapacityCollection GetOutdoorSetCollection(int unitType, double horsePower, int maxConnection, bool coolingOnly)
    {
      OutdoorCapacityCollection ret = new OutdoorCapacityCollection();
      OutdoorModel model = this.GetOutdoorModel(unitType);
      if (model == null)
        return ret;

      foreach (OutdoorCapacity i in model.Capacity)
      {
        // Horsepower is compared by exact double equality, so 10.0 matches only a capacity whose
        // HorsePower is exactly 10.0.
        if ((i.HorsePower == horsePower))
        {
          // A maxConnection of 0 accepts any MaxConnection; any other value must match exactly.
          if (maxConnection == 0 || i.MaxConnection == maxConnection)
          {
            if (i.IsCoolingOnly == coolingOnly)
            {
              ret.Add(i);
            }
          }
        }
      }

      return ret;
    }

    public OutdoorCapacityCollection GetOutdoorCoolingCollection(int unitType)
    {

      // Returns null when the outdoor model is missing, and an empty collection when it exists but
      // has no cooling-only capacities.
      OutdoorCapacityCollection model = this.GetOutdoorCapacityCollection(unitType);
      if (model == null)
        return null;

      OutdoorCapacityCollection ret = new OutdoorCapacityCollection();
      foreach (OutdoorCapacity i in model)
      {
        if (i.IsCoolingOnly)
        {
          ret.Add(i);
        }
      }

      // Sorted so the result is in OutdoorCapacity order whatever the order of the source
      // collection.
      ret.Sort();

      return ret;
    }

    /// <summary>
    /// 管理表番号情報を抜き出します。
    /// </summary>
    public ParameterTable GetParameterTable(int managementNo)
    {
      ParameterTable ret = new ParameterTable();
      ret.No = managementNo;

      // Parameter tables are found by management number through binary search over _parameter,
      // which must be sorted for a match.
      int index = this._parameter.BinarySearch(ret);

      if (index < 0)
        ret = null;
      else
        ret = this._parameter[index];

      return ret;
    }

    public bool Equals(EquipmentEntity other)
    {
      return false;
    }

    #endregion

  }

}
