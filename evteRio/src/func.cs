using System;
using System.IO;
using System.Net;
using System.Text;

namespace evteRio
{
    public class func 
    {
        /// <summary>
        /// 獲取網頁內容HTML
        /// </summary>
        /// <param name="URL">要獲取HTML的網頁連接</param>
        /// <param name="TimeoutSeconds">timeout秒</param>
        /// <param name="Charset">utf-8</param>
        /// <returns></returns>
        public static string GetPageHTML(string URL,int TimeoutSeconds=900,string Charset="utf-8")
        {
            // Html stays null only if an exception is thrown, and then the catch returns an empty
            // string instead.
            string Html=null;

            WebRequest request=null;
            WebResponse response=null;
            Stream webStream=null;
            Encoding encode=null;
            StreamReader Reader=null;

            try
            {
                request=WebRequest.Create(URL);

                // Seconds are converted to milliseconds, so the default 900 gives 900000.
                request.Timeout=TimeoutSeconds*1000;//stream.write會出現timeout跳錯

                response=request.GetResponse();

                webStream=response.GetResponseStream();

                encode=Encoding.GetEncoding(Charset);
                Reader=new System.IO.StreamReader(webStream,encode);

                Html=Reader.ReadToEnd();//網頁的HTML字串

            }
            catch
            {
                return "";
            }
            finally
            {
                // The reader and stream are not closed directly; closing the response releases
                // them, also when reading fails.
                if(!(response==null))
                {
                    response.Close();
                }
            }

            return Html;
        }

        /// <summary>
        /// 獲取當前資料夾路徑
        /// </summary>
        public static string get_current_path()
        {
            // For a web application this is the application root, not the current page's folder.
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
