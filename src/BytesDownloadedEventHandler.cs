namespace Wellebex
{
    /// <summary>
    /// Handler for the bytes downloaded event.
    /// </summary>
    /// <param name="e">ByteArgs.</param>
    public delegate void BytesDownloadedEventHandler(ByteArgs e);
}
