/*
 * Downloads the configured file over FTP into the shared target path. It returns true on success
 * and false on any exception.
 */
using System;
using System.IO;
using System.Net;

using BrasaLor;
namespace MTImport
{
    public class ImportFtpFile : AbstractImport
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
                // CheckUrlName already ends the base in a slash, giving "base/file".
                FtpWebRequest req = (FtpWebRequest)WebRequest.Create(string.Format("{0}{1}", CheckUrlName(ImportEntity.ImportURL), ImportEntity.FileName));
                // The user name and password come from the same ini section as the URL.
                req.Credentials = new NetworkCredential(ImportEntity.UserName, ImportEntity.Password);
                using (FtpWebResponse rps = (FtpWebResponse)req.GetResponse())
                {
                    Stream stm = rps.GetResponseStream();
                    // The old file must be removed first, because FileMode.CreateNew throws if the
                    // file already exists.
                    if (File.Exists(toFile))
                    {
                        File.Delete(toFile);
                    }
                    byte[] buffer = new byte[4 * 1024];//4K
                    using (FileStream fs = new FileStream(toFile, FileMode.CreateNew))
                    {
                        int count = 0;
                        // Copies the response in chunks of up to 4 KB until Read returns 0, which
                        // marks the end of the stream.
                        do
                        {
                            count = stm.Read(buffer, 0, buffer.Length);
                            if (count > 0) fs.Write(buffer, 0, count);
                        } while (count > 0);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
