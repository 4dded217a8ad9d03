// Stand-in for the Unity engine (Social): the platform's sign-in service. This machine has none, so the local user
// never signs in: Authenticate answers false at once.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get; } = new LocalUser();

        private class LocalUser : ILocalUser
        {
            public string id => "";

            public void Authenticate(Action<bool> callback) => callback(false);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string id { get; }

        void Authenticate(Action<bool> callback);
    }
}
