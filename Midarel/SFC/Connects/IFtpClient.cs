using VALRIVIA.Framework.Net.Ftp;

namespace Midarel.SFC.Connects
{
    /// <summary>
    /// 檔案傳輸作業前端介面類別(FTP)
    /// </summary>
    public interface IFtpClient
    {
        /// <summary>
        /// 執行FTP指令
        /// 例：
        /// Invoke(FtpCommand.PWD);
        /// </summary>
        /// <param name="command">FTP 指令</param>
        /// <returns>FTP Request結果</returns>
        Invoke Invoke(FtpCommand command);
        /// <summary>
        /// 執行FTP指令
        /// 例：
        /// Invoke(FtpCommand.USER,"anonymous");
        /// </summary>
        /// <param name="command">FTP 指令</param>
        /// <param name="modifier">指令修飾字串</param>
        /// <returns>FTP Request結果</returns>
        Invoke Invoke(FtpCommand command, string modifier);
        /// <summary>
        /// 執行FTP指令
        /// 例：
        /// Invoke(FtpCommand.TYPE,"I",true);
        /// </summary>
        /// <param name="command">FTP 指令</param>
        /// <param name="modifier">指令修飾字串</param>
        /// <param name="throwExeption">是否拋出例外處理</param>
        /// <returns>FTP Request結果</returns>
        Invoke Invoke(FtpCommand command, string modifier, bool throwExeption);
        /// <summary>套用 ftp 有擴充的指令</summary>
        void ApplyExtension();
        /// <summary>清除</summary>
        void Clear();
        /// <summary>清除</summary>
        void Clear(int milliseconds);
        /// <summary>關閉 FTP 連線</summary>
        void Close();
        /// <summary>設置目錄</summary>
        /// <param name="remoteDirectory">遠端目錄</param>
        void SetDirectory(string remoteDirectory);
        /// <summary>
        /// 讀取檔案清單
        /// </summary>
        /// <param name="searchPattern">搜尋檔名模式</param>
        /// <param name="full">是否顯示全部檔也資訊</param>
        /// <returns>檔案清單結構</returns>
        Listing List(string searchPattern, bool full);
        /// <summary>
        /// 讀取檔案清單
        /// </summary>
        /// <param name="searchPattern">搜尋檔名模式</param>
        /// <param name="path">搜尋目錄</param>
        /// <param name="full">是否顯示全部檔也資訊</param>
        /// <returns>檔案清單結構</returns>
        Listing List(string searchPattern, string path, bool full);
        /// <summary>
        /// 傳回遠端檔案
        /// </summary>
        /// <param name="remoteFileName">遠端檔名</param>
        /// <param name="localFileName">本機檔名</param>
        /// <returns>FtpFile 物件</returns>
        FtpFile Get(string remoteFileName, string localFileName);
        /// <summary>
        /// 傳回遠端檔案
        /// </summary>
        /// <param name="remoteRoot">遠端根目錄（起始司服器端的目標目錄）</param>
        /// <param name="searchPattern">搜尋檔名模式（例如：“*.zip”）</param>
        /// <param name="subDirectories">是否包含子目錄檔案</param>
        /// <returns>檔案資訊 FtpFile 陣列</returns>
        FtpFile[] Get(string remoteRoot, string searchPattern, bool subDirectories);
        /// <summary>
        /// 傳回遠端檔案
        /// </summary>
        /// <param name="remoteRoot">遠端根目錄（起始司服器端的目標目錄）</param>
        /// <param name="searchPattern">檔案搜尋樣式（例如：“*.zip”）</param>
        /// <param name="localRoot">本機根目錄（傳輸檔案時的集中目錄）</param>
        /// <param name="subDirectories">是否包含子目錄檔案</param>
        /// <param name="synchronize">是否同步（是：比較重新下載；否：全部重新下載）</param>
        /// <returns>檔案資訊 FtpFile 陣列</returns>
        FtpFile[] Get(string remoteRoot, string searchPattern, string localRoot, bool subDirectories, bool synchronize);
        /// <summary>
        /// 傳回遠端檔案
        /// </summary>
        /// <param name="remoteFileName">遠端檔名</param>
        /// <param name="localStream">本機資料流</param>
        /// <returns>FtpFile 物件</returns>
        FtpFile Get(string remoteFileName, System.IO.Stream localStream);
        /// <summary>
        /// 將本機檔案送出至遠端
        /// </summary>
        /// <param name="localFileName">本機檔名</param>
        /// <param name="remoteFileName">遠端檔名</param>
        /// <returns>FtpFile 物件</returns>
        FtpFile Put(string localFileName, string remoteFileName);
        /// <summary>
        /// 將多個本機檔案傳送到遠端
        /// </summary>
        /// <param name="localFiles">檔案陣列</param>
        /// <param name="remoteRoot">遠端根目錄</param>
        /// <param name="subDirectories">是否包含子目錄檔案</param>
        /// <returns>FtpFile 陣列</returns>
        FtpFile[] Put(FtpFile[] localFiles, string remoteRoot, bool subDirectories);
        /// <summary>
        /// 將多個本機檔案傳送到遠端
        /// </summary>
        /// <param name="localRoot">本機根目錄</param>
        /// <param name="searchPattern">檔案搜尋樣式</param>
        /// <param name="remoteRoot">遠端根目錄</param>
        /// <param name="subDirectories">是否包含子目錄檔案</param>
        /// <param name="synchronize">是否同步</param>
        /// <returns>FtpFile 陣列</returns>
        FtpFile[] Put(string localRoot, string searchPattern, string remoteRoot, bool subDirectories, bool synchronize);
        /// <summary>
        /// 將本機檔案送出至遠端
        /// </summary>
        /// <param name="localStream">本機資料流</param>
        /// <param name="remoteFileName">遠端檔名</param>
        /// <returns>FtpFile 物件</returns>
        FtpFile Put(System.IO.Stream localStream, string remoteFileName);
        /// <summary>
        /// 刪除遠端檔案群組
        /// </summary>
        /// <param name="searchPattern">檔案搜尋樣式（例如：“*.txt”）</param>
        /// <param name="subDirectories">是否包含子目錄檔案</param>
        /// <param name="removeEmptyDirectories">是否同時刪除空目錄</param>
        /// <returns>刪除的檔案</returns>
        FtpFile[] Delete(string searchPattern, bool subDirectories, bool removeEmptyDirectories);
        /// <summary>
        /// 刪除遠端檔案群組
        /// </summary>
        /// <param name="remoteRoot">遠端根目錄</param>
        /// <param name="remoteFileName">遠端檔名</param>
        /// <returns>刪除的檔案</returns>
        FtpFile Delete(string remoteRoot, string remoteFileName);
        /// <summary>
        /// 刪除遠端檔案群組
        /// </summary>
        /// <param name="remoteRoot">遠端根目錄</param>
        /// <param name="searchPattern">檔案搜尋樣式（例如：“*.txt”）</param>
        /// <param name="subDirectories">是否包含子目錄檔案</param>
        /// <param name="removeEmptyDirectories">是否同時刪除空目錄</param>
        /// <returns>刪除的檔案</returns>
        FtpFile[] Delete(string remoteRoot, string searchPattern, bool subDirectories, bool removeEmptyDirectories);

        /// <summary>伺服器</summary>
        string Server { get; set; }
        /// <summary>設定超時（千分之ㄧ秒）</summary>
        int Timeout { get; set; }
        /// <summary>登入使用者</summary>
        string Username { get; set; }
        /// <summary>登入密碼</summary>
        string Password { get; set; }
        /// <summary>傳輸模式(Binary/Acsii)</summary>
        VALRIVIA.Framework.Net.Ftp.FileType FileType { get; set; }
        /// <summary>取得或設定編碼</summary>
        string Charset { get; set; }
        /// <summary>是否已連線</summary>
        bool Connected { get; }


    }
}
