/*
 * Downloads the configured source file over FTP into toFile, using the settings and address join
 * from AbstractImport. The request address is CheckUrlName(ImportURL) followed by FileName, and
 * the stored user name and password are sent as credentials. Any exception ends the call with
 * false. True means the stream was copied through to its end.
 */
using System;
using System.Net;
using System.IO;

namespace MTImport
{
    /// <summary>
    /// 说明：Ftp通讯方案
    /// </summary>
    public class ImportFtpFile : AbstractImport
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
                //增加对地址的处理
                FtpWebRequest download = (FtpWebRequest)WebRequest.Create(string.Format("{0}{1}",
                    this.CheckUrlName(importFileEntity.ImportURL), importFileEntity.FileName));
                download.Credentials = new NetworkCredential(importFileEntity.UserName, importFileEntity.Password);
                using (FtpWebResponse downloadResponse = (FtpWebResponse)download.GetResponse())
                {
                    Stream input = downloadResponse.GetResponseStream();
                    //先删除已有的待导入文件
                    if (File.Exists(toFile))
                    {
                        File.Delete(toFile);
                    }
                    int bufferSize = 4096;
                    byte[] buffer = new byte[bufferSize];
                    using (FileStream writer = new FileStream(toFile, FileMode.CreateNew))
                    {
                        int read = 0;
                        // Copies in 4096-byte chunks until Read returns 0 at end of stream. A
                        // short read such as 1000 bytes writes just those 1000 bytes.
                        do
                        {
                            read = input.Read(buffer, 0, buffer.Length);
                            if (read > 0)
                            {
                                writer.Write(buffer, 0, read);
                            }
                        }
                        while (read > 0);
                    }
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
