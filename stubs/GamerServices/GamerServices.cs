// Plain stand-in for XNA 4's GamerServices (Xbox LIVE sign-in and Marketplace), which
// MonoGame does not have and which is not rebuilt here. The Marketplace licence is billing:
// this stand-in always answers trial mode (unpaid); ShowMarketplace changes nothing. Only a
// test's own call (the internal SetTrialMode, visible to the tests) may switch it to full.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("BrainJump.Tests")]

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        static bool isTrialMode = true;

        public static bool IsTrialMode
        {
            get { return isTrialMode; }
        }

        public static bool SimulateTrialMode { get; set; }

        public static bool IsVisible
        {
            get { return false; }
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        internal static void SetTrialMode(bool trial)
        {
            isTrialMode = trial;
        }
    }

    public class GuideAlreadyVisibleException : Exception
    {
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent
        {
            get { return true; }
        }
    }

    public class SignedInGamer
    {
        readonly GamerPrivileges privileges = new GamerPrivileges();

        public GamerPrivileges Privileges
        {
            get { return privileges; }
        }
    }

    public class SignedInGamerCollection
    {
        readonly SignedInGamer[] gamers = { new SignedInGamer(), new SignedInGamer(), new SignedInGamer(), new SignedInGamer() };

        public SignedInGamer this[PlayerIndex index]
        {
            get { return gamers[(int)index]; }
        }
    }

    public static class Gamer
    {
        public static readonly SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }
}
