using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;
using BrainJump;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrainJump.Tests
{
    /// <summary>
    /// The real game, stepped frame by frame: keys reach MonoGame's keyboard state, which
    /// the game's own InputState reads.
    /// </summary>
    public class GameDriver : Game1
    {
        static readonly MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.Static | BindingFlags.NonPublic);
        TimeSpan total = TimeSpan.Zero;

        public GameDriver(int gameVersion = 0) : base(ResetAudio(gameVersion))
        {
            RunOneFrame();
        }

        // MonoGame shuts OpenAL down when a game is disposed, and starts it only once a process
        static int ResetAudio(int gameVersion)
        {
            typeof(SoundEffect).GetField("_systemState", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
            SoundEffect.Initialize();
            return gameVersion;
        }

        public static void Keys(params Keys[] keys)
        {
            setKeys.Invoke(null, new object[] { new List<Keys>(keys) });
        }

        public void Step(int frames = 1, int ms = 16)
        {
            for (int i = 0; i < frames; i++)
            {
                total += TimeSpan.FromMilliseconds(ms);
                GameTime gameTime = new GameTime(total, TimeSpan.FromMilliseconds(ms));
                Update(gameTime);
                Draw(gameTime);
            }
        }

        // Presses and releases a key, then lets the screens settle
        public void Press(Keys key, int settleFrames = 5)
        {
            Keys(key);
            Step();
            Keys();
            Step(settleFrames);
        }

        // Moves down a menu by that many entries and chooses the entry there
        public void Choose(int entriesDown)
        {
            for (int i = 0; i < entriesDown; i++)
            {
                Press(Microsoft.Xna.Framework.Input.Keys.Down, 1);
            }
            Press(Microsoft.Xna.Framework.Input.Keys.Enter);
        }

        public BrainJumpGameScreen Top
        {
            get { return ScreenManager.screens.Last(); }
        }

        public bool Has<T>()
        {
            return ScreenManager.screens.Any(s => s is T);
        }

        protected override void Dispose(bool disposing)
        {
            Keys();
            base.Dispose(disposing);
        }
    }
}
