/*
 * Static helpers for local files and folders, plus a check that a web address exists. Listings
 * come back as a DataView over a one-column DataTable, and that view is empty when the folder is
 * missing. delete_all_in_this_folder_by_folder_path lists a folder's entries with full paths and
 * passes them to file_delete and folder_delete. The read, write and delete helpers catch failures
 * and return the exception text, with an empty string meaning success for writes and deletes, so
 * callers check the returned string instead of catching.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Data;


namespace evteRio
{
    public class FileSystem
    {
        /// <summary>
        /// Fills column "FileName" from Directory.GetFiles. A missing folder_path gives an empty
        /// view, the same as an empty folder. With SearchOption.AllDirectories the relative names
        /// keep their subfolder part, such as sub\b.txt.
        /// </summary>
        public static DataView return_files(string folder_path,string search_type="*.*",SearchOption SearchOption=SearchOption.TopDirectoryOnly,bool Full_path=false)
        {
            DataTable dt=new DataTable();
            dt.Columns.Add("FileName",typeof(String));

            if(if_FolderExists(folder_path))
            {
                string[] files=System.IO.Directory.GetFiles(folder_path,search_type,SearchOption);
                if(Full_path==false)
                {
                    for(int i=0;i<files.Length;i++)
                    {
                        // Only the leading folder_path is removed; the result keeps any leading
                        // separator unless folder_path ends with one.
                        files[i]=files[i].StartsWith(folder_path,StringComparison.Ordinal)?files[i].Substring(folder_path.Length):files[i];
                        dt.Rows.Add(files[i]);
                    }                    
                }
                else
                {
                    for(int i=0;i<files.Length;i++)
                    {
                        dt.Rows.Add(files[i]);
                    }
                }
            }
            return dt.DefaultView;
        }

        /// <summary>
        /// Works like return_files but for directories, into column "FolderName". The prefix cut
        /// works the same way, so C:\data with C:\data\sub gives \sub.
        /// </summary>
        public static DataView return_folders(string folder_path,string search_type="*.*",SearchOption SearchOption=SearchOption.TopDirectoryOnly,bool Full_path=false)
        {

            DataTable dt=new DataTable();
            dt.Columns.Add("FolderName",typeof(String));

            if(if_FolderExists(folder_path))
            {
                string[] folders=System.IO.Directory.GetDirectories(folder_path,search_type,SearchOption);
                if(Full_path==false)
                {
                    for(int i=0;i<folders.Length;i++)
                    {
                        folders[i]=folders[i].StartsWith(folder_path,StringComparison.Ordinal)?folders[i].Substring(folder_path.Length):folders[i];
                        dt.Rows.Add(folders[i]);
                    }                    
                }
                else
                {
                    for(int i=0;i<folders.Length;i++)
                    {
                        dt.Rows.Add(folders[i]);
                    }
                }

            }
            return dt.DefaultView;
        }



        /// <summary>
        /// An empty or null path makes the DirectoryInfo constructor throw. A path that names a
        /// file gives false.
        /// </summary>
        public static bool if_FolderExists(string FolderPath)
        {

            System.IO.DirectoryInfo info=new System.IO.DirectoryInfo(FolderPath);

            return info.Exists;

        }

        /// <summary>
        /// A path that names a directory gives false, because FileInfo.Exists is true only for
        /// files.
        /// </summary>
        public static bool if_FileExists(string FileFullPath)
        {

            System.IO.FileInfo info=new System.IO.FileInfo(FileFullPath);

            return info.Exists;

        }


        /// <summary>
        /// The HEAD request fetches headers only. The result is true only for a final status of 200
        /// OK, so other success codes such as 204 count as missing.
        /// </summary>
        public static bool if_FileExists_http(string uriToImage)
        {
            // Get the uri to the image. This is the object
            // that would have the InputStream.
            Uri uri=new Uri(uriToImage);

            // Next we create a web request object at that uri.
            HttpWebRequest request=(HttpWebRequest)WebRequest.Create(uri);


            // Specify the method type as HEAD. This will not
            // download the image, but it will establish a
            // connection. If there is any problem getting
            // the image then the web response status will fail.
            request.Method="HEAD";
            // The Uri constructor and WebRequest.Create run before this try, so a string that is
            // not an absolute URI throws to the caller. Statuses such as 404, timeouts and DNS
            // failures make GetResponse throw, and the catch turns them into false.
            try
            {
                using(HttpWebResponse response=(HttpWebResponse)request.GetResponse())
                {
                    if(response.StatusCode==HttpStatusCode.OK)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }

            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// StreamReader reads the whole file, detecting the encoding and falling back to UTF-8. On
        /// any failure the exception's ToString text is returned in place of the content.
        /// </summary>
        public static string ReadText_file(string FilePath)
        {
            try
            {
                string Source_str=""; //讀取檔案中的內容存放在此字串變數。  

                System.IO.StreamReader objReader=new System.IO.StreamReader(FilePath);

                Source_str=objReader.ReadToEnd();

                objReader.Close();

                return Source_str;
            }
            catch(Exception Ex)
            {
                return Ex.ToString();
            }

        }



        /// <summary>
        /// 刪除folder 
        /// </summary>
        /// <param name="folder_path"></param>
        /// <returns></returns>
        public static string folder_delete(string folder_path,bool if_remove_sub_files_folders=true)
        {
            // When if_remove_sub_files_folders is false, deleting a non-empty folder fails and the
            // exception text is returned.
            DirectoryInfo dir=new DirectoryInfo(folder_path);

            try
            {
                dir.Delete(if_remove_sub_files_folders);//true time刪出資料夾內檔案
                return "";
            }
            catch(Exception Ex)
            {
                return Ex.ToString();
            }

        }


        public static string file_delete(string file_Path)
        {
            try
            {
                // File.Delete does not throw for a file that is already missing, so that case also
                // returns an empty string.
                System.IO.File.Delete(file_Path);
                return "";
            }
            catch(Exception Ex)
            {
                return Ex.ToString();
            }
        }


        /// <summary>
        ///         ''' 刪除此資料夾內所有檔案和此資料夾本身，但若檔案或子資料夾處在啟用狀態，就會出現例外狀況。
        ///         ''' </summary>
        public static string delete_all_in_this_folder_by_folder_path(string Folder_Path)
        {
            // Each delete's result is appended, so an empty result means every delete succeeded.
            // Failures join their exception texts with no separator. Only the entries inside
            // Folder_Path are removed, and the folder itself stays.
            System.Text.StringBuilder Result_sb=new StringBuilder();


            // This message differs from the empty string that means success.
            if(!if_FolderExists(Folder_Path))
            {
                return "Folder Not Found";
            }

            //檔案刪除
            DataView dv_files=return_files(Folder_Path,"*.*",SearchOption.TopDirectoryOnly,true);

            // Top-level files are deleted first. Then each subfolder is deleted recursively
            // together with its contents.
            for(int i=0;i < dv_files.Count;i++)
            {
                Result_sb.Append(file_delete(DBfunc.DBNull_str(dv_files[i][0],"")));
            }


            //資料夾刪除
            DataView dv_folders=return_folders(Folder_Path,"*.*",SearchOption.TopDirectoryOnly,true);


            for(int i=0;i < dv_folders.Count;i++)
            {
                Result_sb.Append(folder_delete(DBfunc.DBNull_str(dv_folders[i][0],""),true));
            }

            return Result_sb.ToString();

        }


        /// <summary>
        /// StreamWriter replaces any existing file. WriteLine adds a line terminator, so
        /// ReadText_file returns Write_str followed by a newline.
        /// </summary>
        public static string WriteText_file(string FilePath,string Write_str)
        {
            try
            {

                System.IO.StreamWriter objWriter=new System.IO.StreamWriter(FilePath);
                objWriter.WriteLine(Write_str);

                objWriter.Flush();

                objWriter.Close();

                return "";
            }
            catch(Exception Ex)
            {
                return Ex.ToString();
            }
        }

    }
}
