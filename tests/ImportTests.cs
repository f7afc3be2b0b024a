/*
 * Tests of the import of a local source file. Each run goes through the manager built for BSoft,
 * the import window, or the program itself. The tests check how the source is copied and backed
 * up, and how CSV, delimited, fixed-width and workbook sources are parsed. They also check how a
 * bad line is skipped, what the PLU and ET exports hold, and how the window reports progress,
 * refuses a second run, cancels on close and runs unattended.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using BrasaLor;
using LorreRo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The import job with a local source, through the manager the program builds. The shipped
    /// scheme reads: plu_nr, Name, VK_Preis, Stueck, SellByDays, DepartmentNo, part_a.
    /// </summary>
    public class ImportTests : ProgramFolderTest
    {
        /// <summary>
        /// Two products. The expected exports show price 199 as 1.99, kg as 0 and st as 1, and 0700
        /// as 7 and 0201 as 60 days. The part_a text moves to ET, and a product with text carries
        /// its plu_nr as extra text number.
        /// </summary>
        private const string Products = "plu,name,price,unit,sell,dep,text\n1001,Apple,199,kg,0700,5,Fresh apples\n1002,Pear,250,st,0201,6,\n";

        private void UseCsvParser()
        {
            SetConfig("BSoft", "ParseMethod", "MTParseFile.ParseCSVFile");
        }

        [Fact]
        public void LocalFetchCopiesTheSourceBacksItUpAndExports()
        {
            string source = Source("products.csv", Products);
            string bak = Path.Combine(Work, "bak");
            SetConfig("File", "IsBackup", "True");
            SetConfig("File", "BakFolder", bak);

            Assert.True(RunImport());

            // The local fetch copies the source to Import.csv in the program folder, and the
            // backup folder gets exactly one copy.
            Assert.Equal(Products, File.ReadAllText(Path.Combine(Dir, "Import.csv")));
            Assert.Equal(Products, File.ReadAllText(Directory.GetFiles(bak).Single()));
            Assert.Equal(MulUtilty.GetPrompt("Str_Over"), Messages.Last());
            Assert.Equal(new[] { "1001,Apple,1.99,,0,0,0,7,,5,1001", "1002,Pear,2.5,,1,0,0,60,,6,0" }, Export("PLU"));
            Assert.Equal(new[] { "5,1001,<p font=0>Fresh apples,<p font=0>,<p font=0>,<p font=0>", "6,0,<p font=0>,<p font=0>,<p font=0>,<p font=0>" }, Export("ET"));

            File.Delete(source);
            // With the source gone the fetch fails and the run returns false.
            Assert.False(RunImport());
            Assert.Equal(MulUtilty.GetPrompt("Str_GetFileErr"), Messages.Last());
        }

        [Fact]
        public void ParsesDelimitedTextFromTheDataStartRow()
        {
            UseCsvParser();
            // The setting holds the escaped form "\t", which stands for a tab. CSVDataStart 3
            // skips the title line and the header line.
            SetConfig("File", "Seperator", "\\t");
            SetConfig("File", "CSVDataStart", "3");
            Source("products.txt", "Product list\nplu\tname\n1001\t\"Apple, red\"\t199\tkg\t0700\t5\tFresh\n\n1002\tPear\n");

            Assert.True(RunImport());

            // The quoted name keeps its comma and quotes, and the blank line gives no row. The
            // short Pear line leaves the price empty and takes fallbacks for the rest: unit 1,
            // sell-by 0, department 0.
            Assert.Equal(new[] { "1001,\"Apple, red\",1.99,,0,0,0,7,,5,1001", "1002,Pear,,,1,0,0,0,,0,0" }, Export("PLU"));
        }

        [Fact]
        public void ParsesFixedWidthTextByTheSchemeWidths()
        {
            UseCsvParser();
            // Without a separator each line is cut by the FieldLength of the scheme's fields, in
            // order.
            SetConfig("File", "UseSeperator", "False");
            SetConfig("File", "CSVDataStart", "1");
            // Widths 6, 20, 8, 3, 4, 2, 30.
            Source("products.txt", "001001Apple               00000199kg 070005Fresh apples\n001002Pear");

            Assert.True(RunImport());

            // Leading zeros stay in plu_nr and the department (001001, 05), while the padded name
            // is trimmed. The short second line fills only plu_nr and the name.
            Assert.Equal(new[] { "001001,Apple,1.99,,0,0,0,7,,05,001001", "001002,Pear,,,1,0,0,0,,0,0" }, Export("PLU"));
            Assert.Equal("05,001001,<p font=0>Fresh apples,<p font=0>,<p font=0>,<p font=0>", Export("ET")[0]);
        }

        [Fact]
        public void ParsesTheChosenSheetOfAWorkbook()
        {
            string source = Path.Combine(Work, "products.xlsx");
            File.Copy(Path.Combine(Dir, "data", "products.xlsx"), source);
            SetIni("SourceFileName", source);
            // The second sheet of the workbook, read from its third row.
            SetConfig("File", "SheetIndex", "2");
            SetConfig("File", "ExcelDataStart", "3");

            Assert.True(RunImport());

            Assert.Equal(new[] { "2001,Cheese,12.5,,0,0,0,3,,7,2001", "2002,Bread,3,,1,0,0,0,,8,0" }, Export("PLU"));
        }

        [Fact]
        public void BadLineIsCountedLoggedAndSkipped()
        {
            UseCsvParser();
            // The first line is skipped as header. The sell-by value 07x0 throws in its rule, so
            // that line is logged, counted as an error and left out, and the Pear line still
            // imports.
            Source("products.csv", "header\n1001,Apple,199,kg,07x0,5\n1002,Pear,250,st,0201,6\n");

            Assert.True(RunImport());

            Assert.Equal(new[] { "1002,Pear,2.5,,1,0,0,60,,6,0" }, Export("PLU"));
            string log = File.ReadAllText(Path.Combine(Dir, "LorreRo.log"));
            Assert.Contains("Parse file error : line 1", log);
            Assert.Contains("Parse file OK : success 1 error 1", log);
        }

        [Fact]
        public void ExportUsesTheSplitAndLeavesOutTablesTheSchemeDoesNotFill()
        {
            UseCsvParser();
            // ExportSplit, also given in escaped form, separates the export columns with a tab.
            SetIni("ExportSplit", "\\t");
            Source("products.csv", Products);
            Assert.True(RunImport());
            Assert.Equal("1001\tApple\t1.99\t\t0\t0\t0\t7\t\t5\t1001", Export("PLU")[0]);

            // Without a part_ field no ET export is written, without plu_nr no PLU export.
            string scheme = Path.Combine(Dir, "ParseParam.xml");
            XDocument shipped = XDocument.Load(scheme);
            foreach (string field in new[] { "part_a", "plu_nr" })
            {
                // Each pass starts again from the shipped scheme, so only one field is renamed at
                // a time.
                XDocument changed = new XDocument(shipped);
                changed.Root.Elements("FileFormat").Single(row => (string)row.Element("FieldName") == field)
                    .SetElementValue("FieldName", field == "part_a" ? "Extra_Text_Nr" : "VK_Preis2");
                changed.Save(scheme);
                Assert.True(RunImport());
                string skipped = field == "part_a" ? "ET" : "PLU";
                Assert.False(File.Exists(Path.Combine(Dir, "Export_" + skipped + ".csv")));
                // The other table is still exported with both products.
                Assert.Equal(2, Export(skipped == "ET" ? "PLU" : "ET").Length);
            }
        }

        [Fact]
        public void ImportWindowShowsProgressAndRefusesASecondRun()
        {
            Source("products.csv", Products);
            using (FrmImportManagerForFile form = new FrmImportManagerForFile("BSoft"))
            {
                form.Show();
                ProgressBar progress = form.Controls.OfType<ProgressBar>().Single();
                Label info = form.Controls.OfType<Label>().Single();
                Button start = form.Controls.OfType<Button>().First(b => b.Text == "Start");

                start.PerformClick();
                // The click returns after the run, so the bar and label already show the end: 100
                // and the Str_Over prompt.
                Assert.Equal(100, progress.Value);
                Assert.Equal(MulUtilty.GetPrompt("Str_Over"), info.Text);

                bool created;
                // While this test holds the mutex named "Single Object", a run is refused. The
                // window shows Str_ImportErr, and RunImport returns false with the single-running
                // prompt as its last message.
                using (Mutex other = new Mutex(true, "Single Object", out created))
                {
                    start.PerformClick();
                    Assert.Equal(MulUtilty.GetPrompt("Str_ImportErr"), info.Text);
                    Assert.False(RunImport());
                    Assert.Equal(MulUtilty.GetPrompt("Str_SingleRunning_Break"), Messages.Last());
                    other.ReleaseMutex();
                }
            }
        }

        [Fact]
        public void ClosingTheWindowCancelsARunningImport()
        {
            // A server that takes the connection and never answers keeps the fetch waiting.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            SetIni("FetchMethod", "Ftp");
            SetIni("URL", "ftp://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
            SetIni("SourceFileName", "products.csv");
            FrmImportManagerForFile form = new FrmImportManagerForFile("BSoft");
            form.Show();
            // The test relies on this WinForms timer firing while PerformClick is still inside
            // Execute. The close then has to cancel the waiting fetch well within the 20 seconds
            // checked below.
            System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 1000 };
            close.Tick += (sender, e) => { close.Stop(); form.Close(); };
            close.Start();
            Stopwatch watch = Stopwatch.StartNew();

            form.Controls.OfType<Button>().First(b => b.Text == "Start").PerformClick();

            Assert.True(form.IsDisposed);
            Assert.True(watch.Elapsed.TotalSeconds < 20);
            silent.Stop();
        }

        [Fact]
        public void UnattendedRunImportsAndExitsByItself()
        {
            Source("products.csv", Products);
            // A one-second countdown followed by a self-closing window lets the program finish
            // without anyone clicking.
            SetConfig("BSoft", "IsStartDelay", "True");
            SetConfig("BSoft", "DelayTime", "1");
            SetConfig("BSoft", "IsDlgHide", "True");

            // NoSuchCode must also produce the two PLU rows, which shows the program falling back
            // to BSoft. The export is deleted before each pass, so each pass has to write its own.
            foreach (string code in new[] { "BSoft", "NoSuchCode" })
            {
                File.Delete(Path.Combine(Dir, "Export_PLU.csv"));
                ProcessStartInfo start = new ProcessStartInfo("mono", "LorreRo.exe " + code);
                start.WorkingDirectory = Dir;
                start.UseShellExecute = false;
                using (Process program = Process.Start(start))
                {
                    Assert.True(program.WaitForExit(60000));
                }
                Assert.Equal(2, Export("PLU").Length);
            }
        }
    }
}
