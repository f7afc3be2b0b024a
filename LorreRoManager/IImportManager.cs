/*
 * Defines how a caller runs and cancels an import job. Progress is reported through OnNotify while
 * Execute runs. Also declares delegate shapes for closing a form and for updating a Windows Forms
 * control with an ImportManagerEventArgs.
 */
using System;
using System.Windows.Forms;
using MTImportConfig;
using MTParseFile;
using MTOutput;
using MTImport;

namespace LorreRoManager
{
    #region Delegate

    public delegate void FormExitEffectDelegate();
    public delegate void UpdateUIControlDelegate(System.Windows.Forms.Control obj, ImportManagerEventArgs e);

    #endregion

    public interface IImportManager
    {
        /// <summary>
        /// 通知事件
        /// </summary>
        event ImportManagerEvent.ImportManagerEventHandler OnNotify;

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <returns>执行结果</returns>
        Boolean Execute(object args);

        /// <summary>
        /// 取消执行
        /// </summary>
        void Cancel();

        /// <summary>
        /// 是否已附加到Process
        /// </summary>
        bool IsAlive{ get;}
    }
}
