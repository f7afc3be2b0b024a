/*
 * Nests a handler delegate taking a sender and an ImportManagerEventArgs.
 */
namespace LorreRoManager
{
    public class ImportManagerEvent
    {
        public ImportManagerEvent()
        {
        }

        public delegate void ImportManagerEventHandler(object sender, ImportManagerEventArgs e);
    }
}
