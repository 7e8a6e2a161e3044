/*
 * Checks the text and round flow: the count-in delaying StartGame, how FullScore combines the
 * multiplier with the modifier options, and the game-over screen, which ignores Enter at first and
 * then offers play again on Enter or the title on Escape.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace PesterOuya.Tests
{
    public class TextTests
    {
        [Fact]
        public void RoundFromLevelSelectCountsInThenStarts()
        {
            Play.WithGame(game =>
            {
                game.ToRound();
                Assert.False(game.MenuOn);
                Assert.False(game.Get<bool>("Textinst.StartGame"));
                // The count-in tick keeps rising while StartGame stays false, and 100 frames in
                // all start the round.
                int counted = game.Get<int>("Textinst.CountinTick");
                game.Frames(30);
                Assert.False(game.Get<bool>("Textinst.StartGame"));
                Assert.True(game.Get<int>("Textinst.CountinTick") > counted);
                game.Frames(70);
                Assert.True(game.Get<bool>("Textinst.StartGame"));
            });
        }

        [Fact]
        public void FullScoreAppliesTheMultiplierAndOnlyTheOptionsThatAreOn()
        {
            Play.WithGame(game =>
            {
                game.ToRound();
                game.Frames(100);
                // Duo on, Reverse off, Expert off (beginner).
                game.Set("Menuinst.DuoOn", true);
                game.Set("Textinst.IntScore", 1000);
                game.Set("Textinst.IntMuliply", 3);
                game.Frames(1);
                // 1000 × 3 = 3000, and Duo raises it by 1500 to 4500. Reverse and Expert, both
                // off, add nothing.
                Assert.Equal(4500, game.Get<int>("Textinst.FullScore"));
            });
        }

        [Fact]
        public void GameOverWaitsThenEnterPlaysAgainAndEscapeGoesToTheTitle()
        {
            Play.WithGame(game =>
            {
                game.ToRound();
                game.Frames(100);
                game.Set("Textinst.IntScore", 700);
                // Lives below 0 bring game over within 3 frames and copy the 700 into
                // IntHighScore.
                game.Set("Textinst.IntLives", -1);
                game.Frames(3);
                Assert.True(game.GameOver);
                Assert.Equal(700, game.Get<int>("Textinst.IntHighScore"));
                // Enter straight away is ignored. After 80 frames it starts a new round.
                game.Tap(Keys.Enter);
                Assert.True(game.GameOver);

                game.Frames(80);
                game.Tap(Keys.Enter);
                Assert.False(game.GameOver);
                Assert.False(game.MenuOn);
                Assert.True(game.Get<bool>("Textinst.StartGame"));

                // With the timer at 0, the round ends in game over within 83 frames.
                game.Set("Textinst.IntTimer", 0);
                game.Frames(83);
                Assert.True(game.GameOver);
                game.Tap(Keys.Escape);
                // After Escape, one more frame reaches the title, at MenuTick 0.
                game.Frames(1);
                Assert.True(game.MenuOn);
                Assert.Equal(0, game.Get<int>("Menuinst.MenuTick"));
            });
        }
    }
}
