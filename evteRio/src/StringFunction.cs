using System;
using System.Text;

namespace evteRio
{
    public class StringFunction
    {

        /// <summary>
        /// Throws when length exceeds the string length or is negative; no padding or clamping is
        /// done.
        /// </summary>
        public static string Left(string param, int length)
        {
            //we start at 0 since we want to get the characters starting from the
            //left and with the specified lenght and assign it to a variable
            string result = param.Substring(0, length);
            //return the result of the operation
            return result;
        }

        /// <summary>
        /// Takes the last length characters, e.g. "ABCDEF" with 2 gives "EF"; throws if length is
        /// larger than the string.
        /// </summary>
        public static string Right(string param, int length)
        {
            //start at the index based on the lenght of the sting minus
            //the specified lenght and assign it a variable
            string result = param.Substring(param.Length - length, length);
            //return the result of the operation
            return result;
        }

        /// <summary>
        /// Throws unless startIndex plus length stays within the string, e.g. "ABCDEF",1,3 gives
        /// "BCD".
        /// </summary>
        public static string Mid(string param, int startIndex, int length)
        {
            //start at the specified index in the string ang get N number of
            //characters depending on the lenght and assign it to a variable
            string result = param.Substring(startIndex, length);
            //return the result of the operation
            return result;
        }

        public static string Mid(string param, int startIndex)
        {
            //start at the specified index and return all characters after it
            //and assign it to a variable
            string result = param.Substring(startIndex);
            //return the result of the operation
            return result;
        }
        /// <summary>
        /// Split_Keyword is a regular expression, not literal text, so characters like "." or "|"
        /// act as pattern syntax; matching ignores case.
        /// </summary>
        public static string[] Split(string Split_str,string Split_Keyword) 
        {
            string[] Result_array=System.Text.RegularExpressions.Regex.Split(Split_str, Split_Keyword, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return Result_array;
        }
        /// <summary>
        /// 獲取網頁內容HTML
        /// </summary>
        /// <param name="URL">要獲取HTML的網頁連接</param>
        /// <param name="TimeoutSeconds">timeout秒</param>
        /// <param name="Encoding">utf-8</param>
        /// <returns></returns>
        public static string GetPageHTML(string URL, int TimeoutSeconds, string Encoding) {
            // Zero means "use the default" of 900 seconds; negative values pass through unchanged.
            if(TimeoutSeconds==0) {
                TimeoutSeconds=900;
            }
            // Only an exact empty string falls back to utf-8; a null Encoding is not replaced
            // here.
            if(Encoding=="") {
                Encoding="utf-8";
            }


            // Appends the current time as an ID query value so each request URL differs; a URL
            // that already has a query string gets it after "&".
            string time_str=DBfunc.datetime_formate(System.DateTime.Now);
            time_str=To_URL_String(time_str);
            URL=URL+(URL.Contains("?")?"&":"?")+"ID="+time_str;

            try {
                System.Net.WebRequest request=System.Net.WebRequest.Create(URL);

                // Timeout is in milliseconds, so 900 seconds becomes 900000.
                request.Timeout=TimeoutSeconds*1000;//stream.write會出現timeout跳錯

                request.Method="GET";

                using(System.Net.WebResponse response=request.GetResponse()) {

                    System.IO.Stream webStream=response.GetResponseStream();

                    System.Text.Encoding encode=System.Text.Encoding.GetEncoding(Encoding);
                    System.IO.StreamReader Reader=new System.IO.StreamReader(webStream, encode);

                    string Html=Reader.ReadToEnd();//網頁的HTML字串

                    return Html;
                }
            }
            catch {
                return "";
            }

        }
        /// <summary>
        /// 轉換URL路徑字元
        /// </summary>
        /// <param name="p_string">變成URL參數字元</param>
        /// <returns></returns>
        public static string To_URL_String(string p_string) {
            // Only space, plus and apostrophe are escaped; other characters are left as they are.
            p_string=p_string.Replace(" ","%20");
            p_string=p_string.Replace("+","%2B");
            p_string=p_string.Replace("'","%27");

            return p_string;
        }
    }
}
