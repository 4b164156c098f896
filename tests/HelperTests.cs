/*
 * Checks the evteRio helper classes against real files and a local HTTP server. xUnit builds a new
 * FileSystemTests instance for each test. Its constructor creates a fresh temp tree and Dispose
 * removes it, so each test may delete or overwrite freely. DataView results are read through
 * Names, which sorts the first column so the checks do not depend on enumeration order.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using evteRio;
using Xunit;

namespace Tests
{
    public class FileSystemTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder keeps runs, including leftovers from earlier ones, from colliding.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "fs-" + Guid.NewGuid().ToString("N"));
        static readonly string sep = Path.DirectorySeparatorChar.ToString();

        public FileSystemTests()
        {
            // Creating sub also creates dir.
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
            File.WriteAllText(Path.Combine(dir, "b.log"), "b");
            File.WriteAllText(Path.Combine(dir, "sub", "c.txt"), "c");
        }

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        static string[] Names(DataView view) => view.Cast<DataRowView>().Select(r => (string)r[0]).OrderBy(n => n).ToArray();

        [Fact]
        public void ListsFilesAndFolders()
        {
            // With no pattern, only the top level is listed. Names come back relative and start
            // with the separator, for example /a.txt on Linux.
            Assert.Equal(new[] { sep + "a.txt", sep + "b.log" }, Names(FileSystem.return_files(dir)));
            Assert.Equal(new[] { sep + "a.txt", sep + "sub" + sep + "c.txt" }, Names(FileSystem.return_files(dir, "*.txt", SearchOption.AllDirectories)));
            // The final true switches the results to full paths.
            Assert.Equal(new[] { Path.Combine(dir, "a.txt") }, Names(FileSystem.return_files(dir, "a*", SearchOption.TopDirectoryOnly, true)));
            Assert.Equal(new[] { sep + "sub" }, Names(FileSystem.return_folders(dir)));
            Assert.Equal(new[] { Path.Combine(dir, "sub") }, Names(FileSystem.return_folders(dir, "*.*", SearchOption.TopDirectoryOnly, true)));
            Assert.Equal("FolderName", FileSystem.return_folders(dir).Table.Columns[0].ColumnName);

            string missing = Path.Combine(dir, "missing");
            // A missing folder gives an empty view rather than an exception.
            Assert.Empty(FileSystem.return_files(missing));
            Assert.Empty(FileSystem.return_folders(missing));
        }

        [Fact]
        public void TellsWhetherFilesAndFoldersExist()
        {
            Assert.True(FileSystem.if_FolderExists(dir));
            // Each check is type-specific: a file is not a folder, and a folder is not a file.
            Assert.False(FileSystem.if_FolderExists(Path.Combine(dir, "a.txt")));
            Assert.True(FileSystem.if_FileExists(Path.Combine(dir, "a.txt")));
            Assert.False(FileSystem.if_FileExists(Path.Combine(dir, "sub")));

            using (LocalHttp server = new LocalHttp())
            {
                server.Files["/there.png"] = new byte[] { 1 };
                Assert.True(FileSystem.if_FileExists_http(server.Url + "there.png"));
                // The server's 404 must read as absent.
                Assert.False(FileSystem.if_FileExists_http(server.Url + "gone.png"));
            }
        }

        [Fact]
        public void WritesAndReadsText()
        {
            string file = Path.Combine(dir, "a.txt");
            // Success is an empty string. The write ends the text with a newline, as the read
            // shows.
            Assert.Equal("", FileSystem.WriteText_file(file, "紀錄 one"));
            Assert.Equal("紀錄 one" + Environment.NewLine, FileSystem.ReadText_file(file));
            // A failure comes back as the exception's text rather than as a throw.
            Assert.StartsWith("System.IO.FileNotFoundException", FileSystem.ReadText_file(Path.Combine(dir, "none.txt")));
        }

        [Fact]
        public void DeletesFilesAndFolders()
        {
            Assert.Equal("", FileSystem.file_delete(Path.Combine(dir, "b.log")));
            Assert.False(File.Exists(Path.Combine(dir, "b.log")));
            Assert.NotEqual("", FileSystem.folder_delete(Path.Combine(dir, "none")));

            // Empties the folder but keeps it, which is why folder_delete can remove it next.
            Assert.Equal("", FileSystem.delete_all_in_this_folder_by_folder_path(dir));
            Assert.Empty(Directory.GetFileSystemEntries(dir));
            Assert.Equal("", FileSystem.folder_delete(dir));
            Assert.False(Directory.Exists(dir));
            // A folder that is already gone gets this fixed message.
            Assert.Equal("Folder Not Found", FileSystem.delete_all_in_this_folder_by_folder_path(dir));
        }
    }

    public class StringFunctionTests
    {
        [Fact]
        public void TakesPartsOfAString()
        {
            Assert.Equal("AB", StringFunction.Left("ABCDEF", 2));
            Assert.Equal("EF", StringFunction.Right("ABCDEF", 2));
            // Mid counts from zero: start 1 and length 3 on ABCDEF give BCD. Without a length, it
            // runs to the end.
            Assert.Equal("BCD", StringFunction.Mid("ABCDEF", 1, 3));
            Assert.Equal("CDEF", StringFunction.Mid("ABCDEF", 2));
            // Asking for more characters than exist throws rather than truncating.
            Assert.Throws<ArgumentOutOfRangeException>(() => StringFunction.Left("AB", 3));
            Assert.Throws<ArgumentOutOfRangeException>(() => StringFunction.Right("AB", 3));
        }

        [Fact]
        public void SplitsOnACaseBlindPattern()
        {
            // The pattern is a regular expression matched without regard to case, so "and" splits
            // on both AND and and.
            Assert.Equal(new[] { "one", "two", "three" }, StringFunction.Split("oneANDtwoandthree", "and"));
            Assert.Equal(new[] { "a", "b", "c" }, StringFunction.Split("a1b22c", @"\d+"));
        }

        [Fact]
        public void EscapesSpacePlusAndApostrophe()
        {
            // Only space, plus and apostrophe are escaped; the slash passes through.
            Assert.Equal("a%20b%2Bc%27d/e", StringFunction.To_URL_String("a b+c'd/e"));
        }

        [Fact]
        public void GetsAPageWithATimeStampedId()
        {
            using (LocalHttp server = new LocalHttp())
            {
                server.Files["/page"] = Encoding.UTF8.GetBytes("héllo");
                // Even with 0 and an empty encoding name, the body is decoded as UTF-8.
                Assert.Equal("héllo", StringFunction.GetPageHTML(server.Url + "page", 0, ""));
                // The helper appends an ID parameter holding the current time in yyyy-MM-dd
                // HH:mm:ss form, with its space sent as %20.
                Assert.Matches(@"^/page\?ID=\d{4}-\d\d-\d\d%20\d\d:\d\d:\d\d$", server.Requests.Single());
                Assert.Equal("héllo", StringFunction.GetPageHTML(server.Url + "page?lang=en", 5, "utf-8"));
                // A URL that already has a query gets &ID instead of ?ID.
                Assert.Matches(@"^/page\?lang=en&ID=\d{4}-", server.Requests.Last());
                for (int i = 0; i < 4; i++) // more than the two connections a host gets: each call must give its own back
                    Assert.Equal("héllo", StringFunction.GetPageHTML(server.Url + "page", 2, "utf-8"));
                // A 404, like a closed port below, yields an empty string instead of an exception.
                Assert.Equal("", StringFunction.GetPageHTML(server.Url + "gone", 5, "utf-8"));
            }
            Assert.Equal("", StringFunction.GetPageHTML("http://127.0.0.1:" + LocalHttp.FreePort() + "/page", 5, "utf-8"));
        }
    }

    public class FuncTests
    {
        [Fact]
        public void GetsAPageAsItIs()
        {
            using (LocalHttp server = new LocalHttp())
            {
                server.Files["/page"] = Encoding.UTF8.GetBytes("紀錄");
                // Unlike StringFunction.GetPageHTML, this sends the URL unchanged, as the single
                // recorded request shows.
                Assert.Equal("紀錄", func.GetPageHTML(server.Url + "page"));
                Assert.Equal("/page", server.Requests.Single());
                Assert.Equal("", func.GetPageHTML(server.Url + "gone"));
            }
            Assert.Equal("", func.GetPageHTML("http://127.0.0.1:" + LocalHttp.FreePort() + "/page"));
        }

        [Fact]
        public void CurrentPathHoldsTheApplication()
        {
            // The path must be the folder that holds the evteRio assembly.
            Assert.True(File.Exists(Path.Combine(func.get_current_path(), "evteRio.dll")));
        }
    }
}
