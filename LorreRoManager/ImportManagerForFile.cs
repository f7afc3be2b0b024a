/*
 * Runs an import in three stages: it fetches a file through an importer class chosen from the ini
 * "FetchMethod" value, parses it with the configured parser, and passes the resulting DataSet to
 * the configured output. Progress and errors are reported through Notify, using one shared
 * event-args object. The constructor loads the config and sets the static BrasaLor.Utility.HasET
 * and HasPLU flags, which OutputCSVFile later reads, so building a new instance resets them for
 * the whole process. Execute holds a named mutex, starts WorkThread so DoWork runs on it, and
 * returns the Result that DoWork sets.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.IO;
using System.Reflection;
using BrasaLor;
using MTImportConfig;

namespace LorreRoManager
{
    /// <summary>
    /// 文件操作管理類
    /// </summary>
    public class ImportManagerForFile : AbstractImportManager
    {
        #region 數據集

        /// <summary>
        /// 配置的code
        /// </summary>
        private string _code;

        /// <summary>
        /// 導入類配置實例
        /// </summary>
        private ImportConfigForFile _importConfig;

        #endregion

        #region 構造類

        /// <summary>
        /// ImportManagerForFile的構造函數
        /// </summary>
        /// <param name="code">配置的Code</param>
        public ImportManagerForFile(string code)
            : base(code)
        {
            // The UI culture is made to match the current culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            // CreateConfig returns null on any error; the cast passes that null through, and
            // LoadSettings below then throws out of the constructor.
            _importConfig = (ImportConfigForFile)ImportConfigFactory.CreateConfig(code);
            _code = code;


            try
            {
                // Any failure to remove the log, such as a locked file, is ignored.
                File.Delete(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\LorreRo.log");
            }
            catch (Exception)
            {
            }

            _importConfig.LoadSettings();
            // Both flags are cleared first, so values left by an earlier instance cannot carry
            // over into this scan.
            BrasaLor.Utility.HasET = false;
            BrasaLor.Utility.HasPLU = false;
            if (_importConfig.ParamFieldListDS != null)
            {
                foreach (System.Data.DataRow dr in _importConfig.ParamFieldListDS.Tables[0].Rows)
                {
                    // FieldName is matched case-insensitively, but FieldBelongs is matched
                    // case-sensitively; for example, "Part_A" with "ET" sets HasET.
                    if (dr["FieldName"].ToString().ToLower().Contains("part_") && dr["FieldBelongs"].ToString().Contains("ET"))
                    {
                        BrasaLor.Utility.HasET = true;
                    }
                    if (dr["FieldName"].ToString().ToLower().Contains("plu_nr") && dr["FieldBelongs"].ToString().Contains("PLU"))
                    {
                        BrasaLor.Utility.HasPLU = true;
                    }
                }
            }
            else
            {
                // With no field list at all, both tables stay enabled for output.
                BrasaLor.Utility.HasET = true;
                BrasaLor.Utility.HasPLU = true;
            }
        }

        #endregion

        #region ImportManagerBase 成員

        /// <summary>
        /// 工作函數
        /// </summary>
        protected override void DoWork()
        {
            // This one instance is changed and re-sent at every step, so Percent adds up. On full
            // success it goes 10, 30, 40, 60, 70, 90, then 100; every failure jumps it to 100.
            ImportManagerEventArgs eventArgs = new ImportManagerEventArgs();

            string sConfigPath = BrasaLor.Utility.sConfigPath;
            // The default is empty, so a missing key gives the class name "MTImport.ImportFile".
            string fetchMethod = Utility.ReadIniData("Import", "FetchMethod", string.Empty, sConfigPath);

            //提示：開始獲取
            eventArgs.Percent = eventArgs.Percent + 10;
            eventArgs.ProcessInfo = string.Format(MulUtilty.GetPrompt("Str_GetFile"), fetchMethod);
            eventArgs.ErrorInfo = string.Empty;
            Notify(this, eventArgs);

            System.Threading.Thread.Sleep(100);

            // Any exception in this block, including a null importer returned by the factory, ends
            // the run with the GetFileErr message at 100%.
            try
            {
                // The old Import.csv is cleared so the backup below cannot copy a file left over
                // from an earlier run.
                File.Delete(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Import.csv");

                // For example, FetchMethod "Ftp" builds "MTImport.ImportFtpFile".
                string className = "MTImport.Import" + fetchMethod + "File";
                //獲取文件
                MTImport.IImport import =
                    MTImport.ImportFactory.CreateInstance(_importConfig.ImportAssembly, className, _code);

                //獲取文件是否成功（有打開和寫入的操作）
                bool result =(bool)import.Import("");

                //判斷獲取文件成功與否
                if (result)
                {
                    eventArgs.Percent = eventArgs.Percent + 20;
                    eventArgs.ProcessInfo = MulUtilty.GetPrompt("Str_GotFile");
                    eventArgs.ErrorInfo = string.Empty;
                }
                else
                {
                    eventArgs.Percent = 100;
                    eventArgs.ProcessInfo = string.Empty;
                    eventArgs.ErrorInfo = MulUtilty.GetPrompt("Str_GetFileErr");

                    Notify(this, eventArgs);

                    return;
                }

                Notify(this, eventArgs);

                try
                {
                    //複製文件到目的目錄
                    if (_importConfig.IsBackup)
                    {
                        // The 14-digit timestamp has one-second resolution, so two backups in the
                        // same second overwrite each other, because the copy below passes
                        // overwrite true.
                        string sFile = "Import_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
                        if (!Directory.Exists(_importConfig.BakFolder))
                        {
                            Directory.CreateDirectory(_importConfig.BakFolder);
                        }

                        // Backup errors are swallowed by the inner catch, so a failed copy never
                        // fails the import.
                        File.Copy(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Import.csv", _importConfig.BakFolder + "\\" + sFile, true);
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
                eventArgs.Percent = 100;
                eventArgs.ProcessInfo = string.Empty;
                eventArgs.ErrorInfo = MulUtilty.GetPrompt("Str_GetFileErr");

                Notify(this, eventArgs);

                return;
            }

            //解析文件

            //解析文件實例
            MTParseFile.IParseFile parseFile = MTParseFile.ParseFileFactory.CreateInstance(
                _importConfig.ParseAssembly, _importConfig.ParseMethod, _code);

            eventArgs.Percent = eventArgs.Percent + 10;

            DataSet dsResult = new DataSet();

            //提示：開始解析
            eventArgs.ProcessInfo = MulUtilty.GetPrompt("Str_ParseFile");
            eventArgs.ErrorInfo = string.Empty;
            Notify(this, eventArgs);

            //解析文件
            try
            {
                // The parser reads the file named by ParamFile in the config.
                dsResult = parseFile.ParseFile(this._importConfig.ParamFile);

                if (dsResult != null)
                {
                    eventArgs.Percent = eventArgs.Percent + 20;
                    eventArgs.ProcessInfo = MulUtilty.GetPrompt("Str_ParseFileOK");
                    eventArgs.ErrorInfo = string.Empty;
                }
                else
                {
                    // A null result still adds 20 and does not end the run, so the output stage
                    // below receives it.
                    eventArgs.Percent = eventArgs.Percent + 20;
                    eventArgs.ProcessInfo = string.Empty;
                    eventArgs.ErrorInfo = MulUtilty.GetPrompt("Str_ParseFileErr");
                }

                Notify(this, eventArgs);
            }
            catch (Exception)
            {
                eventArgs.Percent = 100;
                eventArgs.ProcessInfo = string.Empty;
                eventArgs.ErrorInfo = MulUtilty.GetPrompt("Str_ParseFileErr_Break");

                Notify(this, eventArgs);
                return;
            }

            //輸出解析結果
            eventArgs.Percent = eventArgs.Percent + 10;
            // The prompt's placeholder is filled with an empty string.
            eventArgs.ProcessInfo = string.Format(MulUtilty.GetPrompt("Str_ParseResult"), "");
            eventArgs.ErrorInfo = string.Empty;
            Notify(this, eventArgs);

            try
            {
                //獲取輸出實例
                MTOutput.IOutput output = MTOutput.OutputFactory.CreateInstance(
                    _importConfig.OutputAssembly, _importConfig.OutputMethod, _code);

                //是否成功輸出
                bool resultOutput = output.Output(dsResult);
                //更新到秤
                if (resultOutput)
                {
                    eventArgs.Percent = eventArgs.Percent + 20;
                    eventArgs.ProcessInfo = MulUtilty.GetPrompt("Str_ParseResultOK");
                    eventArgs.ErrorInfo = string.Empty;
                }
                else
                {
                    eventArgs.Percent = eventArgs.Percent + 20;
                    eventArgs.ProcessInfo = string.Empty;
                    eventArgs.ErrorInfo = MulUtilty.GetPrompt("Str_ParseResultErr");
                }

                // This is the only place Result is set; every earlier return leaves the false that
                // Execute assigned.
                this.Result = resultOutput;
                Notify(this, eventArgs);
            }
            catch (Exception)
            {
                eventArgs.Percent = 100;
                eventArgs.ProcessInfo = string.Empty;
                eventArgs.ErrorInfo = MulUtilty.GetPrompt("Str_ParseResultErr_Break");
                Notify(this, eventArgs);

                return;
            }

            //完成
            eventArgs.Percent = 100;
            eventArgs.ProcessInfo = MulUtilty.GetPrompt("Str_Over");
            eventArgs.ErrorInfo = string.Empty;
            Notify(this, eventArgs);
        }

        /// <summary>
        /// 執行任務
        /// </summary>
        /// <param name="args">參數</param>
        /// <returns>任務是否成功</returns>
        public override bool Execute(object args)
        {
            // Result is reset to false so that any run ending before the output stage reports
            // failure.
            Result = false;
            bool bCreateNew;

            // The calling thread asks for ownership at creation; bCreateNew is true only when this
            // call created the named mutex. A second Execute while the mutex exists takes the
            // refusal path below.
            Mutex mx = new Mutex(true, "Single Object", out bCreateNew);

            try
            {
                if (bCreateNew)
                {
                    WorkThread.Start();

                    // Windows messages are pumped every 20 ms while the worker is alive, so the
                    // calling UI thread can still handle the Notify progress events.
                    while (IsAlive)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }

                    // The mutex is released only on the path that created and owns it.
                    mx.ReleaseMutex();
                    mx.Close();

                    return Result;
                }

                // This path reports the single-run refusal and returns the false set above.
                ImportManagerEventArgs eventArgs = new ImportManagerEventArgs();
                eventArgs.Percent = 100;
                eventArgs.ProcessInfo = string.Empty;
                eventArgs.ErrorInfo = MulUtilty.GetPrompt("Str_SingleRunning_Break");
                Notify(this, eventArgs);
                mx.Close();

                return Result;
            }
            catch (Exception)
            {
                // On error the handle is closed and the call reports failure.
                mx.Close();

                return false;
            }
        }

        #endregion
    }
}
