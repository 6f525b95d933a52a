namespace SkinDesign.PelvoLia.Form
{
    /// <summary>
    /// enumerator used by caption buttons to show if the mouse button is pressed and or the
    /// mouse hovers the button
    /// </summary>
    public enum CaptionButtonState
    {
        /// <summary>
        /// no special state
        /// </summary>
        Normal,
        /// <summary>
        /// mouse is pressed over this button
        /// </summary>
        Pressed,
        /// <summary>
        /// mouse hovers the button
        /// </summary>
        Over
    }
}
