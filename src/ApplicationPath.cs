using System.IO;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

/// <summary>
/// Manages app paths
/// </summary>
/// 
namespace ZalleDor
{
    /// <summary>
    /// Static file and folder helpers. Most of them show a MessageBox instead of throwing.
    /// DirectoryExists, DeleteDirectory, DeleteFile and the folder listings throw to the caller.
    /// </summary>
    public static class ApplicationPath
    {
        /// <summary>
        /// Allows application save location (base directory)
        /// </summary>
        /// <returns></returns>
        public static string AppPath
        {
            get
            {
                //https://docs.microsoft.com/en-us/dotnet/api/system.environment.specialfolder?redirectedfrom=MSDN&view=netframework-4.8
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        /// <summary>
        /// Checks if selected file exists
        /// </summary>
        /// <param name="FileFullPath"></param>
        /// <returns></returns>
        public static bool FileExists(string FileFullPath)
        {
            try
            {
                //http://msdn.microsoft.com/en-us/library/system.io.fileinfo.exists.aspx
                //A common mistake using Exists to check for file existence before opening the file. 
                //Between the time the caller makes the call and opens the file, the file may be deleted. 
                //Instead, call an open method directly within a try/catch block. 
                FileInfo fileInfo = new FileInfo(FileFullPath);
                // Returns false for a directory path. The catch turns null, empty or malformed
                // paths into false instead of an exception.
                return (fileInfo.Exists);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Rename a file
        /// </summary>
        /// <param name="OldFileName"></param>
        /// <param name="NewFileName"></param>
        public static void RenameFile(string OldFileName, string NewFileName)
        {
            try
            {
                // Fails if NewFileName already exists; the error is shown to the user, not thrown.
                File.Move(OldFileName, NewFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to rename file." + "\r\n\r\n" + ex.Message, "Unable to Rename File", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Checks if directory exists
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool DirectoryExists(string path)
        {
            //http://msdn.microsoft.com/en-us/library/system.io.directoryinfo.exists.aspx
            //A common mistake using Exists to check for file or directory existence before opening or creating. Between the time the caller makes the call and opens the file or directory, the file or directory may be deleted or created. Instead, call an open or create method directly within a try/catch block. 
            DirectoryInfo di = new DirectoryInfo(path);
            // There is no try here, so an empty or malformed path throws from the DirectoryInfo
            // constructor.
            return (di.Exists);
        }

        /// <summary>
        /// Creates a new directory
        /// </summary>
        /// <param name="path"></param>
        public static void CreateDirectory(string path)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(path);
                // This also creates any missing parent folders, and does nothing if the folder
                // already exists.
                di.Create();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to create directory!" + "\r\n\r\n" + ex.Message + "\r\n\r\n" + path, "Unable to Create Directory!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Deletes a directory
        /// </summary>
        /// <param name="path"></param>
        public static void DeleteDirectory(string path)
        {
            DirectoryInfo di = new DirectoryInfo(path);
            // Deletion is not recursive: this throws if the folder still holds files or
            // subfolders.
            di.Delete();
        }

        /// <summary>
        /// Deletes a file
        /// </summary>
        /// <param name="path"></param>
        public static void DeleteFile(string path)
        {
            FileInfo fi = new FileInfo(path);
            // A missing file is not an error; a locked or protected file throws.
            fi.Delete();
        }

        /// <summary>
        /// Copy's a file to a destination
        /// </summary>
        /// <param name="pathSource"></param>
        /// <param name="pathDestination"></param>
        public static void CopyFile(string pathSource, string pathDestination)
        {
            try
            {
                // Overwrites an existing destination file.
                File.Copy(pathSource, pathDestination, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to copy file." + "\r\n\r\n" + ex.Message + "\r\n\r\nSource: " + pathSource + "\r\n\r\nDestination: " + pathDestination);
            }
        }

        /// <summary>
        /// Creates a directory if it doesn't exist
        /// </summary>
        /// <param name="d"></param>
        public static void CheckAndCreateDirectory(string d)
        {
            try
            {
                // CreateDirectory reports its own failures, so this catch mainly receives
                // exceptions thrown by DirectoryExists.
                if (!DirectoryExists(d))
                {
                    CreateDirectory(d);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to create directory (CheckAndCreateDirectory method)." + "\r\n\r\n" + d + "\r\n\r\n" + ex.Message, "Unable to Create Directory!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Checks if current OS is Linux
        /// </summary>
        public static bool IsLinux
        {
            get
            {
                int p = (int)Environment.OSVersion.Platform;
                return (p == 4) || (p == 6) || (p == 128);
            }
        }

        /// <summary>
        /// Replaces forward to backslashes for Linux directories, regardless of selected OS
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string LinuxForwardSlashes(string s, bool ReplaceRegardless = false)
        {
            // Only backslashes are changed; the rest of the string is untouched.
            if (IsLinux || ReplaceRegardless == true) s = s.Replace("\\", "/");
            return s;
        }

        public static string GetLastWriteTime(string path)
        {
            DateTime dt;

            if (FileExists(path) == true)
            {
                dt = System.IO.File.GetLastWriteTime(@path);
                // The time is formatted with the current culture. An empty string means the file
                // was not found.
                return dt.ToString();
            }
            else return "";
        }

        /// <summary>
        /// Gets Windows version (WINE safe)
        /// </summary>
        /// <returns></returns>
        public static double getWindowsVersion()
        {
            //https://docs.microsoft.com/en-us/dotnet/api/system.environment.osversion?view=netframework-4.8
            try
            {
                double tempd = -1;
                // Example: Major 6 and Minor 1 give "6.1", which parses to 6.1. If the parse
                // fails, TryParse leaves 0 in tempd, so -1 comes only from the catch.
                string tempc = Environment.OSVersion.Version.Major.ToString() + "." + Environment.OSVersion.Version.Minor.ToString();
                double.TryParse(tempc, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tempd);
                return tempd;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to determine Windows Version" + "\r\n\r\n" + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Opens file dialogue and returns selected path
        /// </summary>
        /// <param name="InitialDirectory"></param>
        /// <param name="Filter"></param>
        /// <param name="CancelValue"></param>
        /// <param name="FilterIndex"></param>
        /// <param name="RestoreDirectory"></param>
        /// <returns></returns>
        public static string OpenFileDialogue(string InitialDirectory, string Filter, string CancelValue = "", int FilterIndex = 1, bool RestoreDirectory = true)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.InitialDirectory = InitialDirectory;
                ofd.Filter = Filter;
                ofd.FilterIndex = FilterIndex;
                ofd.RestoreDirectory = RestoreDirectory;
                // ShowDialog throws when called off an STA thread. That case and a cancelled
                // dialog both return CancelValue.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    return ofd.FileName;
                }
                else return CancelValue;
            }
            catch
            {
                return CancelValue;
            }
        }

        /// <summary>
        ///  Checks to see if running from Wine
        /// </summary>
        public static bool IsWine
        {
            // Checks for Wine (not a complete solution but it's better than no check). 
            //https://www.mono-project.com/docs/faq/technical/
            get
            {
                // This is true whenever no winlogon process is visible, so it is also true on
                // Linux. Each read enumerates the running processes.
                return System.Diagnostics.Process.GetProcessesByName("winlogon").Length == 0;
            }
        }

        public static bool IsLinuxOrWine
        {
            get
            {
                return IsLinux || IsWine;
            }
        }

        public static List<string> GetFileNamesInFolder(string path)
        {
            //https://stackoverflow.com/questions/5703262/convert-an-array-to-a-liststring
            //https://stackoverflow.com/questions/5627714/a-more-elegant-way-to-iterate-over-files-in-a-directory-via-linq
            string[] tempList = System.IO.Directory.GetFiles(path);

            // Returns full paths of the files directly in the folder, without subfolders. A
            // missing folder throws.
            return tempList.ToList();
        }

        /// <summary>
        /// Get subfolders of selected directory
        /// </summary>
        /// <param name="parentPath"></param>
        /// <returns></returns>
        public static List<string> GetSubfolders(string parentPath, bool returnNestedSubDirectories = false)
        {
            //https://stackoverflow.com/questions/5703262/convert-an-array-to-a-liststring
            //https://stackoverflow.com/questions/5627714/a-more-elegant-way-to-iterate-over-files-in-a-directory-via-linq
            string[] tempList = System.IO.Directory.GetDirectories(parentPath);
            if (returnNestedSubDirectories)
            {
                // With the flag set, the whole tree replaces the top-level list. The first call
                // above still runs and still throws for a missing folder.
                tempList = System.IO.Directory.GetDirectories(parentPath, "*", System.IO.SearchOption.AllDirectories);
            }

            return tempList.ToList();
        }

        /// <summary>
        /// Merge linked lists
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="destination"></param>
        /// <param name="source"></param>
        public static void MergeLinkedLists<T>(LinkedList<T> destination, LinkedList<T> source)
        {
            //https://stackoverflow.com/questions/7744520/combining-two-linkedlists

            if (source == null || source.Count == 0)
                return;

            // Source is left unchanged. Passing the same list as both arguments throws, because
            // that list would be modified while it is being enumerated. A null destination throws
            // once source has items.
            foreach (var item in source)
                destination.AddLast(item);
        }
    }
}
