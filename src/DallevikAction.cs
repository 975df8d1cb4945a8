namespace TaldaFen
{
    /// <summary>
    /// Log actions, stored in LocalDallevikLog.Action.
    /// </summary>
    public static class DallevikAction
    {
        public const string Login = "Login";
    }

}
