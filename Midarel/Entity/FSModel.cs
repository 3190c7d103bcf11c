/*
 * Describes one FS model row: its number, unit type and name, the branch count, the connection
 * limit and the half-open horsepower range [MinHorsePower, MaxHorsePower) that
 * EquipmentEntity.GetFSModel matches against. It also holds image and metafile names and a
 * long-pipe flag. Ordering uses No alone, which lets a probe carrying only No be binary-searched,
 * while equality compares every property. Clone copies each property into a new instance.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{

  public class FSModel : IProduct, ICloneable, IComparable, IComparable<FSModel>, IEquatable<FSModel>
  {

    #region FIELDs

    private int _no;

    private int _unitType;

    private string _name;

    private int _maxConnect;

    private double _minHorsePower;

    private double _maxHorsePower;

    private string _image;

    private string _metafile;
    private int _Branch;
    private bool _HasLongPipe;

    #endregion

    /// <summary>
    /// Strings start empty so Equals and GetHashCode, which call methods on Name, Image and
    /// Metafile, work on a freshly constructed instance.
    /// </summary>
    public FSModel()
    {
      this._name = string.Empty;
      this._image = string.Empty;
      this._metafile = string.Empty;
      this.HasLongPipe = false;
    }

    [XmlAttribute]
    public int No
    {
      get
      {
        return this._no;
      }
      set
      {
        this._no = value;
      }
    }

    [XmlAttribute]
    public int UnitType
    {
      get
      {
        return this._unitType;
      }
      set
      {
        this._unitType = value;
      }
    }

    public string Name
    {
      get
      {
        return this._name;
      }
      set
      {
        this._name = value;
      }
    }

    /// <summary>
    /// [DefaultValue(0)] matches the field's default, so XmlSerializer omits Branch when it is 0.
    /// </summary>
    [DefaultValue(0)]
    public int Branch
    {
      get
      {
        return this._Branch;
      }
      set
      {
        this._Branch = value;
      }
    }

    public int MaxConnect
    {
      get
      {
        return this._maxConnect;
      }
      set
      {
        this._maxConnect = value;
      }
    }

    public double MinHorsePower
    {
      get
      {
        return this._minHorsePower;
      }
      set
      {
        this._minHorsePower = value;
      }
    }

    public double MaxHorsePower
    {
      get
      {
        return this._maxHorsePower;
      }
      set
      {
        this._maxHorsePower = value;
      }
    }

    [DefaultValue("")]
    public string Image
    {
      get
      {
        return this._image;
      }
      set
      {
        this._image = value;
      }
    }

    [DefaultValue("")]
    public string Metafile
    {
      get
      {
        return this._metafile;
      }
      set
      {
        this._metafile = value;
      }
    }

    [DefaultValue(false)]
    public bool HasLongPipe
    {
      get
      {
        return this._HasLongPipe;
      }
      set
      {
        this._HasLongPipe = value;
      }
    }

    public FSModel Clone()
    {
      return (FSModel)((ICloneable)this).Clone();
    }

    object ICloneable.Clone()
    {
      // Every property is a value type or a string, so this member-by-member copy shares nothing
      // mutable with the source.
      return new FSModel()
      {
        No = this.No,
        UnitType = this.UnitType,
        Name = this.Name,
        Branch = this.Branch,
        MaxConnect = this.MaxConnect,
        MinHorsePower = this.MinHorsePower,
        MaxHorsePower = this.MaxHorsePower,
        Image = this.Image,
        Metafile = this.Metafile,
        HasLongPipe = this.HasLongPipe
      };
    }

    public int CompareTo(object obj)
    {
      // Arguments that are not FSModel, null included, raise ArgumentException.
      if ((!(obj is FSModel)))
        throw new ArgumentException("obj");

      return this.CompareTo((FSModel)obj);
    }

    public int CompareTo(FSModel other)
    {
      if (other == null)
        throw new ArgumentNullException("other");
      // The sign of the difference gives the order; for example, No 3 against No 7 yields -4.
      // Because of checked, a difference outside the int range, such as int.MinValue against 1,
      // throws OverflowException instead of wrapping.
      return checked(this.No - other.No);
    }

    public override bool Equals(object obj)
    {
      if ((!(obj is FSModel)))
        return false;

      return this.Equals((FSModel)obj);
    }

    public bool Equals(FSModel other)
    {
      if (other == null)
        return false;

      // Equal only when all ten properties match. Doubles use double.Equals and strings are
      // compared ordinally.
      return
        this.No.Equals(other.No) &&
        this.UnitType.Equals(other.UnitType) &&
        this.Name.Equals(other.Name) &&
        this.Branch.Equals(other.Branch) &&
        this.MaxConnect.Equals(other.MaxConnect) &&
        this.MinHorsePower.Equals(other.MinHorsePower) &&
        this.MaxHorsePower.Equals(other.MaxHorsePower) &&
        this.Image.Equals(other.Image) &&
        this.Metafile.Equals(other.Metafile) &&
        this.HasLongPipe.Equals(other.HasLongPipe);
    }

    public override int GetHashCode()
    {
      // Combines the hashes of the same ten properties with bitwise AND, so instances that are
      // Equal get the same hash code.
      return
        this.No.GetHashCode() &
        this.UnitType.GetHashCode() &
        this.Name.GetHashCode() &
        this.Branch.GetHashCode() &
        this.MaxConnect.GetHashCode() &
        this.MinHorsePower.GetHashCode() &
        this.MaxHorsePower.GetHashCode() &
        this.Image.GetHashCode() &
        this.Metafile.GetHashCode() &
        this.HasLongPipe.GetHashCode();
    }

    public static bool operator ==(FSModel x, FSModel y)
    {
      // Two null references compare equal, and a null left side never equals a non-null right
      // side. Otherwise the typed Equals decides.
      if (ReferenceEquals(x, null))
        return ReferenceEquals(y, null);

      return x.Equals(y);
    }

    public static bool operator !=(FSModel x, FSModel y)
    {
      return !(x == y);
    }

  }

}
