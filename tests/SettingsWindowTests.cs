/*
 * Drives the "BSoft" settings window through its controls and checks what the saved configuration
 * does afterwards. The constructor starts a timer and then shows the form, and AnswerModal runs on
 * each tick to close message boxes and fill in file dialogs opened by button clicks. Tests find
 * controls by name through Get, commit text edits with Leave and read the grid's captions through
 * Captions. Saved results are checked by loading a fresh ImportConfigForFile, and one test runs an
 * import with the saved settings.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MTImportConfig;
using MTImportConfig.Regular.RegularAttribute;
using MTParseFile;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The settings window of "BSoft", driven through its controls. Message boxes are confirmed
    /// and file dialogs answered with AnswerFile while they are open.
    /// </summary>
    public class SettingsWindowTests : ProgramFolderTest
    {
        private readonly Form _form;
        /// <summary>
        /// A modal dialog runs its own message loop, so this timer keeps firing while the
        /// PerformClick that opened the dialog is still blocked.
        /// </summary>
        private readonly Timer _answer = new Timer { Interval = 100 };
        /// <summary>
        /// Path that AnswerModal types into file dialogs; it stays null until a test sets it.
        /// </summary>
        private string AnswerFile;
        /// <summary>
        /// Count of message boxes closed so far; tests compare it before and after an action to see
        /// that a box was shown.
        /// </summary>
        private int _messageBoxes;

        public SettingsWindowTests()
        {
            _answer.Tick += AnswerModal;
            _answer.Start();
            _form = ImportConfigFactory.CreateForm("BSoft");
            _form.Show();
        }

        public override void Dispose()
        {
            _answer.Dispose();
            _form.Dispose();
            base.Dispose();
        }

        private void AnswerModal(object sender, EventArgs e)
        {
            // ToList takes a snapshot, because closing a form changes Application.OpenForms while
            // it is being walked.
            foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                // Message boxes are recognised by runtime type name and simply closed.
                if (modal.GetType().Name == "MessageBoxForm")
                {
                    _messageBoxes++;
                    modal.Close();
                    continue;
                }
                // Any other modal is treated as a file dialog: the path goes into the last control
                // whose type is exactly ComboBox, not a subclass, and the Save or Open button is
                // clicked; Single throws if the dialog has neither button or both.
                modal.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = AnswerFile;
                modal.Controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            }
        }

        private T Get<T>(string name) where T : Control
        {
            // Searches nested controls as well; Single throws unless exactly one control has the
            // name, and the cast throws if it is not a T.
            return (T)_form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Sets the text and then raises Leave through the protected OnLeave, because the window
        /// acts on text-box values when focus leaves, as the cleared-box check in the first test
        /// shows.
        /// </summary>
        private static void Leave(Control control, string text)
        {
            control.Text = text;
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private DataGridView Grid
        {
            get { return Get<DataGridView>("grdFileFormat"); }
        }

        private string[] Captions()
        {
            // One caption per row, including the blank new row at the end, which is why the
            // expected arrays end with an empty string; a null cell value would throw here.
            return Grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["FieldCaption"].Value.ToString()).ToArray();
        }

        [Fact]
        public void SaveWritesTheSettingsThatTheNextImportUses()
        {
            // State as loaded: Excel method, sheet index 0, seven fields plus the blank row, and
            // the width column hidden.
            Assert.True(Get<RadioButton>("rbExcel").Checked);
            Assert.Equal("0", Get<TextBox>("txtSheetIndex").Text);
            Assert.Equal(new[] { "PLU number", "Name", "Price", "Sold by piece", "Sell by", "Department", "Text part A", "" }, Captions());
            Assert.False(Grid.Columns["FieldLength"].Visible);

            // Saved with the Excel method as loaded, it still names the Excel parser.
            Get<Button>("btnSave").PerformClick();
            // A new instance rereads what Save wrote.
            ImportConfigForFile saved = new ImportConfigForFile("BSoft");
            Assert.IsType<ParseExcelFile>(ParseFileFactory.CreateInstance(saved.ParseAssembly, saved.ParseMethod, "BSoft"));

            Get<RadioButton>("rbCSV").Checked = true;
            Leave(Get<TextBox>("txtSeperator"), ";");
            // A cleared number box takes its setting back instead of failing.
            Leave(Get<TextBox>("txtCSVDataStart"), "");
            Assert.Equal("2", Get<TextBox>("txtCSVDataStart").Text);
            Leave(Get<TextBox>("txtCSVDataStart"), "1");
            Get<CheckBox>("chkDelay").Checked = true;
            Leave(Get<TextBox>("txtDelayTime"), "5");
            Get<Button>("btnSave").PerformClick();
            // Two message boxes have been confirmed by the time the second Save returns.
            Assert.Equal(2, _messageBoxes);

            saved = new ImportConfigForFile("BSoft");
            Assert.True(saved.IsStartDelay);
            Assert.Equal(5, saved.DelayTime);
            // One CSV line with ';' separators, read with the separator, data start and field
            // scheme just saved.
            Source("products.csv", "1001;Apple;199;kg;0700;5;Fresh apples\n");
            Assert.True(RunImport());
            // Price 199 is exported as 1.99, and the PLU number 1001 appears again as the last
            // column.
            Assert.Equal("1001,Apple,1.99,,0,0,0,7,,5,1001", Export("PLU").Single());
        }

        [Fact]
        public void SaveAsSelectAndClearTheScheme()
        {
            string other = Path.Combine(Work, "other.xml");
            AnswerFile = other;
            // Save-as writes to the answered path, and the configuration then names that file as
            // ParamFile.
            Get<Button>("btnSaveAsParams").PerformClick();
            Assert.True(File.Exists(other));
            Assert.Equal(other, new ImportConfigForFile("BSoft").ParamFile);

            // Clear leaves only the blank new row, and saving after it writes no FileFormat
            // element to the scheme file.
            Get<Button>("btnClear").PerformClick();
            Assert.Equal(new[] { "" }, Captions());
            Get<Button>("btnSave").PerformClick();
            Assert.DoesNotContain("FileFormat", File.ReadAllText(other));

            AnswerFile = Path.Combine(Dir, "ParseParam.xml");
            Get<Button>("btnSelectParams").PerformClick();
            // Selecting the scheme beside the program brings back eight rows, seven fields and the
            // blank row.
            Assert.Equal(8, Captions().Length);

            // A file that is no scheme, with none to fall back on beside the program, leaves only
            // "select parameter file" enabled.
            File.WriteAllText(AnswerFile, "<ParseParamDS><FileFormat>");
            // Exactly one message box reports the failed load.
            int before = _messageBoxes;
            Get<Button>("btnSelectParams").PerformClick();
            Assert.Equal(before + 1, _messageBoxes);
            Assert.False(Get<GroupBox>("gbFileFormat").Enabled);
            Assert.False(Get<Button>("btnSave").Enabled);
            Assert.True(Get<Button>("btnSelectParams").Enabled);
        }

        [Fact]
        public void ChoosingAFieldFillsTheRowAndLocksFixedParameters()
        {
            DataGridView grid = Grid;
            // The field picker is the grid's ComboBox whose items include Price.
            ComboBox fields = grid.Controls.OfType<ComboBox>().First(c => c.Items.Contains("Price"));

            // Row 7 is the blank new row; choosing a field there fills its name, length, rule and
            // relation, and a new blank row is added, making nine.
            grid.CurrentCell = grid[grid.Columns["FieldCaption"].Index, 7];
            fields.SelectedIndex = fields.Items.IndexOf("Second price");
            DataGridViewRow row = grid.Rows[7];
            Assert.Equal("VK_Preis2", row.Cells["FieldName"].Value);
            Assert.Equal("8", row.Cells["FieldLength"].Value);
            Assert.Equal("MTImportConfig.Regular.Price2Regular", row.Cells["FieldRegular"].Value);
            Assert.Equal("MTImportConfig.Relation.StandardRelation", row.Cells["FieldRelation"].Value);
            Assert.True(row.Cells["FieldRegularDesc"].ReadOnly);
            Assert.Equal(9, grid.Rows.Count);

            grid.CurrentCell = grid[grid.Columns["FieldCaption"].Index, 8];
            fields.SelectedIndex = fields.Items.IndexOf("Discount allowed");
            // Unlike the Second price rule, the Discount allowed rule leaves its parameter cell
            // editable, and the cell is filled with Y.
            Assert.False(grid.Rows[8].Cells["FieldRegularDesc"].ReadOnly);
            Assert.Equal("Y", grid.Rows[8].Cells["FieldRegularDesc"].Value);
        }

        [Fact]
        public void FixedWidthShowsTheExampleAndWidthTakesDigitsOnly()
        {
            Get<RadioButton>("rbCSV").Checked = true;
            // Turning off separation switches to fixed width, which adds the example tab and shows
            // the width column.
            Get<CheckBox>("chkSeperate").Checked = false;
            Assert.True(Get<TabControl>("tbParams").TabPages.Contains(Get<TabPage>("tpExample")));
            Assert.True(Grid.Columns["FieldLength"].Visible);

            Get<TextBox>("txtUserText").Text = "001001Apple";
            // Mono's RichTextBox keeps no colour per range, so only the copied line is checked here.
            Assert.Equal("001001Apple", Get<RichTextBox>("txtSeperateText").Text);

            Grid.CurrentCell = Grid[Grid.Columns["FieldLength"].Index, 0];
            Grid.BeginEdit(true);
            KeyPressEventArgs letter = new KeyPressEventArgs('a');
            KeyPressEventArgs digit = new KeyPressEventArgs('7');
            MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            // OnKeyPress is invoked on the editing control directly; the letter is marked handled,
            // which rejects it, and the digit is let through.
            keyPress.Invoke(Grid.EditingControl, new object[] { letter });
            keyPress.Invoke(Grid.EditingControl, new object[] { digit });
            Assert.True(letter.Handled);
            Assert.False(digit.Handled);
        }

        [Fact]
        public void ImportMethodIsReadBackAndAFailedSaveAsIsReported()
        {
            ImportConfigForFile config = new ImportConfigForFile("BSoft");
            config.ImportMethod = "Ftp";
            Assert.True(config.SaveSettings());
            Assert.Equal("Ftp", new ImportConfigForFile("BSoft").ImportMethod);

            // Save-as returns false, rather than throwing, when the target folder is one the test
            // never creates.
            Assert.False(config.SaveSettingsAs(Path.Combine(Work, "missing", "other.xml")));
        }

        [Fact]
        public void RuleAttributeIsFoundByCaption()
        {
            ImportConfigForFile config = new ImportConfigForFile("BSoft");
            // The rule behind the caption Sell by may not be edited in the grid, while the Price
            // rule may; the attribute comes back as properties looked up by name.
            Assert.Equal(false, config.GetRegularAttribute("Sell by", typeof(AttributeForDataGridView))["CanEdit"]);
            Assert.Equal(true, config.GetRegularAttribute("Price", typeof(AttributeForDataGridView))["CanEdit"]);
        }
    }
}
