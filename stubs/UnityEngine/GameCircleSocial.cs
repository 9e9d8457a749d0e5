// A stand-in for the Amazon GameCircle sign-in/achievements plug-in: like Unity's local platform, it authenticates and
// records each achievement reported to it.
using UnityEngine.SocialPlatforms;

public class GameCircleSocial : Local
{
    public static GameCircleSocial Instance { get; } = new GameCircleSocial();
}
