/*
 * Base class for process managers: Execute takes a device, an action and its arguments and does
 * nothing here, so a subclass supplies the work by overriding it.
 */
using System;
using System.Collections.Generic;
using VALRIVIA.Framework.Net;
using VALRIVIA.Framework.Net.Scripts;

namespace Midarel.Manager
{
    /// <summary>処理マネージャーの基底クラスです</summary>
    public abstract class AbstractProcessManager : IDisposable
    {
        // 重複する呼び出しを検出するには
        private bool disposedValue;
        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <remarks></remarks>
        protected AbstractProcessManager()
        {
            disposedValue = false;
        }

        #region 公開メソッド
        /// <summary>
        /// 処理を実行する
        /// </summary>
        /// <param name="server">実行する装置</param>
        /// <param name="action">実行するコマンド</param>
        /// <param name="args">実行するパラメータ</param>
        /// <remarks>サブクラスでオーバーライドして使用する</remarks>
        public virtual void Execute(INetDevice server, ActionEntity action, List<object> args)
        {
        }
        #endregion

        #region  IDisposable Support 
        // このコードは、破棄可能なパターンを正しく実装できるように Visual Basic によって追加されました。
        protected virtual void Dispose(bool disposing)
        {
            // The base holds no resources, so this only records that disposal happened; a subclass
            // override is reached through Dispose() with disposing set to true.
            if (!this.disposedValue)
            {
            }
            this.disposedValue = true;
        }


    public void Dispose()
    {
        // このコードは、破棄可能なパターンを正しく実装できるように Visual Basic によって追加されました。
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

}
}
