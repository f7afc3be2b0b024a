/*
 * Runs a file import as a three-stage pipeline on a worker thread. It first fetches a file into
 * Import.csv beside the entry executable, then parses that file into a DataSet, then hands the
 * DataSet to an output component. Each stage's class is loaded from assembly and class names held
 * in the import configuration that the constructor loads. Progress and errors reach listeners
 * through Notify, using one shared event-args object whose Percent climbs 10, 30, 40, 60, 70, 90,
 * 100. Execute starts the thread, pumps UI messages until the thread ends, and returns the Result
 * set by the output stage.
 */
using System;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using System.Data;

using BrasaLor;
using MTImportConfig;
using MTParseFile;
using MTOutput;
using static LorreRoManager.ImportManagerEvent;
using MTImport;

namespace LorreRoManager
{
    /// <summary>
    /// 文件类型导入管理器
    /// </summary>
    public class ImportManagerForFile : AbstractImportManager
    {
        private string _code;
        private ImportConfigForFile _importConfig;

        /// <summary>
        /// 初始化类
        /// </summary>
        /// <param name="code">配置代码</param>
        public ImportManagerForFile(string code) : base(code)
        {
            // The cast throws if the configuration built for this code is not an
            // ImportConfigForFile.
            _importConfig = (ImportConfigForFile)ImportConfigFactory.CreateConfig(code);
            _code = code;

            _importConfig.LoadSettings();
            // HasET is a static flag shared across the process. It is reset here and set true when
            // any row in the first table has a FieldName containing "part_" in any case and a
            // FieldBelongs containing "ET" in that exact case.
            Utility.HasET = false;
            if (_importConfig.ParamFieldListDS != null)
            {
                for (int i = 0; i < _importConfig.ParamFieldListDS.Tables[0].Rows.Count; i++)
                {
                    if ((_importConfig.ParamFieldListDS.Tables[0].Rows[i]["FieldName"].ToString().ToLower().Contains("part_"))
                        && _importConfig.ParamFieldListDS.Tables[0].Rows[i]["FieldBelongs"].ToString().Contains("ET"))
                    {
                        Utility.HasET = true;
                        break;
                    }
                }
            }
            else
            {
                // Without a field list, the flag defaults to true.
                Utility.HasET = true;
            }
        }

        /// <summary>
        /// 开启线程的方法
        /// </summary>
        protected override void DoWork()
        {
            ImportManagerEventArgs e = new ImportManagerEventArgs();
            // FetchMethod is read from the Import section of Config\Config.ini next to the
            // executable and selects the fetch class below. The empty default produces the class
            // name MTImport.ImportFile.
            string strConfigFile = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Config\\Config.ini";
            string fetchMethod = Utility.ReadIniData("Import", "FetchMethod", "", strConfigFile);

            // 复制文件
            e.Percent += 10;
            e.ProcessInfo = String.Format(MulUtilty.GetPrompt("Str_GetFile"), fetchMethod);
            e.ErrorInfo = String.Empty;
            // The same args object is changed and re-sent at every step, so listeners always see
            // one instance whose Percent keeps accumulating; here it reaches 10.
            Notify(this, e);
            Thread.Sleep(100);

            try
            {
                // Deleting the previous Import.csv first means a file left over from an earlier
                // run never reaches the parse stage. File.Delete does not throw when the file is
                // absent.
                File.Delete(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Import.csv");
                // 转入文件
                string strImport = String.Format("MTImport.Import{0}File", fetchMethod);
                IImport import = ImportFactory.CreateInstance(_importConfig.ImportAssembly,
                                                        strImport,
                                                        _code);
                // If ImportFactory returned null, this call throws and the outer catch reports
                // Str_GetFileErr. A false result reports the same prompt and returns here.
                bool bResultImport = (bool)import.Import("");
                if (bResultImport)
                {
                    e.Percent += 20;
                    e.ProcessInfo = MulUtilty.GetPrompt("Str_GotFile");
                    e.ErrorInfo = String.Empty;
                }
                else
                {
                    // Failure paths force Percent to 100, which tells listeners that the run has
                    // ended.
                    e.Percent = 100;
                    e.ProcessInfo = String.Empty;
                    e.ErrorInfo = MulUtilty.GetPrompt("Str_GetFileErr");
                    Notify(this, e);
                    return;
                }
                Notify(this, e);
                try
                {
                    // The backup copies Import.csv into BakFolder as Import_yyyyMMddHHmmss.csv,
                    // creating the folder if needed. Any backup error is swallowed, so it never
                    // stops the import.
                    if (_importConfig.IsBackup)
                    {
                        string strFileName = "Import_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
                        if (!Directory.Exists(_importConfig.BakFolder))
                        {
                            Directory.CreateDirectory(_importConfig.BakFolder);
                        }
                        File.Copy(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Import.csv", _importConfig.BakFolder + "\\" + strFileName, true);
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
                e.Percent = 100;
                e.ProcessInfo = String.Empty;
                e.ErrorInfo = MulUtilty.GetPrompt("Str_GetFileErr");
                Notify(this, e);
                return;
            }

            IParseFile pFile = ParseFileFactory.CreateInstance(_importConfig.ParseAssembly,
                                                               _importConfig.ParseMethod,
                                                               _code);
            e.Percent += 10;
            DataSet dsResult = new DataSet();
            e.ProcessInfo = MulUtilty.GetPrompt("Str_ParseFile");
            e.ErrorInfo = String.Empty;
            Notify(this, e);
            try
            {
                // ParamFile is the parser's argument. A null DataSet only reports
                // Str_ParseFileErr; the run still goes on to the output stage with that null.
                dsResult = pFile.ParseFile(_importConfig.ParamFile);

                if (dsResult != null)
                {
                    e.Percent += 20;
                    e.ProcessInfo = MulUtilty.GetPrompt("Str_ParseFileOK");
                    e.ErrorInfo = String.Empty;
                }
                else
                {
                    e.Percent += 20;
                    e.ProcessInfo = String.Empty;
                    e.ErrorInfo = MulUtilty.GetPrompt("Str_ParseFileErr");
                }
                Notify(this, e);
            }
            catch (Exception)
            {
                e.Percent = 100;
                e.ProcessInfo = String.Empty;
                e.ErrorInfo = MulUtilty.GetPrompt("Str_ParseFileErr_Break");
                Notify(this, e);
                return;
            }

            e.Percent += 10;
            e.ProcessInfo = String.Format(MulUtilty.GetPrompt("Str_ParseResult"), "");
            e.ErrorInfo = String.Empty;
            Notify(this, e);

            try
            {
                // 输出数据
                IOutput output = OutputFactory.CreateInstance(_importConfig.OutputAssembly,
                                                              _importConfig.OutputMethod,
                                                              _code);
                // OutputFactory returns null when loading fails. This call then throws, and the
                // catch reports Str_ParseResultErr_Break.
                bool bResult = output.Output(dsResult);

                if (bResult)
                {
                    e.Percent += 20;
                    e.ProcessInfo = MulUtilty.GetPrompt("Str_ParseResultOK");
                    e.ErrorInfo = String.Empty;
                }
                else
                {
                    e.Percent += 20;
                    e.ProcessInfo = String.Empty;
                    e.ErrorInfo = MulUtilty.GetPrompt("Str_ParseResultErr");
                }
                // Result is written only here, so any earlier failure leaves the false that
                // Execute assigned.
                Result = bResult;
                Notify(this, e);
            }
            catch (Exception)
            {
                e.Percent = 100;
                e.ProcessInfo = String.Empty;
                e.ErrorInfo = MulUtilty.GetPrompt("Str_ParseResultErr_Break");
                Notify(this, e);
                return;
            }

                // This point is reached whenever output did not throw, even if it returned false.
                // Percent is forced to 100 and Str_Over is sent.
                e.Percent = 100;
                e.ProcessInfo = MulUtilty.GetPrompt("Str_Over");
                e.ErrorInfo = String.Empty;
                Notify(this, e);

        }

        #region AbstractExecutor 成员

        /// <summary>
        /// 开启线程
        /// </summary>
        /// <param name="args">操作对象</param>
        public override bool Execute(Object args)
        {
            // Result is reset before the thread starts because DoWork writes it only after a
            // completed output call.
            Result = false;
            try
            {
                this.WorkThread.Start();

                // The calling thread waits here but keeps its message loop running with DoEvents,
                // polling every 20 ms until the worker ends.
                while (this.IsAlive)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                return Result;
            }
            catch (Exception)
            {
                // Any exception raised while starting or waiting for the thread makes Execute
                // return false.
                return false;
            }
        }
        #endregion
    }
}
