/*
 * Each page load sets the shared DBfunc connection settings, runs one query on the member table
 * and writes the database type and row count into the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace evteRio
{
    public class _Default : System.Web.UI.Page 
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

            // A missing connectionString app setting falls back to a fixed string; both settings
            // are assigned on every request before db_getDV runs.
            DBfunc.connectionString=System.Configuration.ConfigurationManager.AppSettings["connectionString"]??"Data Source=192.168.0.188;Initial Catalog=Labor2010;User ID=sa;Password=<password>;";
            DBfunc.DBType="MSSQL";

            // Prints the query only when no rows come back, as a check that the connection and
            // table respond.
            string TSQL="select * from member";

            System.Data.DataView DV=DBfunc.db_getDV(TSQL);
            if(DV.Count<=0) 
            {
                Response.Write("<br/>test0="+TSQL);
            }
            
            Response.Write("<br/>test2="+DBfunc.DBType);
            
            // Written on every load, so an empty table shows test0 and a count of 0.
            Response.Write("<br/>test3="+DV.Count.ToString());
        }
    }
}
