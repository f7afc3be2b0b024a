/*
 * Plain data holder for one import source: the bare file name, the location it is read from, FTP
 * credentials and an SSL flag. AbstractImport.GetImportFileEntity fills it from the INI file, and
 * importers read it back.
 */
using System;

namespace MTImport
{
    public class ImportFileEntity
    {
        private String _fileName;
        private String _importURL;
        private String _userName;
        private String _password;
        private bool _enableSsl;

        /// <summary>
        /// 文件名
        /// </summary>
        public String FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        /// <summary>
        /// 文件接口目录
        /// </summary>
        public String ImportURL
        {
            // Holds either a configured URL or, as a fallback, the directory of SourceFileName.
            // Importers join it to FileName with CheckUrlName.
            get { return _importURL; }
            set { _importURL = value; }
        }
        /// <summary>
        /// FTP用户名
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// FTP密码
        /// </summary>
        public String Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// FTP的ssl支持
        /// </summary>
        public bool EnableSsl
        {
            get { return _enableSsl; }
            set { _enableSsl = value; }
        }
    }
}
