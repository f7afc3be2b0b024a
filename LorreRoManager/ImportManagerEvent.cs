using System;

namespace LorreRoManager
{
    /// <summary>
    /// 事件類型
    /// </summary>
    public class ImportManagerEvent
    {
        /// <summary>
        /// 委託事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ImportManagerEventHandler(object sender, ImportManagerEventArgs e);
    }

    /// <summary>
    /// 文件操作的事件類
    /// </summary>
    public class ImportManagerEventArgs : EventArgs
    {
        /// <summary>
        /// 完成百分比
        /// </summary>
        private int _percent;

        /// <summary>
        /// 進度條值
        /// </summary>
        public int Percent
        {
            // Percent is not clamped. The manager keeps it between 0 and 100 by its fixed steps.
            get
            {
                return this._percent;
            }
            set
            {
                this._percent = value;
            }
        }

        /// <summary>
        /// 進度條文本
        /// </summary>
        private string _procInfo = string.Empty;

        /// <summary>
        /// 進度條文本
        /// </summary>
        public string ProcessInfo
        {
            // ProcessInfo defaults to empty. The manager clears it whenever it sets ErrorInfo.
            get
            {
                return this._procInfo;
            }
            set
            {
                this._procInfo = value;
            }
        }

        /// <summary>
        /// 錯誤文本
        /// </summary>
        private string _errorInfo = string.Empty;

        /// <summary>
        /// 錯誤文本
        /// </summary>
        public string ErrorInfo
        {
            // A non-empty ErrorInfo marks the step as failed. It defaults to empty, so listeners
            // can test it without a null check.
            get
            {
                return this._errorInfo;
            }
            set
            {
                this._errorInfo = value;
            }
        }

    }
}
