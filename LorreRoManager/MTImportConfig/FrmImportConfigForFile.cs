/*
 * Edits one import parameter scheme for CSV text or Excel files. Load creates an
 * ImportConfigForFile from the scheme code, and that object holds every setting and the DataSet
 * behind the grid; each control handler writes its value straight back into it. ShowParseParams
 * copies the settings into the controls, binds the grid to the FileFormat table, appends blank
 * rows and adds two drop-down overlays to the grid. CellShowList lays an overlay on the current
 * cell, and the combo handlers copy the chosen field's definition into the row's hidden columns.
 * Save, Save As, Clear and overlay placement detach the combo handlers while they change rows and
 * reattach them in finally.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;

using BrasaLor;
using MTImportConfig.Regular;


namespace MTImportConfig
{
    /// <summary>
    /// Settings window for one parameter scheme. All edits go straight into _importConfig, and the
    /// grid is bound to its "FileFormat" table, so the table holds the state that gets saved.
    /// </summary>
    public class FrmImportConfigForFile : System.Windows.Forms.Form
    {
        //The parameter mode identify string
        private string _Code;
        /// <summary>
        /// Floating editors laid over grid cells. They are added to grdFileFormat.Controls, so
        /// their Parent is the grid and the handlers cast Parent to DataGridView.
        /// </summary>
        private ComboBox cboFieldList = new ComboBox();
        /// <summary>
        /// Drop-down for the FieldRegularDesc column. CellShowList rebuilds its items for each row
        /// from the rule's DropDownList attribute, so it never keeps items from another field.
        /// </summary>
        private ComboBox cboRegularDesc = new ComboBox();

        /// <summary>
        /// The form keeps no copy of the settings; the controls show its values only after
        /// ShowParseParams has copied them in.
        /// </summary>
        private ImportConfigForFile _importConfig;

        /// <summary>
        /// 初始化窗体，并设置参数方案的标识
        /// </summary>
        /// <param name="code">参数方案标识</param>
        public FrmImportConfigForFile(string code)
        {
            // Only the designer controls are built here, and _importConfig stays null until Load
            // runs.
            InitializeComponent();

            // Only stored here; it is used once, when Load creates _importConfig from this code.
            _Code = code;
        }
        private void FrmImportConfigForFile_Load(object sender, EventArgs e)
        {
            // The Comments entry of this assembly's file version info is appended to the window
            // title after a space, so an empty entry leaves just a trailing space.
            FileVersionInfo ver = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            this.Text += " " + ver.Comments;

            // Built in Load, not in the constructor, so every handler below assumes Load has
            // already run.
            _importConfig = new ImportConfigForFile(_Code);

            // DropDownList style lets the user pick only listed items, never type free text into
            // the overlay.
            cboFieldList.Visible = false;
            cboFieldList.DropDownStyle = ComboBoxStyle.DropDownList;

            cboRegularDesc.Visible = false;
            cboRegularDesc.DropDownStyle = ComboBoxStyle.DropDownList;

            // Must come after _importConfig is created above, because it reads every setting from
            // it and binds the grid to its table.
            ShowParseParams();
        }
        /// <summary>
        /// Writes the chosen description into the grid's current cell, which CellShowList has made
        /// the FieldRegularDesc cell under this overlay.
        /// </summary>
        private void cboRegularDesc_SelectedIndexChanged(object sender, EventArgs e)
        {
            (cboRegularDesc.Parent as DataGridView).CurrentCell.Value = cboRegularDesc.Text;
        }
        /// <summary>
        /// Selecting a target field copies that field's definition into the row's hidden columns.
        /// The grid has no built-in new row, so choosing a field in the last row appends another
        /// blank one.
        /// </summary>
        private void cboFieldList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler assumes the overlay sits on a FieldCaption cell, as CellShowList places
            // it only there.
            DataGridView grd = cboFieldList.Parent as DataGridView;
            // The caption is stored first, because every lookup below reads it back from the
            // current cell's Value.
            grd.CurrentCell.Value = cboFieldList.Text;

            // Refreshes the row's tooltips from the rule of the newly chosen caption before the
            // hidden columns are filled.
            ShowToolTip(grd.CurrentCell);
            try
            {
                // The description cell of the same row; its ReadOnly flag and its value are set
                // from the rule further down.
                DataGridViewCell cell = grd[grd.Columns["FieldRegularDesc"].Index, grd.CurrentCell.RowIndex];
                // Rule attributes as a name/value map. When this is null, the description cell
                // keeps its current read-only state and value.
                Dictionary<string, object> map_attr = _importConfig.GetRegularAttribute(grd.CurrentCell.Value.ToString(), typeof(Regular.RegularAttribute.AttributeForDataGridView));
                FieldEntity field = _importConfig.GetFieldEntityFromFieldCaption(grd.CurrentCell.Value.ToString());

                // FieldBelongs is joined with a trailing comma that is cut off below, e.g.
                // {"A","B"} gives "A,B," and then "A,B". With an empty list, Remove(-1) throws and
                // the catch leaves the remaining cells unchanged.
                string s_FieldBelongs = "";
                foreach (string s_v in field.FieldBelongs)
                {
                    s_FieldBelongs += s_v + ",";
                }

                grd.Rows[cell.RowIndex].Cells["FieldBelongs"].Value = s_FieldBelongs.Remove(s_FieldBelongs.Length - 1);
                grd.Rows[cell.RowIndex].Cells["FieldLength"].Value = field.FieldLength.ToString();
                grd.Rows[cell.RowIndex].Cells["FieldName"].Value = field.FieldName;
                // FieldRegular and FieldRelation are stored as the runtime type names of their
                // objects, not as their values.
                grd.Rows[cell.RowIndex].Cells["FieldRegular"].Value = field.FieldRegular.GetType().ToString();
                // The field's default description; replaced below when the rule forbids editing
                // it.
                grd.Rows[cell.RowIndex].Cells["FieldRegularDesc"].Value = field.FieldRegularDesc;
                grd.Rows[cell.RowIndex].Cells["FieldType"].Value = field.FieldType;
                grd.Rows[cell.RowIndex].Cells["FieldRelation"].Value = field.FieldRelation.GetType().ToString();
                grd.Rows[cell.RowIndex].Cells["FieldDefault"].Value = field.FieldDefault;

                if (map_attr != null)
                {
                    // A description the rule marks as not editable is replaced by the rule's own
                    // Description.
                    cell.ReadOnly = !Convert.ToBoolean(map_attr["CanEdit"]);

                    if (cell.ReadOnly)
                    {
                        // The rule is looked up again by the same caption, so its Description
                        // matches the attributes read above.
                        IRegular regFirst = _importConfig.GetRegular(grd.CurrentCell.Value.ToString());
                        if (regFirst != null)
                        {
                            cell.Value = regFirst.Description;
                        }
                    }
                }

                // Keeps exactly one blank row at the bottom, because AllowUserToAddRows is false.
                if (grd.CurrentCell.OwningRow.Index == grd.Rows.Count - 1)
                {
                    // The row is added to the bound DataTable, not to the grid, and the grid shows
                    // it through data binding.
                    DataRow dr = (grd.DataSource as DataTable).NewRow();
                    (grd.DataSource as DataTable).Rows.Add(dr);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Load calls this once, and btnSelectParams calls it again after switching files, so
        /// everything here must be safe to repeat on the same controls.
        /// </summary>
        private void ShowParseParams()
        {
            // Matched by substring because rbExcel_CheckedChanged stores "Parse" + radio name
            // without "rb" + "File", e.g. rbCSV gives "ParseCSVFile", which contains "ParseCSV".
            rbExcel.Checked = _importConfig.ParseMethod.Contains("ParseExcel");
            // If ParseMethod contains neither string, both buttons end up unchecked and the CSV
            // and Excel inputs below are all disabled.
            rbCSV.Checked = _importConfig.ParseMethod.Contains("ParseCSV");

            // Numbers are shown with ToString; the Leave handlers parse them back through
            // ReadInt16.
            txtCSVDataStart.Text = _importConfig.CSVDataStart.ToString();
            txtSeperator.Text = _importConfig.Seperator;

            txtExcelDataStart.Text = _importConfig.ExcelDataStart.ToString();
            txtSheetIndex.Text = _importConfig.SheetIndex.ToString();

            chkDelay.Checked = _importConfig.IsStartDelay;
            txtDelayTime.Text = _importConfig.DelayTime.ToString();

            chkBackup.Checked = _importConfig.IsBackup;
            txtBakFolder.Text = _importConfig.BakFolder;

            lblParamFile.Text = _importConfig.ParamFile;
            
            // When this changes the box, chkSeperate_CheckedChanged runs and writes the same value
            // back, then updates the example tab and column visibility.
            chkSeperate.Checked = _importConfig.UseSeperator;

            // Enabled states are set here as well, since CheckedChanged does not fire when Checked
            // already had the assigned value.
            chkSeperate.Enabled = rbCSV.Checked;
            txtSeperator.Enabled = rbCSV.Checked;
            txtCSVDataStart.Enabled = rbCSV.Checked;

            txtExcelDataStart.Enabled = rbExcel.Checked;
            txtSheetIndex.Enabled = rbExcel.Checked;

            // If the file cannot be loaded, only choosing another parameter file stays enabled.
            if (!_importConfig.LoadSettings())
            {
                MessageBox.Show(MulUtilty.GetPrompt("Str_FileFormatErr"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Only the two settings groups are disabled. The grid sits in gbParseParams and is
                // still bound below, so whatever the table holds stays visible.
                gbFileFormat.Enabled = false;
                gbOtherParams.Enabled = false;

                btnSelectParams.Enabled = true;
                btnSaveAsParams.Enabled = false;
                btnSave.Enabled = false;

                btnClear.Enabled = false;
            } 
            //绑定字段列表
            grdFileFormat.DataSource = _importConfig.ParamFieldListDS.Tables["FileFormat"];

            // Sorting is disabled so the grid shows the table's row order, which
            // SeperateTextWithColor uses as the field order of a fixed-width line.
            foreach (DataGridViewColumn col in grdFileFormat.Columns)
            {
                // Visibility and header text are decided per column by SetColumn from the current
                // parse method and separator choice.
                SetColumn(col);
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Replaces the plain path set earlier with the prompt, a carriage return and the path.
            lblParamFile.Text = MulUtilty.GetPrompt("Str_ParmMode") + ":" + "\r" + _importConfig.ParamFile;
            //填充新行
            DataGridViewNewRow();

            cboFieldList.Visible = false;
            cboRegularDesc.Visible = false;

            // Added to the grid's Controls so the overlay coordinates match
            // GetCellDisplayRectangle, which is relative to the grid.
            grdFileFormat.Controls.Add(cboFieldList);
            // Cleared first, so reloading after choosing another file does not duplicate the
            // captions.
            cboFieldList.Items.Clear();
            foreach (string s in _importConfig.FieldList)
            {
                cboFieldList.Items.Add(s);
            }
            grdFileFormat.Controls.Add(cboRegularDesc);

            // Passes the grid as sender so the overlay is placed on whatever cell is current after
            // loading.
            CellShowList(grdFileFormat, null);
        }

        /// <summary>
        /// Adds one empty row to every table of the DataSet, not only FileFormat. Each call adds
        /// another row, so the number of blank rows depends on how often the callers run it.
        /// </summary>
        private void DataGridViewNewRow()
        {
            DataRow dr;
            foreach (DataTable dt in _importConfig.ParamFieldListDS.Tables)
            {
                dr = dt.NewRow();
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Only FieldCaption and FieldRegularDesc are shown. FieldLength is shown as well only for
        /// text without a separator, since widths matter only for the fixed-width split. Header
        /// text comes from the prompt "Str_" + column name, e.g. "Str_FieldLength".
        /// </summary>
        private void SetColumn(DataGridViewColumn col)
        {
            if (col.Name != "FieldCaption" && col.Name != "FieldRegularDesc")
            {
                col.Visible = false;
            }

            if (col.Name == "FieldLength")
            {
                // Re-evaluated on each call, so switching to CSV without a separator shows the
                // width column again, and switching back hides it.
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
        /// Shared by both radio buttons and raised for the one unchecking too. ParseMethod is
        /// written only from the button that became checked. The example tab exists only for
        /// fixed-width text.
        /// </summary>
        private void rbExcel_CheckedChanged(object sender, EventArgs e)
        {
            chkSeperate.Enabled = rbCSV.Checked;

            txtCSVDataStart.Enabled = rbCSV.Checked;
            txtSeperator.Enabled = rbCSV.Checked;

            txtExcelDataStart.Enabled = rbExcel.Checked;
            txtSheetIndex.Enabled = rbExcel.Checked;

            if (!chkSeperate.Checked && rbCSV.Checked)
            {
                if (!tbParams.TabPages.Contains(tpExample))
                    tbParams.TabPages.Add(tpExample);
            }
            else
            {
                if (tbParams.TabPages.Contains(tpExample))
                    tbParams.TabPages.Remove(tpExample);
            }

            // Other senders only refresh the enabled states, the tab and the columns, without
            // touching ParseMethod.
            if (sender is RadioButton)
            {
                if ((sender as RadioButton).Checked)
                {
                    // For example rbExcel gives "ParseExcelFile".
                    _importConfig.ParseMethod = "Parse" + (sender as RadioButton).Name.Replace("rb", "") + "File";
                }
            }
            // Column visibility is redone because SetColumn hides or shows FieldLength depending
            // on rbExcel.
            foreach (DataGridViewColumn col in grdFileFormat.Columns)
            {
                SetColumn(col);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The combo handlers are detached while saving, so row changes made here do not write
        /// combo text into cells.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            cboFieldList.SelectedIndexChanged -= cboFieldList_SelectedIndexChanged;
            cboRegularDesc.SelectedIndexChanged -= cboRegularDesc_SelectedIndexChanged;

            try
            {   

                // On a false result only the error prompt is shown, and no blank row is added.
                if (_importConfig.SaveSettings())
                {
                    MessageBox.Show(MulUtilty.GetPrompt("Str_ParmSave"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    _importConfig.SaveSettings();
                    // Appends a blank entry row to each table after a successful save.
                    DataGridViewNewRow();
                }
                else
                {
                    MessageBox.Show(MulUtilty.GetPrompt("Str_ParmSaveErr"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // Reattached in finally, so an exception thrown while saving does not leave the
                // overlays disconnected from the grid.
                cboFieldList.SelectedIndexChanged += cboFieldList_SelectedIndexChanged;
                cboRegularDesc.SelectedIndexChanged += cboRegularDesc_SelectedIndexChanged;
            }
        }

        private void txtSheetIndex_Leave(object sender, EventArgs e)
        {
            _importConfig.SheetIndex = ReadInt16(txtSheetIndex, _importConfig.SheetIndex);
        }

        private void txtExcelDataStart_Leave(object sender, EventArgs e)
        {
            _importConfig.ExcelDataStart = ReadInt16(txtExcelDataStart, _importConfig.ExcelDataStart);
        }

        private void txtSeperate_Leave(object sender, EventArgs e)
        {
            // The separator is stored exactly as typed, without trimming or checking; an empty box
            // stores an empty string.
            _importConfig.Seperator = txtSeperator.Text;
        }

        private void txtCSVDataStart_Leave(object sender, EventArgs e)
        {
            _importConfig.CSVDataStart = ReadInt16(txtCSVDataStart, _importConfig.CSVDataStart);
        }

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

        private void btnBakFile_Click(object sender, EventArgs e)
        {
            // The dialog is disposed after use; Cancel leaves both the box and BakFolder
            // unchanged.
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                if (folderDialog.ShowDialog() == DialogResult.OK)
                {
                    txtBakFolder.Text = folderDialog.SelectedPath;
                    _importConfig.BakFolder = txtBakFolder.Text;
                }
            }
        }

        private void txtBakFolder_Leave(object sender, EventArgs e)
        {
            // A typed path is stored as it is; only btnBakFile goes through a folder picker.
            _importConfig.BakFolder = txtBakFolder.Text;
        }

        /// <summary>
        /// The box's text as a 16-bit number (-32768..32767). Empty, non-numeric or larger text
        /// gives the previous value, which goes back into the box.
        /// </summary>
        private static int ReadInt16(TextBox box, int previous)
        {
            short value;
            // For example " 12 " gives 12, while "abc" or "40000" with previous 5 writes "5" back
            // into the box and returns 5.
            if (short.TryParse(box.Text.Trim(), out value))
            {
                return value;
            }
            box.Text = previous.ToString();
            return previous;
        }

        /// <summary>
        /// Lays the matching combo box over the current cell. Both SelectedIndexChanged handlers
        /// are detached first, because setting Text or SelectedIndex here would otherwise write
        /// back into the cell and refill the row's hidden columns.
        /// </summary>
        private void CellShowList(object sender, System.EventArgs e)
        {
            // Removing a newly created delegate works, because delegates compare equal when they
            // share target and method.
            cboFieldList.SelectedIndexChanged -= new System.EventHandler(cboFieldList_SelectedIndexChanged);
            cboRegularDesc.SelectedIndexChanged -= new System.EventHandler(cboRegularDesc_SelectedIndexChanged);

            try
            {
                try
                {
                    // A sender that is not a grid makes this cast throw; the inner catch then
                    // leaves both overlays as they were.
                    DataGridView grd = (DataGridView)sender;
                    DataGridViewCell dgvEditingCell = grd.CurrentCell;

                    // Both overlays are hidden first, so moving to any other column leaves neither
                    // of them showing.
                    cboFieldList.Visible = false;
                    cboRegularDesc.Visible = false;

                    ShowToolTip(dgvEditingCell);

                    if (dgvEditingCell != null && dgvEditingCell.OwningColumn.Name == "FieldCaption")
                    {
                        // cutOverflow true returns only the visible part of the cell, so a partly
                        // scrolled cell gets a smaller overlay.
                        Rectangle cellRect = grd.GetCellDisplayRectangle(dgvEditingCell.ColumnIndex, dgvEditingCell.RowIndex, true);

                        // A cell bound to an empty DataTable field holds DBNull, whose ToString is
                        // "", so the combo is cleared. A null Value throws and is swallowed by the
                        // catch below.
                        cboFieldList.Text = dgvEditingCell.Value.ToString();
                        if (!string.IsNullOrEmpty(dgvEditingCell.Value.ToString()))
                            cboFieldList.Text = dgvEditingCell.Value.ToString();
                        else
                        {
                            // With an empty caption, SelectedIndex -1 makes the combo show no
                            // item.
                            cboFieldList.SelectedIndex = -1;
                        }

                        cboFieldList.Size = cellRect.Size;
                        cboFieldList.Top = cellRect.Top;
                        cboFieldList.Left = cellRect.Left;
                        cboFieldList.Visible = true;
                    }

                    if (dgvEditingCell != null && dgvEditingCell.OwningColumn.Name == "FieldRegularDesc")
                    {
                        Rectangle cellRect = grd.GetCellDisplayRectangle(dgvEditingCell.ColumnIndex, dgvEditingCell.RowIndex, true);
                        // The rule comes from the caption in the same row, not from the
                        // description cell itself.
                        string field_Caption = grd[grd.Columns["FieldCaption"].Index, dgvEditingCell.RowIndex].Value.ToString();

                        Dictionary<string, object> attr = _importConfig.GetRegularAttribute(field_Caption, typeof(Regular.RegularAttribute.AttributeForDataGridView));
                        if (attr != null)
                        {
                            // ReadOnly is set even when no drop-down follows, so the cell's
                            // editability always follows the rule of its row's field.
                            dgvEditingCell.ReadOnly = !Convert.ToBoolean(attr["CanEdit"]);

                            // The drop-down appears only when the rule allows editing and asks for
                            // a list. The items are rebuilt from attr["DropDownList"] every time,
                            // so they always belong to this row's field.
                            if (!dgvEditingCell.ReadOnly && Convert.ToBoolean(attr["IsDropDownList"]))
                            {
                                cboRegularDesc.Items.Clear();

                                // The cast expects a string array; any other type throws, and the
                                // catch leaves this overlay hidden.
                                string[] descriptions = (string[])attr["DropDownList"];

                                cboRegularDesc.Items.AddRange(descriptions);
                                cboRegularDesc.Text = dgvEditingCell.Value.ToString();

                                if (!string.IsNullOrEmpty(dgvEditingCell.Value.ToString()))
                                    cboRegularDesc.Text = dgvEditingCell.Value.ToString();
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
                catch (Exception) { }
            }
            finally
            {
                // Reattached in finally, so they are active again however the placement above
                // ended.
                cboFieldList.SelectedIndexChanged += cboFieldList_SelectedIndexChanged;
                cboRegularDesc.SelectedIndexChanged += cboRegularDesc_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// The overlays do not follow scrolled cells, so they are hidden.
        /// </summary>
        private void HideWhenScroll(object sender, ScrollEventArgs e)
        {
            cboFieldList.Visible = false;
            cboRegularDesc.Visible = false;
        }

        /// <summary>
        /// Column width changes move the cell rectangle, so the overlay is placed again.
        /// </summary>
        private void HideWhenColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            CellShowList(sender, e);
        }

        private void GridCellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Negative indexes are header cells, which have no field row.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            try
            {
                // Hovering refreshes tooltips and lblHint for the row under the mouse, not only
                // for the current row.
                DataGridView grd = (DataGridView)sender;
                DataGridViewCell dgvEditingCell = grd[e.ColumnIndex, e.RowIndex];
                ShowToolTip(dgvEditingCell);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Gives every cell of the row the rule's tooltip and shows the hint from prompt
        /// "Str_Field" + FieldName + "_Hint". When the caption has no rule, lblHint keeps its
        /// previous text.
        /// </summary>
        private void ShowToolTip(DataGridViewCell currentCell)
        {
            if (currentCell == null || currentCell.OwningRow.IsNewRow)
            {
                return;
            }

            try
            {
                DataGridView grd = currentCell.DataGridView;
                // The caption is read from the row, whichever column the given cell belongs to.
                string fieldCaption = grd[grd.Columns["FieldCaption"].Index, currentCell.RowIndex].Value.ToString();

                IRegular reg = _importConfig.GetRegular(fieldCaption);

                if (reg == null)
                {
                    return;
                }

                foreach (DataGridViewColumn column in grd.Columns)
                {
                    grd[column.Index, currentCell.RowIndex].ToolTipText = reg.ToolTip;
                }

                string fieldName = grd[grd.Columns["FieldName"].Index, currentCell.RowIndex].Value.ToString();
                // FieldName comes from the hidden column of the same row, which the field combo
                // fills when a caption is chosen.
                lblHint.Text = MulUtilty.GetPrompt("Str_Field" + fieldName + "_Hint");
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Switches to the chosen parameter file, enables the form again, reloads every control
        /// from the file and appends blank entry rows.
        /// </summary>
        private void btnSelectParams_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current parameter file preselected.
            openFileDialog1.FileName = _importConfig.ParamFile;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // ShowParseParams then reloads from this file through LoadSettings and disables
                // the groups again if that fails.
                _importConfig.ParamFile = openFileDialog1.FileName;

                gbFileFormat.Enabled = true;
                gbOtherParams.Enabled = true;

                btnSelectParams.Enabled = true;
                btnSaveAsParams.Enabled = true;
                btnSave.Enabled = true;

                btnClear.Enabled = true;

                ShowParseParams();
                // The reloaded settings are written back through SaveSettings before the blank
                // rows are appended.
                _importConfig.SaveSettings();
                DataGridViewNewRow();
            }
        }
        /// <summary>
        /// Combo handlers are detached, as in btnSave_Click, while rows are added after saving.
        /// </summary>
        private void btnSaveAsParams_Click(object sender, EventArgs e)
        {
            cboFieldList.SelectedIndexChanged -= new System.EventHandler(cboFieldList_SelectedIndexChanged);
            cboRegularDesc.SelectedIndexChanged -= new System.EventHandler(cboRegularDesc_SelectedIndexChanged);

            try
            {
                saveFileDialog1.FileName = _importConfig.ParamFile;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string saveAsFile = saveFileDialog1.FileName;
                        // A false result shows the failure prompt followed by the path; an
                        // exception shows it followed by the exception text.
                        if (_importConfig.SaveSettingsAs(saveAsFile))
                        {
                            MessageBox.Show(MulUtilty.GetPrompt("Str_ParmMode_SaveOK"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                            // Appends a blank entry row to each table only after a successful
                            // save.
                            DataGridViewNewRow();
                        }
                        else
                        {
                            MessageBox.Show(MulUtilty.GetPrompt("Str_ParmMode_SaveFail") + saveAsFile, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(MulUtilty.GetPrompt("Str_ParmMode_SaveFail") + ex.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }    
            }
            finally
            {
                cboFieldList.SelectedIndexChanged += cboFieldList_SelectedIndexChanged;
                cboRegularDesc.SelectedIndexChanged += cboRegularDesc_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Draws a 1-based row number in the row header, right-aligned 4 px from the edge; row
        /// index 0 shows "1".
        /// </summary>
        private void grdFileFormat_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, grdFileFormat.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), grdFileFormat.RowHeadersDefaultCellStyle.Font, rectangle, grdFileFormat.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right); 
        }

        /// <summary>
        /// DeleteAll removes whatever _importConfig clears, then one blank row is appended to each
        /// table so a new field can be entered.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            cboFieldList.SelectedIndexChanged -= new System.EventHandler(cboFieldList_SelectedIndexChanged);
            cboRegularDesc.SelectedIndexChanged -= new System.EventHandler(cboRegularDesc_SelectedIndexChanged);

            try
            {
                _importConfig.DeleteAll();
                DataGridViewNewRow();
            }
            finally
            {
                cboFieldList.SelectedIndexChanged += cboFieldList_SelectedIndexChanged;
                cboRegularDesc.SelectedIndexChanged += cboRegularDesc_SelectedIndexChanged;
            }
        }

        private void chkSeperate_CheckedChanged(object sender, EventArgs e)
        {
            // Written first, because SetColumn below reads UseSeperator to decide FieldLength's
            // visibility, and SeperateTextWithColor returns early while it is true.
            _importConfig.UseSeperator = chkSeperate.Checked;

            if (!chkSeperate.Checked && rbCSV.Checked)
            {
                if (!tbParams.TabPages.Contains(tpExample))
                    tbParams.TabPages.Add(tpExample);
            }
            else
            {
                if (tbParams.TabPages.Contains(tpExample))
                    tbParams.TabPages.Remove(tpExample);
            }

            foreach (DataGridViewColumn col in grdFileFormat.Columns)
            {
                SetColumn(col);
            }
        }

        /// <summary>
        /// The grid reuses its editing TextBox, so the handler is taken off before it is added
        /// again. Cells_KeyPress checks the column itself.
        /// </summary>
        private void grdFileFormat_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // An editing control that is not a TextBox makes this cast throw InvalidCastException.
            TextBox textBox = (TextBox)e.Control;
            // Selects the whole text, so typing replaces the old value.
            textBox.SelectAll();

            textBox.KeyPress -= Cells_KeyPress;
            textBox.KeyPress += Cells_KeyPress;
        }

        /// <summary>
        /// In FieldLength only digits '0'..'9', backspace and Enter get through. '.' passes the
        /// first test and is then blocked by the second.
        /// </summary>
        private void Cells_KeyPress(object sender, KeyPressEventArgs e)
        {
            // CurrentCell is used because the sender is the shared editing TextBox, which does not
            // know its column.
            if (grdFileFormat.Columns[grdFileFormat.CurrentCell.ColumnIndex].Name == "FieldLength")
            { 
                if ((e.KeyChar < '0' || e.KeyChar > '9') 
                    && e.KeyChar != '.' && e.KeyChar != '\b' && e.KeyChar != '\r')
                {
                    e.Handled = true;
                }

                if (e.KeyChar == '.')
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// A FieldLength above 9999999 cancels the edit and restores the previous value.
        /// </summary>
        private void grdFileFormat_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            // Non-numeric input makes Convert.ToInt32 throw; the catch ignores it, so such an edit
            // is not cancelled.
            try { 
            if (grdFileFormat.Columns[grdFileFormat.CurrentCell.ColumnIndex].Name == "FieldLength" 
                    && Convert.ToInt32(e.FormattedValue.ToString()) > 9999999)
                {
                    // CancelEdit puts back the cell's previous value. e.Cancel stays false, so the
                    // focus can still leave the cell.
                    grdFileFormat.CancelEdit();
                }
            }catch(Exception){}
        }

        /// <summary>
        /// The split preview is read-only: no character input reaches it.
        /// </summary>
        private void txtSeperateText_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void txtSeperateText_KeyDown(object sender, KeyEventArgs e)
        {
            // The arrow keys and Select pass, so the caret can still move. Every other key is
            // swallowed.
            if (e.KeyCode >= Keys.Left && e.KeyCode <= Keys.Select)
            {
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Colours the sample line by field widths in row order. Example: text "ABCDEFGH" with
        /// widths 3, 2, 5 gives red 0..2, orange 3..4 and yellow 5..7, the last width cut to 3. The
        /// colour follows the row index, so skipped rows also skip a colour, and colours repeat
        /// every five rows.
        /// </summary>
        private void SeperateTextWithColor()
        {
            // With a separator, fields have no widths, so nothing is coloured and the preview
            // keeps its last text.
            if (_importConfig.UseSeperator)
            {
                return;
            }

            // The preview text is rebuilt from the user's line on every call.
            txtSeperateText.Text = txtUserText.Text;

            // The whole line is reset to the plain background first, so colours from earlier
            // widths do not remain.
            txtSeperateText.SelectionStart = 0;
            txtSeperateText.SelectionLength = txtSeperateText.Text.Length;
            txtSeperateText.SelectionBackColor = txtUserText.BackColor;

            Color[] color = new Color[5] { Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Cyan };

            int position = 0;
            DataTable fileFormat = _importConfig.ParamFieldListDS.Tables["FileFormat"];
            for (int i = 0; i < fileFormat.Rows.Count; i++)
            {
                // Rows without a caption, such as the blank entry row, take no width and do not
                // advance position.
                if (fileFormat.Rows[i]["FieldCaption"].ToString() == "")
                {
                    continue;
                }

                // Writes 0 into the table for an empty width, so the bound cell shows 0
                // afterwards.
                if (fileFormat.Rows[i]["FieldLength"].ToString() == "")
                {
                    fileFormat.Rows[i]["FieldLength"] = 0;
                }

                // Throws on text that is not a whole number, which ends the method and leaves
                // later fields uncoloured.
                int width = Convert.ToInt32(fileFormat.Rows[i]["FieldLength"]);

                if (width == 0)
                {
                    continue;
                }

                // Cuts a field that runs past the line end. Once position reaches the end, later
                // widths become 0.
                width = (position + width) > txtSeperateText.Text.Length ? txtSeperateText.Text.Length - position : width;

                // Once position equals the text length, SelectionStart is at the end and the zero
                // length colours nothing.
                txtSeperateText.SelectionStart = position;
                txtSeperateText.SelectionLength = width;
                // The colour is picked by row index i, not by the count of coloured fields, so
                // rows 0 and 5 both get red.
                txtSeperateText.SelectionBackColor = color[i % color.Length];

                position += width;
            }
        }

        private void txtUserText_TextChanged(object sender, EventArgs e)
        {
            // Every change recolours the whole line from scratch.
            SeperateTextWithColor();
        }

        /// <summary>
        /// Refreshes the preview after any cell edit, and copies the rule description of the
        /// VK_Preis row onto the VK_Preis2 row so both use the same rule.
        /// </summary>
        private void grdFileFormat_CellValidated(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Runs after every cell validation, so a changed width recolours the preview at once.
            SeperateTextWithColor();
            foreach (DataGridViewRow row in grdFileFormat.Rows)
            {
                // For a row whose FieldName holds DBNull, ToString gives "" and the row is
                // skipped.
                if (row.Cells["FieldName"].Value.ToString() == "VK_Preis")
                {
                    foreach (DataGridViewRow row1 in grdFileFormat.Rows)
                    {
                        if (row1.Cells["FieldName"].Value.ToString() == "VK_Preis2")
                        {
                            // Every VK_Preis2 row receives the value, and with several VK_Preis
                            // rows the last one processed wins.
                            row1.Cells["FieldRegularDesc"].Value = row.Cells["FieldRegularDesc"].Value;
                        }
                    }
                }
            }
        }

        #region Windows Form Designer generated code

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
        /// <summary>
        /// Bound to the FileFormat table. AllowUserToAddRows is false, so blank rows come only from
        /// code adding them to the table.
        /// </summary>
        private System.Windows.Forms.DataGridView grdFileFormat;
        private System.Windows.Forms.Button btnSaveAsParams;
        private System.Windows.Forms.Button btnSelectParams;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.CheckBox chkSeperate;
        /// <summary>
        /// Removed from and added back to tbParams at run time, so it is present only for CSV
        /// without a separator.
        /// </summary>
        private System.Windows.Forms.TabPage tpExample;
        private System.Windows.Forms.GroupBox gbExample;
        private System.Windows.Forms.Label lblSeperatedText;
        private System.Windows.Forms.Label lblUserText;
        /// <summary>
        /// A RichTextBox, so SeperateTextWithColor can give each character range its own background
        /// colour.
        /// </summary>
        private System.Windows.Forms.RichTextBox txtSeperateText;
        private System.Windows.Forms.TextBox txtUserText;
        private System.Windows.Forms.Label lblHint;

        /// <summary>
        /// Disposes the designer components; child controls, the two overlay combos included, go
        /// with base.Dispose through the Controls tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every handler above. rbExcel starts checked, the grid
        /// disallows user-added rows and runs in VirtualMode, CurrentCellChanged goes to
        /// CellShowList, and resources supply texts and layout.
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
            // 
            // gbParseParams
            // 
            this.gbParseParams.BackColor = System.Drawing.Color.Transparent;
            this.gbParseParams.Controls.Add(this.lblHint);
            this.gbParseParams.Controls.Add(this.btnClear);
            this.gbParseParams.Controls.Add(this.btnSaveAsParams);
            this.gbParseParams.Controls.Add(this.btnSelectParams);
            this.gbParseParams.Controls.Add(this.tbParseParams);
            this.gbParseParams.Controls.Add(this.btnClose);
            this.gbParseParams.Controls.Add(this.btnSave);
            resources.ApplyResources(this.gbParseParams, "gbParseParams");
            this.gbParseParams.Name = "gbParseParams";
            this.gbParseParams.TabStop = false;
            // 
            // lblHint
            // 
            resources.ApplyResources(this.lblHint, "lblHint");
            this.lblHint.Name = "lblHint";
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSaveAsParams
            // 
            resources.ApplyResources(this.btnSaveAsParams, "btnSaveAsParams");
            this.btnSaveAsParams.Name = "btnSaveAsParams";
            this.btnSaveAsParams.UseVisualStyleBackColor = true;
            this.btnSaveAsParams.Click += new System.EventHandler(this.btnSaveAsParams_Click);
            // 
            // btnSelectParams
            // 
            resources.ApplyResources(this.btnSelectParams, "btnSelectParams");
            this.btnSelectParams.Name = "btnSelectParams";
            this.btnSelectParams.UseVisualStyleBackColor = true;
            this.btnSelectParams.Click += new System.EventHandler(this.btnSelectParams_Click);
            // 
            // tbParseParams
            // 
            this.tbParseParams.Controls.Add(this.tpFileFormat);
            resources.ApplyResources(this.tbParseParams, "tbParseParams");
            this.tbParseParams.Name = "tbParseParams";
            this.tbParseParams.SelectedIndex = 0;
            // 
            // tpFileFormat
            // 
            this.tpFileFormat.Controls.Add(this.grdFileFormat);
            resources.ApplyResources(this.tpFileFormat, "tpFileFormat");
            this.tpFileFormat.Name = "tpFileFormat";
            this.tpFileFormat.UseVisualStyleBackColor = true;
            // 
            // grdFileFormat
            // 
            this.grdFileFormat.AllowUserToAddRows = false;
            this.grdFileFormat.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdFileFormat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.grdFileFormat, "grdFileFormat");
            this.grdFileFormat.Name = "grdFileFormat";
            this.grdFileFormat.RowTemplate.Height = 23;
            this.grdFileFormat.VirtualMode = true;
            this.grdFileFormat.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridCellMouseMove);
            this.grdFileFormat.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdFileFormat_CellValidated);
            this.grdFileFormat.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.grdFileFormat_CellValidating);
            this.grdFileFormat.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.HideWhenColumnWidthChanged);
            this.grdFileFormat.CurrentCellChanged += new System.EventHandler(this.CellShowList);
            this.grdFileFormat.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdFileFormat_EditingControlShowing);
            this.grdFileFormat.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.grdFileFormat_RowPostPaint);
            this.grdFileFormat.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HideWhenScroll);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblParamFile
            // 
            resources.ApplyResources(this.lblParamFile, "lblParamFile");
            this.lblParamFile.Name = "lblParamFile";
            // 
            // tbParams
            // 
            this.tbParams.Controls.Add(this.tpFileFormatSelect);
            this.tbParams.Controls.Add(this.tpOther);
            this.tbParams.Controls.Add(this.tpExample);
            resources.ApplyResources(this.tbParams, "tbParams");
            this.tbParams.Name = "tbParams";
            this.tbParams.SelectedIndex = 0;
            // 
            // tpFileFormatSelect
            // 
            this.tpFileFormatSelect.BackColor = System.Drawing.Color.Transparent;
            this.tpFileFormatSelect.Controls.Add(this.gbFileFormat);
            resources.ApplyResources(this.tpFileFormatSelect, "tpFileFormatSelect");
            this.tpFileFormatSelect.Name = "tpFileFormatSelect";
            this.tpFileFormatSelect.UseVisualStyleBackColor = true;
            // 
            // gbFileFormat
            // 
            this.gbFileFormat.BackColor = System.Drawing.Color.Transparent;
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
            resources.ApplyResources(this.gbFileFormat, "gbFileFormat");
            this.gbFileFormat.Name = "gbFileFormat";
            this.gbFileFormat.TabStop = false;
            // 
            // chkSeperate
            // 
            resources.ApplyResources(this.chkSeperate, "chkSeperate");
            this.chkSeperate.Name = "chkSeperate";
            this.chkSeperate.UseVisualStyleBackColor = true;
            this.chkSeperate.CheckedChanged += new System.EventHandler(this.chkSeperate_CheckedChanged);
            // 
            // txtCSVDataStart
            // 
            resources.ApplyResources(this.txtCSVDataStart, "txtCSVDataStart");
            this.txtCSVDataStart.Name = "txtCSVDataStart";
            this.txtCSVDataStart.Leave += new System.EventHandler(this.txtCSVDataStart_Leave);
            // 
            // lblCSVDataStart
            // 
            resources.ApplyResources(this.lblCSVDataStart, "lblCSVDataStart");
            this.lblCSVDataStart.Name = "lblCSVDataStart";
            // 
            // txtExcelDataStart
            // 
            resources.ApplyResources(this.txtExcelDataStart, "txtExcelDataStart");
            this.txtExcelDataStart.Name = "txtExcelDataStart";
            this.txtExcelDataStart.Leave += new System.EventHandler(this.txtExcelDataStart_Leave);
            // 
            // lblExcelDataStart
            // 
            resources.ApplyResources(this.lblExcelDataStart, "lblExcelDataStart");
            this.lblExcelDataStart.Name = "lblExcelDataStart";
            // 
            // txtSeperator
            // 
            resources.ApplyResources(this.txtSeperator, "txtSeperator");
            this.txtSeperator.Name = "txtSeperator";
            this.txtSeperator.Leave += new System.EventHandler(this.txtSeperate_Leave);
            // 
            // txtSheetIndex
            // 
            resources.ApplyResources(this.txtSheetIndex, "txtSheetIndex");
            this.txtSheetIndex.Name = "txtSheetIndex";
            this.txtSheetIndex.Leave += new System.EventHandler(this.txtSheetIndex_Leave);
            // 
            // lblSheetIndex
            // 
            resources.ApplyResources(this.lblSheetIndex, "lblSheetIndex");
            this.lblSheetIndex.Name = "lblSheetIndex";
            // 
            // rbCSV
            // 
            resources.ApplyResources(this.rbCSV, "rbCSV");
            this.rbCSV.Name = "rbCSV";
            this.rbCSV.UseVisualStyleBackColor = true;
            this.rbCSV.CheckedChanged += new System.EventHandler(this.rbExcel_CheckedChanged);
            // 
            // rbExcel
            // 
            resources.ApplyResources(this.rbExcel, "rbExcel");
            this.rbExcel.Checked = true;
            this.rbExcel.Name = "rbExcel";
            this.rbExcel.TabStop = true;
            this.rbExcel.UseVisualStyleBackColor = true;
            this.rbExcel.CheckedChanged += new System.EventHandler(this.rbExcel_CheckedChanged);
            // 
            // tpOther
            // 
            this.tpOther.BackColor = System.Drawing.Color.Transparent;
            this.tpOther.Controls.Add(this.gbOtherParams);
            resources.ApplyResources(this.tpOther, "tpOther");
            this.tpOther.Name = "tpOther";
            this.tpOther.UseVisualStyleBackColor = true;
            // 
            // gbOtherParams
            // 
            this.gbOtherParams.Controls.Add(this.btnBakFile);
            this.gbOtherParams.Controls.Add(this.txtBakFolder);
            this.gbOtherParams.Controls.Add(this.chkBackup);
            this.gbOtherParams.Controls.Add(this.txtDelayTime);
            this.gbOtherParams.Controls.Add(this.chkDelay);
            resources.ApplyResources(this.gbOtherParams, "gbOtherParams");
            this.gbOtherParams.Name = "gbOtherParams";
            this.gbOtherParams.TabStop = false;
            // 
            // btnBakFile
            // 
            resources.ApplyResources(this.btnBakFile, "btnBakFile");
            this.btnBakFile.Name = "btnBakFile";
            this.btnBakFile.UseVisualStyleBackColor = true;
            this.btnBakFile.Click += new System.EventHandler(this.btnBakFile_Click);
            // 
            // txtBakFolder
            // 
            resources.ApplyResources(this.txtBakFolder, "txtBakFolder");
            this.txtBakFolder.Name = "txtBakFolder";
            this.txtBakFolder.Leave += new System.EventHandler(this.txtBakFolder_Leave);
            // 
            // chkBackup
            // 
            resources.ApplyResources(this.chkBackup, "chkBackup");
            this.chkBackup.Name = "chkBackup";
            this.chkBackup.UseVisualStyleBackColor = true;
            this.chkBackup.CheckedChanged += new System.EventHandler(this.chkBackup_CheckedChanged);
            // 
            // txtDelayTime
            // 
            resources.ApplyResources(this.txtDelayTime, "txtDelayTime");
            this.txtDelayTime.Name = "txtDelayTime";
            this.txtDelayTime.Leave += new System.EventHandler(this.txtDelayTime_Leave);
            // 
            // chkDelay
            // 
            resources.ApplyResources(this.chkDelay, "chkDelay");
            this.chkDelay.Name = "chkDelay";
            this.chkDelay.UseVisualStyleBackColor = true;
            this.chkDelay.CheckedChanged += new System.EventHandler(this.chkDelay_CheckedChanged);
            // 
            // tpExample
            // 
            this.tpExample.Controls.Add(this.gbExample);
            resources.ApplyResources(this.tpExample, "tpExample");
            this.tpExample.Name = "tpExample";
            this.tpExample.UseVisualStyleBackColor = true;
            // 
            // gbExample
            // 
            this.gbExample.Controls.Add(this.txtUserText);
            this.gbExample.Controls.Add(this.txtSeperateText);
            this.gbExample.Controls.Add(this.lblSeperatedText);
            this.gbExample.Controls.Add(this.lblUserText);
            resources.ApplyResources(this.gbExample, "gbExample");
            this.gbExample.Name = "gbExample";
            this.gbExample.TabStop = false;
            // 
            // txtUserText
            // 
            resources.ApplyResources(this.txtUserText, "txtUserText");
            this.txtUserText.Name = "txtUserText";
            this.txtUserText.TextChanged += new System.EventHandler(this.txtUserText_TextChanged);
            // 
            // txtSeperateText
            // 
            this.txtSeperateText.BackColor = System.Drawing.Color.White;
            this.txtSeperateText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSeperateText.DetectUrls = false;
            resources.ApplyResources(this.txtSeperateText, "txtSeperateText");
            this.txtSeperateText.Name = "txtSeperateText";
            this.txtSeperateText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSeperateText_KeyDown);
            this.txtSeperateText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSeperateText_KeyPress);
            // 
            // lblSeperatedText
            // 
            resources.ApplyResources(this.lblSeperatedText, "lblSeperatedText");
            this.lblSeperatedText.Name = "lblSeperatedText";
            // 
            // lblUserText
            // 
            resources.ApplyResources(this.lblUserText, "lblUserText");
            this.lblUserText.Name = "lblUserText";
            // 
            // FrmImportConfigForFile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
