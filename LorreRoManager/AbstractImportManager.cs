using System;
using System.Threading;

namespace LorreRoManager
{
    /// <summary>
    /// 導入管理器基類：DoWork runs on WorkThread, progress goes out through OnNotify.
    /// </summary>
    public abstract class AbstractImportManager : IImportManager
    {
        private Thread _workThread;

        /// <summary>
        /// 執行結果
        /// </summary>
        protected bool Result;

        /// <summary>
        /// 構造函數
        /// </summary>
        /// <param name="code">配置的Code</param>
        public AbstractImportManager(string code)
        {
        }

        public event ImportManagerEvent.ImportManagerEventHandler OnNotify;

        /// <summary>
        /// The thread that runs DoWork. A new one is made once the last has ended, so Execute can
        /// start it again; it takes the caller's cultures so prompts come in the same language.
        /// </summary>
        protected Thread WorkThread
        {
            get
            {
                if (_workThread == null || (!_workThread.IsAlive && _workThread.ThreadState != ThreadState.Unstarted))
                {
                    _workThread = new Thread(DoWork);
                    _workThread.IsBackground = true;
                    _workThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                    _workThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                }
                return _workThread;
            }
        }

        public bool IsAlive
        {
            get { return _workThread != null && _workThread.IsAlive; }
        }

        /// <summary>
        /// 工作函數
        /// </summary>
        protected abstract void DoWork();

        public abstract bool Execute(object args);

        /// <summary>
        /// 取消執行
        /// </summary>
        public void Cancel()
        {
            if (IsAlive)
            {
                _workThread.Abort();
            }
        }

        /// <summary>
        /// 發出通知
        /// </summary>
        protected void Notify(object sender, ImportManagerEventArgs e)
        {
            if (OnNotify != null)
            {
                OnNotify(sender, e);
            }
        }
    }
}
