/*
 * A Page base class that gives derived pages two helpers. Msgbox queues a client-side alert, and
 * FileDownload replaces the response with a file attachment. Both swallow every exception without
 * notice.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace evteRio
{
    public class WebPage : System.Web.UI.Page
    {
        /// <summary>
        /// 顯示訊息在網頁 客戶端
        /// </summary>
        /// <param name="strMsg"></param>
        public void Msgbox(string strMsg)
        {
            try
            {
                System.Text.StringBuilder StringBuilder = new System.Text.StringBuilder();
                StringBuilder.Append("alert('");
                // Encoding the message keeps quotes and line breaks inside the alert string.
                // Because of the fixed key "MsgBox", later calls in the same request are ignored.
                StringBuilder.Append(HttpUtility.JavaScriptStringEncode(strMsg));
                StringBuilder.Append("')\r");
                ClientScript.RegisterClientScriptBlock(typeof(Page), "MsgBox", StringBuilder.ToString(), true);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 檔案下載
        /// </summary>
        /// <param name="filebyte">要下載的檔案 傳入的參數為Byte[]型態</param>
        /// <param name="filename">檔案名稱</param>
        public void FileDownload(ref Byte[] filebyte ,String filename)
        {
            try
            {
                Response.ClearHeaders();
                Response.Clear();  
                Response.Expires = 0;
                Response.Buffer = true;  
                // The filename is URL-encoded as UTF-8 and wrapped in double quotes, so spaces
                // become "+".
                Response.AddHeader("content-disposition", "attachment;filename=" + Convert.ToChar(34) + HttpUtility.UrlEncode(filename, System.Text.Encoding.UTF8) + Convert.ToChar(34));
                Response.ContentType = "application/octet-stream";  
                Response.BinaryWrite(filebyte);  
                // Ending the response stops any page markup from following the bytes.
                Response.End();  
            }
            catch
            {
            }
        }
    }
}
