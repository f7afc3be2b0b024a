/*
 * Base class for file importers. It supplies the local target path Import.csv beside the entry
 * assembly, a helper that gives a URL a trailing slash, and a loader that builds an
 * ImportFileEntity from the Import section of Config\Config.ini. Subclasses implement Import by
 * fetching the configured file into that target path.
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
        /// 导入文件保存到本地的路径
        /// </summary>
        protected string toFile = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Import.csv";

        /// <summary>
        /// 进行数据导入
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public abstract object Import(object args);

        /// <summary>
        /// 确保地址以"/"结尾
        /// </summary>
        /// <param name="urlName"></param>
        /// <returns></returns>
        protected virtual string CheckUrlName(string urlName)
        {
            string checkedUrl = urlName;
            if (!string.Equals(checkedUrl.Substring(checkedUrl.Length - 1, 1), "/"))
            {
                checkedUrl += "/";
            }
            return checkedUrl;
        }

        /// <summary>
        /// 从Config.ini中读取导入文件的配置
        /// </summary>
        /// <returns></returns>
        protected virtual ImportFileEntity GetImportFileEntity()
        {
            string sourceFileName = string.Empty;
            string url = string.Empty;
            string userName = string.Empty;
            string password = string.Empty;
            string iniFile = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Config\\Config.ini";

            sourceFileName = Utility.ReadIniData("Import", "SourceFileName", string.Empty, iniFile);
            Utility.ReadIniData("Import", "DestFileName", string.Empty, iniFile);
            url = Utility.ReadIniData("Import", "URL", string.Empty, iniFile);
            userName = Utility.ReadIniData("Import", "UserName", string.Empty, iniFile);
            password = Utility.ReadIniData("Import", "Password", string.Empty, iniFile);

            ImportFileEntity importEntity = new ImportFileEntity();
            // Only the file-name part of SourceFileName is kept, since the location comes from
            // URL.
            importEntity.FileName = Path.GetFileName(sourceFileName);
            importEntity.ImportURL = url;
            // With no URL configured, the directory of SourceFileName is used instead. For
            // example, "C:\data\in.csv" gives FileName "in.csv" and ImportURL "C:\data".
            if (importEntity.ImportURL == "")
            {
                importEntity.ImportURL = Path.GetDirectoryName(sourceFileName);
            }
            importEntity.UserName = userName;
            importEntity.Password = password;
            return importEntity;
        }
    }
}
