/*
 * Runs the game's per-frame logic and rendering. Update first checks the four purchase-facade
 * tasks (gamer UUID, products, purchase, receipts). A faulted task is turned into a debug message
 * and dropped. Update then refreshes the focus manager's buttons and copies menu settings and
 * saved scores onto the game objects. It starts the three requests at fixed intro ticks, works out
 * which modes are unlocked, and handles menu back input before calling UpdatePlayer. Draw renders
 * OldDraw into renderTarget, then scales or rotates that target onto the backbuffer. OldDraw
 * checks trophies, the trial buy screen and the saving notice, runs PauseMethod, and sets
 * TrialSwitch from the receipts result, which the next Update reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Ouya.Console.Api;


namespace PesterOuya
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    /// 


    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

       
        /// <summary>
        /// Order matters here: faulted tasks are removed first, so the status checks further down
        /// only ever see tasks that are running, cancelled or completed without a fault.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {

            // TrialSwitch is written in OldDraw from the receipts result, so the menu sees the
            // value decided during the previous Draw.
            Menuinst.TrialMode = TrialSwitch;

            // A faulted task is disposed and set to null, so later checks in this method and in
            // OldDraw treat it as absent and never read its Result, which would throw for a
            // faulted task.
            if (null != TaskRequestProducts)
            {
                System.AggregateException exception = TaskRequestProducts.Exception;
                if (null != exception)
                {
                    m_debugText = string.Format("Request Products has exception. {0}", exception);

                    TaskRequestProducts.Dispose();
                    TaskRequestProducts = null;
                }
            }

            if (null != TaskRequestPurchase)
            {
                System.AggregateException exception = TaskRequestPurchase.Exception;
                if (null != exception)
                {
                    m_debugText = string.Format("Request Purchase has exception. {0}", exception);

                    TaskRequestPurchase.Dispose();
                    TaskRequestPurchase = null;
                    // A failed purchase also calls ClearPurchaseId, as the cancelled and completed
                    // purchase paths below do.
                    ClearPurchaseId();
                }
            }

            if (null != TaskRequestReceipts)
            {
                System.AggregateException exception = TaskRequestReceipts.Exception;
                if (null != exception)
                {
                    m_debugText = string.Format("Request Receipts has exception. {0}", exception);

                    TaskRequestReceipts.Dispose();
                    TaskRequestReceipts = null;
                }
            }

            if (null != TaskRequestGamer)
            {
                System.AggregateException exception = TaskRequestGamer.Exception;
                if (null != exception)
                {
                    m_debugText = string.Format("Request Gamer UUID has exception. {0}", exception);

                    TaskRequestGamer.Dispose();
                    TaskRequestGamer = null;
                }
            }

            // Focus is updated before the texture loop, so the active texture goes to the button
            // selected in this frame.
            m_focusManager.UpdateFocus();

            foreach (ButtonSprite btn in m_buttons)
            {
                if (btn == m_focusManager.SelectedButton)
                {
                    btn.ButtonTexture = btn.ButtonActive;
                }
                else
                {
                    btn.ButtonTexture = btn.ButtonInactive;
                }
            }

            // Status text is refreshed only for the task that belongs to the selected button. The
            // branches below follow the same pattern: cancelled is tested before completed,
            // because a cancelled task also reports IsCompleted.
            if (m_focusManager.SelectedButton == BtnGetReceipts)
            {
                if (null != TaskRequestReceipts)
                {
                    if (TaskRequestReceipts.IsCanceled)
                    {
                        m_debugText = "Request Receipts has cancelled.";
                    }
                    else if (TaskRequestReceipts.IsCompleted)
                    {

                        m_debugText = "Request Receipts has completed.";
                    }
                }

                // Result is read only when all of these hold, so the list focus is sized to a
                // receipt count that actually exists. While the request is pending, the focus
                // range is left unchanged.
                if ((null != TaskRequestReceipts)
                    && (null == TaskRequestReceipts.Exception)
                    && (!TaskRequestReceipts.IsCanceled)
                    && (TaskRequestReceipts.IsCompleted)
                    && (null != TaskRequestReceipts.Result))
                {
                    m_focusManager.UpdateReceiptFocus(TaskRequestReceipts.Result.Count);
                }
            }
            else if (m_focusManager.SelectedButton == BtnGetUUID)
            {
                if (null != TaskRequestGamer)
                {
                    if (TaskRequestGamer.IsCanceled)
                    {
                        m_debugText = "Request Gamer UUID has cancelled.";
                    }
                    else if (TaskRequestGamer.IsCompleted)
                    {
                        // Faulted gamer tasks were nulled above, so reaching IsCompleted here
                        // means a result is available and Result does not block.
                        m_debugText = string.Format("Request Gamer UUID: {0}", TaskRequestGamer.Result);
                    }
                }

                // Even with the UUID button selected, the receipt focus range is still kept in
                // step with a finished receipts request.
                if ((null != TaskRequestReceipts)
                    && (null == TaskRequestReceipts.Exception)
                    && (!TaskRequestReceipts.IsCanceled)
                    && (TaskRequestReceipts.IsCompleted)
                    && (null != TaskRequestReceipts.Result))
                {
                    m_focusManager.UpdateReceiptFocus(TaskRequestReceipts.Result.Count);
                }
            }
            else
            {
                // This branch covers every other selected button. Purchase and products get status
                // text, and the product focus update at the end runs for any of these buttons.
                if (m_focusManager.SelectedButton == BtnPurchase)
                {
                    if (null != TaskRequestPurchase)
                    {
                        if (TaskRequestPurchase.IsCanceled)
                        {
                            m_debugText = "Request Purchase has cancelled.";
                            ClearPurchaseId();
                        }
                        else if (TaskRequestPurchase.IsCompleted)
                        {
                            // Both a true and a false result call ClearPurchaseId, so a finished
                            // purchase leaves no pending id whatever its outcome.
                            if (TaskRequestPurchase.Result == true)
                            {
                                m_debugText = "Request Purchase has completed succesfully.";
                            }
                            else
                            {
                                m_debugText = "Request Purchase has completed with failure.";
                            }
                            ClearPurchaseId();
                        }
                    }
                }
                else if (m_focusManager.SelectedButton == BtnGetProducts)
                {
                    if (null != TaskRequestProducts)
                    {
                        if (TaskRequestProducts.IsCanceled)
                        {
                            m_debugText = "Request Products has cancelled.";
                        }
                        else if (TaskRequestProducts.IsCompleted)
                        {
                            if (TaskRequestProducts.Result.Count > 0)
                            {
                                m_debugText = "Request Products has completed with results.";
                            }
                            else
                            {
                                m_debugText = "Request Products has completed without results.";
                            }
                        }
                    }
                }

                // Once the product request has finished without fault or cancel, the product focus
                // range is set to the number of products returned. For the single "Full_Game"
                // request made at intro tick 25, that is at most one entry.
                if ((null != TaskRequestProducts)
                    && (null == TaskRequestProducts.Exception)
                    && (!TaskRequestProducts.IsCanceled)
                    && (TaskRequestProducts.IsCompleted))
                {
                    m_focusManager.UpdateProductFocus(TaskRequestProducts.Result.Count);
                }
            }

            m_focusManager.UpdatePauseFocus(BtnPause);

            // Maps the menu sensitivity level to ControlSens: 1→0.1, 2→0.2, 3→0.4, 4→0.6,
            // 5→MenuSensStart. Any other value leaves ControlSens as it was.
            if (Menuinst.ContSense == 1)
            {
                ControlSens = 0.1f;
            }
            if (Menuinst.ContSense == 2)
            {
                ControlSens = 0.2f;
            }
            if (Menuinst.ContSense == 3)
            {
                ControlSens = 0.4f;
            }
            if (Menuinst.ContSense == 4)
            {
                ControlSens = 0.6f;
            }
            if (Menuinst.ContSense == 5)
            {
                ControlSens = MenuSensStart;
            }
            // The input scheme is chosen only while the menu is open with MenuTick below 1. A
            // connected pad selects gamepad prompts; otherwise the keyboard is used.
            // currentGamePadState here still holds last frame's reading, because it is refreshed
            // further down.
            if(Menuinst.MenuTick < 1 && MenuOn)
            {
                if(currentGamePadState.IsConnected)
                {
                    Menuinst.IsKeyBoard = false;
                    Roadinst.IsKeyBoard = false;
                }
                else
                {
                    Menuinst.IsKeyBoard = true;
                    Roadinst.IsKeyBoard = true;
                }
            }
           
            // Menu and game flags are copied onto Oncominginst every frame, so mode changes in the
            // menu take effect on the next update.
            Oncominginst.BossMode = BossMode;

            if (Menuinst.DuoOn)
            {
                Oncominginst.Duel = true;
            }
            else
            {
                Oncominginst.Duel = false;
            }


            if(Menuinst.ReverseOn)
            {
                SwitchControls = true;
            }
            else
            {
                SwitchControls = false;
            }


            Oncominginst.Lives = Textinst.IntLives;

            // Moves and resizes the power-up rectangles before MoveSpeed is handed on.
            PowerupContols();
           
            Oncominginst.MoveSpeed = MoveSpeed;
            // Clearing Pause after game over keeps PauseMethod calling PlayFrame and stops the
            // pause overlay from being drawn.
            if (GameOver)
            {         
                Pause = false;
            }
            // Rumble is stopped when there is no collision, HoldShootTick is under 7 and the game
            // is running. It is also stopped whenever the menu background's blue channel is below
            // 154.
            if(!CollisionDetect && HoldShootTick < 7 && !MenuOn)
            {
                LaserVibe = false;
                GamePad.SetVibration(controllingPlayer, 0, 0);
            }
            if(Menuinst.BackColor.B < 154)
            {
                LaserVibe = false;
                GamePad.SetVibration(controllingPlayer, 0,0);
            }
            // MediaPlayer.Volume expects a value from 0 to 1, so the menu volume is divided by 10.
            MediaPlayer.Volume = Menuinst.Volume / 10;

            // IntroMusicTick counts the first 50 updates, then stops, so each request here fires
            // once as the counter climbs. The gamer UUID is requested at 10, the product list at
            // 25, and music plus the receipts request at 45. The receipts result later decides
            // TrialSwitch in OldDraw.
            if (IntroMusicTick < 50)
            {
                IntroMusicTick++;

                if (IntroMusicTick == 10)
                {
                    TaskRequestGamer = Activity1.PurchaseFacade.RequestGamerUuid();
                }

                if (IntroMusicTick == 25)
                {

                    m_debugText = "Fetching product list...";

                    // Only the "Full_Game" product is requested. The product index is reset to 0
                    // before the new task replaces any earlier one.
                    List<Purchasable> productList = new List<Purchasable>();
                    productList.Add(new Purchasable("Full_Game"));
                    m_focusManager.SelectedProductIndex = 0;
                    TaskRequestProducts = Activity1.PurchaseFacade.RequestProductList(productList);
                }

                if (IntroMusicTick == 45)
                {

                    AudioInst.PlayTime = 1;
                    AudioInst.Music();

                    // The receipt index is reset before the request, so the focus never points
                    // past a list that is about to be replaced.
                    m_focusManager.SelectedReceiptIndex = 0;
                    TaskRequestReceipts = Activity1.PurchaseFacade.RequestReceipts();
                }
            }
           

            // Saved high scores are mirrored into the menu every frame, so a save made during play
            // shows up at once.
            Menuinst.High1 = SaveGameInst.highScore;
            Menuinst.High2 = SaveGameInst.highScore2;
            Menuinst.High3 = SaveGameInst.highScore3;
            Menuinst.High4 = SaveGameInst.highScore4;
            Menuinst.High5 = SaveGameInst.highScore5;
            Menuinst.TempusHigh1 = SaveGameInst.TempushighScore;
            Menuinst.TempusHigh2 = SaveGameInst.TempushighScore2;
            Menuinst.TempusHigh3 = SaveGameInst.TempushighScore3;
            Menuinst.TempusHigh4 = SaveGameInst.TempushighScore4;
            Menuinst.TempusHigh5 = SaveGameInst.TempushighScore5;

            // Debug mode unlocks on a Tempus score of 100. Normal play needs 40000, 30000 and
            // 20000 in either score table. GameModeTick ends at the last unlocked mode checked.
            // For example, highScore 45000, highScore2 10000 and highScore4 25000 outside trial
            // give Survivor and Boss unlocked, Astroid locked, and GameModeTick 2 then 4. In
            // trial, a qualifying score leaves both the flag and GameModeTick as they were.
            if(DebugMode)
            {

                if (SaveGameInst.TempushighScore >= 100)
                {
                    if (!TrialSwitch)
                    {
                        Menuinst.SurvivorUnlocked = true;
                        GameModeTick = 2;
                    }
                }
                else
                {
                    Menuinst.SurvivorUnlocked = false;
                    GameModeTick = 1;
                }

                if (SaveGameInst.TempushighScore2 >= 100)
                {
                    if (!TrialSwitch)
                    {
                        Menuinst.AstroidUnlocked = true;
                        GameModeTick = 3;
                    }
                }
                else
                {
                    Menuinst.AstroidUnlocked = false;
                }

                if (SaveGameInst.TempushighScore4 >= 100)
                {
                    if (!TrialSwitch)
                    {
                        Menuinst.BossModeUnlocked = true;
                        GameModeTick = 4;
                    }
                }
                else
                {
                    Menuinst.BossModeUnlocked = false;
                }
            }
            else
            {
                // Only a locked Survivor mode resets GameModeTick to 1. Locking Astroid or Boss
                // mode leaves it untouched.
                if (SaveGameInst.highScore >= 40000 || SaveGameInst.TempushighScore >= 40000)
                {
                    if (!TrialSwitch)
                    {
                        Menuinst.SurvivorUnlocked = true;
                        GameModeTick = 2;
                    }
                }
                else 
                {
                    Menuinst.SurvivorUnlocked = false;
                    GameModeTick = 1;
                }

                if (SaveGameInst.highScore2 >= 30000 || SaveGameInst.TempushighScore2 >= 30000)
                {
                    if (!TrialSwitch)
                    {
                        Menuinst.AstroidUnlocked = true;
                        GameModeTick = 3;
                    }
                }
                else
                {
                    Menuinst.AstroidUnlocked = false;
                }

                if (SaveGameInst.highScore4 >= 20000 || SaveGameInst.TempushighScore4 >= 20000)
                {
                    if (!TrialSwitch)
                    {
                        Menuinst.BossModeUnlocked = true;
                        GameModeTick = 4;
                    }
                }
                else
                {
                    Menuinst.BossModeUnlocked = false;
                }
            }

            // RandomTime cycles from 0 to 49999. It is added to a score-derived term to make
            // per-frame seeds for the text and rival objects.
            RandomTime++;
            if (RandomTime == 50000)
            {
                RandomTime = 0;

            }
            Rivalinst.seed = (RandomTime) + (Textinst.IntScore / 5);

            

            Textinst.TextSeed = (RandomTime) + (Textinst.IntScore / 5);
            Rivalinst.seed = (RandomTime) + (Textinst.IntScore / 5);
            // The number labels are placed 20 right and 30 down from the power-up and from each
            // decoy every frame, so they stay on top of the moving sprites.
            Textinst.FirstNumberVector.X = PowerUpInst.PowerUpX + 20;
            Textinst.FirstNumberVector.Y = PowerUpInst.PowerUpY + 30;

            //Decoy1
            Rivalinst.seed = (RandomTime) + (Textinst.IntScore / 2);
        
            Textinst.DecoyTxt1.Y = PowerUpInst.Decoy1.Y + 30;
            Textinst.DecoyTxt1.X = PowerUpInst.Decoy1.X + 20;

            //Decoy2

         
            Textinst.DecoyTxt2.Y = PowerUpInst.Decoy2.Y + 30;
            Textinst.DecoyTxt2.X = PowerUpInst.Decoy2.X + 20;

        


            Rivalinst.PlayerPos = Oncominginst.PlayerRec.X;
          
            // Previous and current pad states are rotated here, once per Update, so press-edge
            // tests below compare against the last frame's reading.
            previousGamePadState = currentGamePadState;
            currentGamePadState = GamePad.GetState(controllingPlayer);

            KeyboardState currentstate = Keyboard.GetState();

            if (MenuOn)
            {
                GamePadState gamePadState = GamePad.GetState(controllingPlayer);

                // Reacts only on the frame a button or key goes down: Back or B on the pad, or
                // Escape on the keyboard. Holding a button does not repeat the action.
                if (gamePadState.Buttons.Back == ButtonState.Pressed && previousGamePadState.Buttons.Back == ButtonState.Released || (gamePadState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released) || (currentstate.IsKeyDown(Keys.Escape) && PreviousKeyState3.IsKeyUp(Keys.Escape)))
                {
                    // Back first steps out of the level sub-menu. Landing on split 1 selects
                    // LevelChoice 1 and landing on 2 selects 6. For example, split 3 goes to 2 and
                    // gives LevelChoice 6.
                    if (Menuinst.LevelMenuSplit > 1)
                    {
                        Menuinst.LevelMenuSplit--;
                        if (Menuinst.LevelMenuSplit == 1)
                        {
                            LevelChoice = 1;
                        }
                        if (Menuinst.LevelMenuSplit == 2)
                        {
                            LevelChoice = 6;
                        }
                    }

                    else
                    {
                        Vibrate(0, 0);
                        LaserVibe = false;
                        // Leaving a menu screen is blocked while the trial notice, buy screen or
                        // exit splash is up. Otherwise the ready counter, option choice and all
                        // eight entry colors are reset.
                        if (!ShowTheTrial && BuyTick == 0 && !ShowExit)
                        {
                         
                            readyTick = 0;
                            OptionChoice = 1;
                            Menuinst.color1 = Color.White;
                            Menuinst.color2 = Color.White;
                            Menuinst.color3 = Color.White;
                            Menuinst.color4 = Color.White;
                            Menuinst.color5 = Color.White;
                            Menuinst.color6 = Color.White;
                            Menuinst.color7 = Color.White;
                            Menuinst.color8 = Color.White;

                            if (MenuOn)
                            {

                                // The first back closes the score or credits view. After that,
                                // MenuTick above 1 drops to 1, and MenuTick 1 drops to 0 with a
                                // white background. For example, MenuTick 3 needs two presses to
                                // reach 0.
                                if (Menuinst.showScore || Menuinst.ShowCredit)
                                {
                                    Menuinst.showScore = false;
                                    Menuinst.ShowCredit = false;
                                }
                                else
                                {
                                    if (Menuinst.MenuTick == 1)
                                    {
                                        Menuinst.BackColor = new Color(255, 255, 255, 255);
                                        Menuinst.MenuTick = 0;

                                        Menuinst.SwitchScreen = 0;
                                    }
                                    if (Menuinst.MenuTick > 1)
                                    {
                                        Menuinst.MenuTick = 1;
                                    }
                                    Menuinst.SwitchScreen = 0;
                                }
                            }
                        }


                    }
                  
                }
            }

            // The keyboard state is saved every frame, even outside the menu, so Escape edges stay
            // accurate when the menu opens.
            PreviousKeyState3 = currentstate;

            TrialMethod();
            // UpdatePlayer runs after all settings and seeds above have been copied for this
            // frame.
            UpdatePlayer(gameTime);
            base.Update(gameTime);

        }

        /// <summary>
        /// Moves the first powerupamount power-up rectangles down by PowerUpspeed. Any rectangle
        /// still above Y 500 is resized: 35 square while PowerFollow is on, 20 square otherwise.
        /// While following, it also steps toward Oncomingrec, by +10 or −20 vertically and 5
        /// horizontally toward a point 10 left of its X.
        /// </summary>
        private void PowerupContols()
        {

            for (int i = 0; i < Rivalinst.powerupamount; i++)
            {
                Rivalinst.PowerUpRectangle[i].Y += PowerUpspeed;
            }
            for (int i = 0; i < Rivalinst.powerupamount; i++)
            {
               
                if (Rivalinst.PowerUpRectangle[i].Y < 500)
                {

               

                    if (Oncominginst.PowerFollow == true)
                    {
                        Rivalinst.PowerUpRectangle[i].Height = 35;
                        Rivalinst.PowerUpRectangle[i].Width = 35;
                        if (Rivalinst.PowerUpRectangle[i].Y < (Oncominginst.Oncomingrec.Y))
                        {
                            Rivalinst.PowerUpRectangle[i].Y += 10;
                        }
                        if (Rivalinst.PowerUpRectangle[i].Y > (Oncominginst.Oncomingrec.Y))
                        {
                            Rivalinst.PowerUpRectangle[i].Y -= 20;
                        }
                        if (Rivalinst.PowerUpRectangle[i].X < (Oncominginst.Oncomingrec.X - 10))
                        {
                            Rivalinst.PowerUpRectangle[i].X += 5;
                        }
                        if (Rivalinst.PowerUpRectangle[i].X > (Oncominginst.Oncomingrec.X - 10))
                        {
                            Rivalinst.PowerUpRectangle[i].X -= 5;
                        }
                    }
                    else
                    {
                        Rivalinst.PowerUpRectangle[i].Height = 20;
                        Rivalinst.PowerUpRectangle[i].Width = 20;
                    }
                    
                   
                }

                
            }


        }

        /// <summary>
        /// The motors take the given values only while LaserVibe is set; otherwise they are zeroed.
        /// The game-over check runs after the motors are set, so clearing LaserVibe there affects
        /// the next call.
        /// </summary>
        private void Vibrate(float leftMotor, float rightMotor)
        {
            if(LaserVibe == true)
            {
                GamePad.SetVibration(controllingPlayer, leftMotor, rightMotor);
            }
           if(LaserVibe == false)
            {
                GamePad.SetVibration(controllingPlayer, 0, 0);
            }
            if(GameOver==true && Textinst.TextTick > 10)
            {
                LaserVibe = false;
            }
        }

        private void TrialMethod()
        {
        }

        /// <summary>
        /// Called by Draw while renderTarget is bound, so everything drawn here is later scaled to
        /// the screen. Besides drawing, it also runs game-state updates: trophies, trial status
        /// and, through PauseMethod, the game frame itself.
        /// </summary>
        protected void OldDraw(GameTime gameTime)
        {

            base.GraphicsDevice.Clear(Color.Black);


            // A Q press toggles FullScreenToggle and reapplies a 640x480 mode, windowed or
            // fullscreen to match.
            if (Keyboard.GetState().IsKeyDown(Keys.Q) && PreviousKeyState4.IsKeyUp(Keys.Q))
            {
                if(FullScreenToggle == false)
                {
                    FullScreenToggle = true;
                }
                else
                FullScreenToggle = false;
              
                if(FullScreenToggle == false)
                {
                    this.InitGraphicsMode(640, 480, false);
                }
                else
                    this.InitGraphicsMode(640, 480, true);
            }

            // Trophies are checked only in the full game. A SaveGameInst value below 1 marks a
            // trophy not yet saved, and UnlockTick is set to 0 whenever one is flagged.
            if(!TrialSwitch)
            {
                // Once BossTick reaches 1 in Duel mode, trophy 1 is flagged if unsaved. Both boss
                // timers and BossTick are then reset, so this fires once per rise of BossTick.
                if (BossTick >= 1 && Oncominginst.Duel)
                {
                    if (SaveGameInst.Trophy1Unlocked < 1)
                    {
                        UnlockTick = 0;
                        Trophy1Unlocked = true;
                    }
                    Rivalinst.BossTime = 0;
                    Rivalinst.BossTime2 = 0;
                    BossTick = 0;
                }

                if(HyperTrophyTick >= 5 && SaveGameInst.Trophy2Unlocked < 1)
                {
                    UnlockTick = 0;
                    Trophy2Unlocked = true;
                    Roadinst.trophy2Unlock = false;
                }

                if (Menuinst.BossModeUnlocked && SaveGameInst.Trophy3Unlocked < 1)
                {
                    UnlockTick = 0;
                    Trophy3Unlocked = true;
                }
                if (FirstloopComplete == true && SaveGameInst.Trophy4Unlocked < 1)
                {
                    UnlockTick = 0;
                    Trophy4Unlocked = true;
                }

                // The block runs while any of the eight saved scores is below the threshold.
                // UnlockTick is reset only on first entry, when ShowTrop is still false. The
                // trophy is flagged only if IntHighScore also reaches the threshold. For example,
                // IntScore 52000, highScore 30000 and IntHighScore 52000 flag trophy 5.
                if (Textinst.IntScore >= 50000)
                {
                    if (SaveGameInst.highScore < 50000 || SaveGameInst.highScore2 < 50000 || SaveGameInst.highScore3 < 50000 || SaveGameInst.highScore4 < 50000 || SaveGameInst.TempushighScore < 50000 || SaveGameInst.TempushighScore2 < 50000 || SaveGameInst.TempushighScore3 < 50000 || SaveGameInst.TempushighScore4 < 50000)
                    {
                        if(ShowTrop == false)
                        {
                            UnlockTick = 0;
                        }
                        if (Textinst.IntHighScore >= 50000)
                        {
                            Trophy5Unlocked = true;
                        }
                        ShowTrop = true;
                    }
                }
                // Same rule as the 50000 check above, at 100000, using ShowTrop2 and trophy 6.
                if (Textinst.IntScore >= 100000)
                {
                    if (SaveGameInst.highScore < 100000 || SaveGameInst.highScore2 < 100000 || SaveGameInst.highScore3 < 100000 || SaveGameInst.highScore4 < 100000 || SaveGameInst.TempushighScore < 100000 || SaveGameInst.TempushighScore2 < 100000 || SaveGameInst.TempushighScore3 < 100000 || SaveGameInst.TempushighScore4 < 100000)
                    {
                        if (ShowTrop2 == false)
                        {
                            UnlockTick = 0;
                        }
                        if (Textinst.IntHighScore >= 100000)
                        {
                            Trophy6Unlocked = true;
                        }
                        ShowTrop2 = true;
                    }
                }
            }
            PowerUpInst.PowerUpSeed = Rivalinst.PlayerPos + RandomTime;
            base.GraphicsDevice.Clear(Color.Black);
            
            // The trial notice can be closed with a B press once BuyTick is at least 2 and the buy
            // screen is not showing.
            if (ShowTheTrial == true && BuyTick >= 2 && ShowBuyScreen == false)
            {

                GamePadState gamePadState = GamePad.GetState(controllingPlayer);



                if (gamePadState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
                {

                    ShowTheTrial = false;


                }
            }

            // In trial mode, after GameLoop passes 5, the buy screen is shown, and the game pauses
            // once its fade alpha passes 245. In the full game, the screen is always hidden.
            if(GameLoop > 5 && TrialSwitch == true)
            {
                        ShowBuyScreen = true;
                        if (BuyScreenColor.A > 245)
                        {
                            Pause = true;
                        }
            }
            if(TrialSwitch == false)
            {
                ShowBuyScreen = false;
            }

            // The saving notice is drawn while ShowSaving is set, counting ShowSaveTick each
            // frame. It clears once the tick passes 20, so it stays up for 21 frames.
            if(ShowSaving == true)
            {
                TextBatch.Begin();
                TextBatch.DrawString(Textinst.Font1, "Saving...", new Vector2(190, 390), Color.White);
                TextBatch.DrawString(Textinst.Font1, "Do not turn off the console!", new Vector2(190, 420), Color.White);
                TextBatch.End();
                Menuinst.ShowingSave = true;
                ShowSaveTick++;
                
            }
            if(ShowSaveTick > 20)
            {
                ShowSaving = false;
                Menuinst.ShowingSave = false;
                ShowSaveTick = 0;
            }
            // PauseMethod draws the game first. The road sides, trophies, exit splash and buy
            // screen follow, so they layer over it.
            PauseMethod(gameTime);

            if(!MenuOn)
            {
                Roadinst.DrawSides(OncomingBatch);
            }
            
            if(!TrialSwitch)
            {
                ShowTrophy(OncomingBatch);
            }

            if(ShowExit)
            {
                ExitSplashMethod();
            }

            if (ShowBuyScreen == true)
            {


                // Non-premultiplied blending lets the alpha fade of BuyScreenColor apply directly
                // to the texture.
                TextBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

                // Alpha rises by 3 per frame while below 250, for example 0, 3 … 249, 252, so the
                // byte never overflows. From 245 upward, rumble is forced off.
                if(BuyScreenColor.A < 250)
                {
                    BuyScreenColor.A += 3;
                }
                if(BuyScreenColor.A >= 245)
                {
                    LaserVibe = false;
                    Vibrate(0, 0);
                }

                TextBatch.Draw(BuyScreen, BuyScreenRec, BuyScreenColor);

                TextBatch.End();
            }

            spriteBatch.Begin();

            // A finished receipts request with at least one receipt turns trial mode off and
            // writes the offline record once per receipt. A pending, cancelled, nulled or
            // result-less request sets TrialSwitch back to true every frame. An empty receipt list
            // leaves TrialSwitch unchanged.
            if (TaskRequestReceipts != null
               && TaskRequestReceipts.Exception == null
               && !TaskRequestReceipts.IsCanceled
               && TaskRequestReceipts.IsCompleted
               && TaskRequestReceipts.Result != null)
            {
                Vector2 position = new Vector2(1120, 300);
                for (int i = 0; i < TaskRequestReceipts.Result.Count; i++)
                {
                    TrialSwitch = false;
                    position += new Vector2(0, 20);
                    SaveGameInst.OfflineRecInt = 1;
                    SaveGameInst.OfflineRecSave();
                }
            }
            else
            {
                TrialSwitch = true;
            }
            
            spriteBatch.End();

        }
        /// <summary>
        /// Renders the frame into renderTarget, then draws that target to the backbuffer. ScreenInt
        /// 4 or lower stretches it to 1920x1080. ScreenInt 5 rotates it about π/2 radians and
        /// ScreenInt 6 about 3π/2, each with an offset destination so the rotated image lands on
        /// screen.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {


            GraphicsDevice.SetRenderTarget(renderTarget);
            GraphicsDevice.Clear(Color.Black);
            OldDraw(gameTime);
            // The render target must be unbound before it can be drawn as a texture to the
            // backbuffer.
            GraphicsDevice.SetRenderTarget(null);

            //Drawing the game scaled to fit the render target size
            RivalBatch.Begin();
          
            if(Menuinst.ScreenInt <= 4)
            {
                RivalBatch.Draw(renderTarget, new Rectangle(0,0,1920,1080),Color.White);

            }
            if(Menuinst.ScreenInt == 5)
            {
                RivalBatch.Draw(renderTarget,new Rectangle(1920,-670,2420,1925),null, Color.White,1.570f,new Vector2(0,0),SpriteEffects.None,0);
            }
            if(Menuinst.ScreenInt == 6)
            {

                RivalBatch.Draw(renderTarget,new Rectangle(0,1745,2420,1925),null, Color.White,4.71f,new Vector2(0,0),SpriteEffects.None,0);
            }
            RivalBatch.End();
            base.Draw(gameTime);
        }


    /// <summary>
    /// Opening the menu always unpauses. PlayFrame and MainControls run only when not paused; a
    /// paused frame draws the pause image instead, choosing the keyboard or pad version. PauseTick
    /// counts paused frames and is reset only when Y or Escape unpauses.
    /// </summary>
    private void PauseMethod(GameTime gameTime)
        {
            KeyboardState currentstate = Keyboard.GetState();
            if(MenuOn)
            {
                Pause = false;
                
            }
            if(!Pause)
            {
                
                PlayFrame(gameTime);
            }
            
            
            if(Pause)
            {
                
                

                LaserVibe = false;
                Vibrate(0, 0);
                PauseTick++;



                 MenuBatch.Begin();

            if(Menuinst.IsKeyBoard == true)
                {
                    MenuBatch.Draw(PausedKey, new Rectangle(180, 150, 280, 180), Color.White);
                }
                else
                MenuBatch.Draw(Paused, new Rectangle(180, 150, 280, 180), Color.White);

                MenuBatch.End();

            }

            // Player sprite source rows are reset to 0 every frame.
            Oncominginst.PlayerSource.Y = 0;
            Oncominginst.PlayerSource2.Y = 0;


            if(Pause == false)
            {
                MainControls();
            }

            // Pause input is read only during a running game. PreviousKeyState2 is updated only
            // inside this block, so key edges are measured against the last frame this block ran.
            if (Textinst.StartGame == true && GameOver == false)
            {

                // Enter unpauses straight away, without the PauseTick delay that the Y or Escape
                // toggle needs.
                if(currentstate.IsKeyDown(Keys.Enter) && PreviousKeyState2.IsKeyUp(Keys.Enter))
                {
                    Pause = false;
                }


                    GamePadState gamePadState = GamePad.GetState(controllingPlayer);



                if (gamePadState.Buttons.Y == ButtonState.Pressed && previousGamePadState.Buttons.Y == ButtonState.Released || (currentstate.IsKeyDown(Keys.Escape) && PreviousKeyState2.IsKeyUp(Keys.Escape)))
                {

                    Chosen.Play();


                    // A press while paused unpauses only after more than 2 paused frames, so the
                    // press that paused the game cannot undo itself.
                    if (Pause == false)
                    {

                        Pause = true;

                    }
                    else if (Pause == true && PauseTick > 2)
                    {
                        Pause = false;
                        PauseTick = 0;
                    }

                }
               
                // X or R restarts only while paused. GameReset runs, then the flags are set so
                // play resumes outside the menu.
                if(gamePadState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released || (currentstate.IsKeyDown(Keys.R) && PreviousKeyState2.IsKeyUp(Keys.R)))
                {
                    if (Pause == true)
                    {
                        Chosen.Play();
                        GameReset();
                        GameOver = false;
                        MenuOn = false;
                        Pause = false;
                        Textinst.StartGame = true;



                    }
                }
                PreviousKeyState2 = currentstate;




            }
        }



    }
}
