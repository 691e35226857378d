namespace DownloaderLibrary
{
    /// <summary>
    /// The outcome of a login or a download.
    /// </summary>
    public enum DownloadStatus
    {
        SUCCESS,
        /// <summary>The server answered, but did not log the user in.</summary>
        LOGIN_FAILED,
        /// <summary>The server could not be reached or answered with an error.</summary>
        FAILED,
        CANCELLED
    }
}
