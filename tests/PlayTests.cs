/*
 * Drives Game1 by keyboard into Classic rounds and checks ship movement, shots, bombs, the hyper
 * bar, power-up drops, the Reverse and Duo modifiers and the pause keys. Each test runs inside
 * Play.WithGame. SkipCountIn and ToRoundWithModifier bring the game to a live round. State is read
 * and written by dotted member paths through Get and Set, keys are held with Play.Hold and time is
 * stepped with Frames, so every assertion depends on exact frame counts.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace PesterOuya.Tests
{
    public class PlayTests
    {
        // Past the count-in of a round just entered from level select.
        static void SkipCountIn(Game1 game)
        {
            // At 89 only one frame of count-in is left, so StartGame must already be set after the
            // single frame that follows.
            game.Set("Textinst.CountinTick", 89);
            game.Frames(1);
            Assert.True(game.Get<bool>("Textinst.StartGame"));
        }

        // Into a Classic round by keyboard, with the modifier one row up (Reverse) or down (Duo)
        // from Expert switched on by Right in level select stage 2.
        static void ToRoundWithModifier(Game1 game, Keys row)
        {
            game.ToMainMenu();
            game.Tap(Keys.Enter);
            // Twelve frames are stepped between the two Enter taps, so each press lands on a
            // different update.
            game.Frames(12);
            game.Tap(Keys.Enter);
            game.Tap(row);
            game.Tap(Keys.Right);
            game.Tap(Keys.Enter);
            game.Tap(Keys.Enter);
            // MenuOn false shows the last Enter left level select for the round itself.
            Assert.False(game.MenuOn);
        }

        /// <summary>
        /// Prefixes the name with "Oncominginst.", so "Position" reads Oncominginst.Position as an
        /// int.
        /// </summary>
        static int Ship(Game1 game, string position)
        {
            return game.Get<int>("Oncominginst." + position);
        }

        [Fact]
        public void ArrowsMoveTheShipZFiresXBombsForTwoSecondsAndCStartsAFullHyperBar()
        {
            Play.WithGame(game =>
            {
                game.ToRound();
                SkipCountIn(game);
                Play.Hold(Keys.Right, Keys.Up);
                game.Frames(3);
                Play.Hold();
                // The ships start at 310 and 400, as the unmoved first ship shows in the Duo test,
                // and move 5 per frame. So 310 + 3 × 5 = 325 for Right, and 400 − 3 × 5 = 385 for
                // Up.
                Assert.Equal(325, Ship(game, "Position"));
                Assert.Equal(385, Ship(game, "Position2"));

                // Unfired shots wait at the ship.
                game.Frames(2);
                // The shot's Y is sampled twice, two frames apart, to show it stays put before Z
                // is held.
                int shotAtShip = game.Get<Rectangle>("Oncominginst.shootrec").Y;
                game.Frames(2);
                Assert.Equal(shotAtShip, game.Get<Rectangle>("Oncominginst.shootrec").Y);
                Play.Hold(Keys.Z);
                game.Frames(8);
                Play.Hold();
                // After eight frames of Z the shot must be more than 10 pixels above where it
                // waited.
                Assert.True(game.Get<Rectangle>("Oncominginst.shootrec").Y < shotAtShip - 10);

                // The timer is read first because X trades the single bomb for two units of
                // IntTimer.
                int timer = game.Get<int>("Textinst.IntTimer");
                Assert.Equal(1, game.Get<int>("Oncominginst.BombCount"));
                game.Tap(Keys.X);
                Assert.Equal(0, game.Get<int>("Oncominginst.BombCount"));
                Assert.Equal(timer - 2, game.Get<int>("Textinst.IntTimer"));

                // A full bar stands in for the coins that fill it.
                var bar = game.Get<Rectangle>("Oncominginst.HyperRec");
                // A width of 98 counts as full here, and HyperOn is set with it so C has something
                // to spend.
                bar.Width = 98;
                game.Set("Oncominginst.HyperRec", bar);
                game.Set("HyperOn", true);
                game.Frames(1);
                Assert.False(game.Get<bool>("Rivalinst.PowerUpOn"));
                game.Tap(Keys.C);
                Assert.True(game.Get<bool>("Rivalinst.PowerUpOn"));
                // After C, ShotMode reads 5.
                Assert.Equal(5, game.Get<int>("Oncominginst.ShotMode"));
            });
        }

        [Fact]
        public void LevelUpDropsAPowerUpAndOneThatFallsPastTheBottomMakesWayForTheNext()
        {
            Play.WithGame(game =>
            {
                game.ToRound();
                SkipCountIn(game);
                // At 1001 points, one frame is enough to raise ShowPower.
                game.Set("Textinst.IntScore", 1001);
                game.Frames(1);
                Assert.True(game.Get<bool>("Oncominginst.ShowPower"));

                // Item 2 falls, and is let past the bottom of the screen.
                game.Set("Oncominginst.PowerUpRand", 30);
                var item = game.Get<Rectangle>("Oncominginst.Power2Rec");
                // At Y 698, two frames carry the item past the bottom. After that ShowPower clears
                // and the rectangle is put back at −38, ready for the next drop.
                item.Y = 698;
                game.Set("Oncominginst.Power2Rec", item);
                game.Frames(2);
                Assert.False(game.Get<bool>("Oncominginst.ShowPower"));
                Assert.Equal(-38, game.Get<Rectangle>("Oncominginst.Power2Rec").Y);
            });
        }

        [Fact]
        public void ReverseFromLevelSelectMovesTheShipAgainstTheArrows()
        {
            Play.WithGame(game =>
            {
                // Up from Expert selects the Reverse row.
                ToRoundWithModifier(game, Keys.Up);
                Assert.True(game.Get<bool>("Menuinst.ReverseOn"));
                Play.Hold(Keys.Right, Keys.Down);
                game.Frames(3);
                Play.Hold();
                // Both axes are inverted: Right gives 310 − 15 = 295, and Down gives 400 − 15 =
                // 385.
                Assert.Equal(295, Ship(game, "Position"));
                Assert.Equal(385, Ship(game, "Position2"));
            });
        }

        [Fact]
        public void DuoFromLevelSelectMovesTheSecondShipWithTFGH()
        {
            Play.WithGame(game =>
            {
                // Down from Expert selects the Duo row.
                ToRoundWithModifier(game, Keys.Down);
                Assert.True(game.Get<bool>("Menuinst.DuoOn"));
                // H moves Position3 up by 5 per frame (350 to 365) and T moves Position4 down (400
                // to 385).
                Play.Hold(Keys.H, Keys.T);
                game.Frames(3);
                Play.Hold();
                Assert.Equal(365, Ship(game, "Position3"));
                Assert.Equal(385, Ship(game, "Position4"));
                Play.Hold(Keys.F, Keys.G);
                game.Frames(2);
                Play.Hold();
                // Over two frames F takes 10 off (365 to 355) and G adds 10 (385 to 395).
                Assert.Equal(355, Ship(game, "Position3"));
                Assert.Equal(395, Ship(game, "Position4"));
                // The first ship stays at 310 and 400, so the second ship's keys do not move it.
                Assert.Equal(310, Ship(game, "Position"));
                Assert.Equal(400, Ship(game, "Position2"));
            });
        }

        [Fact]
        public void EscapePausesEnterResumesRRestartsAndEscapeWhilePausedQuitsToTheTitle()
        {
            Play.WithGame(game =>
            {
                game.ToRound();
                SkipCountIn(game);
                game.Tap(Keys.Escape);
                Assert.True(game.Pause);
                Play.Hold(Keys.Right);
                game.Frames(3);
                Play.Hold();
                // While paused, holding Right for three frames leaves the ship at 310.
                Assert.Equal(310, Ship(game, "Position"));
                game.Tap(Keys.Enter);
                Assert.False(game.Pause);

                game.Tap(Keys.Escape);
                Assert.True(game.Pause);
                // The score is set to 500 so the restart can be seen clearing it to 0.
                game.Set("Textinst.IntScore", 500);
                game.Tap(Keys.R);
                Assert.False(game.Pause);
                Assert.False(game.MenuOn);
                Assert.True(game.Get<bool>("Textinst.StartGame"));
                Assert.Equal(0, game.Get<int>("Textinst.IntScore"));

                game.Tap(Keys.Escape);
                Assert.True(game.Pause);
                // A second Escape while paused quits rather than resumes. A MenuTick of 0 marks
                // the title.
                game.Tap(Keys.Escape);
                Assert.False(game.Pause);
                Assert.True(game.MenuOn);
                Assert.Equal(0, game.Get<int>("Menuinst.MenuTick"));
            });
        }
    }
}
