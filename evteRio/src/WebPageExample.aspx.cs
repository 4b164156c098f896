using System;
using System.Text;

namespace evteRio
{
    /// <summary>
    /// WebPage's example: ?msg=text shows text in an alert; ?text=...&amp;name=file.txt sends text as a download.
    /// </summary>
    public class WebPageExample : WebPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if(Request.QueryString["msg"]!=null)
            {
                Msgbox(Request.QueryString["msg"]);
            }
            if(Request.QueryString["text"]!=null)
            {
                Byte[] filebyte=Encoding.UTF8.GetBytes(Request.QueryString["text"]);
                FileDownload(ref filebyte,Request.QueryString["name"]??"example.txt");
                // Under Mono, Response.End does not always stop the page: render no markup after the file.
                Visible=false;
            }
        }
    }
}
