namespace TaldaFen
{
    /// <summary>
    /// Log channels, stored in LocalDallevikLog.Channel.
    /// </summary>
    public static class DallevikChannel
    {
        public const string App = "App";
    }

}
