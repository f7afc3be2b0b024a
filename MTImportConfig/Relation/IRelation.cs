/*
 * Contract for producing a field's text value from a data set and that field's settings.
 */
namespace MTImportConfig.Relation
{
    using System.Data;

    public interface IRelation
    {
        string Execue(DataSet dataSet, FieldEntity fieldEntity);
    }
}
