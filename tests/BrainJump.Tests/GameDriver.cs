using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;
using BrainJump;

// One game at a time, all on one thread: SDL and OpenGL belong to the thread that made them
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

namespace BrainJump.Tests
{
    /// <summary>
    /// The real game, stepped frame by frame: keys reach MonoGame's keyboard state, which
    /// the game's own InputState reads.
    /// </summary>
    internal class GameDriver : Game1
    {
        /// <summary>
        /// Keyboard's non-public SetKeys sets the keys MonoGame reports as down.
        /// </summary>
        static readonly MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.Static | BindingFlags.NonPublic);
        TimeSpan total = TimeSpan.Zero;

        /// <summary>
        /// Runs before the first GameDriver exists, so even the first game saves into a fresh
        /// folder.
        /// </summary>
        static GameDriver()
        {
            NewSaveFolder();
        }

        // Saves outside trial go to a new folder of their own (the stand-in's per-user folder); returns it
        public static string NewSaveFolder()
        {
            // The "N" format is 32 hex digits with no dashes, so every call gets a distinct
            // folder.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "brainjump-tests-" + Guid.NewGuid().ToString("N"));
            // Set in this process only, and read by games made after the call.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            return folder;
        }

        // trial false: a test's own call switches the GamerServices stand-in to full
        public GameDriver(int gameVersion = 0, bool trial = true) : base(StartAudio(gameVersion))
        {
            // Set before the first frame so the game reads it from the start.
            Microsoft.Xna.Framework.GamerServices.Guide.SetTrialMode(trial);
            // the options a new process starts with
            OptionsMenuScreen.currentDifficulty = ScreenManager.startDifficulty;
            OptionsMenuScreen.currentSoundEffects = 1;
            OptionsMenuScreen.currentMusic = 1;
            OptionsMenuScreen.currentCurrency = ScreenManager.startCurrency;
            // These statics survive between games in one process, so each game resets them.
            ScreenManager.AudioManager.canPlaySFX = ScreenManager.AudioManager.canPlayMusic = true;
            RunOneFrame();
        }

        // OpenAL for the game about to be made (it stays up between games: see KeepAudio)
        internal static int StartAudio(int gameVersion)
        {
            SoundEffect.Initialize();
            return gameVersion;
        }

        public static void Keys(params Keys[] keys)
        {
            // A new list each call; no arguments releases every key.
            setKeys.Invoke(null, new object[] { new List<Keys>(keys) });
        }

        public void Step(int frames = 1, int ms = 16)
        {
            for (int i = 0; i < frames; i++)
            {
                total += TimeSpan.FromMilliseconds(ms);
                GameTime gameTime = new GameTime(total, TimeSpan.FromMilliseconds(ms));
                Update(gameTime);
                if (BeginDraw())
                {
                    Draw(gameTime);
                    EndDraw();   // presents the frame, as the game's own loop does
                }
            }
        }

        // Presses and releases a key, then lets the screens settle
        public void Press(Keys key, int settleFrames = 5)
        {
            Keys(key);
            Step();
            Keys();
            // The key is down for exactly one frame before settling.
            Step(settleFrames);
        }

        // Moves down a menu by that many entries and chooses the entry there
        public void Choose(int entriesDown)
        {
            for (int i = 0; i < entriesDown; i++)
            {
                // One settle frame is enough between moves; the final Enter gets the default five.
                Press(Microsoft.Xna.Framework.Input.Keys.Down, 1);
            }
            Press(Microsoft.Xna.Framework.Input.Keys.Enter);
        }

        // Steps frames of ms until the condition holds; false if it never does
        public bool StepUntil(Func<bool> condition, int maxFrames = 600, int ms = 16)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                // Checked before stepping, so a condition already true costs no frame. 600 frames
                // of 16 ms is about 9.6 s of game time.
                if (condition())
                {
                    return true;
                }
                Step(1, ms);
            }
            return condition();
        }

        // Lets game time pass: ms in steps of 100
        public void Wait(int ms)
        {
            // Integer division: 250 ms steps two frames (200 ms), and under 100 ms nothing
            // happens.
            Step(ms / 100, 100);
        }

        public static T Field<T>(object o, string name)
        {
            // GetField does not return a base class's private fields, so each base type is
            // searched. The most derived match wins.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                {
                    return (T)f.GetValue(o);
                }
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        // The key that answers with choice i, as SubGameScreen.XboxControlFromIterator orders them
        public static Keys AnswerKey(int i)
        {
            // Only 0 to 3 are valid; any other index throws.
            return new[] { Microsoft.Xna.Framework.Input.Keys.A, Microsoft.Xna.Framework.Input.Keys.B, Microsoft.Xna.Framework.Input.Keys.Y, Microsoft.Xna.Framework.Input.Keys.X }[i];
        }

        public SubGameScreen SubGame
        {
            // The first sub-game screen, or null when none is open.
            get { return ScreenManager.screens.OfType<SubGameScreen>().FirstOrDefault(); }
        }

        // From the start screen to the sub-game menu
        public void OpenSubGameMenu()
        {
            Press(Microsoft.Xna.Framework.Input.Keys.Enter);
            Press(Microsoft.Xna.Framework.Input.Keys.Enter);
        }

        // Chooses the sub-game that many entries down the sub-game menu and waits for it
        public SubGameScreen OpenSubGame(int entriesDown)
        {
            Choose(entriesDown);
            StepUntil(() => SubGame != null && SubGame.IsActive);
            return SubGame;
        }

        public SaveGameData Stats(SUBGAME_TYPE type)
        {
            // Stats are kept per difficulty, then per sub-game type.
            return ScreenManager.saveGameData[(int)OptionsMenuScreen.currentDifficulty][(int)type];
        }

        public BrainJumpGameScreen Top
        {
            // Last throws when there are no screens.
            get { return ScreenManager.screens.Last(); }
        }

        public bool Has<T>()
        {
            return ScreenManager.screens.Any(s => s is T);
        }

        /// <summary>
        /// Keys are released first so the next game starts with none held. Audio is kept before
        /// base disposal. Then finalizers of this game run now, while OpenAL is still up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Keys();
            Microsoft.Xna.Framework.GamerServices.Guide.SetTrialMode(true);
            KeepAudio();
            Content.Unload();
            base.Dispose(disposing);
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        // OpenAL stays up for the whole test run: cues of a finished game are finalized later,
        // and must not find it shut down
        internal static void KeepAudio()
        {
            typeof(SoundEffect).GetField("_systemState", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
        }
    }
}
