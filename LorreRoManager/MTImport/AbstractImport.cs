/*
 * Base for importers that fetch an input file into Import.csv next to the running assembly.
 * GetImportFileEntity reads the [Import] section of the INI file at Utility.sConfigPath into an
 * ImportFileEntity. CheckUrlName normalizes the location before the file name is appended.
 * Subclasses implement Import and decide what they return.
 */
using System;
using System.IO;
using System.Reflection;
using BrasaLor;
namespace MTImport
{
    public abstract class AbstractImport : IImport
    {
        /// <summary>
        /// 临时文件名
        /// </summary>
        protected String toFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Import.csv";
        public abstract Object Import(Object args);
        protected virtual string CheckUrlName(string urlName)
        {
            string ret = urlName;
            if (!string.Equals(ret.Substring(ret.Length - 1, 1), "/"))  //结尾是否为 “/”
            {
                ret = ret + "/";
            }
            return ret;
        }

        protected virtual ImportFileEntity GetImportFileEntity()
        {
            string sourceFileName = string.Empty;
            string destFileName = string.Empty;
            string url = string.Empty;
            string userName = string.Empty;
            string passWord = string.Empty;
            bool enableSsl = false;

            string iniPath = Utility.sConfigPath;
            sourceFileName = Utility.ReadIniData("Import", "SourceFileName", string.Empty, iniPath);
            destFileName = Utility.ReadIniData("Import", "DestFileName", string.Empty, iniPath);
            url = Utility.ReadIniData("Import", "URL", string.Empty, iniPath);
            userName = Utility.ReadIniData("Import", "UserName", string.Empty, iniPath);
            passWord = Utility.ReadIniData("Import", "Password", string.Empty, iniPath);
            // Only the exact text "0" turns SSL off, so "1", "false" or any other value turns it
            // on.
            enableSsl = Utility.ReadIniData("Import", "EnableSsl", "0", iniPath) == "0" ? false : true;

            ImportFileEntity ret = new ImportFileEntity();
            // Only the name part is kept, so "D:\data\a.csv" gives "a.csv".
            ret.FileName = Path.GetFileName(sourceFileName);
            ret.ImportURL = url;
            // With no URL configured, the directory of SourceFileName is used, so "D:\data\a.csv"
            // gives "D:\data".
            if (ret.ImportURL == "")
            {//默认不从FTP取，从给定目录中取
                ret.ImportURL = Path.GetDirectoryName(sourceFileName);
            }
            ret.UserName = userName;
            ret.Password = passWord;
            ret.EnableSsl = enableSsl;
            return ret;
        }

 

    }
}
