/*
 * Downloads the configured source over HTTP with WebClient into toFile, returning true on success
 * and false on any exception.
 */
using System;
using System.Net;
using System.IO;

namespace MTImport
{
    /// <summary>
    /// 说明：http通讯方案
    /// </summary>
    public class ImportHttpFile : AbstractImport
    {
        /// <summary>
        /// 导入本地文件，并使之符合视图定义。
        /// </summary>
        /// <param name="args">参数</param>
        /// <returns>是否导入成功标记</returns>
        public override object Import(object args)
        {
            try
            {
                ImportFileEntity importFileEntity = this.GetImportFileEntity();
                // The existing Import.csv is deleted before the download, so a failed download
                // leaves no earlier copy at toFile.
                if (File.Exists(toFile))
                {
                    File.Delete(toFile);
                }
                string filename = null;
                using (WebClient wc = new WebClient())
                {
                    //增加对地址的处理
                    filename = this.CheckUrlName(importFileEntity.ImportURL) + importFileEntity.FileName;
                    wc.DownloadFile(filename, toFile);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
