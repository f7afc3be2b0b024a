/*
 * Fetches the import file from a file-system path. The source path is CheckUrlName applied to the
 * entity's ImportURL, followed by its FileName. The file is copied to toFile, and the method
 * returns true only when the copy exists afterwards.
 */
using System;
using System.IO;

namespace MTImport
{
    public class ImportLocalFile:AbstractImport
    {
        public override object Import(Object args)
        {
            ImportFileEntity ifEntity = GetImportFileEntity();
            string remoteFile = CheckUrlName(ifEntity.ImportURL) + ifEntity.FileName;

            if (String.IsNullOrEmpty(remoteFile))
            {
                return false;
            }

            if (!File.Exists(remoteFile))
            {
                return false;
            }

            try
            {
                // Overwrite is allowed, so an existing target is replaced; a copy error returns
                // false.
                File.Copy(remoteFile, toFile, true);
            }
            catch (Exception)
            {
                return false;
            }

            if (!File.Exists(toFile))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
