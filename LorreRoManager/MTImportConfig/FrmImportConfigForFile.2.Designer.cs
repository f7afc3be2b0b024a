namespace MTImportConfig
{
    public partial class FrmImportConfigForFile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.GroupBox gbParseParams;
        private System.Windows.Forms.Label lblParamFile;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TabControl tbParams;
        private System.Windows.Forms.TabPage tpFileFormatSelect;
        private System.Windows.Forms.GroupBox gbFileFormat;
        private System.Windows.Forms.TextBox txtCSVDataStart;
        private System.Windows.Forms.Label lblCSVDataStart;
        private System.Windows.Forms.TextBox txtExcelDataStart;
        private System.Windows.Forms.Label lblExcelDataStart;
        private System.Windows.Forms.TextBox txtSeperator;
        private System.Windows.Forms.TextBox txtSheetIndex;
        private System.Windows.Forms.Label lblSheetIndex;
        private System.Windows.Forms.RadioButton rbCSV;
        private System.Windows.Forms.RadioButton rbExcel;
        private System.Windows.Forms.TabPage tpOther;
        private System.Windows.Forms.GroupBox gbOtherParams;
        private System.Windows.Forms.Button btnBakFile;
        private System.Windows.Forms.TextBox txtBakFolder;
        private System.Windows.Forms.CheckBox chkBackup;
        private System.Windows.Forms.TextBox txtDelayTime;
        private System.Windows.Forms.CheckBox chkDelay;
        private System.Windows.Forms.TabControl tbParseParams;
        private System.Windows.Forms.TabPage tpFileFormat;
        private System.Windows.Forms.DataGridView grdFileFormat;
        private System.Windows.Forms.Button btnSaveAsParams;
        private System.Windows.Forms.Button btnSelectParams;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.CheckBox chkSeperate;
        private System.Windows.Forms.TabPage tpExample;
        private System.Windows.Forms.GroupBox gbExample;
        private System.Windows.Forms.Label lblSeperatedText;
        private System.Windows.Forms.Label lblUserText;
        private System.Windows.Forms.RichTextBox txtSeperateText;
        private System.Windows.Forms.TextBox txtUserText;
        private System.Windows.Forms.Label lblHint;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImportConfigForFile));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.gbParseParams = new System.Windows.Forms.GroupBox();
            this.lblHint = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSaveAsParams = new System.Windows.Forms.Button();
            this.btnSelectParams = new System.Windows.Forms.Button();
            this.tbParseParams = new System.Windows.Forms.TabControl();
            this.tpFileFormat = new System.Windows.Forms.TabPage();
            this.grdFileFormat = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblParamFile = new System.Windows.Forms.Label();
            this.tbParams = new System.Windows.Forms.TabControl();
            this.tpFileFormatSelect = new System.Windows.Forms.TabPage();
            this.gbFileFormat = new System.Windows.Forms.GroupBox();
            this.chkSeperate = new System.Windows.Forms.CheckBox();
            this.txtCSVDataStart = new System.Windows.Forms.TextBox();
            this.lblCSVDataStart = new System.Windows.Forms.Label();
            this.txtExcelDataStart = new System.Windows.Forms.TextBox();
            this.lblExcelDataStart = new System.Windows.Forms.Label();
            this.txtSeperator = new System.Windows.Forms.TextBox();
            this.txtSheetIndex = new System.Windows.Forms.TextBox();
            this.lblSheetIndex = new System.Windows.Forms.Label();
            this.rbCSV = new System.Windows.Forms.RadioButton();
            this.rbExcel = new System.Windows.Forms.RadioButton();
            this.tpOther = new System.Windows.Forms.TabPage();
            this.gbOtherParams = new System.Windows.Forms.GroupBox();
            this.btnBakFile = new System.Windows.Forms.Button();
            this.txtBakFolder = new System.Windows.Forms.TextBox();
            this.chkBackup = new System.Windows.Forms.CheckBox();
            this.txtDelayTime = new System.Windows.Forms.TextBox();
            this.chkDelay = new System.Windows.Forms.CheckBox();
            this.tpExample = new System.Windows.Forms.TabPage();
            this.gbExample = new System.Windows.Forms.GroupBox();
            this.txtUserText = new System.Windows.Forms.TextBox();
            this.txtSeperateText = new System.Windows.Forms.RichTextBox();
            this.lblSeperatedText = new System.Windows.Forms.Label();
            this.lblUserText = new System.Windows.Forms.Label();
            this.gbParseParams.SuspendLayout();
            this.tbParseParams.SuspendLayout();
            this.tpFileFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFileFormat)).BeginInit();
            this.tbParams.SuspendLayout();
            this.tpFileFormatSelect.SuspendLayout();
            this.gbFileFormat.SuspendLayout();
            this.tpOther.SuspendLayout();
            this.gbOtherParams.SuspendLayout();
            this.tpExample.SuspendLayout();
            this.gbExample.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // gbParseParams
            // 
            this.gbParseParams.AccessibleDescription = null;
            this.gbParseParams.AccessibleName = null;
            resources.ApplyResources(this.gbParseParams, "gbParseParams");
            this.gbParseParams.BackColor = System.Drawing.Color.Transparent;
            this.gbParseParams.BackgroundImage = null;
            this.gbParseParams.Controls.Add(this.lblHint);
            this.gbParseParams.Controls.Add(this.btnClear);
            this.gbParseParams.Controls.Add(this.btnSaveAsParams);
            this.gbParseParams.Controls.Add(this.btnSelectParams);
            this.gbParseParams.Controls.Add(this.tbParseParams);
            this.gbParseParams.Controls.Add(this.btnClose);
            this.gbParseParams.Controls.Add(this.btnSave);
            this.gbParseParams.Font = null;
            this.gbParseParams.Name = "gbParseParams";
            this.gbParseParams.TabStop = false;
            // 
            // lblHint
            // 
            this.lblHint.AccessibleDescription = null;
            this.lblHint.AccessibleName = null;
            resources.ApplyResources(this.lblHint, "lblHint");
            this.lblHint.Font = null;
            this.lblHint.Name = "lblHint";
            // 
            // btnClear
            // 
            this.btnClear.AccessibleDescription = null;
            this.btnClear.AccessibleName = null;
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.BackgroundImage = null;
            this.btnClear.Font = null;
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSaveAsParams
            // 
            this.btnSaveAsParams.AccessibleDescription = null;
            this.btnSaveAsParams.AccessibleName = null;
            resources.ApplyResources(this.btnSaveAsParams, "btnSaveAsParams");
            this.btnSaveAsParams.BackgroundImage = null;
            this.btnSaveAsParams.Name = "btnSaveAsParams";
            this.btnSaveAsParams.UseVisualStyleBackColor = true;
            this.btnSaveAsParams.Click += new System.EventHandler(this.btnSaveAsParams_Click);
            // 
            // btnSelectParams
            // 
            this.btnSelectParams.AccessibleDescription = null;
            this.btnSelectParams.AccessibleName = null;
            resources.ApplyResources(this.btnSelectParams, "btnSelectParams");
            this.btnSelectParams.BackgroundImage = null;
            this.btnSelectParams.Font = null;
            this.btnSelectParams.Name = "btnSelectParams";
            this.btnSelectParams.UseVisualStyleBackColor = true;
            this.btnSelectParams.Click += new System.EventHandler(this.btnSelectParams_Click);
            // 
            // tbParseParams
            // 
            this.tbParseParams.AccessibleDescription = null;
            this.tbParseParams.AccessibleName = null;
            resources.ApplyResources(this.tbParseParams, "tbParseParams");
            this.tbParseParams.BackgroundImage = null;
            this.tbParseParams.Controls.Add(this.tpFileFormat);
            this.tbParseParams.Font = null;
            this.tbParseParams.Name = "tbParseParams";
            this.tbParseParams.SelectedIndex = 0;
            // 
            // tpFileFormat
            // 
            this.tpFileFormat.AccessibleDescription = null;
            this.tpFileFormat.AccessibleName = null;
            resources.ApplyResources(this.tpFileFormat, "tpFileFormat");
            this.tpFileFormat.BackgroundImage = null;
            this.tpFileFormat.Controls.Add(this.grdFileFormat);
            this.tpFileFormat.Font = null;
            this.tpFileFormat.Name = "tpFileFormat";
            this.tpFileFormat.UseVisualStyleBackColor = true;
            // 
            // grdFileFormat
            // 
            this.grdFileFormat.AccessibleDescription = null;
            this.grdFileFormat.AccessibleName = null;
            this.grdFileFormat.AllowUserToAddRows = false;
            resources.ApplyResources(this.grdFileFormat, "grdFileFormat");
            this.grdFileFormat.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdFileFormat.BackgroundImage = null;
            this.grdFileFormat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdFileFormat.Font = null;
            this.grdFileFormat.Name = "grdFileFormat";
            this.grdFileFormat.RowTemplate.Height = 23;
            this.grdFileFormat.VirtualMode = true;
            this.grdFileFormat.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HideWhenScroll);
            this.grdFileFormat.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdFileFormat_CellValidated);
            this.grdFileFormat.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridCellMouseMove);
            this.grdFileFormat.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.grdFileFormat_RowPostPaint);
            this.grdFileFormat.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.grdFileFormat_CellValidating);
            this.grdFileFormat.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdFileFormat_EditingControlShowing);
            this.grdFileFormat.CurrentCellChanged += new System.EventHandler(this.CellShowList);
            this.grdFileFormat.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.HideWhenColumnWidthChanged);
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.Font = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.AccessibleDescription = null;
            this.btnSave.AccessibleName = null;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BackgroundImage = null;
            this.btnSave.Font = null;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblParamFile
            // 
            this.lblParamFile.AccessibleDescription = null;
            this.lblParamFile.AccessibleName = null;
            resources.ApplyResources(this.lblParamFile, "lblParamFile");
            this.lblParamFile.Font = null;
            this.lblParamFile.Name = "lblParamFile";
            // 
            // tbParams
            // 
            this.tbParams.AccessibleDescription = null;
            this.tbParams.AccessibleName = null;
            resources.ApplyResources(this.tbParams, "tbParams");
            this.tbParams.BackgroundImage = null;
            this.tbParams.Controls.Add(this.tpFileFormatSelect);
            this.tbParams.Controls.Add(this.tpOther);
            this.tbParams.Controls.Add(this.tpExample);
            this.tbParams.Font = null;
            this.tbParams.Name = "tbParams";
            this.tbParams.SelectedIndex = 0;
            // 
            // tpFileFormatSelect
            // 
            this.tpFileFormatSelect.AccessibleDescription = null;
            this.tpFileFormatSelect.AccessibleName = null;
            resources.ApplyResources(this.tpFileFormatSelect, "tpFileFormatSelect");
            this.tpFileFormatSelect.BackColor = System.Drawing.Color.Transparent;
            this.tpFileFormatSelect.BackgroundImage = null;
            this.tpFileFormatSelect.Controls.Add(this.gbFileFormat);
            this.tpFileFormatSelect.Font = null;
            this.tpFileFormatSelect.Name = "tpFileFormatSelect";
            this.tpFileFormatSelect.UseVisualStyleBackColor = true;
            // 
            // gbFileFormat
            // 
            this.gbFileFormat.AccessibleDescription = null;
            this.gbFileFormat.AccessibleName = null;
            resources.ApplyResources(this.gbFileFormat, "gbFileFormat");
            this.gbFileFormat.BackColor = System.Drawing.Color.Transparent;
            this.gbFileFormat.BackgroundImage = null;
            this.gbFileFormat.Controls.Add(this.chkSeperate);
            this.gbFileFormat.Controls.Add(this.txtCSVDataStart);
            this.gbFileFormat.Controls.Add(this.lblCSVDataStart);
            this.gbFileFormat.Controls.Add(this.txtExcelDataStart);
            this.gbFileFormat.Controls.Add(this.lblExcelDataStart);
            this.gbFileFormat.Controls.Add(this.txtSeperator);
            this.gbFileFormat.Controls.Add(this.txtSheetIndex);
            this.gbFileFormat.Controls.Add(this.lblSheetIndex);
            this.gbFileFormat.Controls.Add(this.rbCSV);
            this.gbFileFormat.Controls.Add(this.rbExcel);
            this.gbFileFormat.Font = null;
            this.gbFileFormat.Name = "gbFileFormat";
            this.gbFileFormat.TabStop = false;
            // 
            // chkSeperate
            // 
            this.chkSeperate.AccessibleDescription = null;
            this.chkSeperate.AccessibleName = null;
            resources.ApplyResources(this.chkSeperate, "chkSeperate");
            this.chkSeperate.BackgroundImage = null;
            this.chkSeperate.Font = null;
            this.chkSeperate.Name = "chkSeperate";
            this.chkSeperate.UseVisualStyleBackColor = true;
            this.chkSeperate.CheckedChanged += new System.EventHandler(this.chkSeperate_CheckedChanged);
            // 
            // txtCSVDataStart
            // 
            this.txtCSVDataStart.AccessibleDescription = null;
            this.txtCSVDataStart.AccessibleName = null;
            resources.ApplyResources(this.txtCSVDataStart, "txtCSVDataStart");
            this.txtCSVDataStart.BackgroundImage = null;
            this.txtCSVDataStart.Font = null;
            this.txtCSVDataStart.Name = "txtCSVDataStart";
            this.txtCSVDataStart.Leave += new System.EventHandler(this.txtCSVDataStart_Leave);
            // 
            // lblCSVDataStart
            // 
            this.lblCSVDataStart.AccessibleDescription = null;
            this.lblCSVDataStart.AccessibleName = null;
            resources.ApplyResources(this.lblCSVDataStart, "lblCSVDataStart");
            this.lblCSVDataStart.Font = null;
            this.lblCSVDataStart.Name = "lblCSVDataStart";
            // 
            // txtExcelDataStart
            // 
            this.txtExcelDataStart.AccessibleDescription = null;
            this.txtExcelDataStart.AccessibleName = null;
            resources.ApplyResources(this.txtExcelDataStart, "txtExcelDataStart");
            this.txtExcelDataStart.BackgroundImage = null;
            this.txtExcelDataStart.Font = null;
            this.txtExcelDataStart.Name = "txtExcelDataStart";
            this.txtExcelDataStart.Leave += new System.EventHandler(this.txtExcelDataStart_Leave);
            // 
            // lblExcelDataStart
            // 
            this.lblExcelDataStart.AccessibleDescription = null;
            this.lblExcelDataStart.AccessibleName = null;
            resources.ApplyResources(this.lblExcelDataStart, "lblExcelDataStart");
            this.lblExcelDataStart.Font = null;
            this.lblExcelDataStart.Name = "lblExcelDataStart";
            // 
            // txtSeperator
            // 
            this.txtSeperator.AccessibleDescription = null;
            this.txtSeperator.AccessibleName = null;
            resources.ApplyResources(this.txtSeperator, "txtSeperator");
            this.txtSeperator.BackgroundImage = null;
            this.txtSeperator.Font = null;
            this.txtSeperator.Name = "txtSeperator";
            this.txtSeperator.Leave += new System.EventHandler(this.txtSeperate_Leave);
            // 
            // txtSheetIndex
            // 
            this.txtSheetIndex.AccessibleDescription = null;
            this.txtSheetIndex.AccessibleName = null;
            resources.ApplyResources(this.txtSheetIndex, "txtSheetIndex");
            this.txtSheetIndex.BackgroundImage = null;
            this.txtSheetIndex.Font = null;
            this.txtSheetIndex.Name = "txtSheetIndex";
            this.txtSheetIndex.Leave += new System.EventHandler(this.txtSheetIndex_Leave);
            // 
            // lblSheetIndex
            // 
            this.lblSheetIndex.AccessibleDescription = null;
            this.lblSheetIndex.AccessibleName = null;
            resources.ApplyResources(this.lblSheetIndex, "lblSheetIndex");
            this.lblSheetIndex.Font = null;
            this.lblSheetIndex.Name = "lblSheetIndex";
            // 
            // rbCSV
            // 
            this.rbCSV.AccessibleDescription = null;
            this.rbCSV.AccessibleName = null;
            resources.ApplyResources(this.rbCSV, "rbCSV");
            this.rbCSV.BackgroundImage = null;
            this.rbCSV.Font = null;
            this.rbCSV.Name = "rbCSV";
            this.rbCSV.UseVisualStyleBackColor = true;
            this.rbCSV.CheckedChanged += new System.EventHandler(this.rbExcel_CheckedChanged);
            // 
            // rbExcel
            // 
            this.rbExcel.AccessibleDescription = null;
            this.rbExcel.AccessibleName = null;
            resources.ApplyResources(this.rbExcel, "rbExcel");
            this.rbExcel.BackgroundImage = null;
            this.rbExcel.Checked = true;
            this.rbExcel.Font = null;
            this.rbExcel.Name = "rbExcel";
            this.rbExcel.TabStop = true;
            this.rbExcel.UseVisualStyleBackColor = true;
            this.rbExcel.CheckedChanged += new System.EventHandler(this.rbExcel_CheckedChanged);
            // 
            // tpOther
            // 
            this.tpOther.AccessibleDescription = null;
            this.tpOther.AccessibleName = null;
            resources.ApplyResources(this.tpOther, "tpOther");
            this.tpOther.BackColor = System.Drawing.Color.Transparent;
            this.tpOther.BackgroundImage = null;
            this.tpOther.Controls.Add(this.gbOtherParams);
            this.tpOther.Font = null;
            this.tpOther.Name = "tpOther";
            this.tpOther.UseVisualStyleBackColor = true;
            // 
            // gbOtherParams
            // 
            this.gbOtherParams.AccessibleDescription = null;
            this.gbOtherParams.AccessibleName = null;
            resources.ApplyResources(this.gbOtherParams, "gbOtherParams");
            this.gbOtherParams.BackgroundImage = null;
            this.gbOtherParams.Controls.Add(this.btnBakFile);
            this.gbOtherParams.Controls.Add(this.txtBakFolder);
            this.gbOtherParams.Controls.Add(this.chkBackup);
            this.gbOtherParams.Controls.Add(this.txtDelayTime);
            this.gbOtherParams.Controls.Add(this.chkDelay);
            this.gbOtherParams.Font = null;
            this.gbOtherParams.Name = "gbOtherParams";
            this.gbOtherParams.TabStop = false;
            // 
            // btnBakFile
            // 
            this.btnBakFile.AccessibleDescription = null;
            this.btnBakFile.AccessibleName = null;
            resources.ApplyResources(this.btnBakFile, "btnBakFile");
            this.btnBakFile.BackgroundImage = null;
            this.btnBakFile.Font = null;
            this.btnBakFile.Name = "btnBakFile";
            this.btnBakFile.UseVisualStyleBackColor = true;
            this.btnBakFile.Click += new System.EventHandler(this.btnBakFile_Click);
            // 
            // txtBakFolder
            // 
            this.txtBakFolder.AccessibleDescription = null;
            this.txtBakFolder.AccessibleName = null;
            resources.ApplyResources(this.txtBakFolder, "txtBakFolder");
            this.txtBakFolder.BackgroundImage = null;
            this.txtBakFolder.Font = null;
            this.txtBakFolder.Name = "txtBakFolder";
            this.txtBakFolder.Leave += new System.EventHandler(this.txtBakFolder_Leave);
            // 
            // chkBackup
            // 
            this.chkBackup.AccessibleDescription = null;
            this.chkBackup.AccessibleName = null;
            resources.ApplyResources(this.chkBackup, "chkBackup");
            this.chkBackup.BackgroundImage = null;
            this.chkBackup.Font = null;
            this.chkBackup.Name = "chkBackup";
            this.chkBackup.UseVisualStyleBackColor = true;
            this.chkBackup.CheckedChanged += new System.EventHandler(this.chkBackup_CheckedChanged);
            // 
            // txtDelayTime
            // 
            this.txtDelayTime.AccessibleDescription = null;
            this.txtDelayTime.AccessibleName = null;
            resources.ApplyResources(this.txtDelayTime, "txtDelayTime");
            this.txtDelayTime.BackgroundImage = null;
            this.txtDelayTime.Font = null;
            this.txtDelayTime.Name = "txtDelayTime";
            this.txtDelayTime.Leave += new System.EventHandler(this.txtDelayTime_Leave);
            // 
            // chkDelay
            // 
            this.chkDelay.AccessibleDescription = null;
            this.chkDelay.AccessibleName = null;
            resources.ApplyResources(this.chkDelay, "chkDelay");
            this.chkDelay.BackgroundImage = null;
            this.chkDelay.Font = null;
            this.chkDelay.Name = "chkDelay";
            this.chkDelay.UseVisualStyleBackColor = true;
            this.chkDelay.CheckedChanged += new System.EventHandler(this.chkDelay_CheckedChanged);
            // 
            // tpExample
            // 
            this.tpExample.AccessibleDescription = null;
            this.tpExample.AccessibleName = null;
            resources.ApplyResources(this.tpExample, "tpExample");
            this.tpExample.BackgroundImage = null;
            this.tpExample.Controls.Add(this.gbExample);
            this.tpExample.Font = null;
            this.tpExample.Name = "tpExample";
            this.tpExample.UseVisualStyleBackColor = true;
            // 
            // gbExample
            // 
            this.gbExample.AccessibleDescription = null;
            this.gbExample.AccessibleName = null;
            resources.ApplyResources(this.gbExample, "gbExample");
            this.gbExample.BackgroundImage = null;
            this.gbExample.Controls.Add(this.txtUserText);
            this.gbExample.Controls.Add(this.txtSeperateText);
            this.gbExample.Controls.Add(this.lblSeperatedText);
            this.gbExample.Controls.Add(this.lblUserText);
            this.gbExample.Font = null;
            this.gbExample.Name = "gbExample";
            this.gbExample.TabStop = false;
            // 
            // txtUserText
            // 
            this.txtUserText.AccessibleDescription = null;
            this.txtUserText.AccessibleName = null;
            resources.ApplyResources(this.txtUserText, "txtUserText");
            this.txtUserText.BackgroundImage = null;
            this.txtUserText.Font = null;
            this.txtUserText.Name = "txtUserText";
            this.txtUserText.TextChanged += new System.EventHandler(this.txtUserText_TextChanged);
            // 
            // txtSeperateText
            // 
            this.txtSeperateText.AccessibleDescription = null;
            this.txtSeperateText.AccessibleName = null;
            resources.ApplyResources(this.txtSeperateText, "txtSeperateText");
            this.txtSeperateText.BackColor = System.Drawing.Color.White;
            this.txtSeperateText.BackgroundImage = null;
            this.txtSeperateText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSeperateText.DetectUrls = false;
            this.txtSeperateText.Font = null;
            this.txtSeperateText.Name = "txtSeperateText";
            this.txtSeperateText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSeperateText_KeyDown);
            this.txtSeperateText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSeperateText_KeyPress);
            // 
            // lblSeperatedText
            // 
            this.lblSeperatedText.AccessibleDescription = null;
            this.lblSeperatedText.AccessibleName = null;
            resources.ApplyResources(this.lblSeperatedText, "lblSeperatedText");
            this.lblSeperatedText.Font = null;
            this.lblSeperatedText.Name = "lblSeperatedText";
            // 
            // lblUserText
            // 
            this.lblUserText.AccessibleDescription = null;
            this.lblUserText.AccessibleName = null;
            resources.ApplyResources(this.lblUserText, "lblUserText");
            this.lblUserText.Font = null;
            this.lblUserText.Name = "lblUserText";
            // 
            // FrmImportConfigForFile
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.tbParams);
            this.Controls.Add(this.lblParamFile);
            this.Controls.Add(this.gbParseParams);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportConfigForFile";
            this.Load += new System.EventHandler(this.FrmImportConfigForFile_Load);
            this.gbParseParams.ResumeLayout(false);
            this.tbParseParams.ResumeLayout(false);
            this.tpFileFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFileFormat)).EndInit();
            this.tbParams.ResumeLayout(false);
            this.tpFileFormatSelect.ResumeLayout(false);
            this.gbFileFormat.ResumeLayout(false);
            this.gbFileFormat.PerformLayout();
            this.tpOther.ResumeLayout(false);
            this.gbOtherParams.ResumeLayout(false);
            this.gbOtherParams.PerformLayout();
            this.tpExample.ResumeLayout(false);
            this.gbExample.ResumeLayout(false);
            this.gbExample.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}
