namespace CoolPrintPreview
{
    /// <summary>
    /// Lists all supported zoom modes.
    /// </summary>
    enum ZoomMode
    {
        /// <summary>
        /// 100% zoom.
        /// </summary>
        ActualSize = 0,

        /// <summary>
        /// Full page visible.
        /// </summary>
        FullPage = 1,

        /// <summary>
        /// Page width visible.
        /// </summary>
        PageWidth = 2,

        /// <summary>
        /// Two pages displayed.
        /// </summary>
        TwoPages = 3,

        /// <summary>
        /// Custom zoom.
        /// </summary>
        Custom = 4
    }
}
