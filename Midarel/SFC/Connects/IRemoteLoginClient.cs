using VALRIVIA.Framework.Net;

namespace Midarel.SFC.Connects
{
    /// <summary>
    /// 網路遠端控制登入業務邏輯層
    /// </summary>
    public interface IRemoteLoginClient
    {
        /// <summary>
        /// 取得或設定連線逾時（千分之一秒）
        /// </summary>
        int ConnectTimeout { get; set; }
        /// <summary>
        /// 取得或設定接收逾時（千分之一秒）
        /// </summary>
        int ReceiveTimeout { get; set; }
        /// <summary> 
        /// 取得或設定編碼
        /// </summary>
        string Charset { get; set; }
        /// <summary>
        /// 取得資料流
        /// </summary>
        SegmentedStream Stream { get; }
        /// <summary>
        /// 取得連線狀態
        /// </summary>
        bool Connected { get; }

        /// <summary>
        /// 等到遠端控制回傳提示符號
        /// </summary>
        /// <param name="prompt">提示符號</param>
        /// <returns>遠端控制回傳資料</returns>
        string WaitFor(string prompt);
        /// <summary>連線到遠端控制並登入</summary>
        void Login(string server, string username, string password, string commandPrompt);
        /// <summary>連線到遠端控制並登入</summary>
        void Login(string server, string username, string usernameWaitString, string password, string passwordWaitString, string commandPrompt);
        /// <summary>重新登入</summary>
        void ReLogin();
        /// <summary>遠端控制送出指令</summary>
        void Send(string buffer);
        /// <summary>結束與遠端控制之連線</summary>
        void Close();
    }
}
