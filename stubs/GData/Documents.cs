/*
 * Stand-in for the Google Data (GData) documents library: 007's MItem only holds a document
 * entry and a document in two fields, so the two types carry nothing.
 */
namespace Google.GData.Documents
{
    public class DocumentEntry
    {
    }
}

namespace Google.Documents
{
    public class Document
    {
    }
}
