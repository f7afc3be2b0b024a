/*
 * Copies a source file from a local or shared folder to toFile. It returns false when the path is
 * empty, the source is missing, the copy throws or no file exists afterwards.
 */
using System;
using System.IO;
using BrasaLor;

namespace MTImport
{
    /// <summary>
    /// 说明：本地导入方案
    /// </summary>
    public class ImportLocalFile : AbstractImport
    {
        /// <summary>
        /// 导入本地文件，并使之符合数据接口定义。
        /// </summary>
        /// <param name="args">参数</param>
        /// <returns>是否导入成功标记</returns>
        public override object Import(object args)
        {
            ImportFileEntity importFileEntity = this.GetImportFileEntity();
            //增加对地址的处理
            string fileName = this.CheckUrlName(importFileEntity.ImportURL) + importFileEntity.FileName;
            //若文件名称为空，则导入失败
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            //若源文件不存在，则导入失败
            if (!File.Exists(fileName))
            {
                return false;
            }
            try
            {
                // The third argument lets the copy overwrite an existing Import.csv.
                File.Copy(fileName, toFile, true);
            }
            catch (Exception)
            {
                return false;
            }
            if (!File.Exists(toFile))
            {
                return false;
            }
            return true;
        }
    }
}
