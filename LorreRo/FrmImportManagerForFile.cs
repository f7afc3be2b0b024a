/*
 * A fixed dialog that runs the import manager of one code and shows its progress and messages. The
 * constructor builds the manager and its settings from the code and wires the buttons, the timer
 * and the manager's notifications. If the settings ask for a start delay, the timer counts down
 * once a second and then clicks Start itself. Progress events are passed to the UI thread to fill
 * the bar and the label. After a run the dialog closes itself when the settings say to hide it,
 * and closing stops the countdown and cancels a manager that is still running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrasaLor;
using LorreRoManager;
using MTImportConfig;

namespace LorreRo
{
    /// <summary>
    /// 導入窗體: runs the import manager of one code and shows its progress.
    /// </summary>
    public class FrmImportManagerForFile : Form
    {
        private IImportManager _importManager;
        private IImportConfig _importConfig;
        private int _delayLeft;

        private ProgressBar pbImport = new ProgressBar();
        private Label lblInfo = new Label();
        private Button btnStart = new Button();
        private Button btnClose = new Button();
        private Timer tmrDelay = new Timer();

        /// <summary>
        /// Throws when the code has no manager or no settings, so Program can fall back to "BSoft".
        /// </summary>
        public FrmImportManagerForFile(string code)
        {
            _importManager = ImportManagerFactory.CreateInstace(code);
            _importConfig = ImportConfigFactory.CreateConfig(code);
            if (_importManager == null || _importConfig == null)
            {
                throw new ArgumentException(code);
            }

            this.Text = Application.ProductName + " - " + code;
            this.ClientSize = new Size(420, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;

            pbImport.SetBounds(12, 12, 396, 23);
            lblInfo.SetBounds(12, 42, 396, 20);
            btnStart.SetBounds(232, 72, 85, 27);
            btnStart.Text = "Start";
            btnClose.SetBounds(323, 72, 85, 27);
            btnClose.Text = "Close";
            this.Controls.AddRange(new Control[] { pbImport, lblInfo, btnStart, btnClose });

            btnStart.Click += new EventHandler(btnStart_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            tmrDelay.Interval = 1000;
            tmrDelay.Tick += new EventHandler(tmrDelay_Tick);
            // Subscribed before any Execute so that no progress of the first run is missed.
            _importManager.OnNotify += new ImportManagerEvent.ImportManagerEventHandler(ImportManager_OnNotify);

            // With DelayTime 1 the label first shows 1; the first tick a second later brings it to
            // 0 and presses Start.
            if (_importConfig.IsStartDelay)
            {
                _delayLeft = _importConfig.DelayTime;
                ShowDelay();
                tmrDelay.Start();
            }
        }

        private void ShowDelay()
        {
            lblInfo.Text = string.Format(MulUtilty.GetPrompt("Str_Delay"), _delayLeft);
        }

        private void tmrDelay_Tick(object sender, EventArgs e)
        {
            _delayLeft--;
            ShowDelay();
            // The test uses <= rather than ==, so a DelayTime of 0 or less still starts on the
            // first tick instead of counting down forever.
            if (_delayLeft <= 0)
            {
                btnStart.PerformClick();
            }
        }

        /// <summary>
        /// Raised on the work thread; the controls are changed on the UI thread.
        /// </summary>
        private void ImportManager_OnNotify(object sender, ImportManagerEventArgs e)
        {
            if (!IsDisposed)
            {
                Invoke(new UpdateUIControlDelegate(UpdateUIControl), pbImport, e);
            }
        }

        /// <summary>
        /// The percent is clamped to the bar's default 0 to 100 range, because ProgressBar throws
        /// on values outside it: 120 shows as 100 and -5 as 0. The error text, when set, takes the
        /// label's place over the process text.
        /// </summary>
        private void UpdateUIControl(Control obj, ImportManagerEventArgs e)
        {
            (obj as ProgressBar).Value = Math.Min(Math.Max(e.Percent, 0), 100);
            lblInfo.Text = string.IsNullOrEmpty(e.ErrorInfo) ? e.ProcessInfo : e.ErrorInfo;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            tmrDelay.Stop();
            btnStart.Enabled = false;
            bool result = _importManager.Execute(null);
            // Execute can return after the window has been closed, since closing cancels the
            // manager, so the disposed controls are left alone.
            if (IsDisposed)
            {
                return;
            }
            if (!result)
            {
                lblInfo.Text = MulUtilty.GetPrompt("Str_ImportErr");
            }
            btnStart.Enabled = true;

            if (_importConfig.IsDlgHide)
            {
                // Close is queued to run after this click handler has returned, rather than
                // disposing the form from inside its own button's handler.
                BeginInvoke(new FormExitEffectDelegate(Close));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            tmrDelay.Stop();
            // Cancel aborts the work thread, so it is called only while that thread is still
            // alive.
            if (_importManager.IsAlive)
            {
                _importManager.Cancel();
            }
            base.OnFormClosing(e);
        }
    }
}
