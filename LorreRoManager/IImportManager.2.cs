/*
 * Defines what a business manager must offer: Execute starts the work and returns its outcome,
 * OnNotify carries progress, IsAlive tells whether work is still running, and Cancel stops it. Two
 * delegates serve UI-thread updates.
 */
using System;
using System.Windows.Forms;
using static LorreRoManager.ImportManagerEvent;

namespace LorreRoManager
{
    /// <summary>
    /// 更新主窗体UI主线程委托
    /// </summary>
    public delegate void FormExitEffectDelegate();
    /// <summary>
    /// 更新UI线程所调用的委托
    /// </summary>
    public delegate void UpdateUIControlDelegate(Control obj, ImportManagerEventArgs e);

    /// <summary>
    /// 业务逻辑管理器接口
    /// </summary>
    public interface IImportManager
    {
        event ImportManagerEventHandler OnNotify;
        bool Execute(Object args);
        void Cancel();
        bool IsAlive
        {
            get;

        }
    }
}
