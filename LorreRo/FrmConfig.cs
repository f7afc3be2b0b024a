using System;
using System.Drawing;
using System.Windows.Forms;
using MTImportConfig;

namespace LorreRo
{
    /// <summary>
    /// 設置: shows the settings window of "BSoft" as a dialog and closes when it is closed.
    /// </summary>
    public class FrmConfig : Form
    {
        public FrmConfig()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Bounds = new Rectangle(-100, -100, 1, 1);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Form form = ImportConfigFactory.CreateForm("BSoft");
            if (form != null)
            {
                form.ShowDialog();
            }
            Close();
        }
    }
}
