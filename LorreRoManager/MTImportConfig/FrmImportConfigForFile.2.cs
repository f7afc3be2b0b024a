/*
 * Edits a file-import configuration held in an ImportConfigForFile object that the Load handler
 * builds from the code given to the constructor. ShowParseParams copies the config into the
 * controls, binds the grid to the FileFormat table of ParamFieldListDS and places two hidden
 * drop-down combo boxes inside the grid. After that, most control changes are written straight
 * back into the config, mainly when a box loses focus or a check box changes. CellShowList moves
 * one of those combo boxes over the current FieldCaption or FieldRegularDesc cell, and their
 * SelectedIndexChanged handlers push the choice into the cell. Save, save-as and clear detach
 * those two handlers and reattach them in a finally block. The Example tab previews how
 * fixed-width CSV text is split by the FieldLength column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrasaLor;
using MTImportConfig.Regular;
using MTImportConfig.Regular.RegularAttribute;
using System.Diagnostics;
using System.Reflection;
namespace MTImportConfig
{
    public partial class FrmImportConfigForFile : System.Windows.Forms.Form
    {
        /// <summary>
        /// Overlay editor for FieldCaption cells, filled from _importConfig.FieldList; once
        /// ShowParseParams adds it to the grid's Controls, its Parent is the grid, which its
        /// handler casts to DataGridView.
        /// </summary>
        private ComboBox cboFieldList=new ComboBox();
        /// <summary>
        /// Overlay editor for FieldRegularDesc cells whose rule allows editing from a list; its
        /// items are reloaded from the rule's DropDownList attribute each time CellShowList shows
        /// it.
        /// </summary>
        private ComboBox cboRegularDesc = new ComboBox();
        /// <summary>
        /// Every setting the form edits; it is created in the Load handler, so it is null before
        /// Load and all handlers depend on it.
        /// </summary>
        private ImportConfigForFile _importConfig;
        /// <summary>
        /// Code given to the constructor; it is only used to create _importConfig when the form
        /// loads.
        /// </summary>
        private string _Code;
        public  FrmImportConfigForFile(string code)
        {
            InitializeComponent();
            _Code = code;
        }

        /// <summary>
        /// Appends the Comments entry of the running assembly's file version to the caption, then
        /// builds the config before anything reads it. The overlays become hidden drop-down lists,
        /// so the user can only pick listed items.
        /// </summary>
        private void FrmImportConfigForFile_Load(object sender, EventArgs e)
        {
            FileVersionInfo oFileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            this.Text = this.Text + " " + oFileVersionInfo.Comments;
            _importConfig = new ImportConfigForFile(_Code);
            cboFieldList.Visible = false;
            cboFieldList.DropDownStyle = ComboBoxStyle.DropDownList;
            cboRegularDesc.Visible = false;
            cboRegularDesc.DropDownStyle = ComboBoxStyle.DropDownList;
            ShowParseParams();
        }


        /// <summary>
        /// Writes the chosen description into whatever cell is current; this relies on CellShowList
        /// having shown the list over a FieldRegularDesc cell.
        /// </summary>
        private void cboRegularDesc_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridView cboParent = (DataGridView)cboRegularDesc.Parent;
            cboParent.CurrentCell.Value = cboRegularDesc.Text;
        }

        /// <summary>
        /// Stores the chosen caption, then fills the hidden columns of that row from the
        /// FieldEntity that matches the caption. Any exception is swallowed, which leaves the row
        /// filled only up to the failing step.
        /// </summary>
        private void cboFieldList_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridView cboParent = (DataGridView)cboFieldList.Parent;
            cboParent.CurrentCell.Value = cboFieldList.Text;
            ShowToolTip(cboParent.CurrentCell);
            try
            {
                // curCell is the FieldRegularDesc cell of the edited row, not the current
                // FieldCaption cell.
                DataGridViewCell curCell = cboParent[cboParent.Columns["FieldRegularDesc"].Index, cboParent.CurrentCell.RowIndex];
                // Null means the field's rule has no grid attributes, and the description cell's
                // read-only state is then left as it was.
                Dictionary<string, object> regularAttr = _importConfig.GetRegularAttribute(cboParent.CurrentCell.Value.ToString(), typeof(AttributeForDataGridView));
                FieldEntity fieldEntity = _importConfig.GetFieldEntityFromFieldCaption(cboParent.CurrentCell.Value.ToString());
                string strFieldBelonsTo = "";
                // Joins FieldBelongs with commas, e.g. A and B give "A,B,", and the trailing comma
                // is cut on the next line. An empty list gives "", so Remove(-1) throws and the
                // catch leaves the remaining columns unset.
                foreach (string fb in fieldEntity.FieldBelongs)
                {
                    strFieldBelonsTo += fb + ",";
                }
                cboParent.Rows[curCell.RowIndex].Cells["FieldBelongs"].Value = strFieldBelonsTo.Remove(strFieldBelonsTo.Length - 1);
                cboParent.Rows[curCell.RowIndex].Cells["FieldLength"].Value = fieldEntity.FieldLength.ToString();
                cboParent.Rows[curCell.RowIndex].Cells["FieldName"].Value = fieldEntity.FieldName;
                // FieldRegular and FieldRelation are stored as the full type names of their
                // objects, not as the objects themselves.
                cboParent.Rows[curCell.RowIndex].Cells["FieldRegular"].Value = fieldEntity.FieldRegular.GetType().ToString();
                cboParent.Rows[curCell.RowIndex].Cells["FieldRegularDesc"].Value = fieldEntity.FieldRegularDesc;
                cboParent.Rows[curCell.RowIndex].Cells["FieldType"].Value = fieldEntity.FieldType;
                cboParent.Rows[curCell.RowIndex].Cells["FieldRelation"].Value = fieldEntity.FieldRelation.GetType().ToString();
                cboParent.Rows[curCell.RowIndex].Cells["FieldDefault"].Value = fieldEntity.FieldDefault;
                if (regularAttr != null)
                {
                    // CanEdit false locks the description cell and overwrites it with the rule's
                    // own Description.
                    curCell.ReadOnly = !Convert.ToBoolean(regularAttr["CanEdit"]);
                    if (curCell.ReadOnly)
                    {
                        IRegular regular = this._importConfig.GetRegular(cboParent.CurrentCell.Value.ToString());
                        if (regular != null)
                        {
                            curCell.Value = regular.Description;
                        }
                    }
                }
                // Choosing a field on the last row appends an empty DataRow to the bound table, so
                // a blank row stays at the end for the next field.
                if (cboParent.CurrentCell.OwningRow.Index == cboParent.Rows.Count - 1)
                {
                    DataRow dr = ((DataTable)cboParent.DataSource).NewRow();
                    ((DataTable)cboParent.DataSource).Rows.Add(dr);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the config into every control and binds the grid; it runs on Load and again after
        /// a new parameter file is picked.
        /// </summary>
        private void ShowParseParams()
        {
            // The radio state comes from the ParseMethod string, e.g. "MTParseFile.ParseExcelFile"
            // checks rbExcel. A change of Checked raises rbExcel_CheckedChanged, which writes
            // ParseMethod back.
            rbExcel.Checked = _importConfig.ParseMethod.Contains("ParseExcel");
            rbCSV.Checked = _importConfig.ParseMethod.Contains("ParseCSV");
            txtCSVDataStart.Text = _importConfig.CSVDataStart.ToString();
            txtSeperator.Text = _importConfig.Seperator;
            txtExcelDataStart.Text = _importConfig.ExcelDataStart.ToString();
            txtSheetIndex.Text = _importConfig.SheetIndex.ToString();
            chkDelay.Checked = _importConfig.IsStartDelay;
            txtDelayTime.Text = _importConfig.DelayTime.ToString();
            chkBackup.Checked = _importConfig.IsBackup;
            txtBakFolder.Text = _importConfig.BakFolder;
            lblParamFile.Text = _importConfig.ParamFile;
            chkSeperate.Checked = _importConfig.UseSeperator;
            // The separator, the CSV start and the separator option apply only to CSV. The Excel
            // start row and sheet index apply only to Excel.
            chkSeperate.Enabled = rbCSV.Checked;
            txtSeperator.Enabled = rbCSV.Checked;
            txtCSVDataStart.Enabled = rbCSV.Checked;
            txtExcelDataStart.Enabled = rbExcel.Checked;
            txtSheetIndex.Enabled = rbExcel.Checked;
            // When the settings fail to load, only the select-parameter-file button stays usable,
            // so the user must pick another file before editing or saving.
            if (!_importConfig.LoadSettings())
            {
                MessageBox.Show(BrasaLor.MulUtilty.GetPrompt("Str_FileFormatErr"), Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                gbFileFormat.Enabled = false;
                gbOtherParams.Enabled = false;
                btnSelectParams.Enabled = true;
                btnSaveAsParams.Enabled = false;
                btnSave.Enabled = false;
                btnClear.Enabled = false;
            }
            // The grid edits the FileFormat table directly, so cell edits land in ParamFieldListDS
            // without a separate copy step.
            grdFileFormat.DataSource = _importConfig.ParamFieldListDS.Tables["FileFormat"];
            // Sorting is turned off so the grid order matches the table row order that
            // SeperateTextWithColor walks to place its spans.
            foreach (DataGridViewColumn col in grdFileFormat.Columns)
            {
                this.SetColumn(col);
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Replaces the bare path set earlier with a prompt prefix, a colon, a carriage return
            // and the path.
            lblParamFile.Text = MulUtilty.GetPrompt("Str_ParmMode") + ":\r" + _importConfig.ParamFile;
            this.DataGridViewNewRow();
            cboFieldList.Visible = false;
            cboRegularDesc.Visible = false;

            // As children of the grid, the overlays can take cell display rectangles as positions
            // directly.
            this.grdFileFormat.Controls.Add(this.cboFieldList);
            cboFieldList.Items.Clear();
            foreach (string field in _importConfig.FieldList)
            {
                cboFieldList.Items.Add(field);
            }
            this.grdFileFormat.Controls.Add(this.cboRegularDesc);
            // Places the overlays for the current cell. Its finally block attaches the two
            // SelectedIndexChanged handlers after Load.
            this.CellShowList(grdFileFormat, null);
        }
        
        /// <summary>
        /// Appends one empty row to every table in ParamFieldListDS. It runs after load, save,
        /// save-as, clear and file selection so the grid ends with a blank row.
        /// </summary>
        private void DataGridViewNewRow()
        {
            foreach (DataTable dt in _importConfig.ParamFieldListDS.Tables)
            {
                DataRow dr = dt.NewRow();
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Only FieldCaption and FieldRegularDesc are shown, plus FieldLength for CSV input without
        /// the separator option, i.e. fixed-width input. The header comes from the prompt "Str_"
        /// plus the column name, e.g. "Str_FieldCaption".
        /// </summary>
        private void SetColumn(DataGridViewColumn col)
        {
            if (col.Name != "FieldCaption" && col.Name != "FieldRegularDesc")
            {
                col.Visible = false;
            }
            if (col.Name == "FieldLength")
            {
                if (_importConfig.UseSeperator || rbExcel.Checked)
                {
                    col.Visible = false;
                }
                else
                {
                    col.Visible = true;
                }
            }
            col.HeaderText = MulUtilty.GetPrompt("Str_" + col.Name);
        }
        
        /// <summary>
        /// Shared by both radio buttons, so it runs once for the button being unchecked and once
        /// for the one being checked.
        /// </summary>
        private void rbExcel_CheckedChanged(object sender, EventArgs e)
        {
            chkSeperate.Enabled = rbCSV.Checked;
            txtCSVDataStart.Enabled = rbCSV.Checked;
            txtSeperator.Enabled = rbCSV.Checked;
            txtExcelDataStart.Enabled = rbExcel.Checked;
            txtSheetIndex.Enabled = rbExcel.Checked;
            // The Example tab exists only for CSV with the separator option off. The tab page
            // object is kept, so it can be removed and added back without losing its controls.
            if (!chkSeperate.Checked && rbCSV.Checked)
            {
                if (!tbParams.TabPages.Contains(tpExample))
                {
                    tbParams.TabPages.Add(tpExample);
                }
            }
            else
            {
                if (tbParams.TabPages.Contains(tpExample))
                {
                    tbParams.TabPages.Remove(tpExample);
                }
            }
            // Only the newly checked button writes ParseMethod; its name without "rb" builds the
            // value, e.g. rbCSV gives "MTParseFile.ParseCSVFile".
            if (sender is RadioButton)
            {
                if (((RadioButton)sender).Checked)
                {
                    _importConfig.ParseMethod = "MTParseFile.Parse" + ((RadioButton)sender).Name.Replace("rb", "") + "File";
                }
            }

            // Column visibility depends on the format choice, so it is applied again after the
            // switch.
            foreach (DataGridViewColumn col in grdFileFormat.Columns)
            {
                this.SetColumn(col);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The overlay handlers stay detached for the whole save and are reattached in finally even
        /// if saving throws; after a successful save a blank row is appended.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            cboFieldList.SelectedIndexChanged -= new EventHandler(cboFieldList_SelectedIndexChanged);
            cboRegularDesc.SelectedIndexChanged -= new EventHandler(cboRegularDesc_SelectedIndexChanged);
            try
            {
                if (_importConfig.SaveSettings())
                {
                    MessageBox.Show(MulUtilty.GetPrompt("Str_ParmSave"), Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    _importConfig.SaveSettings();
                    DataGridViewNewRow();
                }
                else
                {
                    MessageBox.Show(MulUtilty.GetPrompt("Str_ParmSaveErr"), Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                cboFieldList.SelectedIndexChanged += new EventHandler(cboFieldList_SelectedIndexChanged);
                cboRegularDesc.SelectedIndexChanged += new EventHandler(cboRegularDesc_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// The Leave handlers copy their box into the config when focus leaves the box; ReadInt16
        /// puts invalid numbers back to the previous value.
        /// </summary>
        private void txtSheetIndex_Leave(object sender, EventArgs e)
        {
            _importConfig.SheetIndex = ReadInt16(txtSheetIndex, _importConfig.SheetIndex);
        }

        private void txtExcelDataStart_Leave(object sender, EventArgs e)
        {
            _importConfig.ExcelDataStart = ReadInt16(txtExcelDataStart, _importConfig.ExcelDataStart);
        }

        /// <summary>
        /// The separator is stored exactly as typed, including an empty string or several
        /// characters.
        /// </summary>
        private void txtSeperate_Leave(object sender, EventArgs e)
        {
            _importConfig.Seperator = txtSeperator.Text;
        }

        private void txtCSVDataStart_Leave(object sender, EventArgs e)
        {
            _importConfig.CSVDataStart = ReadInt16(txtCSVDataStart, _importConfig.CSVDataStart);
        }

        /// <summary>
        /// Check boxes write to the config as soon as they change, not on Leave.
        /// </summary>
        private void chkDelay_CheckedChanged(object sender, EventArgs e)
        {
            _importConfig.IsStartDelay = chkDelay.Checked;
        }

        private void chkBackup_CheckedChanged(object sender, EventArgs e)
        {
            _importConfig.IsBackup = chkBackup.Checked;
        }

        private void txtDelayTime_Leave(object sender, EventArgs e)
        {
            _importConfig.DelayTime = ReadInt16(txtDelayTime, _importConfig.DelayTime);
        }

        /// <summary>
        /// Choosing a folder updates both the box and the config; Cancel leaves both unchanged.
        /// </summary>
        private void btnBakFile_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                if (folderDialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtBakFolder.Text = folderDialog.SelectedPath;
                    _importConfig.BakFolder = txtBakFolder.Text;
                }
            }
        }

        private void txtBakFolder_Leave(object sender, EventArgs e)
        {
            _importConfig.BakFolder = txtBakFolder.Text;
        }

        /// <summary>
        /// The box's text as a 16-bit number (-32768..32767). Empty, non-numeric or larger text
        /// gives the previous value, which goes back into the box.
        /// </summary>
        private static int ReadInt16(TextBox box, int previous)
        {
            short value;
            if (short.TryParse(box.Text.Trim(), out value))
            {
                return value;
            }
            box.Text = previous.ToString();
            return previous;
        }

        /// <summary>
        /// Hides both overlays, then shows the one that belongs to the current cell, sized and
        /// placed on that cell's display rectangle. The handlers are detached meanwhile, so setting
        /// Text or SelectedIndex here does not write back into the grid.
        /// </summary>
        private void CellShowList(object sender, EventArgs e)
        {
            cboFieldList.SelectedIndexChanged -= new EventHandler(cboFieldList_SelectedIndexChanged);
            cboRegularDesc.SelectedIndexChanged -= new EventHandler(cboRegularDesc_SelectedIndexChanged);
            try
            {
                DataGridView dgv = (DataGridView)sender;
                DataGridViewCell curCell = dgv.CurrentCell;
                cboFieldList.Visible = false;
                cboRegularDesc.Visible = false;
                this.ShowToolTip(curCell);
                // A FieldCaption cell always gets the field list. A DBNull value turns into ""
                // through ToString, which clears the selection.
                if (curCell != null && curCell.OwningColumn.Name == "FieldCaption")
                {
                    Rectangle cellRect = dgv.GetCellDisplayRectangle(curCell.ColumnIndex, curCell.RowIndex, true);
                    cboFieldList.Text = curCell.Value.ToString();
                    if (!string.IsNullOrEmpty(curCell.Value.ToString()))
                    {
                        cboFieldList.Text = curCell.Value.ToString();
                    }
                    else
                    {
                        cboFieldList.SelectedIndex = -1;
                    }
                    cboFieldList.Size = cellRect.Size;
                    cboFieldList.Top = cellRect.Top;
                    cboFieldList.Left = cellRect.Left;
                    cboFieldList.Visible = true; 
                }
                // A FieldRegularDesc cell gets a list only when the row's rule allows editing and
                // sets IsDropDownList. An editable rule without a list is typed into directly, and
                // CanEdit false makes the cell read-only.
                if (curCell != null && curCell.OwningColumn.Name == "FieldRegularDesc")
                {
                    Rectangle cellRect = dgv.GetCellDisplayRectangle(curCell.ColumnIndex, curCell.RowIndex, true);
                    // The rule is looked up by the caption in the same row, e.g. a row captioned X
                    // uses the attributes of X's rule.
                    string regularCaption = dgv[dgv.Columns["FieldCaption"].Index, curCell.RowIndex].Value.ToString();
                    Dictionary<string, object> regularAttr = _importConfig.GetRegularAttribute(regularCaption, typeof(AttributeForDataGridView));
                    if (regularAttr != null)
                    {
                        curCell.ReadOnly = !Convert.ToBoolean(regularAttr["CanEdit"]);
                        if (!curCell.ReadOnly && Convert.ToBoolean(regularAttr["IsDropDownList"]))
                        {
                            cboRegularDesc.Items.Clear();
                            string[] ary = (string[])regularAttr["DropDownList"];
                            cboRegularDesc.Items.AddRange(ary);
                            cboRegularDesc.Text = curCell.Value.ToString();
                            if (!string.IsNullOrEmpty(curCell.Value.ToString()))
                            {
                                cboRegularDesc.Text = curCell.Value.ToString();
                            }
                            else
                            {
                                cboRegularDesc.SelectedIndex = -1;
                            }
                            cboRegularDesc.Size = cellRect.Size;
                            cboRegularDesc.Top = cellRect.Top;
                            cboRegularDesc.Left = cellRect.Left;
                            cboRegularDesc.Visible = true; 
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Reattached here even when the catch has swallowed an error, such as a null cell
                // value.
                cboFieldList.SelectedIndexChanged += new EventHandler(cboFieldList_SelectedIndexChanged);
                cboRegularDesc.SelectedIndexChanged += new EventHandler(cboRegularDesc_SelectedIndexChanged);
            }
        }


        /// <summary>
        /// The overlays keep the cell's old position, so they are hidden on scroll instead of
        /// being left over the wrong row.
        /// </summary>
        private void HideWhenScroll(object sender, ScrollEventArgs e)
        {
            this.cboFieldList.Visible = false;
            this.cboRegularDesc.Visible = false;
        }

        /// <summary>
        /// A column resize moves the cell, so the overlays are placed again rather than just
        /// hidden, despite the name.
        /// </summary>
        private void HideWhenColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            CellShowList((DataGridView)sender, e);
        }

        /// <summary>
        /// Negative indexes mean header cells, which have no row for ShowToolTip to read.
        /// </summary>
        private void GridCellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            try
            {
                DataGridView dgv = (DataGridView)sender;
                DataGridViewCell curCell = dgv[e.ColumnIndex, e.RowIndex];
                this.ShowToolTip(curCell);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Finds the row's rule through its FieldCaption and puts the rule's ToolTip on every cell
        /// in that row. It then shows the prompt "Str_Field" + FieldName + "_Hint", e.g. FieldName
        /// X gives "Str_FieldX_Hint". Rows with no rule keep their previous tooltips and hint.
        /// </summary>
        private void ShowToolTip(DataGridViewCell currentCell)
        {
            // The grid's own new row has no data behind it; blank rows come from the table
            // instead.
            if (currentCell == null || currentCell.OwningRow.IsNewRow)
            {
                return;
            }
            try
            {
                DataGridView dgv = currentCell.DataGridView;
                string regularCaption = dgv[dgv.Columns["FieldCaption"].Index, currentCell.RowIndex].Value.ToString();
                IRegular regular = this._importConfig.GetRegular(regularCaption);
                if (regular == null)
                {
                    return;
                }
                foreach (DataGridViewColumn col in dgv.Columns)
                {
                    dgv[col.Index, currentCell.RowIndex].ToolTipText = regular.ToolTip;
                }
                string strFieldName = dgv[dgv.Columns["FieldName"].Index, currentCell.RowIndex].Value.ToString();
                lblHint.Text= MulUtilty.GetPrompt("Str_Field" + strFieldName + "_Hint");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The controls are enabled before ShowParseParams runs, so a failed load of the new file
        /// disables them again. The settings are saved and a blank row is appended afterwards.
        /// </summary>
        private void btnSelectParams_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = _importConfig.ParamFile;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {    
                _importConfig.ParamFile = openFileDialog1.FileName;
                gbFileFormat.Enabled = true;
                gbOtherParams.Enabled = true;
                btnSelectParams.Enabled = true;
                btnSaveAsParams.Enabled = true;
                btnSave.Enabled = true;
                btnClear.Enabled = true;
                ShowParseParams();
                _importConfig.SaveSettings();
                this.DataGridViewNewRow();
            }
        }

        /// <summary>
        /// Writes the settings to a chosen file. A false result is reported with the file name, an
        /// exception with its text, and the form stays open in both cases.
        /// </summary>
        private void btnSaveAsParams_Click(object sender, EventArgs e)
        {
            cboFieldList.SelectedIndexChanged -= new EventHandler(cboFieldList_SelectedIndexChanged);
            cboRegularDesc.SelectedIndexChanged -= new EventHandler(cboRegularDesc_SelectedIndexChanged);
            try
            {
                saveFileDialog1.FileName = _importConfig.ParamFile;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string strFileName = saveFileDialog1.FileName;
                        
                        if (_importConfig.SaveSettingsAs(strFileName))
                        {
                            MessageBox.Show(MulUtilty.GetPrompt("Str_ParmMode_SaveOK"), Application.ProductName,
                               MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.DataGridViewNewRow();
                        }
                        else
                        {
                            MessageBox.Show(MulUtilty.GetPrompt("Str_ParmMode_SaveFail") + strFileName, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(MulUtilty.GetPrompt("Str_ParmMode_SaveFail") + ex.ToString(), Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            finally
            {
                cboFieldList.SelectedIndexChanged += new EventHandler(cboFieldList_SelectedIndexChanged);
                cboRegularDesc.SelectedIndexChanged += new EventHandler(cboRegularDesc_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Draws the 1-based row number right-aligned in the row header, 4 pixels short of its
        /// edge; row index 0 shows "1".
        /// </summary>
        private void grdFileFormat_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
          
            Rectangle newRect = new Rectangle(e.RowBounds.Location.X,
                e.RowBounds.Location.Y,
                grdFileFormat.RowHeadersWidth - 4,
                e.RowBounds.Height);

            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                grdFileFormat.RowHeadersDefaultCellStyle.Font,
                newRect,
                grdFileFormat.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Removes all configured rows through DeleteAll, then adds a blank row so the grid is not
        /// left empty.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            cboFieldList.SelectedIndexChanged -= new EventHandler(cboFieldList_SelectedIndexChanged);
            cboRegularDesc.SelectedIndexChanged -= new EventHandler(cboRegularDesc_SelectedIndexChanged);
            try
            {
                this._importConfig.DeleteAll();
                DataGridViewNewRow();
            }
            finally
            {
                cboFieldList.SelectedIndexChanged += new EventHandler(cboFieldList_SelectedIndexChanged);
                cboRegularDesc.SelectedIndexChanged += new EventHandler(cboRegularDesc_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Turning the separator on hides FieldLength and the Example tab; turning it off with CSV
        /// selected shows both.
        /// </summary>
        private void chkSeperate_CheckedChanged(object sender, EventArgs e)
        {
            _importConfig.UseSeperator = chkSeperate.Checked;
            if (!chkSeperate.Checked && rbCSV.Checked)
            {
                if (!tbParams.TabPages.Contains(tpExample))
                {
                    tbParams.TabPages.Add(tpExample);
                }
            }
            else
            {
                if (tbParams.TabPages.Contains(tpExample))
                {
                    tbParams.TabPages.Remove(tpExample);
                }
            }
            foreach (DataGridViewColumn col in grdFileFormat.Columns)
            {
                this.SetColumn(col);
            }
        }
        
        /// <summary>
        /// Every text editor the grid shows gets its text selected and the FieldLength key filter.
        /// Removing the handler before adding it keeps it from being attached twice when the grid
        /// reuses the editing control.
        /// </summary>
        private void grdFileFormat_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;
            tb.SelectAll();            
            tb.KeyPress -= new KeyPressEventHandler(Cells_KeyPress);
            tb.KeyPress += new KeyPressEventHandler(Cells_KeyPress);
        }        

        /// <summary>
        /// The filter applies only while a FieldLength cell is being edited; other columns accept
        /// any key.
        /// </summary>
        private void Cells_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (grdFileFormat.Columns[grdFileFormat.CurrentCell.ColumnIndex].Name == "FieldLength")
            {
                // Only digits, backspace and Enter get through. A period passes this test but is
                // blocked by the next one.
                if (e.KeyChar < '0' || e.KeyChar > '9')
                {
                    if (e.KeyChar != '.' && e.KeyChar != '\b' && e.KeyChar != '\r')
                    {
                        e.Handled = true;
                        return;
                    }
                }
                if (e.KeyChar == '.')
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Lengths above 9999999 are dropped by CancelEdit, e.g. 12345678 is rejected and 9999999
        /// is kept. Text that isn't a number throws inside Convert and the catch ignores it.
        /// </summary>
        private void grdFileFormat_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (grdFileFormat.Columns[grdFileFormat.CurrentCell.ColumnIndex].Name == "FieldLength" && Convert.ToInt32(e.FormattedValue.ToString()) > 9999999)
                {
                    grdFileFormat.CancelEdit();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Blocks every typed character, so the preview text can't be changed by typing.
        /// </summary>
        private void txtSeperateText_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void txtSeperateText_KeyDown(object sender, KeyEventArgs e)
        {
            // The arrow keys and Select stay active so the user can still move the caret through
            // the preview.
            if (e.KeyCode >= Keys.Left && e.KeyCode <= Keys.Select)
            {
                return;
            }
            else
            {
                e.Handled = true;
            }
        }
       
        /// <summary>
        /// Copies the sample text into the preview and colors consecutive spans, one for each table
        /// row that has a caption and a non-zero FieldLength, in table order. Example: lengths 3
        /// and 2 on rows 0 and 1 over "ABCDEFG" color "ABC" red and "DE" orange, and "FG" keeps the
        /// sample's background. Colors follow row index i, not span count, so skipped rows still
        /// advance the color.
        /// </summary>
        private void SeperateTextWithColor()
        {
            // Input split by a separator has no fixed widths to show.
            if (_importConfig.UseSeperator)
            {
                return;
            }
            txtSeperateText.Text = txtUserText.Text;
            txtSeperateText.SelectionStart = 0;
            // Resets the whole preview to the sample box's background before any span is colored.
            txtSeperateText.SelectionLength = txtSeperateText.Text.Length;
            txtSeperateText.SelectionBackColor = txtUserText.BackColor;
            Color[] arrCorlors = new Color[] { Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Cyan };
            int intStartPositon = 0;
            DataTable dt = _importConfig.ParamFieldListDS.Tables["FileFormat"];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["FieldCaption"].ToString() == "")
                {
                    continue;
                }
                if (dt.Rows[i]["FieldLength"].ToString() == "")
                {
                    // An empty length is written back into the table as 0 and the row is then
                    // skipped.
                    dt.Rows[i]["FieldLength"] = 0;
                }
                int intLength = Convert.ToInt32(dt.Rows[i]["FieldLength"]);
                if (intLength == 0)
                {
                    continue;
                }
                // Cuts the last span at the end of the text, e.g. start 5, length 4 and text
                // length 7 give length 2; any later span then gets length 0.
                intLength = (intStartPositon + intLength) > txtSeperateText.Text.Length ? txtSeperateText.Text.Length - intStartPositon : intLength;
                txtSeperateText.SelectionStart = intStartPositon;
                txtSeperateText.SelectionLength = intLength;
                txtSeperateText.SelectionBackColor = arrCorlors[i % arrCorlors.Length];
                intStartPositon += intLength;
            }
        }

        /// <summary>
        /// Each edit of the sample text rebuilds the colored preview.
        /// </summary>
        private void txtUserText_TextChanged(object sender, EventArgs e)
        {
            SeperateTextWithColor();
        }

        /// <summary>
        /// Rebuilds the preview after each validated cell. Then the FieldRegularDesc of the row
        /// whose FieldName is "VK_Preis" is copied into every row whose FieldName is "VK_Preis2",
        /// so those rows keep the same description.
        /// </summary>
        private void grdFileFormat_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            SeperateTextWithColor();
            foreach (DataGridViewRow row in grdFileFormat.Rows)
            {
                if (row.Cells["FieldName"].Value.ToString() == "VK_Preis")
                {
                    foreach (DataGridViewRow vk_Preis2Row in grdFileFormat.Rows)
                    {
                        if (vk_Preis2Row.Cells["FieldName"].Value.ToString() == "VK_Preis2")
                        {
                            vk_Preis2Row.Cells["FieldRegularDesc"].Value = row.Cells["FieldRegularDesc"].Value;
                        }
                    }
                }
            }  
        }
      
    }
}
