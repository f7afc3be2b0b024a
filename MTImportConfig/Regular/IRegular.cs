/*
 * Contract for a rule that converts one imported field value to text, given the field and the
 * whole data set.
 */
namespace MTImportConfig.Regular
{
    using System.Data;

    public interface IRegular
    {
        string Description { get; set; }
        string ToolTip { get; }

        string Execue(string fieldValue, FieldEntity fieldEntity, DataSet dataSet);
    }
}
