/*
 * Runs the game's menus end to end with Play's helpers. Each test gets a fresh Game1 on the shared
 * game thread, walks it to the title or main menu, and then feeds it keys or virtual pad input.
 * Every Tap or PushLeftStick costs two frames, one held and one released. The tests then read
 * private fields by dotted path to see which screen, row and setting the game is on. As the
 * assertions show, MenuTick reads 0 on the title, 4 on the high-score table, 1 on the main menu, 2
 * on level select, 3 on awards and 5 on options.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace PesterOuya.Tests
{
    public class MenuTests
    {
        [Fact]
        public void IdleTitleTurnsIntoTheHighScoreTableAndEscapeGoesToTheMainMenu()
        {
            Play.WithGame(game =>
            {
                game.ToTitle();
                Assert.Equal(0, game.Get<int>("Menuinst.MenuTick"));
                // Most of the 200 idle frames are skipped.
                game.Set("Menuinst.SwitchScreen", 190);
                // Starting the counter at 190 means the first 5 frames must not reach the switch
                // and the next 10 must.
                game.Frames(5);
                Assert.Equal(0, game.Get<int>("Menuinst.MenuTick"));
                game.Frames(10);
                Assert.Equal(4, game.Get<int>("Menuinst.MenuTick"));

                // Escape leaves the high-score table for the main menu, not the title.
                game.Tap(Keys.Escape);
                Assert.Equal(1, game.Get<int>("Menuinst.MenuTick"));
            });
        }

        [Fact]
        public void MainMenuCursorWrapsRowTwoOpensTempusLevelSelectAndRowFiveExits()
        {
            Play.WithGame(game =>
            {
                int exits = 0;
                // Cancelling the close keeps the game alive for the rest of the test, and the
                // counter records each exit request.
                game.Exiting += (sender, args) =>
                {
                    exits++;
                    args.Cancel = true;
                };
                game.ToMainMenu();
                Assert.Equal(1, game.OptionChoice);
                // The cursor wraps both ways: Up from row 1 goes to row 5, and Down from row 5
                // goes back to row 1.
                game.Tap(Keys.Up);
                Assert.Equal(5, game.OptionChoice);
                game.Tap(Keys.Down);
                Assert.Equal(1, game.OptionChoice);

                game.Tap(Keys.Down);
                game.Tap(Keys.Enter);
                Assert.Equal(2, game.Get<int>("Menuinst.MenuTick"));
                Assert.Equal(2, game.GameMode);

                game.Tap(Keys.Escape);
                Assert.Equal(1, game.Get<int>("Menuinst.MenuTick"));
                game.Tap(Keys.Up);
                Assert.Equal(5, game.OptionChoice);
                // Moving onto row 5 alone must not request an exit; only the confirm below does.
                Assert.Equal(0, exits);
                game.Tap(Keys.Enter);
                Assert.Equal(1, exits);
            });
        }

        [Fact]
        public void LevelSelectStepsThroughModeModifiersAndSettingsAndEscapeStepsBack()
        {
            Play.WithGame(game =>
            {
                game.ToMainMenu();
                game.Tap(Keys.Enter);
                Assert.Equal(2, game.Get<int>("Menuinst.MenuTick"));
                // LevelMenuSplit counts the three level-select pages: 1 is mode, 2 is modifiers
                // and 3 is settings.
                Assert.Equal(1, game.Get<int>("Menuinst.LevelMenuSplit"));
                // Only Classic (1) and Boss Survival (0) are open at first.
                game.Tap(Keys.Up);
                Assert.Equal(0, game.LevelChoice);
                game.Tap(Keys.Up);
                Assert.Equal(1, game.LevelChoice);
                game.Tap(Keys.Down);
                Assert.Equal(0, game.LevelChoice);
                game.Tap(Keys.Down);

                // Together with the eight frames of the four taps above, this waits past the point
                // from which level select accepts a confirm.
                game.Frames(8);
                game.Tap(Keys.Enter);
                Assert.Equal(2, game.Get<int>("Menuinst.LevelMenuSplit"));
                Assert.Equal(6, game.LevelChoice);
                game.Tap(Keys.Down);
                game.Tap(Keys.Right);
                Assert.True(game.Get<bool>("Menuinst.DuoOn"));
                // Turning Duo on also sets the Duel flag on the Oncominginst object, so both must
                // flip together.
                Assert.True(game.Get<bool>("Oncominginst.Duel"));
                game.Tap(Keys.Left);
                Assert.False(game.Get<bool>("Menuinst.DuoOn"));

                game.Tap(Keys.Enter);
                Assert.Equal(3, game.Get<int>("Menuinst.LevelMenuSplit"));
                game.Tap(Keys.Right);
                Assert.Equal(2, game.Get<int>("Menuinst.BackGroundInt"));
                game.Tap(Keys.Down);
                game.Tap(Keys.Left);
                Assert.Equal(8, game.Get<int>("Menuinst.MusicInt"));

                // Escape steps back one page at a time. Each return to the mode page brings
                // LevelChoice back to the Classic row.
                game.Tap(Keys.Escape);
                Assert.Equal(2, game.Get<int>("Menuinst.LevelMenuSplit"));
                Assert.Equal(6, game.LevelChoice);
                game.Tap(Keys.Escape);
                Assert.Equal(1, game.Get<int>("Menuinst.LevelMenuSplit"));
                Assert.Equal(1, game.LevelChoice);
                game.Tap(Keys.Escape);
                Assert.Equal(1, game.Get<int>("Menuinst.MenuTick"));
            });
        }

        [Fact]
        public void OptionsPageFlipsVibrateLowersVolumeAndOpensScoresAndCredits()
        {
            Play.WithGame(game =>
            {
                game.ToMainMenu();
                // Two Ups from row 1 go 1 to 5 to 4, which is the row that opens options.
                game.Tap(Keys.Up);
                game.Tap(Keys.Up);
                game.Tap(Keys.Enter);
                Assert.Equal(5, game.Get<int>("Menuinst.MenuTick"));
                Assert.Equal(1, game.OptionChoice);

                game.Tap(Keys.Right);
                Assert.Equal(2, game.VibrateOptionTick);
                // A VibrateOptionTick of 2 is shown as "Off", and Left brings it back to 1.
                Assert.Equal("Off", game.Get<string>("Menuinst.VibrateSwitch"));
                game.Tap(Keys.Left);
                Assert.Equal(1, game.VibrateOptionTick);

                game.Tap(Keys.Down);
                game.Tap(Keys.Down);
                game.Tap(Keys.Left);
                Assert.Equal(9f, game.Get<float>("Menuinst.Volume"));
                // A menu volume of 9 reaches MediaPlayer as 0.9, checked to three decimal places.
                Assert.Equal(0.9f, Microsoft.Xna.Framework.Media.MediaPlayer.Volume, 3);

                game.Tap(Keys.Down);
                game.Tap(Keys.Enter);
                // Escape must clear showScore and stay on options rather than return to the main
                // menu.
                Assert.True(game.Get<bool>("Menuinst.showScore"));
                game.Tap(Keys.Escape);
                Assert.False(game.Get<bool>("Menuinst.showScore"));
                Assert.Equal(5, game.Get<int>("Menuinst.MenuTick"));

                game.Tap(Keys.Up);
                game.Tap(Keys.Enter);
                Assert.True(game.Get<bool>("Menuinst.ShowCredit"));
                game.Tap(Keys.Escape);
                Assert.False(game.Get<bool>("Menuinst.ShowCredit"));
            });
        }

        [Fact]
        public void ArrowsAndLeftStickStepControllerSensitivityRoundOneToFive()
        {
            Play.WithGame(game =>
            {
                // One frame runs before the virtual pad is attached. PlugInPad then gives two more
                // frames so the game can take the pad as pad One.
                game.Frames(1);
                game.PlugInPad();
                game.ToMainMenu();
                game.Tap(Keys.Up);
                game.Tap(Keys.Up);
                game.Tap(Keys.Enter);
                game.Tap(Keys.Down);
                Assert.Equal(2, game.OptionChoice);

                game.Tap(Keys.Right);
                Assert.Equal(3, game.Get<float>("Menuinst.ContSense"));
                // Right moves the setting to 3, and the stick push steps it on with 0.6 as the
                // result. Left and three left pushes then step it down past 1 and round to 5.
                game.PushLeftStick(1);
                Assert.Equal(0.6f, game.ControlSens);
                game.Tap(Keys.Left);
                game.PushLeftStick(-1);
                game.PushLeftStick(-1);
                game.PushLeftStick(-1);
                Assert.Equal(5, game.Get<float>("Menuinst.ContSense"));
                Assert.Equal(0.8f, game.ControlSens);
            });
        }

        [Fact]
        public void MainMenuRowThreeOpensAwardsAndEscapeReturns()
        {
            Play.WithGame(game =>
            {
                game.ToMainMenu();
                game.Tap(Keys.Down);
                game.Tap(Keys.Down);
                game.Tap(Keys.Enter);
                Assert.Equal(3, game.Get<int>("Menuinst.MenuTick"));
                game.Tap(Keys.Escape);
                Assert.Equal(1, game.Get<int>("Menuinst.MenuTick"));
            });
        }

        [Fact]
        public void QSwitchesFullScreenOnThenOffToA640By480Window()
        {
            Play.WithGame(game =>
            {
                game.ToTitle();
                var graphics = game.Get<GraphicsDeviceManager>("graphics");
                // The game starts at a 1920-pixel-wide back buffer. Two Q taps must turn full
                // screen on and then off, leaving a 640x480 window.
                Assert.Equal(1920, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                game.Tap(Keys.Q);
                Assert.True(game.FullScreenToggle);
                game.Tap(Keys.Q);
                Assert.False(game.FullScreenToggle);
                Assert.False(graphics.IsFullScreen);
                Assert.Equal(640, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(480, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            });
        }
    }
}
