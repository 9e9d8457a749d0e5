using UnityEngine;

namespace PixelEngine
{
    /// <summary>
    /// Achievements over Unity's active social platform.
    /// </summary>
    public class UnitySocial : IAchievementInterface
    {
        public void Initialize()
        {
            Social.localUser.Authenticate(ok => { });
        }

        public void AwardAchievement(string name)
        {
            Social.ReportProgress(name, 100.0, ok => { });
        }
    }
}
