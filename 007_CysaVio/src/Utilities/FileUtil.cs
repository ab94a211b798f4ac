/*
 * Static helpers for local files used across the client: writing bytes at an offset with an
 * optional progress bar, toggling read-only, deleting, regex replacement, size formatting, opening
 * with the associated program, editing ACLs and polling for file access. The write and delete
 * paths clear the read-only attribute before touching a file, and the writes apply the requested
 * read-only state again afterwards. Settings files are plain lines made of a key followed by its
 * value. ReplaceLines writes them and ReadSettings reads them back, both matching a key as a line
 * prefix. Most methods report failures in a message box and return -1, false or empty results
 * rather than throwing.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using CysaVio.Configuration;
using System.Security.AccessControl;
using System.Diagnostics;


namespace CysaVio.Utilities
{   
    public class FileUtil
    {
        /// <summary>
        /// Search through the file for the search string and replace it with replace string
        /// </summary>
        public static void ReplaceInFile(string filePath, string resFile, string searchText, string replaceText)
        {
            //Convert the file into string type.
            string content;
            using (StreamReader reader = new StreamReader(filePath))
            {
                // The reader is closed before the target is deleted, so resFile may name the same file
                // as filePath, and that file is then rewritten in place.
                content = reader.ReadToEnd();
                // searchText is a regular expression pattern and replaceText may hold group references
                // such as $1, so literal text with characters like '.' or '(' has to be escaped by the
                // caller.
            }

            //Replace the text
            content = System.Text.RegularExpressions.Regex.Replace(content, searchText, replaceText);

            //Delete the file and Clean the file
            File.Delete(resFile);

            //Open the file to write
            using (StreamWriter writer = new StreamWriter(resFile))
            {
                //Write the string
                writer.Write(content);
            }
        }

        /// <summary>
        /// set file to readonly
        /// </summary>
        public static void SetFileReadOnly(string path, bool isReadOnly)
        {                        
            // FileInfo.IsReadOnly sets or clears the read-only attribute and needs the file to
            // exist, which is why the writers below check File.Exists before clearing it.
            FileInfo fileInfo = new FileInfo(path);
            fileInfo.IsReadOnly = isReadOnly;            
        }

        /// <summary>
        /// <remarks>use local thread, not ui thread</remarks>
        /// </summary>
        /// <param name="path">the path of file</param>
        /// <param name="offset">offset to start writing</param>
        /// <param name="count">write bytes count</param>
        /// <param name="buffer">the byte array of writing data</param>
        /// <param name="fileMode">-e.g.FileMode.Create,FileMode.OpenOrCreate</param>
        /// <param name="fileAccess">-e.g.FileAccess.Write,FileAccess.ReadWrite</param>
        /// <param name="isReadonly">set new file to a read only file</param>
        public static int Write(string path, int offset, int count, byte[] buffer, FileMode fileMode, FileAccess fileAccess, bool isReadonly)
        {
            // Returns count on success and -1 on any failure, and also shows the error in a
            // message box.
            int writeLength = 0;
            FileStream file = null;
            try
            {
                // A read-only file cannot be opened for writing, so the attribute is cleared first
                // and then set to isReadonly after the write.
                if (File.Exists(path))
                {
                    SetFileReadOnly(path, false);
                }
                file = new FileStream(path, fileMode, fileAccess);
                // offset positions the file, while the data always comes from the start of buffer:
                // offset 100 with count 10 writes buffer[0..9] to file bytes 100..109.
                file.Seek(offset, SeekOrigin.Begin);
                file.Write(buffer, 0, count);
                file.Close();
                writeLength = count;
                SetFileReadOnly(path, isReadonly);
            }
            catch (Exception e)
            {
                writeLength = -1;
                if (file != null) file.Close();
                MessageBox.Show("FileUtil.Write: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return writeLength;
        }

        /// <summary>
        /// <remarks>use local thread, never use ui thread to run this function</remarks>
        /// </summary>
        /// <param name="path">the path of file</param>
        /// <param name="offset">offset to start writing</param>
        /// <param name="count">write bytes count</param>
        /// <param name="buffer">the byte array of writing data</param>
        /// <param name="fileMode">-e.g.FileMode.Create,FileMode.OpenOrCreate</param>
        /// <param name="fileAccess">-e.g.FileAccess.Write,FileAccess.ReadWrite</param>
        /// <param name="progressBar">Display progress bar, pass null to ignore</param>
        /// <param name="isReadonly">set new file to a read only file</param>
        /// <returns>Number of bytes writed</returns>
        public static int Write(string path, int offset, int count, byte[] buffer, FileMode fileMode, FileAccess fileAccess, ProgressBar progressBar, bool isReadonly)
        {
            int writeLength = 0;
            FileStream file = null;
            try
            {
                if (File.Exists(path))
                {
                    SetFileReadOnly(path, false);
                }
                file = new FileStream(path, fileMode, fileAccess);
                file.Seek(offset, SeekOrigin.Begin);
                offset = 0;
                if (progressBar != null)
                {
                    // The write is split into about 100 chunks of count/100 bytes, taken from the
                    // start of buffer, at least 1 byte each, with one PerformStep per chunk. For
                    // example, count 250 gives step 2 and 125 chunks, and count 50 gives step 1
                    // and 50 chunks.
                    int step = count / 100;
                    if (step == 0)
                    {
                        step = 1;
                    }
                    progressBar.Invoke((MethodInvoker)delegate
                    {
                        progressBar.Style = ProgressBarStyle.Continuous;
                        progressBar.Value = 0;
                        progressBar.Step = step;
                    });
                    while (offset + step <= count)
                    {
                        file.Write(buffer, offset, step);
                        offset += step;
                        progressBar.Invoke((MethodInvoker)delegate { progressBar.PerformStep(); });
                    }
                    // Writes what is left when count is not a multiple of step. For example, count
                    // 205 gives step 2 and leaves 1 byte here, while count 250 leaves 0.
                    file.Write(buffer, offset, count - offset);
                }
                else
                {
                    // Without a bar the whole range goes out in one write, as in the first
                    // overload.
                    file.Write(buffer, 0, count);
                }
                file.Close();
                writeLength = count;
                SetFileReadOnly(path, isReadonly);
            }
            catch (Exception e)
            {
                writeLength = -1;
                if (file != null) file.Close();
                MessageBox.Show("Exception at FilteUtil.Write: " + e.Message);
            }
            return writeLength;
        }

        /// <summary>
        /// <remarks>never use ui thread to run this function</remarks>
        /// </summary>
        /// <param name="path">the path of file</param>
        /// <param name="offset">offset to start writing</param>
        /// <param name="count">write bytes count</param>
        /// <param name="buffer">the byte array of writing data</param>
        /// <param name="fileMode">-e.g.FileMode.Create,FileMode.OpenOrCreate</param>
        /// <param name="fileAccess">-e.g.FileAccess.Write,FileAccess.ReadWrite</param>
        /// <param name="progressBar">Display progress bar, pass null to ignore</param>
        /// <param name="isReadonly">set new file to a read only file</param>
        /// <returns>Number of bytes writed</returns>
        public static int Write(string path, int offset, int count, byte[] buffer, FileMode fileMode, FileAccess fileAccess, ToolStripProgressBar progressBar, bool isReadonly)
        {
            int writeLength = 0;
            FileStream file = null;
            try
            {                
                if (File.Exists(path))
                {
                    SetFileReadOnly(path, false);
                }
                file = new FileStream(path, fileMode, fileAccess);
                file.Seek(offset, SeekOrigin.Begin);
                if (progressBar != null)
                {
                    offset = 0;
                    progressBar.ProgressBar.Invoke((MethodInvoker)delegate
                    {
                        progressBar.Value = 0;
                        progressBar.Style = ProgressBarStyle.Continuous;
                    });
                    int step = count / 100;
                    if (step == 0)
                    {
                        step = 1;
                    }
                    // Same chunked loop as the ProgressBar overload, but Step is not assigned
                    // here, so each chunk advances the ToolStripProgressBar by whatever Step it
                    // already has.
                    while (offset + step <= count)
                    {
                        file.Write(buffer, offset, step);
                        offset += step;
                        progressBar.ProgressBar.Invoke((MethodInvoker)delegate { progressBar.PerformStep(); });
                    }
                    file.Write(buffer, offset, count - offset);
                }
                else
                {
                    file.Write(buffer, 0, count);
                }
                file.Close();
                writeLength = count;
                SetFileReadOnly(path, isReadonly);
            }
            catch (Exception e)
            {
                writeLength = -1;
                if (file != null) file.Close();
                MessageBox.Show("FileUtil.Write: " + e.Message);
            }
            return writeLength;
        }
        
        /// <summary>
        /// this function is same as above,but use the more common useage, <strong>but can not set the final
        /// write position in two fileMode</strong>     
        /// </summary>
        /// <param name="path">the path of file</param>
        /// <param name="offset">offset to start writing</param>
        /// <param name="count">write bytes count</param>
        /// <param name="buffer">the byte array of writing data</param>
        /// <param name="isReadonly">set new file to a read only file</param>
        /// <returns>Number of bytes writed</returns>
        public static int Write(string path, int offset, int count, byte[] buffer, bool isReadonly)
        {
            int writeLength = 0;
            FileStream file = null;
            try
            {
                if (File.Exists(path))
                {
                    SetFileReadOnly(path, false);
                }
                // FileMode.OpenOrCreate with the default ReadWrite access does not truncate an
                // existing file. Writing 10 bytes at offset 0 into a 100-byte file leaves bytes
                // 10..99 unchanged.
                file = new FileStream(path, FileMode.OpenOrCreate);                
                file.Seek(offset, SeekOrigin.Begin);
                file.Write(buffer, 0, count);                
                file.Close();
                writeLength = count;
                SetFileReadOnly(path, isReadonly);
            }
            catch (Exception e)
            {
                writeLength = -1;                                
                if (file != null) file.Close();
                MessageBox.Show("FileUtil.Write: " + e.Message);
            }
            return writeLength;
        }

        /// <summary>
        /// Integer division truncates at each step, and any positive size under 1 KB shows as 1 KB.
        /// For example, 500 and 1500 both give "1 KB", 5,000,000 becomes 4882 and then "4 MB", and
        /// sizes of 1024 GB or more stay in GB.
        /// </summary>
        public static string SizeStrFromLength(long length)
        {
            // Zero and negative lengths both return "0 bytes".
            if (length <= 0) return "0 bytes";            
            length = length / 1024;
            if (length < 1024)
            {
                if (length == 0)
                {
                    length = 1;
                }
                return length + " KB";
            }            
            length = length / 1024;
            if (length < 1024)
            {
                return length + " MB";
            }            
            length = length / 1024;            
            return length + " GB";            
        }

        /// <summary>
        /// Open file in the defined program.
        /// </summary>
        public static void OpenFileWith(string filePath, bool throwException)
        {
            try
            {
                // Process.Start passes the path to the Windows shell, which opens documents with
                // their associated program and URLs with the default browser. RegisterOrgOnline
                // depends on the URL case.
                Process.Start(filePath);
            }
            catch (Exception e)
            {
                // With throwException set, the caller handles the failure and no message box
                // appears. Otherwise every failure, whatever its cause, is reported as a missing
                // file association.
                if (throwException) throw e;
                string caption;
                string msg = "This file can not be opened. \nNo application is associated with the specified file.";               
                caption = "Information";
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                
            }
        }

        /// <summary>
        /// Remove Temp File.
        /// </summary>
        public static void CleanTempFile()
        {
            try
            {
                // TEMPFILE is one fixed path from LorraniaDocsConstants, and a file that is not
                // there is not treated as an error.
                if (File.Exists(LorraniaDocsConstants.TEMPFILE))
                {
                    FileInfo fileInfo = new FileInfo(LorraniaDocsConstants.TEMPFILE);
                    // FileInfo.Delete fails on a read-only file, so the attribute is cleared
                    // first.
                    fileInfo.IsReadOnly = false;
                    fileInfo.Delete();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Fileutil.CleanrTempFile", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same steps as CleanTempFile for any path, with the same message text on failure.
        /// </summary>
        public static void CleanFile(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    FileInfo fileInfo = new FileInfo(path);
                    fileInfo.IsReadOnly = false;
                    fileInfo.Delete();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Fileutil.CleanrTempFile", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// use StreamWriter to write file, write in lines
        /// </summary>
        public static bool WriteLines(string[] lines, string filePath)
        {
            StreamWriter writer = null;
            try
            {
                // StreamWriter creates the file or overwrites it, so the file ends up holding
                // exactly these lines. The parent directory must already exist.
                writer = new StreamWriter(filePath);
                foreach (string s in lines)
                {
                    writer.WriteLine(s);
                }
                // The finally block still runs after this return, closing the writer and flushing
                // the lines to disk.
                return true;
            }
            catch (Exception)
            {
                // Any failure, including a missing directory or a null lines array, returns false.
                return false;
            }
            finally 
            {
                if (writer != null) writer.Close();
            }
        }

        /// <summary>
        /// replace the line begin with "keys" with "replaceLines"
        /// </summary>
        /// <param name="keys">keys to search</param>
        /// <param name="replaceLines">lines to replace, do not has a key start</param>
        public static bool ReplaceLines(string[] keys, string[] replaceLines, string filePath)
        {
            // keys and replaceLines are parallel arrays, and each stored line is keys[j] +
            // replaceLines[j]. Arrays of different lengths return false without touching the file.
            if (keys.Length != replaceLines.Length)
            {
                return false;
            }
            try
            {
                // Unlike WriteLines, this creates the directory from
                // StringHelper.ExtractParentPath when it is missing, and a missing file is created
                // empty through Write with count 0.
                string dirPath = StringHelper.ExtractParentPath(filePath);
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }

                // foundFlag[j] records whether keys[j] matched any line, so the keys that never
                // matched can be appended afterwards.
                bool[] foundFlag = new bool[keys.Length];
                if (!File.Exists(filePath))
                {
                    Write(filePath, 0, 0, new byte[] { }, false);
                }
                string[] lines = File.ReadAllLines(filePath);
                for (int i = 0; i < lines.Length; i++)
                {
                    // Keys are tried in array order and the first key a line starts with wins. A
                    // key that matches several lines replaces all of them.
                    for (int j = 0; j < keys.Length; j++)
                    {
                        string key = keys[j];
                        if (lines[i].StartsWith(key))
                        {
                            lines[i] = key + replaceLines[j];
                            foundFlag[j] = true;
                            break;
                        }
                    }
                }

                // Keys never found are appended after the existing lines, in key order. For
                // example, keys "Server=" and "Port=" with values "x" and "y", on a file holding
                // "Server=a" and "Name=b", give "Server=x", "Name=b", "Port=y".
                List<string> left = new List<string>();
                for (int i = 0; i < foundFlag.Length; i++)
                {
                    if (!foundFlag[i])
                    {
                        left.Add(keys[i] + replaceLines[i]);
                    }
                }
                string[] newLines = new string[lines.Length + left.Count];
                lines.CopyTo(newLines, 0);
                left.CopyTo(newLines, lines.Length);
                // The file is rewritten whole, and lines that match no key keep their place.
                File.WriteAllLines(filePath, newLines);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// read setting file once
        /// </summary>
        public static string[] ReadSettings(string[] keys, string filePath)
        {
            try
            {
                // The result is parallel to keys, with null for any key not found. When several
                // lines start with the same key, the last one wins.
                string[] vals = new string[keys.Length];
                string[] lines = File.ReadAllLines(filePath);
                for (int i = 0; i < lines.Length; i++)
                {
                    string s = lines[i];
                    for (int j = 0; j < keys.Length; j++)
                    {
                        string key = keys[j];
                        if (s.StartsWith(key))
                        {
                            // The value is the rest of the line after the key, untrimmed, so a key
                            // ending in "=" yields only the text after it.
                            vals[j] = s.Substring(key.Length);
                            break;
                        }
                    }
                }
                return vals;
            }
            catch (Exception)
            {
                // A missing or unreadable file yields an array of nulls of the same length.
                return new string[keys.Length];
            }
        }

        public static void AddFileSecurity(string fileName, string account,
            FileSystemRights rights, AccessControlType controlType)
        {
            // Read-modify-write of the file's ACL: the rule is added to the current security
            // descriptor and written back. RemoveFileSecurity below does the same with
            // RemoveAccessRule for that account, rights and control type.
            FileSecurity fSecurity = File.GetAccessControl(fileName);
            fSecurity.AddAccessRule(new FileSystemAccessRule(account, rights, controlType));
            File.SetAccessControl(fileName, fSecurity);
        }

        public static void RemoveFileSecurity(string fileName, string account,
            FileSystemRights rights, AccessControlType controlType)
        {
            FileSecurity fSecurity = File.GetAccessControl(fileName);
            fSecurity.RemoveAccessRule(new FileSystemAccessRule(account, rights, controlType));
            File.SetAccessControl(fileName, fSecurity);
        }

        /// <summary>
        /// waiting for file can absolutely read or write
        /// </summary>
        /// <param name="waitMiliSeconds">under ui thread is useless, set to 0 for ui thread use and do not call this function</param>
        /// <returns>if time out</returns>
        public static bool CheckFileCanReadOrWrite(string path, int waitMiliSeconds, FileAccess fileAccess)
        {
            // Returns true as soon as the file opens with the requested access, and false once
            // waitMiliSeconds pass without success. The do-while always makes one attempt, so a
            // wait of 0 means a single try.
            DateTime startTime = DateTime.Now;
            DateTime endTime = startTime.AddMilliseconds(waitMiliSeconds);
            do
            {                
                try
                {
                    FileStream file;
                    if (fileAccess == FileAccess.ReadWrite || fileAccess == FileAccess.Write)
                    {
                        // File.OpenWrite opens or creates, so checking write access on a missing
                        // file creates it empty.
                        file = File.OpenWrite(path);
                        file.Close();
                        return true;
                    }
                    else
                    {
                        file = File.OpenRead(path);
                        file.Close();
                        return true;
                    }
                }
                catch (Exception)
                {
                    // Failed attempts are retried every 200 ms and block the calling thread
                    // meanwhile; a 1000 ms wait allows about five tries.
                    System.Threading.Thread.Sleep(200);
                    continue;  //direct to while condition
                }
            }
            while (DateTime.Now < endTime);
            return false;
        }
    }
}
