namespace MTImport
{
    /// <summary>
    /// 说明：待导入文件的实体信息
    /// </summary>
    public class ImportFileEntity
    {
        /// <summary>
        /// 待导入文件名称
        /// </summary>
        private string _fileName;
        /// <summary>
        /// 待导入途径代码
        /// </summary>
        private string _importURL;
        /// <summary>
        /// 待导入时用于验证的用户名称
        /// </summary>
        private string _userName;
        /// <summary>
        /// 待导入时用于验证的口令变量
        /// </summary>
        private string _password;

        /// <summary>
        /// 待导入文件名称
        /// </summary>
        public string FileName
        {
            // Every property here is a plain store with no checks, so values may be null or empty
            // exactly as read from the settings.
            set { _fileName = value; }
            get { return _fileName; }
        }

        /// <summary>
        /// 待导入途径代码
        /// </summary>
        public string ImportURL
        {
            set { _importURL = value; }
            get { return _importURL; }
        }

        /// <summary>
        /// 待导入时用于验证的用户名称
        /// </summary>
        public string UserName
        {
            set { _userName = value; }
            get { return _userName; }
        }

        /// <summary>
        /// 待导入时用于验证的口令变量
        /// </summary>
        public string Password
        {
            set { _password = value; }
            get { return _password; }
        }
    }
}
