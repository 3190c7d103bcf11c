/*
 * Base for the report row types: a key, an int data type and a report type, plus GetValue and
 * SetValue, which read or write an unsigned integer of count bytes at offset in a buffer. The two
 * mirror each other, so a non-negative value that fits in count bytes reads back unchanged under
 * the same count and order.
 */
namespace Midarel.Entity
{
    using Microsoft.VisualBasic;
    using System;

    public class ReportEntity
    {
        private string _key;
        private int _dataType;
        private Midarel.ReportType _reportType;

        public ReportEntity() : this(Midarel.ReportType.None)
        {
        }

        public ReportEntity(Midarel.ReportType reportType)
        {
            this._reportType = reportType;
        }

        public int DataType
        {
            get
            {
                return this._dataType;
            }
            set
            {
                this._dataType = value;
            }
        }

        public long GetValue(byte[] buffer, int offset, int count, Midarel.ByteOrders order)
        {
            long num = 0L;
            // Motorola order reads the first byte as most significant and other orders read the
            // last byte as most significant, so bytes 12 34 (hex) give 0x1234 or 0x3412. A count
            // of 0 runs no step and yields 0.
            int num2 = (int) Interaction.IIf(order == Midarel.ByteOrders.Motorola, 0, (int) (count - 1));
            int num3 = (int) Interaction.IIf(order == Midarel.ByteOrders.Motorola, (int) (count - 1), 0);
            int num5 = (int) Interaction.IIf(order == Midarel.ByteOrders.Motorola, 1, -1);
            int num6 = num3;
            for (int i = num2; (num5 >= 0) ? (i <= num6) : (i >= num6); i += num5)
            {
                num = (num * 0x100L) + buffer[i + offset];
            }
            return num;
        }

        public string Key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        public Midarel.ReportType ReportType
        {
            get
            {
                return this._reportType;
            }
            set
            {
                this._reportType = value;
            }
        }

        public void SetValue(byte[] buffer, int offset, int count, Midarel.ByteOrders order, long value)
        {
            // Here num is the buffer index and i is the step. The low byte lands last for Motorola
            // and first otherwise, so writing 0x1234 with count 2 in Motorola order stores 12 then
            // 34; bytes beyond count are dropped.
            int num = (int) Interaction.IIf(order == Midarel.ByteOrders.Motorola, (int) (count - 1), 0);
            int num2 = (int) Interaction.IIf(order == Midarel.ByteOrders.Motorola, 0, (int) (count - 1));
            int num6 = (int) Interaction.IIf(order == Midarel.ByteOrders.Motorola, -1, 1);
            int num7 = num2;
            for (int i = num6; (i >= 0) ? (num <= num7) : (num >= num7); num += i)
            {
                buffer[num + offset] = Convert.ToByte((long) (value & 0xffL));
                value = value >> 8;
            }
        }
    }
}
