/*
 * Runs against the live site, which the Site fixture starts once for the whole class. The Default
 * page test empties the member table that the site reads, then checks the page again with no rows.
 * The example page tests check the JavaScript escaping in the alert and the headers of the
 * download.
 */
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using evteRio;
using Xunit;

namespace Tests
{
    public class SiteTests : IClassFixture<Site>
    {
        [Fact]
        public void DefaultPageCountsMembersAndShowsTheQueryWhenNoneComeBack()
        {
            string page = Site.Get("Default.aspx");
            Assert.Contains("test2=MSSQL", page);
            Assert.Contains("test3=3", page);
            Assert.DoesNotContain("test0=", page);

            // Connects this process to the database behind the page, so the delete changes what
            // the next request shows.
            DBfunc.connectionString = "Data Source=127.0.0.1,14330;User ID=sa;Password=stub;";
            DBfunc.db_getDV("delete from member");

            page = Site.Get("Default.aspx");
            Assert.Contains("test0=select * from member", page);
            Assert.Contains("test3=0", page);
        }

        [Fact]
        public void ExamplePageShowsOneEncodedAlert()
        {
            string page = Site.Get("WebPageExample.aspx?msg=" + Uri.EscapeDataString("It's \"done\"\nnow"));
            Assert.Single(Regex.Matches(page, @"alert\("));
            Assert.Contains(@"alert('It\u0027s \""done\""\nnow')", page);
        }

        [Fact]
        public void ExamplePageSendsTheTextAsAnAttachment()
        {
            string url = Site.Url + "WebPageExample.aspx?text=" + Uri.EscapeDataString("héllo") + "&name=" + Uri.EscapeDataString("紀錄 1.txt");
            using (WebClient client = new WebClient())
            {
                byte[] body = client.DownloadData(url);
                Assert.Equal(Encoding.UTF8.GetBytes("héllo"), body);
                // The file name is URL-encoded from UTF-8 bytes, with + standing for the space.
                Assert.Equal("attachment;filename=\"%e7%b4%80%e9%8c%84+1.txt\"", client.ResponseHeaders["content-disposition"]);
                Assert.Equal("application/octet-stream", client.ResponseHeaders["Content-Type"]);
            }
        }
    }
}
