/*
 * Downloads the configured file over HTTP with WebClient into the shared target path. It returns
 * true on success and false on any exception.
 */
using System;
using System.IO;
using System.Net;

using BrasaLor;

namespace MTImport
{
    public class ImportHttpFile : AbstractImport
    {
        /// <summary>
        /// 进行数据导入
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public override object Import(object args)
        {
            try
            {
                ImportFileEntity ImportEntity = GetImportFileEntity();
                // The previous copy is deleted before the download starts, so a failed download
                // leaves no file behind.
                if (File.Exists(toFile))
                {
                    File.Delete(toFile);
                }
                string httpFileUrl = null;
                using (WebClient web = new WebClient())
                {
                    httpFileUrl = (CheckUrlName(ImportEntity.ImportURL) + ImportEntity.FileName);
                    web.DownloadFile(httpFileUrl, toFile);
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
