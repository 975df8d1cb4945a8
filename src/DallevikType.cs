namespace TaldaFen
{
    /// <summary>
    /// Document kinds; each is the cloud store's partition key value. Int constants, because the
    /// forms assign them to int properties.
    /// </summary>
    public static class DallevikType
    {
        public const int Site = 1;
        public const int User = 2;
        public const int Company = 3;
        public const int Log = 4;
        public const int Testfixture = 5;
        public const int SystemSetting = 6;
    }

}
