// A stand-in for the Amazon GameCircle sign-in/achievements plug-in: it authenticates and records
// each achievement reported to it.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class GameCircleSocial : ISocialPlatform
{
    public static GameCircleSocial Instance { get; } = new GameCircleSocial();

    public List<string> Achievements { get; } = new List<string>();

    public ILocalUser localUser { get; } = new LocalUser();

    public void ReportProgress(string achievementID, double progress, Action<bool> callback)
    {
        Achievements.Add(achievementID);
        callback(true);
    }
}
