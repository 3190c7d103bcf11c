/*
 * Holds the settings of the controller's built-in I/O as three RelayInterface arrays: contacts
 * used as contacts, pulse inputs, and contacts used as pulse inputs. The constructor fills each
 * array with fresh interfaces numbered from 1, XmlSerializer replaces them with the arrays read
 * from file, and Clone copies each array through RelayInterface.CloneArray.
 */
using System;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// コントローラ内蔵I/O（本体の接点とパルス入力）の設定を表します。
    /// </summary>
    /// <remarks>
    /// 内蔵インターフェースは DIP スイッチで登録しないため、機器ナンバーを 1 から振った状態で作成します。
    /// IOInterface と IOInterfacePulse は同じ物理接点を接点用・パルス用の 2 通りで表します。
    /// </remarks>
    public class ControllerBuildInSetting : ICloneable
    {
        #region 定数

        /// <summary>
        /// 内蔵接点インターフェースの数。
        /// </summary>
        public const int IOInterfaceCount = 1;

        /// <summary>
        /// 内蔵パルスインターフェースの数（サーバーのパルスインターフェースと同数）。
        /// </summary>
        public const int PulseInterfaceCount = ServerSetting.DefaultPulseInterfaceCount;

        #endregion

        #region フィールド

        /// <summary>
        /// The properties hand out these arrays by reference, so editing an element returned by a
        /// getter changes this setting itself.
        /// </summary>
        private RelayInterface[] _ioInterface;
        private RelayInterface[] _pulseInterface;
        private RelayInterface[] _ioInterfacePulse;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 全チャンネル未使用の内蔵インターフェースを持つ <see cref="ControllerBuildInSetting"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <remarks>ファイルから読み込んだ場合は、ファイルの配列で置き換わります。</remarks>
        public ControllerBuildInSetting()
        {
            // With IOInterfaceCount at 1, IOInterface and IOInterfacePulse each get a single
            // interface numbered 1, and PulseInterface gets PulseInterfaceCount interfaces
            // numbered from 1 upward.
            _ioInterface = CreateInterfaces(IOInterfaceCount);
            _pulseInterface = CreateInterfaces(PulseInterfaceCount);
            _ioInterfacePulse = CreateInterfaces(IOInterfaceCount);
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// 内蔵接点（デジタル入出力）の設定を取得または設定します。
        /// </summary>
        [XmlArray("IOInterface")]
        [XmlArrayItem("Interface", typeof(RelayInterface))]
        public RelayInterface[] IOInterface
        {
            get { return _ioInterface; }
            // The setter takes any array, including null or one of another length; the constant
            // counts are used only for the constructor's defaults.
            set { _ioInterface = value; }
        }

        /// <summary>
        /// 内蔵パルス入力の設定を取得または設定します。
        /// </summary>
        [XmlArray("PulseInterface")]
        [XmlArrayItem("Interface", typeof(RelayInterface))]
        public RelayInterface[] PulseInterface
        {
            get { return _pulseInterface; }
            set { _pulseInterface = value; }
        }

        /// <summary>
        /// 内蔵接点をパルス入力として使う場合の設定を取得または設定します。
        /// </summary>
        [XmlArray("IOInterfacePulse")]
        [XmlArrayItem("Interface", typeof(RelayInterface))]
        public RelayInterface[] IOInterfacePulse
        {
            get { return _ioInterfacePulse; }
            set { _ioInterfacePulse = value; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        public ControllerBuildInSetting Clone()
        {
            return (ControllerBuildInSetting)this.CloneableClone();
        }

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        /// <remarks>配列が null の場合は null のまま複製します。</remarks>
        protected object CloneableClone()
        {
            // The object initializer runs after the constructor, so the freshly built default
            // arrays are replaced by the copies of this instance's arrays.
            return new ControllerBuildInSetting()
            {
                IOInterface = RelayInterface.CloneArray(this.IOInterface),
                PulseInterface = RelayInterface.CloneArray(this.PulseInterface),
                IOInterfacePulse = RelayInterface.CloneArray(this.IOInterfacePulse),
            };
        }

        #endregion

        #region 内部メソッド

        /// <summary>
        /// 機器ナンバーを 1 から振った内蔵インターフェースを指定数作成します。
        /// </summary>
        /// <param name="count">インターフェース数。</param>
        /// <returns>インターフェースの配列。</returns>
        private static RelayInterface[] CreateInterfaces(int count)
        {
            // A count of 0 gives an empty array, not null.
            var result = new RelayInterface[count];
            for (int i = 0; i < count; i++)
            {
                // InterfaceNo is i + 1, so index 0 holds interface 1, and each interface is built
                // with ServerSetting.ChannelCount passed to its constructor.
                result[i] = new RelayInterface(ServerSetting.ChannelCount) { InterfaceNo = i + 1 };
            }
            return result;
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        object ICloneable.Clone()
        {
            // This member is explicit, so code holding a ControllerBuildInSetting sees the typed
            // Clone, while ICloneable callers get the same copy as object.
            return this.CloneableClone();
        }

        #endregion
    }
}
