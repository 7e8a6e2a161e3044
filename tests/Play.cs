using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections.Concurrent;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ouya.Console.Api;
using PesterOuya;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PesterOuya.Tests
{
    /// <summary>
    /// Drives the real game frame by frame under Xvfb, and reads or sets its fields by name
    /// (most of Game1's state is private).
    /// </summary>
    static class Play
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        // MonoGame takes the first thread that uses it as its UI thread, so every game of the
        // test run lives on this one.
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Play()
        {
            new Thread(() => { foreach (var job in work.GetConsumingEnumerable()) job(); }) { IsBackground = true }.Start();
        }

        public static void OnGameThread(Action job)
        {
            Exception failure = null;
            using var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try { job(); }
                catch (Exception e) { failure = e; }
                finally { done.Set(); }
            });
            done.Wait();
            if (failure != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        // A new game on the game thread, wired as Activity1.OnCreate wires it, handed to the test
        // and disposed after it.
        public static void WithGame(Action<Game1> test)
        {
            OnGameThread(() =>
            {
                using var game = NewGame();
                try
                {
                    test(game);
                }
                finally
                {
                    game.UnplugPad();
                }
            });
        }

        // A game wired as Activity1.OnCreate wires it, ready to be stepped.
        public static Game1 NewGame()
        {
            Activity1.PurchaseFacade = OuyaFacade.Instance;
            var game = new Game1();
            game.IsFixedTimeStep = false;
            game.InactiveSleepTime = TimeSpan.Zero;
            return game;
        }

        public static void Frames(this Game1 game, int count)
        {
            // RunOneFrame does not read SDL's events the way Run's loop does, so the pad's arrival
            // and presses are taken here first.
            var platform = typeof(Game).GetField("Platform", Any).GetValue(game);
            var readEvents = platform.GetType().GetMethod("SdlRunLoop", Any);
            for (int i = 0; i < count; i++)
            {
                readEvents.Invoke(platform, null);
                game.RunOneFrame();
            }
        }

        // Past the store requests of the intro's first frames, then on to the end of the intro
        // (the start test sits through the whole of it).
        public static void ToTitle(this Game1 game)
        {
            game.Frames(50);
            game.Set("Menuinst.Introtick", 399);
            game.Frames(2);
        }

        // From the title by Enter to the main menu, waited until its dim gate lets a confirm in.
        public static void ToMainMenu(this Game1 game)
        {
            game.ToTitle();
            game.Tap(Keys.Enter);
            game.Frames(30);
            Xunit.Assert.Equal(1, game.Get<int>("Menuinst.MenuTick"));
        }

        // From launch through the intro and the menus by keyboard into a Classic round of Arcade
        // (main menu row 1, then mode, modifiers and settings confirmed as they stand; level
        // select takes a confirm only from its twelfth frame on).
        public static void ToRound(this Game1 game)
        {
            game.ToMainMenu();
            game.Tap(Keys.Enter);
            for (int stage = 0; stage < 3; stage++)
            {
                game.Frames(12);
                game.Tap(Keys.Enter);
            }
        }

        // Holds exactly these keys down for the frames that follow.
        public static void Hold(params Keys[] keys)
        {
            typeof(Keyboard).GetMethod("SetKeys", Any).Invoke(null, new object[] { new List<Keys>(keys) });
        }

        // Presses the keys for one frame, then lets go for one.
        public static void Tap(this Game1 game, params Keys[] keys)
        {
            Hold(keys);
            game.Frames(1);
            Hold();
            game.Frames(1);
        }

        // A virtual game pad in SDL, which MonoGame takes as pad One. Its buttons follow SDL's
        // controller order: A, B, X, Y, Back, Guide, Start, the sticks, the shoulders, the D-pad.
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickAttachVirtual(int type, int axes, int buttons, int hats);
        [DllImport("libSDL2-2.0.so.0")] static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickSetVirtualButton(IntPtr pad, int button, byte down);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickSetVirtualAxis(IntPtr pad, int axis, short value);
        [DllImport("libSDL2-2.0.so.0")] static extern void SDL_JoystickClose(IntPtr pad);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickDetachVirtual(int index);
        static IntPtr pad;

        public enum PadButton { A, B, X, Y, Back, Guide, Start, LeftStick, RightStick, LeftShoulder, RightShoulder, DPadUp, DPadDown, DPadLeft, DPadRight }

        public static void PlugInPad(this Game1 game)
        {
            pad = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
            game.Frames(2);
        }

        // A pad left behind crashes the next game when it shuts SDL down.
        static void UnplugPad(this Game1 game)
        {
            if (pad != IntPtr.Zero)
            {
                SDL_JoystickClose(pad);
                SDL_JoystickDetachVirtual(0);
                pad = IntPtr.Zero;
                game.Frames(2);
            }
        }

        // Pushes the left stick fully to one side (-1 left, 1 right) for one frame, then lets go
        // for one.
        public static void PushLeftStick(this Game1 game, int side)
        {
            SDL_JoystickSetVirtualAxis(pad, 0, (short)(side * short.MaxValue));
            game.Frames(1);
            SDL_JoystickSetVirtualAxis(pad, 0, 0);
            game.Frames(1);
        }

        // Presses the pad button for one frame, then lets go for one.
        public static void Press(this Game1 game, PadButton button)
        {
            SDL_JoystickSetVirtualButton(pad, (int)button, 1);
            game.Frames(1);
            SDL_JoystickSetVirtualButton(pad, (int)button, 0);
            game.Frames(1);
        }

        static FieldInfo Field(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var field = type.GetField(name, Any);
                if (field != null)
                {
                    return field;
                }
            }
            throw new MissingFieldException(name);
        }

        // Reads a dotted path of fields, such as "Textinst.IntScore".
        public static T Get<T>(this object target, string path)
        {
            foreach (var name in path.Split('.'))
            {
                target = Field(target.GetType(), name).GetValue(target);
            }
            return (T)target;
        }

        public static void Set(this object target, string path, object value)
        {
            int dot = path.LastIndexOf('.');
            if (dot >= 0)
            {
                target = target.Get<object>(path.Substring(0, dot));
            }
            Field(target.GetType(), path.Substring(dot + 1)).SetValue(target, value);
        }
    }
}
