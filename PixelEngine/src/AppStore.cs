namespace PixelEngine
{
    public enum EAppStore
    {
        EAppStore_Default,
        EAppStore_Amazon,
        EAppStore_AmazonTV,
        EAppStore_Nook
    }

    /// <summary>
    /// Awards achievements on the store's service.
    /// </summary>
    public interface IAchievementInterface
    {
        void AwardAchievement(string name);
    }

    /// <summary>
    /// The store the game is built for and its services.
    /// </summary>
    public static class AppStore
    {
        public static EAppStore StoreType { get; set; }

        public static string AppID { get; set; }

        public static string UpsellAppID { get; set; }

        /// <summary>
        /// Null unless the host sets it.
        /// </summary>
        public static IAchievementInterface AchievementInterface { get; set; }

        public static bool IsKidsOnly
        {
            get { return false; }
        }
    }
}
