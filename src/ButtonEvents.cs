namespace ButtonEvent
{
    /// <summary>
    /// Button events; a view sends its own click on its own dispatcher.
    /// </summary>
    public enum ButtonEvents
    {
        AUTO_BUTTON_ON_CLICK,
        BUTTON_ON_CLICK,
        BUTTON_ON_EXIT,
        ON_REEL_TOUCH,
        CHANG_VOICE
    }
}
