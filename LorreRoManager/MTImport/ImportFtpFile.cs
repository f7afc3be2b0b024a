/*
 * Downloads one file from an FTP server to a local path and reports success as a boxed bool. The
 * server address, file name, credentials and SSL flag come from GetImportFileEntity, and the
 * download is written to toFile. The args parameter is not read. Any exception, whether from the
 * request, the transfer or the local file, gives false.
 */
using System;
using System.Net;
using System.IO;
using System.Net.Security;
using System.Windows.Forms;
using BrasaLor;

namespace MTImport
{
    /// <summary>
    /// FTP访问组件
    /// </summary>
    public class ImportFtpFile : AbstractImport
    {
        /// <summary>
        /// 从FTP服务器下载文件
        /// </summary>
        public override object Import(object args)
        {
            try
            {

                ImportFileEntity fileEntity = GetImportFileEntity();
                // The address is the checked base URL, which ends in a slash, and the file name.
                string url = string.Format("{0}{1}", CheckUrlName(fileEntity.ImportURL), fileEntity.FileName);
                FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create(url);
                request.Credentials = new NetworkCredential(fileEntity.UserName, fileEntity.Password);

                //支持SSL通讯
                if (fileEntity.EnableSsl)
                {
                    request.EnableSsl = true;
                    // With SSL on, this assigns the process-wide certificate callback on
                    // ServicePointManager, so it also applies to other secure connections in the
                    // process. It accepts a certificate only when there are no policy errors.
                    ServicePointManager.ServerCertificateValidationCallback = delegate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors)
                    {
                        return sslPolicyErrors == SslPolicyErrors.None;
                    };
                }

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    /*获取FTP对象响应流*/
                    Stream ftpStream = response.GetResponseStream();

                    /*定义本地文件的输出流*/
                    if (File.Exists(toFile))
                    {
                        // An existing file is deleted first because FileMode.CreateNew below fails
                        // when the file already exists.
                        File.Delete(toFile);
                    }

                    /*设定输出流长度，每次传输4k*/
                    byte[] buffer = new byte[4096];

                    /*本地文件输出*/
                    using (FileStream output = new FileStream(toFile, System.IO.FileMode.CreateNew))
                    {
                        int length = 0;
                        do
                        {
                            // Read returns 0 only at the end of the stream, so the loop copies
                            // chunks of up to 4096 bytes until the server closes the data stream.
                            length = ftpStream.Read(buffer, 0, buffer.Length);
                            if (length > 0)
                            {
                                output.Write(buffer, 0, length);
                            }


                        }
                        while (length > 0);
                    }

                    response.Close();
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
