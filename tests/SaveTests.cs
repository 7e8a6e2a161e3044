/*
 * Checks SaveGame storage and how GameReset files high scores and trophies. Values saved by one
 * SaveGame are read by a fresh one, and Delete removes them. GameReset puts the round's high score
 * into the slot for the current mode. Trophy saves wait until the purchase facade has granted a
 * receipt and TrialSwitch has turned off.
 */
using Microsoft.Xna.Framework.Input;
using Ouya.Console.Api;
using Xunit;

namespace PesterOuya.Tests
{
    public class SaveTests
    {
        [Fact]
        public void SavedValueIsReadBackUntilDeleteRuns()
        {
            new SaveGame().Delete();
            var saved = new SaveGame { highScore2 = 31000, Trophy3Unlocked = 1 };
            saved.Save2();
            saved.Trophy3Save();

            var loaded = new SaveGame { highScore2 = 7 };
            loaded.Load();
            loaded.Load2();
            loaded.Trophy3Load();
            // Nothing was saved for highScore, so it reads 0.
            Assert.Equal(0, loaded.highScore);
            Assert.Equal(31000, loaded.highScore2);
            Assert.Equal(1, loaded.Trophy3Unlocked);

            saved.Delete();
            var fresh = new SaveGame { highScore2 = 7 };
            fresh.Load2();
            // After Delete, Load2 leaves the preset 7, so a missing value does not overwrite the
            // field.
            Assert.Equal(7, fresh.highScore2);
        }

        [Fact]
        public void GameResetPutsTheRoundsHighScoreInItsModesSlotAndSavesIt()
        {
            Play.WithGame(game =>
            {
                game.Frames(2);
                // Mode 2 routes the high score to TempushighScore, not highScore.
                game.GameMode = 2;
                game.Set("Textinst.IntHighScore", 41000);
                game.GameReset();

                Assert.Equal(41000, game.Get<int>("SaveGameInst.TempushighScore"));
                Assert.Equal(0, game.Get<int>("SaveGameInst.highScore"));

                // Boss Survival has a Tempus slot of its own.
                game.Set("Oncominginst.Survive", true);
                game.Set("BossMode", true);
                game.Set("Textinst.IntHighScore", 52000);
                game.GameReset();
                Assert.Equal(52000, game.Get<int>("SaveGameInst.TempushighScore5"));
                Assert.Equal(0, game.Get<int>("SaveGameInst.TempushighScore2"));
                Assert.Equal(0, game.Get<int>("SaveGameInst.TempushighScore3"));
            });
            // Read after the game is gone, so the 41000 must have been written to storage, not
            // only held in memory.
            var loaded = new SaveGame();
            loaded.TempusLoad();
            Assert.Equal(41000, loaded.TempushighScore);
        }

        [Fact]
        public void ModeUnlocksAndTrophySavesWaitForTheFullGame()
        {
            Play.WithGame(game =>
            {
                var store = new OuyaFacade();
                // The facade is installed before the game needs it for receipts.
                Activity1.PurchaseFacade = store;
                game.ToTitle();
                game.Tap(Keys.Enter);
                game.GameMode = 1;
                game.Set("Textinst.IntHighScore", 45000);
                game.Set("SaveGameInst.Trophy1Unlocked", 1);
                // In trial, GameReset neither saves the trophy nor moves GameModeTick past 1.
                game.GameReset();
                game.Frames(2);
                Assert.True(game.TrialSwitch);
                Assert.Equal(1, game.GameModeTick);
                var trophy = new SaveGame();
                trophy.Trophy1Load();
                Assert.Equal(0, trophy.Trophy1Unlocked);

                // Once a receipt is granted, 35 frames are enough for TrialSwitch to drop. The
                // next GameReset then saves the trophy.
                store.GrantReceipt();
                game.Frames(35);
                Assert.False(game.TrialSwitch);
                Assert.Equal(2, game.GameModeTick);
                game.GameReset();
                trophy.Trophy1Load();
                Assert.Equal(1, trophy.Trophy1Unlocked);
            });
        }
    }
}
