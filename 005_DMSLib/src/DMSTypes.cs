/*
 * Declares the library's shared contracts: the document cache interface, file filters keyed by
 * extension, the event and callback delegates that supply an install directory or a cache, and the
 * thumbnail format enum.
 */
using System.Timers;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Channels;


namespace DMSLib
{
    /// <summary>
    /// Representação Cache de informação da BD
    /// </summary>
    public interface IDMSCache
    {
        Document GetDocument(int id);
        /// <summary>
        /// Lets callers ask for a Document subtype directly; DMSCache resolves it through that
        /// subtype's own static ByID.
        /// </summary>
        T GetDocument<T>(int id) where T : Document;
    }

    /// <summary>
    /// Event Handler
    /// </summary>
    /// <param name="idEvent"></param>
    /// <param name="data"></param>
    public delegate void DMSEventHandler(int idEvent, string data);

    public interface IDMSFileFilter
    {
        string Extension { get; }
        bool FilterProps(DMSFileFilterData data);
    }

    public delegate string GetInstallDirCallback();

    public delegate IDMSCache InitializeCacheCallback();

    #region Enums & Constants

    public enum ThumbnailFormat
    {
        PNG = 1,
        PDGVec = 2,
        /// <summary>
        /// Alias of PDGVec: both names carry the value 2, so they compare equal and one switch
        /// cannot list both as case labels.
        /// </summary>
        D3DMetaFile = PDGVec
    }

    #endregion
}
