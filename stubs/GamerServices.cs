// Stand-in for Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in, trial mode and
// marketplace), which no package serves. Only the members the game calls: nobody is ever
// signed in, and the game stays in trial mode (not purchased) unless a test switches it off.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        // not purchased; only a test may set it
        public static bool IsTrialMode { get; internal set; } = true;

        public static bool IsVisible { get; private set; }

        public static void ShowMarketplace(PlayerIndex player)
        {
            throw new InvalidOperationException("No Xbox LIVE marketplace: nobody is signed in.");
        }
    }

    public class GuideAlreadyVisibleException : Exception
    {
    }

    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public class SignedInGamer : Gamer
    {
        public bool IsSignedInToLive { get; private set; }
    }

    public class SignedInGamerCollection
    {
        // nobody signs in here
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }
}
