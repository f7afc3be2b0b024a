/*
 * Import from a local directory: it builds the source path from the INI settings and copies that
 * file over the shared Import.csv, returning a boxed bool.
 */
using System;
using BrasaLor;


using System.IO;
namespace MTImport
{
    public class ImportLocalFile : AbstractImport
    {
       
        public override object  Import(object args)
        {
            //取源文件名
            ImportFileEntity importFile = GetImportFileEntity();
            String FileName = CheckUrlName(importFile.ImportURL) + importFile.FileName;
            if (string.IsNullOrEmpty(FileName))
            {
                return false;
            }
            
            if (!File.Exists(FileName))
            {
                return false;
            }

            //拷贝到本地文件
            try
            {
                // Overwrite is on, so an earlier Import.csv is replaced. Any copy error becomes
                // false.
                File.Copy(FileName, toFile, true);

            }
            catch (Exception)
            {
               return false;
            }

            return  File.Exists(toFile);
        }
    }
}
