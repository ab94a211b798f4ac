/*
 * Indexes folders by ID, each access querying a new Folder through ByID.
 */
namespace DMSLib
{
    public class FolderSet
    {
        public Folder this[int id]
        {
            get { return Folder.ByID(id); }
        }
    }
}
