/*
 * Contract for a rule that converts a field's raw text into the text to import, with a description
 * and a tooltip.
 */
namespace MTImportConfig.Regular
{
    public interface IRegular
    {
        string Description { get; set; }
        string ToolTip { get; }
        string Execue(string fieldValue, FieldEntity fieldEntity, System.Data.DataSet dataSet);
    }
}
