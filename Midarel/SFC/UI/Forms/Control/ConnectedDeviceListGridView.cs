/*
 * Builds a list, shown only, of the outdoor units, indoor units and digital IO equipment whose
 * module address equals TargetModuleAddress. SetValue filters and sorts each kind from the
 * settings, turns each item into a ConnectedDevice row and passes the joined list to SetItems.
 * InitializeColumns binds six text columns to the row properties by name. TargetModuleAddress must
 * be set before SetValue, and SetValue must run again after it changes, since the rows are fixed
 * when built.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 接続機器一覧で、指定したモジュールアドレスに接続する機器（室外機、室内機、デジタルIO機器）を一覧にするグリッド ビューです。
    /// 表示だけで、編集はさせません。
    /// </summary>
    public class ConnectedDeviceListGridView : AbstractGridView
    {
        #region Constructor

        /// <summary>
        /// 接続機器一覧のグリッド ビューを初期化します。
        /// </summary>
        public ConnectedDeviceListGridView()
        {
            // Read only at grid level, so no cell can be edited, whatever its column.
            this.Grid.ReadOnly = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// 一覧にする機器のモジュールアドレスを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int TargetModuleAddress { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// 設定の室外機、室内機、デジタルIO機器のうち、モジュールアドレスが TargetModuleAddress のものを、
        /// 種別ごとにインターフェース、回路アドレス、No の順で一覧にします。
        /// </summary>
        public override void SetValue()
        {
            // The queries are deferred: they read TargetModuleAddress only when ToList at the end
            // runs them. Outdoor units sort by interface, then line address, then No.
            var outdoors = this.Settings.OutdoorSettings
                .Where(x => x.ModuleAddress == this.TargetModuleAddress)
                .OrderBy(x => x.InterfaceNo).ThenBy(x => x.LineAddress).ThenBy(x => x.No)
                .Select(x => new ConnectedDevice("室外機", x.InterfaceNo, x.LineAddress, x.No, x.ModelName, x.UnitName));
            var indoors = this.Settings.GetIndoors()
                .Where(x => x.ModuleAddress == this.TargetModuleAddress)
                .OrderBy(x => x.InterfaceNo).ThenBy(x => x.LineAddress).ThenBy(x => x.No)
                .Select(x => new ConnectedDevice("室内機", x.InterfaceNo, x.LineAddress, x.No, x.ModelName, x.UnitName));
            // Digital IO equipment sorts by No only and has no interface or line address, so those
            // cells stay empty and the model name is an empty string.
            var equipments = this.Settings.DigitalIOEquipmentSettings
                .Where(x => x.ModuleAddress == this.TargetModuleAddress)
                .OrderBy(x => x.No)
                .Select(x => new ConnectedDevice("デジタルIO機器", null, null, x.No, string.Empty, x.EquipmentName));
            // Concat keeps the kind order: every outdoor row, then indoor, then equipment. For
            // example, outdoor units at (1,2,3) and (1,1,5) show as (1,1,5) then (1,2,3), before
            // any indoor unit. ToList fixes the rows at this moment.
            this.SetItems(outdoors.Concat(indoors).Concat(equipments).ToList());
        }

        /// <summary>
        /// 列を作ります（種別、インターフェース、回路アドレス、No、型式、名称）。
        /// </summary>
        protected override void InitializeColumns()
        {
            // DataPropertyName must match a ConnectedDevice property name exactly for the cell to
            // be filled.
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Kind", DataPropertyName = "Kind", HeaderText = "種別", Width = 110 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "InterfaceNo", DataPropertyName = "InterfaceNo", HeaderText = "インターフェース", Width = 100 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "LineAddress", DataPropertyName = "LineAddress", HeaderText = "回路アドレス", Width = 90 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "No", DataPropertyName = "No", HeaderText = "No", Width = 60 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "ModelName", DataPropertyName = "ModelName", HeaderText = "型式", Width = 180 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", DataPropertyName = "Name", HeaderText = "名称", Width = 200 });
        }

        #endregion

        #region ConnectedDevice

        /// <summary>
        /// 一覧の 1 行（接続する機器 1 台）です。
        /// </summary>
        private sealed class ConnectedDevice
        {
            /// <summary>
            /// 行を作ります。
            /// </summary>
            public ConnectedDevice(string kind, int? interfaceNo, int? lineAddress, int no, string modelName, string name)
            {
                // Every value is set here and the properties have only getters, so a row never
                // changes after it is built.
                this.Kind = kind;
                this.InterfaceNo = interfaceNo;
                this.LineAddress = lineAddress;
                this.No = no;
                this.ModelName = modelName;
                this.Name = name;
            }

            /// <summary>機器の種別</summary>
            public string Kind { get; }

            /// <summary>伝送インターフェース（ないものは null）</summary>
            public int? InterfaceNo { get; }

            /// <summary>回路アドレス（ないものは null）</summary>
            public int? LineAddress { get; }

            /// <summary>機器の No</summary>
            public int No { get; }

            /// <summary>型式</summary>
            public string ModelName { get; }

            /// <summary>名称</summary>
            public string Name { get; }
        }

        #endregion
    }
}
