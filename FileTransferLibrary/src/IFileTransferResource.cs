namespace FileTransferLibrary
{
    /// <summary>
    /// A server or document library item that is downloaded or published. Implementations are
    /// stored with the transfers, so they must be serializable.
    /// </summary>
    public interface IFileTransferResource
    {
        bool IsEqual(IFileTransferResource other);
    }
}
