/*
 * Contract for the import stage: it takes an untyped argument and returns an untyped result.
 */
namespace MTImport
{
    public interface IImport
    {
        object Import(object args);
    }
}
