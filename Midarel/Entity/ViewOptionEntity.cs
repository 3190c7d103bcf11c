/*
 * Stores display choices: a currency symbol, a decimal-digit count, and one unit or start-of-day
 * choice for each kind of quantity. The constructor presets the currency symbol from the current
 * culture and the digit count to 1, and leaves the other fields at their type defaults. Clone
 * returns the base class's ShallowClone result cast back to this type.
 */
using System.Xml.Serialization;
using System.Globalization;

namespace Midarel.Entity
{
    /// <summary>
    /// 表示単位に関連するエンティティです。
    /// </summary>
    public class ViewOptionEntity : VALRIVIA.Framework.AbstractEntity
    {
        private string _currencyUnit;
        private int _decimalDigit;
        private TemperatureUnits _temperatureUnit;
        private DiameterUnits _diameterUnit;
        private GravityUnits _gravityUnit;
        private CapacityUnits _capacityUnit;
        private CaloricUnits _caloricUnit;
        private LengthUnits _lengthUnit;
        private PowerUnits _powerUnit;
        private StartOfDays _startOfDay;

        public string CurrencyUnit
        {
            get { return _currencyUnit; }
            set { _currencyUnit = value; }
        }

        public int DecimalDigit
        {
            get { return _decimalDigit; }
            set { _decimalDigit = value; }
        }

        public TemperatureUnits TemperatureUnit
        {
            get { return _temperatureUnit; }
            set { _temperatureUnit = value; }
        }

        public DiameterUnits DiameterUnit
        {
            get { return _diameterUnit; }
            set { _diameterUnit = value; }
        }

        public GravityUnits GravityUnit
        {
            get { return _gravityUnit; }
            set { _gravityUnit = value; }
        }

        public CapacityUnits CapacityUnit
        {
            get { return _capacityUnit; }
            set { _capacityUnit = value; }
        }

        public CaloricUnits CaloricUnit
        {
            get { return _caloricUnit; }
            set { _caloricUnit = value; }
        }

        public LengthUnits LengthUnit
        {
            get { return _lengthUnit; }
            set { _lengthUnit = value; }
        }

        public PowerUnits PowerUnit
        {
            get { return _powerUnit; }
            set { _powerUnit = value; }
        }

        public StartOfDays StartOfDay
        {
            get { return _startOfDay; }
            set { _startOfDay = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ViewOptionEntity()
        {
            // Read from the thread's current culture when the object is created, so the same code
            // starts with different symbols on machines set to different cultures, for example $
            // under en-US.
            _currencyUnit = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
            _decimalDigit = 1;
        }

        public ViewOptionEntity Clone()
        {
            // The cast throws InvalidCastException if the base result is not a ViewOptionEntity.
            return ((ViewOptionEntity)this.ShallowClone());
        }
    }
}
