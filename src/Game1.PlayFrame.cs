/*
 * Runs one game frame in one of two branches chosen by MenuOn. The menu branch draws the menu,
 * sets up the rival and can show a trial screen timed by BuyTick. The play branch draws the road,
 * score and oncoming objects, then runs collision and enemy control once the count-in has started,
 * and sets GameOver when lives or time run out. PurchaseMethod sends a purchase request for the
 * focused product when TrialSwitch is set, then always asks for receipts.
 */
using Android.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Ouya.Console.Api;
using PesterOuya;
using System;
using System.Linq;


namespace PesterOuya
{
    public partial class Game1 : Game
    {
        void PlayFrame(GameTime gameTime)
        {
            if (MenuOn)
            {
                Menuinst.MenuScreen(MenuBatch, gameTime);
                if (Menuinst.MenuTick >= 0)
                {
                    Menuinst.DrawSides(gameTime, MenuBatch);
                }
                // MenuScreen or DrawSides can clear MenuOn this frame, so the road sides are
                // drawn on the frame the menu is left.
                if (!MenuOn)
                {
                    Roadinst.DrawSides(OncomingBatch);
                }
                Rivalinst.setter();
                if (ShowTheTrial)
                {
                    ShowTrial(MenuBatch);
                    // BuyTick counts the frames the trial screen has stayed up, so three frames
                    // shown gives 3.
                    BuyTick = BuyTick + 1;
                }

                if (!ShowTheTrial)
                {
                    // Resetting on the first hidden frame makes the count start from 0 the next
                    // time the trial screen opens.
                    BuyTick = 0;
                }
            }
            else
            {
                Roadinst.Draw(OncomingBatch);
                ShowTrophy(OncomingBatch);
                if (!MenuOn)
                {
                    Roadinst.DrawSides(OncomingBatch);
                }
                Textinst.PlayerScore(TextBatch);
                if (CollisionDetect == false && GameOver == false)
                {
                    Oncominginst.Shoot(OncomingBatch);
                    Oncominginst.Draw(OncomingBatch);
                }
                Textinst.CountIn(TextBatch);
                HyperActive();
                // These values are copied in after Shoot and Draw, so the oncoming objects use
                // them from the next frame on.
                Oncominginst.CurrentSpeed = PreMoveSpeed;
                Oncominginst.Pacify = Rivalinst.Pacify;
                if (Textinst.StartGame == true)
                {
                    Collision(gameTime);
                    if (GameOver == true || MenuOn == true)
                    {
                        // Collision can end the run or return to the menu; the positions are reset
                        // then so the next run starts from the same spots.
                        Oncominginst.Position = 310;
                        Oncominginst.Position2 = 400;
                        Oncominginst.Position3 = 350;
                        Oncominginst.Position4 = 400;
                    }
                    if (GameOver == false)
                    {
                        EnemyControls(gameTime);
                    }
                }
                if (GameMode == 1)
                {
                    Oncominginst.ShowLives(OncomingBatch);
                }

                Oncominginst.ShowBombs(OncomingBatch);
                Oncominginst.SpeedIcon(OncomingBatch);
               
                if (GameOver == true)
                {
                    GameOverScreem();
                }
                // This check runs after the GameOver test above, so the game-over screen first
                // appears on the following frame; DebugMode keeps play going.
                if (Textinst.IntLives == -1 || Textinst.IntTimer < 1)
                {
                    if (DebugMode == false)
                    {
                        GameOver = true;
                    }
                }
            }
        }

        void PurchaseMethod()
        {
            if (TrialSwitch == true)
            {
                if (TaskRequestProducts != null)
                {
                    // An index past the end of the product list skips the purchase but still falls
                    // through to the receipt request.
                    if (m_focusManager.SelectedProductIndex < TaskRequestProducts.Result.Count)
                    {
                        Product product = TaskRequestProducts.Result[m_focusManager.SelectedProductIndex];
                        // The purchase id is made once and reused on later calls while it stays
                        // set.
                        if (string.IsNullOrEmpty(m_uniquePurchaseId))
                        {
                            m_uniquePurchaseId = System.Guid.NewGuid().ToString().ToLower();
                        }
                        TaskRequestPurchase = Activity1.PurchaseFacade.RequestPurchase(product, m_uniquePurchaseId);


                    }
                }
            }
            // Receipt focus goes back to the first entry before the receipt list is fetched again.
            m_focusManager.SelectedReceiptIndex = 0;
            TaskRequestReceipts = Activity1.PurchaseFacade.RequestReceipts();


        }
    }
}
