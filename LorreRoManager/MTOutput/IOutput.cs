/*
 * Contract for the output stage: it writes a DataSet and reports success as a Boolean.
 */
using System;
using System.Data;

namespace MTOutput
{
    public interface IOutput
    {
        Boolean Output(DataSet dataSet);
    }
}
