// A stand-in for Unity, the host program: Unity's social platform interfaces and its local platform.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportProgress(string achievementID, double progress, Action<bool> callback);
    }

    /// <summary>
    /// A local user that signs in at once.
    /// </summary>
    public class LocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    /// <summary>
    /// The platform Social.Active starts with: it authenticates and records what is reported.
    /// </summary>
    public class Local : ISocialPlatform
    {
        public List<string> Reported { get; } = new List<string>();

        public ILocalUser localUser { get; } = new LocalUser();

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Reported.Add(achievementID);
            callback(true);
        }
    }
}
