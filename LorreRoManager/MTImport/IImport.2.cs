using System;

namespace MTImport
{
    /// <summary>
    /// 转入接口
    /// </summary>
    public interface IImport
    {
        /// <summary>
        /// The manager casts the result to bool, so implementations must return a boxed bool.
        /// </summary>
        object Import(Object args);
    }
}
