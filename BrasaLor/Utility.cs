/*
 * Builds file paths beside the entry assembly, wraps the Win32 INI profile functions and appends
 * to a log file. ReadIniData and WriteIniData both check first that the file exists, so neither
 * one creates a missing INI file. HasET and HasPLU are public static flags that start as true and
 * are shared by all callers.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace BrasaLor
{
    public class Utility
    {

        /// <summary>
        /// LorreRo.config sits in the same directory as the entry assembly, as the log file does.
        /// </summary>
        public static string ConfigFile = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\LorreRo.config";

        /// <summary>
        /// Config\Config.ini beside the entry assembly: the [Import] settings of the fetch and the
        /// export.
        /// </summary>
        public static string sConfigPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Config\\Config.ini";

        /// <summary>
        /// This returns zero on failure, and WriteIniData turns that into false.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern long GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 读Ini文件 
        /// </summary>
        /// <param name="Section">节点名称[如[stock]]</param>
        /// <param name="Key">键</param>
        /// <param name="NoText">如果内容为空时返回的默认值</param>
        /// <param name="iniFilePath">文件路径</param>
        /// <returns></returns>
        public static string ReadIniData(string Section, string Key, string NoText, string iniFilePath)
        {
            if (File.Exists(iniFilePath))
            {
                StringBuilder retVal = new StringBuilder(1024);
                // If the section or key is absent, NoText is copied into the buffer. Values longer
                // than the 1024-character buffer come back truncated. The function's return value
                // is ignored.
                GetPrivateProfileString(Section, Key, NoText, retVal, retVal.Capacity, iniFilePath);
                return retVal.ToString();
            }
            else
            {
                // A missing file gives an empty string, not NoText. For example,
                // ReadIniData("Import", "X", "0", missingPath) returns "".
                return String.Empty;
            }
        }

        /// <summary>
        /// 写Ini文件
        /// </summary>
        /// <param name="Section">节点名称[如[stock]]</param>
        /// <param name="Key">键</param>
        /// <param name="Value">值</param>
        /// <param name="iniFilePath">文件路径</param>
        /// <returns>bool</returns>
        public static bool WriteIniData(string Section, string Key, string Value, string iniFilePath)
        {
            // Because of this check, a write never creates the file. A missing file just gives
            // false.
            if (File.Exists(iniFilePath))
            {
                int result = WritePrivateProfileString(Section, Key, Value, iniFilePath);
                if (result == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        public static bool HasET = true;

        public static bool HasPLU = true;

        /// <summary>
        /// 写日志文件
        /// </summary>
        /// <param name="log"></param>
        public static void WriteLog(string log)
        {
            string baseDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            // The stream is opened before the try block, so a failure to open it, such as another
            // open handle under FileShare.None, reaches the caller. Only write failures are
            // swallowed.
            FileStream fs = new FileStream(baseDir + "\\LorreRo.log", FileMode.Append, FileAccess.Write, FileShare.None);
            try
            {
                // Encoding.Default is the system code page, and each entry ends with CRLF.
                byte[] info = Encoding.Default.GetBytes(log + "\r\n");
                fs.Write(info, 0, Encoding.Default.GetByteCount(log + "\r\n"));
                fs.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                fs.Dispose();
            }
        }
    }
}
