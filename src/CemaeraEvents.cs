namespace GamesEvent
{
    /// <summary>
    /// Sent when a main camera is set up.
    /// </summary>
    public enum CemaeraEvents
    {
        MAIN_CEMARA_INIT_DONE,
        FREE_MAIN_CEMARA_INIT_DONE
    }
}
