/*
 * Holds the settings for one file import as four mutable string properties: a file name, an import
 * URL, a user name and a password. Every field starts null, and nothing here checks the values.
 */
namespace MTImport
{
    public class ImportFileEntity
    {
        #region 成员变量

        private string _fileName = null;
        private string _importURL = null;
        private string _userName = null;
        private string _password = null;

        #endregion

        #region 初始化

        /// <summary>
        /// The constructor assigns nothing, so callers must set each property they need.
        /// </summary>
        public ImportFileEntity()
        {

        }

        #endregion

        #region 属性

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string ImportURL
        {
            get { return _importURL; }
            set { _importURL = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        #endregion
    }
}
