/*
 * Holds the options for a drawing frame: the frame, unit, project and drawing-number text, a
 * drawing date, a DXF format choice and three check flags. The constructor gives every string an
 * empty value, stamps the date with the current local time, selects DxfFormats.Version14 and turns
 * ActualSizeCheck on. It leaves ShieldWireDrawingCheck null to mean no choice yet. Clone returns
 * the copy made by the base entity's ShallowClone.
 */
using System;

namespace Midarel.Entity
{
    /// <summary>
    /// 图框选项
    /// </summary>
    public class FrameOptionEntity : VALRIVIA.Framework.AbstractEntity
    {
        private string _drawingFrameName;
        private string _drawingPropertyName;
        private string _drawingName;
        private DateTime _drawingDate;
        private string _drawingNo;
        private DxfFormats _dxfFormat;
        private bool _electricalProtectionCheck;
        private bool _ActualSizeCheck;
        /// <summary>
        /// Nullable, so "no choice made" (null) can be told apart from an explicit true or false.
        /// </summary>
        private bool? _ShieldWireDrawingCheck;

        /// <summary>
        /// 图框名
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string DrawingFrameName
        {
            get { return _drawingFrameName; }
            set { _drawingFrameName = value; }
        }

        /// <summary>
        /// 设计单位名
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string DrawingPropertyName
        {
            get { return _drawingPropertyName; }
            set { _drawingPropertyName = value; }
        }

        /// <summary>
        /// 工程名
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string DrawingName
        {
            get { return _drawingName; }
            set { _drawingName = value; }
        }

        /// <summary>
        /// 图纸完成日期
        /// </summary>
        public DateTime DrawingDate
        {
            get { return _drawingDate; }
            set { _drawingDate = value; }
        }

        /// <summary>
        /// 图纸编号
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string DrawingNo
        {
            get { return _drawingNo; }
            set { _drawingNo = value; }
        }

        /// <summary>
        /// DXF文件格式
        /// </summary>
        public DxfFormats DxfFormat
        {
            get { return _dxfFormat; }
            set { _dxfFormat = value; }
        }

        /// <summary>
        /// 是否满足电气过载保护要求
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ElectricalProtectionCheck
        {
            get { return _electricalProtectionCheck; }
            set { _electricalProtectionCheck = value; }
        }

        /// <summary>
        /// 是否按实际室内机容量
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool ActualSizeCheck
        {
            get { return _ActualSizeCheck; }
            set { _ActualSizeCheck = value; }
        }
        /// <summary>
        /// 是否绘制屏蔽线配管图
        /// </summary>
        public bool? ShieldWireDrawingCheck
        {
            get { return _ShieldWireDrawingCheck; }
            set { _ShieldWireDrawingCheck = value; }
        }


        /// <summary>
        /// 初始化一个<see cref="FrameOptionEntity"/>类型的新实例
        /// </summary>
        public FrameOptionEntity()
        {
            // ActualSizeCheck is the only flag that starts true. It is set here because the
            // DefaultValue(true) metadata alone would leave the field false.
            this.ActualSizeCheck = true;
            this.ShieldWireDrawingCheck = null;
            _drawingFrameName = string.Empty;
            _drawingPropertyName = string.Empty;
            _drawingName = string.Empty;
            // DateTime.Now keeps the time of day as well as the date, so each new instance carries
            // the local moment it was constructed.
            _drawingDate = DateTime.Now;
            _drawingNo = string.Empty;
            _dxfFormat = DxfFormats.Version14;
            _electricalProtectionCheck = false;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>FrameOptionEntity.</returns>
        public FrameOptionEntity Clone()
        {
            // The fields are strings, a DateTime, an enum value and booleans, so the copy has no
            // nested object to share with this instance.
            return (FrameOptionEntity)this.ShallowClone();
        }
    }
}
