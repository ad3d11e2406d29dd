using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using EchoSpace;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EchoSpace.Tests
{
    // Runs every test's steps on one thread of its own, where the game is created:
    // MonoGame wants its graphics calls on that thread and one game at a time.
    static class GameThread
    {
        /// <summary>
        /// Test steps queue here and run in order on the single game thread.
        /// </summary>
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static GameThread()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action step in work.GetConsumingEnumerable())
                    step();
            });
            // Background, so the test process can end while the thread waits on an empty queue.
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(Action<GameRunner> test)
        {
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        // A fresh game for every test, disposed even when the test throws.
                        using (GameRunner runner = new GameRunner())
                            test(runner);
                    }
                    catch (Exception e) { failure = e; }
                    finally { done.Set(); }
                });
                // Blocks the calling test until its step has run, so tests never overlap on the
                // game thread.
                done.Wait();
            }
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }
    }

    // The real game, started and stepped frame by frame at the fixed 60 Hz time step.
    class GameRunner : IDisposable
    {
        public readonly EchoSpaceGame game;
        public readonly ScreenManager manager;
        TimeSpan total;

        public GameRunner()
        {
            game = new EchoSpaceGame();
            manager = game.Components.OfType<ScreenManager>().Single();
            // One real frame initialises the game and its screens before frames are stepped by
            // hand.
            game.RunOneFrame();
        }

        public void Frame()
        {
            // TicksPerSecond / 60 is 166666 ticks (integer division), about 16.67 ms per frame.
            total += TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
            GameTime time = new GameTime(total, TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60));
            // Called directly instead of through the game loop, so the test alone decides when
            // time passes.
            manager.Update(time);
            manager.Draw(time);
        }

        // Steps frames until the condition holds; fails after max frames.
        public void Until(Func<bool> condition, int max = 600)
        {
            // The condition is checked before every frame, so one already true steps nothing. At
            // most max frames are stepped.
            for (int frame = 0; !condition(); frame++)
            {
                Assert.True(frame < max, "condition not reached in " + max + " frames");
                Frame();
            }
        }

        public T Top<T>() where T : GameScreen
        {
            return manager.GetScreens().Last() as T;
        }

        public T Find<T>() where T : GameScreen
        {
            return manager.GetScreens().OfType<T>().FirstOrDefault();
        }

        // Hands one new key press, button press, stick, mouse move or click to the top screen, as ScreenManager does.
        public void Press(Keys key = Keys.None, Buttons button = 0, Point? click = null, Point? move = null,
                          PlayerIndex player = PlayerIndex.One, Vector2 right_stick = default, bool right_click = false)
        {
            InputState input = new InputState();
            input.CurrentKeyboardStates[(int)player] = new KeyboardState(key);
            input.CurrentGamePadStates[(int)player] = new GamePadState(Vector2.Zero, right_stick, 0, 0, button);
            Point at = click ?? move ?? Point.Zero;
            // For a move, the last X of -1 differs from the current one so it counts as movement.
            // For a click, released then pressed makes it a new click.
            SetMouse(input, "_lastMouseState", new MouseState(move.HasValue ? -1 : at.X, at.Y, 0, ButtonState.Released, 0, 0, 0, 0));
            SetMouse(input, "_currentMouseState", new MouseState(at.X, at.Y, 0, click.HasValue ? ButtonState.Pressed : ButtonState.Released, 0,
                                                                 right_click ? ButtonState.Pressed : ButtonState.Released, 0, 0));
            // Screens turning off or hidden are skipped. The input goes to the topmost one turning
            // on or active.
            manager.GetScreens().Last(s => s.ScreenState == ScreenState.TransitionOn ||
                                           s.ScreenState == ScreenState.Active).HandleInput(input);
        }

        // Holds the same input for a number of frames.
        public void Hold(int frames, Keys key = Keys.None, Vector2 right_stick = default, Point? move = null)
        {
            for (int frame = 0; frame < frames; frame++)
            {
                // Each held frame is stepped before the input is handed over.
                Frame();
                Press(key, right_stick: right_stick, move: move);
            }
        }

        // Starts a game from the title menu as a player does, by keys or by mouse.
        public GameplayScreen Play(Difficulty difficulty = Difficulty.easy, bool mouse = false)
        {
            ToMenu();
            int option = (int)difficulty;
            if (mouse)
            {
                // 400,340 is the first option, and difficulties are 50 px apart, so option 2 is
                // clicked at 400,440.
                Press(click: new Point(400, 340));
                Active<StartGame>();
                Press(click: new Point(400, 340 + 50 * option));
            }
            else
            {
                Press(Keys.Enter);
                Active<StartGame>();
                for (int down = 0; down < option; down++)
                    Press(Keys.Down);
                Press(Keys.Enter);
            }
            // The longer wait covers the loading screen.
            return Active<GameplayScreen>(900);
        }

        // Reads a field the screens keep to themselves.
        public static T Get<T>(object owner, string name)
        {
            return (T)Field(owner, name).GetValue(owner);
        }

        public static void Set(object owner, string name, object value)
        {
            Field(owner, name).SetValue(owner, value);
        }

        static FieldInfo Field(object owner, string name)
        {
            // GetField doesn't return private fields declared on base classes, so each base type
            // is searched in turn.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return field;
            }
            throw new ArgumentException(name);
        }

        // Skips the splash and waits for the title menu.
        public Menu ToMenu()
        {
            // The splash is skipped only if it is still on top.
            if (Top<CribLogo>() != null)
                Press(Keys.Enter);
            Until(() => Top<Menu>() != null && Top<Menu>().IsActive);
            return Top<Menu>();
        }

        // Waits until the screen of type T is on top and active.
        public T Active<T>(int max = 600) where T : GameScreen
        {
            Until(() => Top<T>() != null && Top<T>().ScreenState == ScreenState.Active, max);
            return Top<T>();
        }

        static void SetMouse(InputState input, string field, MouseState state)
        {
            typeof(InputState).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(input, state);
        }

        public void Dispose()
        {
            game.Dispose();
        }
    }
}
