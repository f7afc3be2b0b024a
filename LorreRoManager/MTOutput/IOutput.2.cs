/*
 * Contract for writing out a parsed DataSet; Output reports whether it succeeded.
 */
using System.Data;

namespace MTOutput
{
    /// <summary>
    /// 输出接口
    /// </summary>
    public interface IOutput
    {
        bool Output(DataSet dataSet);
    }
}
