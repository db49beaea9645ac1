using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ZalleDor
{
    #region"file functions used to access\update files without disposing of them correctly"
    /// <summary>
    /// Text file helpers. One static lock covers every file, so all reads and writes in this
    /// process run one at a time, whichever file they touch. Other processes are not blocked by it.
    /// </summary>
    class FileFunctions
    {
        //used to lock threads
        private static object lockThis = new object();

        public static List<string> ReadAsciiFile(string filePath, bool ShowErrorMessage = true)
        {
            System.Collections.Generic.List<string> fileData = new System.Collections.Generic.List<string>();

            // Any message box is shown while the lock is held, so other threads wait until the
            // user dismisses it.
            lock (lockThis) //lock thread
            {
                try
                {
                    // StreamReader decodes the file as UTF-8 unless a byte order mark says
                    // otherwise.
                    using (System.IO.StreamReader SR = new System.IO.StreamReader(filePath))
                    {
                        //reading line by line, we can count the lines
                        string line = "";
                        while ((line = SR.ReadLine()) != null)
                        {
                            fileData.Add(line);
                        }
                        SR.Close();
                        return fileData;

                    }
                }
                catch (Exception ex)
                {
                    if (ShowErrorMessage) MessageBox.Show(ex.Message + "\r\n\r\n" + "Error reading file " + filePath);
                    // Returns the lines read before the failure; a missing file gives an empty
                    // list.
                    return fileData;
                }
            }
        }

        /// <summary>
        /// Replaces the whole file, creating it if needed, and StreamWriter writes UTF-8 without a
        /// byte order mark. A null string throws inside the try and is reported like an I/O error.
        /// </summary>
        public static void WriteAsciiFile(string dataToWrite, string filePath, bool ShowErrorMessage = true)
        {
            //writes to a file
            lock (lockThis) //lock thread
            {
                try
                {
                    using (StreamWriter streamWriter = new StreamWriter(filePath))
                    {
                        streamWriter.Write(dataToWrite.ToString());
                        streamWriter.Close();
                    }
                }
                catch (Exception ex)
                {
                    if (ShowErrorMessage) MessageBox.Show(ex.Message + "\r\n\r\n" + "Error writing file " + filePath); 
                }
            }
        }

        /// <summary>
        /// Appends ASCII file. 
        /// </summary>
        /// <param name="dataToWrite"></param>
        /// <param name="filePath"></param>
        public static void AppendAsciiFile(string dataToWrite, string filePath)
        {
            //writes to a file
            lock (lockThis) //lock thread
            {
                try
                {
                    // Creates the file if it is missing. Unlike the other methods here, errors are
                    // always shown to the user.
                    File.AppendAllText(filePath, dataToWrite);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\r\n\r\n" + "Error writing file " + filePath); 
                }
            }
        }

        /// <summary>
        /// Returns "" on failure, so callers cannot tell an unreadable file from an empty one.
        /// </summary>
        public static string ReadAsciiFileEntirely(string filePath)
        {
            string fileData = "";

            lock (lockThis) //lock thread
            {
                try
                {
                    using (System.IO.StreamReader SR = new System.IO.StreamReader(filePath))
                    {
                        fileData = SR.ReadToEnd();
                        SR.Close();
                        return fileData;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\r\n\r\n" + "Error reading file " + filePath, "Unable to Read the File", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return fileData;
                }
            }
        }
    }
    #endregion

    #region"UserPreferences - this is efficient code we made up to have files stored in XML format including tags but also not using a dataset (dataset can get crazy in a database)"

    /// <summary>
    /// Keeps all settings in one string: a declaration line, then one
    /// "\r\n&lt;KEY&gt;value&lt;/KEY&gt;" line per entry. Keys are upper-cased on both write and
    /// read, so lookups ignore the case of the key; values keep their case. Tags include their
    /// brackets, so "&lt;1&gt;" does not match inside "&lt;11&gt;".
    /// </summary>
    class UserPreferencesGeneric
    {
        /// <summary>
        /// LoadSettingsFile replaces this whole string, declaration included.
        /// </summary>
        public string preferenceData = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>"; //automatically adds this
        private int iterationcounter = 0;

        /// <summary>
        /// Empty keys are ignored. A new key is appended at the end; for an existing key, only the
        /// text between its tags is replaced. Example: "&lt;0&gt;3&lt;/0&gt;" updated to "5"
        /// becomes "&lt;0&gt;5&lt;/0&gt;".
        /// </summary>
        public void UpdateUserPreferences(string FieldToUpdate, string ValueToUpdate)
        {
            if (FieldToUpdate.Length > 0)
            {
                FieldToUpdate = FieldToUpdate.ToUpper();

                int startCopyingFromIndex = -1;
                int endIndex = -1;

                //find the field tag where we are going to update the value
                startCopyingFromIndex = preferenceData.IndexOf("<" + FieldToUpdate + ">");

                //add new value if it doesn't exist
                if (startCopyingFromIndex == -1 && FieldToUpdate.Length > 0)
                {
                    preferenceData = preferenceData + "\r\n" + "<" + FieldToUpdate + ">" + ValueToUpdate + "</" + FieldToUpdate + ">";
                }
                //overwrite existing value
                else
                {
                    // Moves past "<KEY>", which is the key plus its two angle brackets. The text
                    // kept after the new value starts at the closing tag. If the start tag has no
                    // closing tag after it, endIndex is -1 and the Substring call throws.
                    startCopyingFromIndex = startCopyingFromIndex + FieldToUpdate.Length + 2;

                    //if no value, place new value in
                    endIndex = preferenceData.IndexOf("</" + FieldToUpdate + ">", startCopyingFromIndex);

                    //copy everything that was after the field value we are overwrtting
                    string restOfPreferenceDataAfterFieldUpdate = preferenceData.Substring(preferenceData.Length - (preferenceData.Length - endIndex));

                    //assembles it all back together
                    preferenceData = preferenceData.Substring(0, startCopyingFromIndex) + ValueToUpdate + restOfPreferenceDataAfterFieldUpdate;
                }
            }
        }

        /// <summary>
        /// Returns the text of the first matching entry, or defaultValue when it is not found.
        /// </summary>
        public string GetUserPerferences(string fieldtag, string defaultValue = "")
        {
            fieldtag = fieldtag.ToUpper();

            string StartTag = "<" + fieldtag.ToUpper() + ">";
            string EndTag = "</" + fieldtag.ToUpper() + ">";

            int FirstIndex = preferenceData.IndexOf(StartTag);
            int SecondIndex = preferenceData.IndexOf(EndTag);
            if (FirstIndex > -1 && SecondIndex > -1)
            {
                FirstIndex += StartTag.Length;
                return preferenceData.Substring(FirstIndex, SecondIndex - FirstIndex);
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Removes entries whose value is empty, cutting from the preceding "\r\n" through the end
        /// tag. Example: "\r\n&lt;A&gt;&lt;/A&gt;\r\n&lt;B&gt;1&lt;/B&gt;" becomes
        /// "\r\n&lt;B&gt;1&lt;/B&gt;". Entries are found only after a "\r\n", so the declaration at
        /// the very start is never touched. Each such '&lt;' is expected to be followed by a '&gt;'
        /// and its own end tag.
        /// </summary>
        public void ClearUnusedSettings()
        {
            /*
             * How this works
             * 1. Find "\r\n<" - find start of the tag
             * 2. Next, find ">" after the \r\n<" tag -- larger loop present in case "<" exists by itself
             * 3. Now we have the tag name, and as long as we are not at -1, we can do <tagname></tagname>
             * 4. Next, verify the </tagname> is located directly after the ">"
             * 5. If it is, delete the <tagname></tagname>...it creates a filler for it
             * 6. Continue until at end of file
             *  
             */

            int startfirsttag_minus10 = -1;
            int firsttag_enddelimiter = 0;

            int secondtag_emptyenddelimiter = -1;

            int startCopyingAgainFromHere = 0;

            string EndTag_name = "";
            string EndTag_fullname = "";

            bool endSubroutine = false;
            while (endSubroutine == false)
            {
                if (startfirsttag_minus10 > preferenceData.Length || firsttag_enddelimiter > preferenceData.Length)
                {
                    endSubroutine = true;
                    return;
                }

                startfirsttag_minus10 = preferenceData.IndexOf("\r\n<", startCopyingAgainFromHere);                   //determines start of tag, the < symbol

                if (startfirsttag_minus10 == -1)
                {
                    endSubroutine = true;                                                       //done -end of file reached
                    return;
                }
                else firsttag_enddelimiter = preferenceData.IndexOf(">", startfirsttag_minus10);                        //see if next > is coming after the tag

                EndTag_name = preferenceData.Substring(startfirsttag_minus10 + 3, firsttag_enddelimiter - (startfirsttag_minus10 + 3));    //find where end tag begins
                EndTag_fullname = "</" + EndTag_name + ">";                                     //need to find where end tag ends

                secondtag_emptyenddelimiter = preferenceData.IndexOf(EndTag_fullname, firsttag_enddelimiter);      //see if next end tag is directly after > symbol                      
                startCopyingAgainFromHere = secondtag_emptyenddelimiter + EndTag_fullname.Length;                  //prevent infinte loop by incrementing start of next search

                //if the tags are adjacent to one another
                if ((secondtag_emptyenddelimiter - firsttag_enddelimiter) == 1)
                {

                    //copy everything that was after the field value we are overwrtting
                    string restOfPreferenceDataAfterFieldUpdate = preferenceData.Substring(preferenceData.Length - (preferenceData.Length - startCopyingAgainFromHere));

                    //assembles it all back together
                    preferenceData = preferenceData.Substring(0, startfirsttag_minus10) + restOfPreferenceDataAfterFieldUpdate;

                    // Everything after the cut has shifted left, so the next search restarts where
                    // the removed entry began.
                    startCopyingAgainFromHere = startfirsttag_minus10;           //go back to start due to creating modifications...
                }

            }
        }

        /// <summary>
        /// A missing file keeps the current string, so the defaults remain. A read failure also
        /// keeps it and shows a message.
        /// </summary>
        public void LoadSettingsFile(string filePath)
        {
            if (ApplicationPath.FileExists(filePath))
            {
                //this gets user preferences
                try
                {
                    using (StreamReader reader = new StreamReader(filePath))
                    {
                        try
                        {
                            preferenceData = reader.ReadToEnd();
                            reader.Close();
                            reader.Dispose();
                        }
                        catch (Exception ex)
                        {
                            reader.Close();
                            reader.Dispose();
                            MessageBox.Show(ex.Message + "\r\n\r\n" + "Error reading settings file from: " + filePath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\r\n\r\n" + "Error reading settings file from: " + filePath);
                }
            }
        }

        /// <summary>
        /// Overwrites the whole file. Only failures that escape the writer, such as failing to open
        /// a locked file, reach the outer catch and are retried. A failure in the write itself is
        /// shown once by the inner catch.
        /// </summary>
        public void SaveSettingsFile(string filePath)
        {
            try
            {
                //this sets the user preferences
                using (StreamWriter reader = new StreamWriter(filePath))
                {
                    try
                    {
                        reader.Write(preferenceData.ToString());
                        reader.Close();
                        reader.Dispose();
                        // A save that gets through gives the next failure its full five retries.
                        iterationcounter = 0;
                    }
                    catch (Exception ex)
                    {
                        reader.Close();
                        reader.Dispose();
                        MessageBox.Show(ex.Message + "\r\n\r\n" + "Error saving settings file to: " + filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                // Makes up to five automatic retries 500 ms apart, blocking the calling thread for
                // about 2.5 s. The sixth failure asks the user, and choosing Retry starts a fresh
                // cycle with the counter at 0.
                iterationcounter++;
                if (iterationcounter < 6)
                {
                    System.Threading.Thread.Sleep(500);
                    SaveSettingsFile(filePath);
                }
                else
                {
                    iterationcounter = 0;
                    if (MessageBox.Show(ex.Message + "\r\n\r\n" + "Error saving settings file to: " + filePath + "\r\n\r\nWould you like to try again?", "Error Saving File", MessageBoxButtons.RetryCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Retry)
                        SaveSettingsFile(filePath);
                }
            }
        }
    }
    #endregion

    #region"Manages User Profile Default Data Directories"
    /// <summary>
    /// This is the main class that handles the creation of various user profile
    /// data directories that will store the non-embedded application data.
    /// </summary>

    class UserProfileDefaults
    {
        /// <summary>
        /// Returns the data folder path, or "ERROR". On Linux the folder is under HOME/My
        /// Documents. On Windows, any existing legacy folder is returned first; otherwise the path
        /// is built under the Personal folder, or under the drive root's Documents folder if
        /// Personal is empty.
        /// </summary>
        public static string CreateUserProfileDataDirectories(string qWorkingFolder)
        {
            string environmentpath = ""; string savepath = "ERROR";
            if (ApplicationPath.IsLinux == true)
            {
                return CreateLinuxDirectory(qWorkingFolder);
            }
            else
            {
                #region"Legacy Methods"
                //to deal with earlier methods not having a proper path dealt with..we check the old ways first.
                string legacycheck = CheckLegacyMethods(qWorkingFolder);
                // "NOT FOUND" is the value CheckLegacyMethods returns when nothing was found; both
                // strings must match exactly.
                if (legacycheck != "NOT FOUND")
                {
                    return legacycheck;
                }
                #endregion


                environmentpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                if (environmentpath.Length == 0) return CreateDirectoryIfNoFilePath(qWorkingFolder);
                else
                {
                    string userDataFolder = environmentpath;

                    #region"method using  global working folder and desired file path in sequential method"

                    savepath = CreateDirectoryLoop(userDataFolder, qWorkingFolder);
                    if (savepath != "ERROR") return savepath;


                    else
                    {
                        // CreateDirectoryLoop has already shown its own message and called
                        // Application.Exit before returning "ERROR", so the user sees two
                        // messages.
                        MessageBox.Show("Warning, unable to find or create the directory:" + "\r\n\r\n" +
                                                                                    "User Data Path:  " + userDataFolder + "\r\n\r\n" +
                                                                                    "Working Folder:  " + qWorkingFolder, "Unable to Find or Create Directory", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return "ERROR";
                    }
                    #endregion
                }
            }
        }

        #region"all other methods"
        /// <summary>
        /// Returns the full path at once if it already exists. Otherwise this makes sure topFolder
        /// exists, then creates each segment of restOfPath in turn, stopping at the first one that
        /// still does not exist. Example: top "X" and rest "A\B" create "X\A", then "X\A\B".
        /// Segments are joined with backslashes, which are turned into forward slashes only on
        /// Linux.
        /// </summary>
        private static string CreateDirectoryLoop(string topFolder, string restOfPath)
        {
            string path = "";

            try
            {
                //UPDATED WITH LINUX SUPPORT
                path = topFolder;

                bool check = false;
                check = ApplicationPath.DirectoryExists(ApplicationPath.LinuxForwardSlashes(path + "\\" + restOfPath));              //check to see if final destination exists
                if (check == true) return ApplicationPath.LinuxForwardSlashes(path + "\\" + restOfPath);                //if it does, return the value

                ApplicationPath.CheckAndCreateDirectory(path);                                //make sure we can create top folder..we are also going to use this as last attempt to set permission...if not allowed to create folder, we will need to quit
                check = ApplicationPath.DirectoryExists(path);
                if (check == true)
                {
                    // Splits on both separators, so restOfPath may use either style.
                    string[] restOfPath_Array = restOfPath.Split(new Char[] { '\\', '/' });
                    foreach (string c in restOfPath_Array)
                    {
                        if (check == true)
                        {
                            path = path + "\\" + c;
                            ApplicationPath.CheckAndCreateDirectory(ApplicationPath.LinuxForwardSlashes(path));                  //create directory if it does not exist yet
                            check = ApplicationPath.DirectoryExists(ApplicationPath.LinuxForwardSlashes(path));                  //double-check that it now exists
                        }
                    }

                    if (check == true) return ApplicationPath.LinuxForwardSlashes(path);               //if that worked, we return this as our final place to store files..
                }

                MessageBox.Show("Unable to successfully access data folder:\r\n" + path + "\r\n\r\nPlease give this software the proper permissions in your protection program and then try again.", "Unable to Access Data Folder", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Application.Exit only asks the message loops to close. This method still returns
                // "ERROR", and the caller keeps running.
                Application.Exit();
                return "ERROR";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to access data folder:\r\n" + path + "\r\n\r\n" + ex.Message + "\r\n\r\nPlease give this software the proper permissions in your protection program and then try again.", "Unable to Access Data Folder", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Application.Exit();
                return "ERROR";
            }
        }

        /// <summary>
        /// Builds the data folder under the system drive root. Returns "ERROR" if the drive string
        /// is empty.
        /// </summary>
        public static string CreateUserDirectoriesOnRoot(string qWorkingFolder)
        {
            string topFolder = "%SystemDrive%";
            string basepath = System.Environment.ExpandEnvironmentVariables(topFolder);     //converts to c:\
            if (basepath.Length > 0)
            {
                if (basepath.Substring((basepath.Length - 1), 1) == ((char)92).ToString())
                {
                    // One trailing (char)92 character is removed so that the join inside
                    // CreateDirectoryLoop does not double it.
                    basepath = basepath.Substring(0, basepath.Length - 1);
                }
            }

            string savepath = "ERROR";
            if (basepath.Length > 0)
            {
                savepath = CreateDirectoryLoop(basepath, qWorkingFolder);
                return savepath;
            }
            else
                return savepath;
        }

        /// <summary>
        /// Uses %ALLUSERSPROFILE% plus "Application Data" when the major OS version is 5 or lower,
        /// and %PROGRAMDATA% when it is 6 or higher. Any exception returns "ERROR" without showing
        /// a message.
        /// </summary>
        public static string CreateDirectoriesOnProgramDataFolder(string qWorkingFolder)
        {
            try
            {
                string topFolder = "%ALLUSERSPROFILE%";
                string ProgramAndApplicationData = System.Environment.ExpandEnvironmentVariables(topFolder);
                //WinXP: C:\Documents and Settings\All Users\Application Data\
                //Win Vista: C:\ProgramData\               

                //Win XP
                if (System.Environment.OSVersion.Version.Major <= 5)
                {
                    //make sure it has the correct path settings
                    topFolder = "%ALLUSERSPROFILE%";
                    ProgramAndApplicationData = System.Environment.ExpandEnvironmentVariables(topFolder);
                    // 16 is the length of "Application Data". The guard keeps Substring in range,
                    // and the comparison ignores case, so the suffix is added only once.
                    if (ProgramAndApplicationData.Length > 16)
                    {
                        if (ProgramAndApplicationData.Substring((ProgramAndApplicationData.Length - 16)).ToUpper() != "APPLICATION DATA")
                        {
                            ProgramAndApplicationData = ProgramAndApplicationData + (char)92 + "Application Data";
                        }
                    }
                }

                //Win Vista+
                if (System.Environment.OSVersion.Version.Major >= 6)
                {
                    topFolder = "%PROGRAMDATA%";
                    ProgramAndApplicationData = System.Environment.ExpandEnvironmentVariables(topFolder);
                }

                string savepath = "ERROR";
                savepath = CreateDirectoryLoop(ProgramAndApplicationData, qWorkingFolder);
                return savepath;
            }
            catch (Exception)
            {
                return "ERROR";
            }
        }
        private static string CreateLinuxDirectory(string qWorkingFolder)
        {
            string environmentpath = System.Environment.GetEnvironmentVariable("HOME");

            // HOME must be set: a null value throws here, and nothing in this method catches it.
            environmentpath = environmentpath.Replace("\\", "/");
            qWorkingFolder = qWorkingFolder.Replace("\\", "/");

            string savepath = CreateDirectoryLoop(environmentpath + "/My Documents", qWorkingFolder);
            return savepath;
        }

        private static string CreateDirectoryIfNoFilePath(string qWorkingFolder)
        {
            // Uses the root of the drive the program runs from. One trailing (char)92 is removed
            // before "Documents" is appended.
            string basepath = System.IO.Path.GetPathRoot(System.AppDomain.CurrentDomain.BaseDirectory);
            if (basepath.Length > 0)
            {
                if (basepath.Substring((basepath.Length - 1), 1) == ((char)92).ToString())
                {
                    basepath = basepath.Substring(0, basepath.Length - 1);
                }
            }

            string savepath = CreateDirectoryLoop(basepath + ((char)92).ToString() + "Documents", qWorkingFolder);
            return savepath;
        }

        //Finding the Correct Path Location in Cases with Multiple Paths
        private static string CheckLegacyMethods(string qWorkingFolder)
        {
            // Only looks for folders that already exist and never creates one. The checks run in
            // this order: USERPROFILE\Documents, USERPROFILE\My Documents, USERPROFILE itself,
            // then APPDATA, each joined with qWorkingFolder. The first folder found is returned;
            // otherwise the result is "NOT FOUND".
            string savepath = "NOT FOUND";

            string environment_var = "%USERPROFILE%";
            string environmentpath = System.Environment.ExpandEnvironmentVariables(environment_var);  //convert out of windows path form

            //if environment var fails for some unknown reason
            if (environmentpath.Length == 0)
            {
                environmentpath = System.IO.Path.GetPathRoot(System.AppDomain.CurrentDomain.BaseDirectory);  //gets c:\ normally
                if (environmentpath.Length > 0)
                {
                    if (environmentpath.Substring((environmentpath.Length - 1), 1) == ((char)92).ToString())
                    {
                        environmentpath = environmentpath.Substring(0, environmentpath.Length - 1);
                    }
                }

                savepath = environmentpath + ((char)92).ToString() + "My Documents" + ((char)92).ToString() + qWorkingFolder;
                if (ApplicationPath.DirectoryExists(savepath)) return savepath;
            }
            else
            {
                string sub = environmentpath + ((char)92).ToString() + "Documents";
                //now in Vista we have C:\Users\MY_USERNAME\Documents instead of "My Documents" folder
                //Remember, Windows 7 uses junction (linking) so that Documents points correctly
                //check if it exists
                savepath = sub + ((char)92).ToString() + qWorkingFolder;
                if (ApplicationPath.DirectoryExists(savepath)) return savepath;

                sub = environmentpath + ((char)92).ToString() + "My Documents";
                //check if it exists
                savepath = sub + ((char)92).ToString() + qWorkingFolder;
                if (ApplicationPath.DirectoryExists(savepath)) return savepath;

                sub = environmentpath;
                //check if it exists
                savepath = sub + ((char)92).ToString() + qWorkingFolder;
                if (ApplicationPath.DirectoryExists(savepath)) return savepath;

                // APPDATA is checked last, so a folder found under the profile takes precedence.
                environment_var = "%APPDATA%";
                environmentpath = System.Environment.ExpandEnvironmentVariables(environment_var);  //convert out of windows path form

                sub = environmentpath;
                //check if it exists
                savepath = sub + ((char)92).ToString() + qWorkingFolder;
                if (ApplicationPath.DirectoryExists(savepath)) return savepath;

            }
            return "NOT FOUND";
        }


        #endregion
    }
    #endregion
}
