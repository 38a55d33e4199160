/*
 * Drives Core's GameBase through ExampleGame frame by frame, in the way GameDriver drives the real
 * game. A derived driver calls Update and Draw with fixed times and feeds keys through
 * GameDriver.Keys. Small subclasses of GameComponent, MenuEntry and MenuScreen record what the
 * framework does to them. The tests cover the menu and message box flow, component updates, menu
 * scrolling, and entity motion and flashing. The last tests call Core's wrappers and entity
 * helpers directly, with no game.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Core;
using Core.Component;
using CoreExample;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BrainJump.Tests
{
    // Core's GameBase side, through the example that derives from it
    public class CoreExampleTests
    {
        /// <summary>
        /// Repeats GameDriver's stepping because it has to derive from ExampleGame, not Game1.
        /// </summary>
        class ExampleDriver : ExampleGame
        {
            System.TimeSpan total = System.TimeSpan.Zero;

            public ExampleDriver()
            {
                // OpenAL is started before the first frame, as GameDriver does in its base call.
                // RunOneFrame then runs Initialize, which puts the ExampleMenuScreen on the stack.
                GameDriver.StartAudio(0);
                RunOneFrame();
            }

            /// <summary>
            /// Moves game time forward by ms for each frame and calls Update and Draw directly, so
            /// time passes exactly as given, whatever the wall clock says. For example, Step(3)
            /// from zero leaves total at 48 ms.
            /// </summary>
            public void Step(int frames = 1, int ms = 16)
            {
                for (int i = 0; i < frames; i++)
                {
                    total += System.TimeSpan.FromMilliseconds(ms);
                    GameTime gameTime = new GameTime(total, System.TimeSpan.FromMilliseconds(ms));
                    Update(gameTime);
                    if (BeginDraw())
                    {
                        Draw(gameTime);
                        EndDraw();
                    }
                }
            }

            /// <summary>
            /// Holds the key for one frame, then releases it and steps three more frames. That is
            /// fewer settling frames than GameDriver.Press's default of five.
            /// </summary>
            public void Press(Keys key)
            {
                GameDriver.Keys(key);
                Step();
                GameDriver.Keys();
                Step(3);
            }

            protected override void Dispose(bool disposing)
            {
                // As in GameDriver, OpenAL must outlive this game, so KeepAudio runs before the
                // base disposal.
                GameDriver.KeepAudio();
                base.Dispose(disposing);
            }

            /// <summary>
            /// The last screen in the list is the topmost; this is null if the list is empty.
            /// </summary>
            public GameScreen Top { get { return screens.LastOrDefault(); } }

            /// <summary>
            /// Assumes the menu added in Initialize stays first in the list; otherwise the cast
            /// throws.
            /// </summary>
            public ExampleMenuScreen Menu { get { return (ExampleMenuScreen)screens[0]; } }
        }

        class UpdateCounter : GameComponent
        {
            public int updates;
            public UpdateCounter(Game game) : base(game) { }
            public override void Update(GameTime gameTime) { updates++; }
        }

        // A menu entry that remembers whether it was drawn, and drawn as the selection
        class ShownEntry : MenuEntry
        {
            public bool shown, shownSelected;
            public ShownEntry(string text) : base(text) { }
            public override void Draw(SpriteBatch spriteBatch, SpriteFont font, Vector2 position, bool isSelected, float scaleFactor, Color color)
            {
                shown = true;
                // Only an entry drawn both selected and red counts, so this records which entry
                // was drawn as the highlighted selection.
                shownSelected = isSelected && color == Color.Red;
                base.Draw(spriteBatch, font, position, isSelected, scaleFactor, color);
            }
        }

        class TwoRowMenu : MenuScreen
        {
            public readonly ShownEntry[] entries = { new ShownEntry("One"), new ShownEntry("Two"), new ShownEntry("Three") };

            public TwoRowMenu(GameBase gameBase) : base(gameBase, gameBase.FontManager.Get("fonts/SpriteFontGameSmall"))
            {
                // Three entries with only two rows shown force the menu to scroll.
                maxEntriesToShow = 2;
                menuEntries.AddRange(entries);
            }
        }

        [Fact]
        public void MenuOpensAMessageBoxEnterAcceptsEscapeCancelsEscapeOnTheMenuExits()
        {
            using (ExampleDriver game = new ExampleDriver())
            {
                Assert.IsType<ExampleMenuScreen>(game.Top);
                game.Press(Keys.Enter);
                Assert.IsType<MessageBoxScreen>(game.Top);
                // Reads the private message field: the box the menu creates must have the button
                // hints added to the end of its text.
                Assert.EndsWith("\nA button = ok\nB button = cancel", (string)typeof(MessageBoxScreen).GetField("message", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game.Top));
                game.Press(Keys.Enter);
                Assert.IsType<ExampleMenuScreen>(game.Top);
                Assert.Equal("Accepted", game.Menu.answer);

                game.Press(Keys.Enter);
                // Escape goes to the message box and cancels it, not to the menu below, so the
                // menu stays on top and records Cancelled.
                game.Press(Keys.Escape);
                Assert.IsType<ExampleMenuScreen>(game.Top);
                Assert.Equal("Cancelled", game.Menu.answer);

                game.Press(Keys.Escape);
                // Exit sets MonoGame's private _shouldExit flag. The test reads that flag because
                // the driver never runs the loop that would act on it.
                Assert.True((bool)typeof(Game).GetField("_shouldExit", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game));
            }
        }

        [Fact]
        public void GameComponentsAreUpdatedAndAMenuLongerThanItsRowsScrollsToTheSelection()
        {
            using (ExampleDriver game = new ExampleDriver())
            {
                UpdateCounter counter = new UpdateCounter(game);
                game.Components.Add(counter);
                game.Step(3);
                // Each Step calls Update once, so three steps must give exactly three updates.
                Assert.Equal(3, counter.updates);

                TwoRowMenu menu = new TwoRowMenu(game);
                game.AddScreen(menu, null);
                // Two Downs move the selection from One to Three. With two rows, the shown window
                // must then cover Two and Three.
                game.Press(Keys.Down);
                game.Press(Keys.Down);
                // The flags are cleared so that the next frame alone decides what counts as shown.
                foreach (ShownEntry entry in menu.entries) entry.shown = entry.shownSelected = false;
                game.Step();
                Assert.Equal(new[] { false, true, true }, menu.entries.Select(e => e.shown));
                Assert.Equal(new[] { false, false, true }, menu.entries.Select(e => e.shownSelected));
            }
        }

        [Fact]
        public void EntityMovesToItsDestinationEasedAndStopsThereWhileItFlashes()
        {
            using (ExampleDriver game = new ExampleDriver())
            {
                game.Press(Keys.Down);
                game.Press(Keys.Enter);
                // The manager keeps its entities in a private dictionary keyed by name; the first
                // entity is entity0.
                var entities = (Dictionary<string, Entity>)typeof(EntityComponentManager)
                    .GetField("entityContainer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game.EntityComponentManager);
                Entity entity = Assert.Single(entities.Values);
                // The start X is 100. The frames stepped by Press may already have moved it a
                // little, so the range goes up to 110.
                Assert.InRange(entity.position().X, 100f, 110f);

                List<float> xs = new List<float>(), alphas = new List<float>();
                for (int i = 0; i < 20; i++)
                {
                    // Twenty steps of 100 ms cover the whole 2000 ms move: xs[0] is taken at 100
                    // ms and xs[10] near halfway.
                    game.Step(1, 100);
                    xs.Add(entity.position().X);
                    alphas.Add(entity.VariantComponent.Get("alpha").GetFloat());
                }
                // eased: slow at the start, fastest halfway, never back
                Assert.True(xs[1] - xs[0] < xs[10] - xs[9]);
                // Each x is no smaller than the one before it.
                Assert.True(xs.Zip(xs.Skip(1), (a, b) => b >= a).All(up => up));
                // flashing: the alpha goes down and back up, and again
                Assert.True(alphas.Min() < 0.2f && alphas.Max() > 0.8f);

                // By now 3000 ms have passed since the move began, well past its 2000 ms.
                game.Step(10, 100);   // arrived, and stays: the move stops rather than bounces
                Assert.Equal(new Vector2(1100, 400), entity.position());
                game.Step(10, 100);
                Assert.Equal(new Vector2(1100, 400), entity.position());

                // the next one starts a row lower and keeps to it; one long frame takes it all the way
                game.Press(Keys.Enter);
                // One 2500 ms frame is longer than the 2000 ms move, and the entity still ends
                // exactly at its destination. Its Y is 400 + 40 × (1 % 5) = 440.
                game.Step(1, 2500);
                Assert.Equal(new Vector2(1100, 440), entities["entity1"].position());
            }
        }

        // Conditions compare an int with a float as numbers; unsupported and out-of-range calls say so
        [Fact]
        public void IntComparesWithAFractionalFloatAndMisuseThrowsItsOwnKind()
        {
            // 1 would equal 1.5 if the float were cut to an int; false shows that the comparison
            // keeps the fraction.
            Assert.False(new TypeWrapperEqual("", new IntWrapper(1), new FloatWrapper(1.5f)).isSatisfied());
            Assert.True(new TypeWrapperLessThan("", new IntWrapper(1), new FloatWrapper(1.5f)).isSatisfied());
            // IntWrapper does not support value_as_string and throws NotSupportedException.
            Assert.Throws<System.NotSupportedException>(() => new IntWrapper(1).value_as_string());
            // These arguments must be rejected with ArgumentOutOfRangeException.
            Assert.Throws<System.ArgumentOutOfRangeException>(() => Helper.NewBitArrayWrapper(4, 4));
        }

        // A line move given a new destination on its way heads straight there; Clear empties the entity
        [Fact]
        public void EntityLineMoveTurnsToANewDestinationAndClearLeavesNothing()
        {
            // A sprite with a null texture is enough to test movement, and no game is needed
            // because the entity's Update is called directly.
            Entity entity = EntityHelper.EntityCreateSprite((Texture2D)null, Vector2.Zero);
            EntityHelper.EntityMoveToLine(entity, 100, new Vector2(0, 100));
            entity.Update(new GameTime(System.TimeSpan.Zero, System.TimeSpan.FromSeconds(0.5)));
            // The 100 passed in makes half a second cover 50 of the 100 units toward (0, 100).
            Assert.Equal(new Vector2(0, 50), entity.position());
            entity.SpatialTranslation2DMoveBaseComponent.SetDestination(new Vector2(50, 50));
            entity.Update(new GameTime(System.TimeSpan.Zero, System.TimeSpan.FromSeconds(0.25)));
            // From (0, 50), the new destination (50, 50) lies straight along X, so 0.25 s at 100
            // per second gives (25, 50). The check allows three decimal places for float steps.
            Assert.Equal(25f, entity.position().X, 3);
            Assert.Equal(50f, entity.position().Y, 3);

            // Clear stops the move and removes the variant component.
            entity.Clear();
            Assert.False(entity.isMoving());
            Assert.Null(entity.VariantComponent);
        }
    }
}
