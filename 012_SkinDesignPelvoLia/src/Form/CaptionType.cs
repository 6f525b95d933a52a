namespace SkinDesign.PelvoLia.Form
{
    /// <summary>
    /// Abstract enumerator for the standard caption buttons
    /// </summary>
    public enum CaptionType
    {
        /// <summary>
        /// Button for minimization
        /// </summary>
        Minimize,
        /// <summary>
        /// Button for maximization
        /// </summary>
        Maximize,
        /// <summary>
        /// Button for restore
        /// </summary>
        Restore,
        /// <summary>
        /// Button for context help
        /// </summary>
        Help,
        /// <summary>
        /// Button for closing
        /// </summary>
        Close,
        /// <summary>
        /// Button for toggling docking
        /// </summary>
        Dock
    }
}
