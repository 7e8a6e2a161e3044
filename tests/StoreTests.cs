/*
 * Checks the purchase flow on the pad. A trial game shows the buy screen and pauses once GameLoop
 * is past 5; a refused purchase keeps it in trial, and Escape closes the screen to the title. Y on
 * the main menu asks to buy, and a granted receipt ends the trial, so the buy screen no longer
 * appears.
 */
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Input;
using Ouya.Console.Api;
using Xunit;

namespace PesterOuya.Tests
{
    public class StoreTests
    {
        [Fact]
        public void UnpaidGameShowsTheBuyScreenPastLoopFiveRefusesThePurchaseAndClosesToTheTitle()
        {
            Play.WithGame(game =>
            {
                game.Frames(1);
                // The pad is plugged in so Press reaches the game as pad input.
                game.PlugInPad();
                game.ToRound();
                game.Frames(100);
                Assert.True(game.TrialSwitch);
                // In trial but at an early loop, no buy screen is shown yet.
                Assert.False(game.ShowBuyScreen);

                // At loop 6, ninety frames bring up the buy screen and pause play.
                game.Set("GameLoop", 6);
                game.Frames(90);
                Assert.True(game.ShowBuyScreen);
                Assert.True(game.Pause);

                game.Press(Play.PadButton.A);
                // The purchase task's result is false, and 35 frames later the game is still in
                // trial with the screen up.
                Assert.False(game.Get<Task<bool>>("TaskRequestPurchase").Result);
                game.Frames(35);
                Assert.True(game.TrialSwitch);
                Assert.True(game.ShowBuyScreen);

                game.Tap(Keys.Escape);
                Assert.False(game.ShowBuyScreen);
                Assert.True(game.MenuOn);
                Assert.Equal(0, game.Get<int>("Menuinst.MenuTick"));
            });
        }

        [Fact]
        public void PadYOnTheMainMenuAsksToBuyAndAReceiptTurnsTheGameFull()
        {
            Play.WithGame(game =>
            {
                var store = new OuyaFacade();
                Activity1.PurchaseFacade = store;
                game.Frames(1);
                game.PlugInPad();
                // Right on the pad walks the store buttons from Get Products on to Pause.
                for (int i = 0; i < 4; i++)
                {
                    game.Press(Play.PadButton.DPadRight);
                }
                // Four Right presses move the focus from Get Products to the Pause button.
                Assert.Same(game.Get<object>("BtnPause"), game.Get<object>("m_focusManager.SelectedButton"));
                game.ToTitle();
                game.Tap(Keys.Enter);
                // A MenuTick of 1 marks the main menu after Enter leaves the title.
                Assert.Equal(1, game.Get<int>("Menuinst.MenuTick"));
                Assert.True(game.TrialSwitch);

                game.Press(Play.PadButton.Y);
                // The purchase request made by Y is refused, so the trial holds.
                Assert.False(game.Get<Task<bool>>("TaskRequestPurchase").Result);
                game.Frames(35);
                Assert.True(game.TrialSwitch);

                store.GrantReceipt();
                game.Frames(35);
                Assert.False(game.TrialSwitch);
                // With no trial, loop 6 brings no buy screen.
                game.Set("GameLoop", 6);
                game.Frames(1);
                Assert.False(game.ShowBuyScreen);
            });
        }
    }
}
