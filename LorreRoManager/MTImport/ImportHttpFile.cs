/*
 * Fetches one remote file over HTTP into the local path toFile and returns true, or false if any
 * step throws.
 */
using BrasaLor;
using System;
using System.IO;
using System.Net;

namespace MTImport
{
    public class ImportHttpFile : AbstractImport
    {
        public override object Import(object args)
        {
            try
            {

                ImportFileEntity entity = GetImportFileEntity();

                // Any old copy is deleted before the download; a failure here or in the download
                // ends in the catch as false.
                if (File.Exists(toFile)) File.Delete(toFile);


                string url = null;

                using (WebClient wc = new WebClient())
                {
                    url = CheckUrlName(entity.ImportURL) + entity.FileName;

                    wc.DownloadFile(url, toFile);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;

        }
    }
}
