/*
 * Base for the import strategies. Each subclass implements Import to bring a source file to
 * toFile, a fixed Import.csv beside the entry assembly. Subclasses first call GetImportFileEntity
 * to read the source settings from Config\Config.ini, then join ImportURL and FileName through
 * CheckUrlName.
 */
using System;
using System.IO;
using BrasaLor;
using System.Reflection;

namespace MTImport
{
    /// <summary>
    /// 说明：抽象导入类
    /// </summary>
    public abstract class AbstractImport : IImport
    {
        /// <summary>
        /// 从本地或服务器端导入资料文档.
        /// </summary>
        /// <param name="args">参数</param>
        /// <returns>根据具体实现的抽象方法不同,返回的结果内容也有不同.</returns>
        public abstract object Import(object args);

        /// <summary>
        /// 待导入文件的存储地址
        /// </summary>
        protected string toFile = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Import.csv";

        /// <summary>
        /// 检查待导入文件的地址是否以"/"结尾，若不是则自动添加。
        /// </summary>
        /// <param name="urlName">待检查的地址</param>
        /// <returns>以"/"结尾的请求地址</returns>
        protected virtual string CheckUrlName(string urlName)
        {
            string url = urlName;
            if (!string.IsNullOrEmpty(url) && !string.Equals(url.Substring(url.Length - 1, 1), "/"))
            {
                url += "/";
            }
            return url;
        }

        /// <summary>
        /// 获取待导入文件的实体信息
        /// </summary>
        /// <returns>待导入文件的实体信息</returns>
        protected virtual ImportFileEntity GetImportFileEntity()
        {
            string sourceFileName = string.Empty;
            string destinationFileName = string.Empty;
            string url = string.Empty;
            string username = string.Empty;
            string password = string.Empty;

            // Every key is read from the Import section of this ini file, passing string.Empty as
            // the third argument.
            string fileName = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Config\\Config.ini";
            sourceFileName = Utility.ReadIniData("Import", "SourceFileName", string.Empty, fileName);
            destinationFileName = Utility.ReadIniData("Import", "DestFileName", string.Empty, fileName);
            url = Utility.ReadIniData("Import", "URL", string.Empty, fileName);
            username = Utility.ReadIniData("Import", "UserName", string.Empty, fileName);
            password = Utility.ReadIniData("Import", "Password", string.Empty, fileName);

            ImportFileEntity importFileEntity = new ImportFileEntity();
            // Only the name part of SourceFileName is kept, so C:\data\in.csv gives in.csv.
            // DestFileName is read but not placed in the entity.
            importFileEntity.FileName = Path.GetFileName(sourceFileName);
            importFileEntity.ImportURL = url;
            // Without a URL, the source's own folder becomes the address. C:\data\in.csv yields
            // C:\data, which CheckUrlName later turns into C:\data/ before in.csv is appended.
            if (importFileEntity.ImportURL == "")
            {
                importFileEntity.ImportURL = Path.GetDirectoryName(sourceFileName);
            }
            importFileEntity.UserName = username;
            importFileEntity.Password = password;

            return importFileEntity;
        }
    }
}
