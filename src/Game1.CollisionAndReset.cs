/*
 * Handles each frame's collisions, the hyper gauge, the game-over state and the full restart.
 * Collision checks power pickups and collectible rectangles against PlayerRec/PlayerRec2, and
 * checks the numbered answer token, decoys and all hazards against Oncomingrec/Oncomingrec2. A
 * hazard hit sets CollisionDetect, which drives an explosion and a one-time penalty; ColorTick
 * then starts CollisionDetect2, a short countdown to respawn with reduced powers. HyperActive
 * spends the gauge (HyperRec.Width) that Collision fills. GameOverScreem freezes rivals and hands
 * off to GameReset when Textinst.Reload is set. MathReset restarts the arithmetic round, and every
 * call to it here is followed by AnswerTick++, so the next token collected is handled as step 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
 
 
namespace PesterOuya
{
    public partial class Game1 : Game
    {
 
        /// <summary>
        /// Runs once per call through pickups, the answer sequence, hazards, then the crash and
        /// respawn states, in that order. Because the crash block reads CollisionDetect after the
        /// hazard checks, a hit registered in this call takes effect in the same call. It draws
        /// explosions itself through RivalBatch.
        /// </summary>
        public void Collision(GameTime gameTime)
        {
            // AC is the shared index for every do-while below and is reset to 0 between loops. A
            // do-while body runs once before its test, so index 0 is checked even when the count
            // is 0.
            int AC = 0;
            // ShotMode rises by one per pickup up to 4. Past that, the pickup is worth 1000 points
            // instead, but only outside a crash and before game over. ReturnShot climbs alongside
            // it to at most 4; it is the level restored when hyper ends or a crash occurs.
            if (Oncominginst.Power1Rec.Intersects(Oncominginst.PlayerRec) || Oncominginst.Power1Rec.Intersects(Oncominginst.PlayerRec2))
            {
                if (Oncominginst.ShotMode < 4)
                {
                    Oncominginst.ShotMode++;
                }
                else if (Oncominginst.ShotMode >= 4&&!CollisionDetect&&!GameOver)
                {
                    Textinst.IntScore += 1000;
                }
                PickUp.Play();
                Oncominginst.LastPowerCollect = 1;
                if (Oncominginst.ReturnShot < 4)
                {
                    
                    Oncominginst.ReturnShot++;
                }
                
                // Parking the pickup at Y -38, above the view, keeps it from intersecting again on
                // the next frame.
                Oncominginst.Power1Rec.Y = -38;
                Oncominginst.ShowPower = false;
            }
            // MoveSpeed and PreMoveSpeed move in step and are capped at 8. On respawn both drop by
            // one, but not below 5.
            if (Oncominginst.Power2Rec.Intersects(Oncominginst.PlayerRec) || Oncominginst.Power2Rec.Intersects(Oncominginst.PlayerRec2))
            {
                Oncominginst.LastPowerCollect = 2;
                if (MoveSpeed < 8)
                {
                    MoveSpeed ++;
                    PreMoveSpeed++;
                }
                else if (MoveSpeed >= 8&&!CollisionDetect&&!GameOver)
                {
                    Textinst.IntScore += 1000;
                }
                Oncominginst.Power2Rec.Y = -38;
                Oncominginst.ShowPower = false;
                PickUp.Play();
            }
            if (Oncominginst.Power3Rec.Intersects(Oncominginst.PlayerRec) || Oncominginst.Power3Rec.Intersects(Oncominginst.PlayerRec2))
            {
                Oncominginst.LastPowerCollect = 3;
                // BombCount is capped at 3; any further pickup scores 1000 instead, under the same
                // crash and game-over conditions.
                if (Oncominginst.BombCount < 3)
                {
                    Oncominginst.BombCount++;
                }
                else if (Oncominginst.BombCount >= 3&&!CollisionDetect && !GameOver)
                {
                    Textinst.IntScore += 1000;
                }
                Oncominginst.Power3Rec.Y = -38;
                Oncominginst.ShowPower = false;
                PickUp.Play();
            }
 

            // Scans the first powerupamount collectible rectangles. Each hit counts only outside a
            // crash and before game over.
            do
            {
                if (Rivalinst.PowerUpRectangle[AC].Intersects(Oncominginst.PlayerRec) || Rivalinst.PowerUpRectangle[AC].Intersects(Oncominginst.PlayerRec2))
                {
                    if (!CollisionDetect&&!GameOver)
                    {
                        // The 25 points are withheld while either boss is active.
                        if (!Rivalinst.Boss1On && !Rivalinst.Boss2On&&!CollisionDetect && !GameOver)
                        {
                            Textinst.IntScore += 25;
                        }
                        // In GameMode 2, each collectible adds one to IntTimer unless hyper's
                        // PowerUpOn is set.
                        if (GameMode == 2 && !Rivalinst.PowerUpOn)
                        {
                            Textinst.IntTimer ++;
                        }
                        if (!Oncominginst.Survive)
                        {
                            // The gauge grows by 2 per collectible while below 98, so from 0 it
                            // reaches 98 after 49 pickups, and the 50th sets HyperOn. In Survive
                            // the gauge never fills.
                            if (Oncominginst.HyperRec.Width < 98 && !HyperOn)
                            {
                                Oncominginst.HyperRec.Width += 2;
                            }
                            else
                            {
                                HyperOn = true;
                                
                            }
                            
                        }
                        
                        // Y 1000 moves the collected rectangle out of reach of both player
                        // rectangles.
                        Rivalinst.PowerUpRectangle[AC].Y = 1000;
                        // The white "+1 Sec" label and colour go into the current slot, then the
                        // ticker advances and TextUpBool is raised for the new slot. When the
                        // ticker is 21 it wraps to 1 and then increments to 2, so once it has
                        // wrapped it cycles through slots 2 to 21, well inside the 140 guard.
                        TextUpColor[MainTextUpTicker].R = 255;
                        TextUpColor[MainTextUpTicker].G = 255;
                        TextUpColor[MainTextUpTicker].B = 255;
                        TimerUpAmount[MainTextUpTicker] = "+1 Sec";
                        if (MainTextUpTicker < 140)
                        {
                            if (MainTextUpTicker > 20)
                            {
                                MainTextUpTicker = 1;
                            }
                            MainTextUpTicker ++;
                            TextUpBool[MainTextUpTicker] = true;
                        }
                    }
                }
                AC++;
            }
            while (AC < Rivalinst.powerupamount);
            AC = 0;
            // AnswerTick sequences the round. Step 1 takes the first operand, step 2 the second
            // operand and reveals the decoys, and step 3 is the correct answer. For example, at
            // tick 3 MathReset sets it to 0 and the increment below leaves it at 1.
            if (Oncominginst.Oncomingrec.Intersects(PowerUpInst.PowerUpRec))
            {
                // The token drops to Y 800, below the view, and FirstNumberVector follows it to
                // (PowerUpX + 20, 830).
                PowerUpInst.PowerUpY = 800;
                Textinst.FirstNumberVector.X = PowerUpInst.PowerUpX + 20;
                Textinst.FirstNumberVector.Y = PowerUpInst.PowerUpY + 30;
                PowerUpInst.PowerUpSpeed = 3;
                // The currently shown number becomes IntDisp1, and a fresh number is drawn with an
                // advanced seed and an upper bound of Difficulty.
                if (AnswerTick == 1)
                {
                    Collect.Play();
                    Textinst.IntDisp1 = Textinst.IntFirstNumber;
                    Rivalinst.seed++;
                    Textinst.IntFirstNumber = Rivalinst.randomiser(1, Textinst.Difficulty, Rivalinst.seed);
                }
                // The current number becomes the second operand; ShowDecoy and BooAnswer bring up
                // the decoys and the answer.
                if (AnswerTick == 2)
                {
                    Collect.Play();
                    Textinst.IntDisp2 = Textinst.IntFirstNumber;
                    PowerUpInst.ShowDecoy = true;
                    Textinst.BooAnswer = true;
                   
                }
                if (AnswerTick == 3)
                {
                    
                    // The multiplier grows by one per correct answer up to 5. CorrecRec marks the
                    // spot where the answer was taken.
                    if (Textinst.IntMuliply < 5)
                    {
                        Textinst.IntMuliply += 1;
                    }
                    IsCorrect = true;
                    Textinst.CorrecRec.Y = Oncominginst.Oncomingrec.Y;
                    Textinst.CorrecRec.X = Oncominginst.Oncomingrec.X;
                    MathReset();
                    
                }
                AnswerTick++;

            }
            // For the second rectangle the token is re-randomised above the view instead of
            // dropped below it, and no Collect sound plays. Otherwise the steps match the branch
            // above.
            if (Oncominginst.Oncomingrec2.Intersects(PowerUpInst.PowerUpRec))
            {
                PowerUpInst.PowerUpY = Rivalinst.randomiser(-600, -500, PowerUpInst.PowerUpSeed);
                PowerUpInst.PowerUpX = Rivalinst.randomiser(210, 430, PowerUpInst.PowerUpSeed);
                PowerUpInst.PowerUpSpeed = 3;
                if (AnswerTick == 1)
                {
                    Textinst.IntDisp1 = Textinst.IntFirstNumber;
                    Rivalinst.seed++;
                    if (PowerUpInst.PowerUpY < -50)
                    {
                        Textinst.IntFirstNumber = Rivalinst.randomiser(1, Textinst.Difficulty, Rivalinst.seed);
                    }
                }
                if (AnswerTick == 2)
                {
                    Textinst.IntDisp2 = Textinst.IntFirstNumber;
                    PowerUpInst.ShowDecoy = true;
                    Textinst.BooAnswer = true;
                }
                if (AnswerTick == 3)
                {
                    if (Textinst.IntMuliply < 5)
                    {
                        Textinst.IntMuliply += 1;
                    }
                    IsCorrect = true;
                    Textinst.CorrecRec.Y = Oncominginst.Oncomingrec2.Y;
                    Textinst.CorrecRec.X = Oncominginst.Oncomingrec2.X;
                    MathReset();

                }
                AnswerTick++;
            }
            // Hitting either decoy drops the multiplier back to 1, flags IsWrong and restarts the
            // round, leaving AnswerTick at 1 as in the correct case.
            if (Oncominginst.Oncomingrec.Intersects(PowerUpInst.Decoy1) || Oncominginst.Oncomingrec.Intersects(PowerUpInst.Decoy2))
            {
                if (Textinst.IntMuliply > 1)
                {
                    Textinst.IntMuliply = 1;
                }
                IsWrong = true;
                Textinst.CorrecRec.Y = Oncominginst.Oncomingrec.Y;
                Textinst.CorrecRec.X = Oncominginst.Oncomingrec.X;
                MathReset();

                AnswerTick++;

            }
            if (Oncominginst.Oncomingrec2.Intersects(PowerUpInst.Decoy1) || Oncominginst.Oncomingrec2.Intersects(PowerUpInst.Decoy2))
            {
                if (Textinst.IntMuliply > 1)
                {
                    Textinst.IntMuliply = 1;
                }
                IsWrong = true;
                Textinst.CorrecRec.Y = Oncominginst.Oncomingrec2.Y;
                Textinst.CorrecRec.X = Oncominginst.Oncomingrec2.X;
                MathReset();

                AnswerTick++;
            }
            // Hornets and birds each end the run on contact unless DebugMode is on.
            do
            {
                

                if (Rivalinst.HornetRec[AC].Intersects(Oncominginst.Oncomingrec) || Rivalinst.HornetRec[AC].Intersects(Oncominginst.Oncomingrec2))
                {
                    if (!DebugMode)
                    {
                        CollisionDetect = true;
                    }
                }
                 
                AC++;
            }
            while (AC < Rivalinst.HornetAmount);
            AC = 0;
            do
            {
                

                if (Rivalinst.BirdRec[AC].Intersects(Oncominginst.Oncomingrec) || Rivalinst.BirdRec[AC].Intersects(Oncominginst.Oncomingrec2))
                {
                    if (!DebugMode)
                    {
                        CollisionDetect = true;
                    }
                }
                 
                AC++;
            }
            while (AC < Rivalinst.BirdAmount);
            AC = 0;
            // Ninja and geisha contact sets CollisionDetect without the DebugMode exemption.
            if (Rivalinst.NinjaRec.Intersects(Oncominginst.Oncomingrec) || Rivalinst.NinjaRec2.Intersects(Oncominginst.Oncomingrec) || Rivalinst.GeishaRec.Intersects(Oncominginst.Oncomingrec) || Rivalinst.Geisha2Rec.Intersects(Oncominginst.Oncomingrec) || Rivalinst.NinjaRec.Intersects(Oncominginst.Oncomingrec2) || Rivalinst.NinjaRec2.Intersects(Oncominginst.Oncomingrec2) || Rivalinst.GeishaRec.Intersects(Oncominginst.Oncomingrec2) || Rivalinst.Geisha2Rec.Intersects(Oncominginst.Oncomingrec2))
            {
               

                CollisionDetect = true;
            }
            // A boss only hurts when its colour alpha is fully 255 (A > 254), so a boss that is
            // still fading in can be touched safely.
            if (Rivalinst.BossRec.Intersects(Oncominginst.Oncomingrec)&&Rivalinst.BossColor.A>254)
            {
                CollisionDetect = true;
            }
            if (Rivalinst.BossRec2.Intersects(Oncominginst.Oncomingrec) && Rivalinst.BossColor2.A > 254)
            {
                CollisionDetect = true;
            }
            if (Rivalinst.BossRec.Intersects(Oncominginst.Oncomingrec2) && Rivalinst.BossColor.A > 254)
            {
                CollisionDetect = true;
            }
            if (Rivalinst.BossRec2.Intersects(Oncominginst.Oncomingrec2) && Rivalinst.BossColor2.A > 254)
            {
                CollisionDetect = true;
            }
            
            // Checks rival slots 0 to SpriteCount − 1 across all three pattern arrays against both
            // player rectangles.
            do
            {

                if (Oncominginst.Oncomingrec.Intersects(Rivalinst.Rivalrec[AC]) || Oncominginst.Oncomingrec2.Intersects(Rivalinst.Rivalrec[AC]) || Oncominginst.Oncomingrec.Intersects(Rivalinst.Pattern2Rec[AC]) || Oncominginst.Oncomingrec2.Intersects(Rivalinst.Pattern2Rec[AC]) || Oncominginst.Oncomingrec.Intersects(Rivalinst.Pattern3Rec[AC]) || Oncominginst.Oncomingrec2.Intersects(Rivalinst.Pattern3Rec[AC]))
                {
                    if (!DebugMode)
                    {
                        CollisionDetect = true;
                    }
                }
            
                AC++;
            }
            while (AC < Rivalinst.SpriteCount);
            // The crash state runs every call while CollisionDetect stays true. Within this method
            // it is cleared only by the respawn step below.
            if (CollisionDetect)
            {
                // The explosion rectangles are moved to the player positions each call, at 40×40
                // and 35×35.
                ExploRec.X = Oncominginst.PlayerRec.X;
                ExploRec.Y = Oncominginst.PlayerRec.Y;
                ExploRec2.X = Oncominginst.PlayerRec2.X;
                ExploRec2.Y = Oncominginst.PlayerRec2.Y;
                ExploRec.Height = 40;
                ExploRec2.Height = 35;
                ExploRec.Width = 40;
                ExploRec2.Width = 35;
                // The check comes before the increment, so the sheet advances one 64-pixel frame
                // every sixth call. Tracing it: at 6 the frame advances, the counter resets to 0
                // and becomes 1, then counts 2 to 6 over the next five calls.
                if (OldExplosion > 5)
                {
                    ExploRecSource.X+=64;
                    OldExplosion = 0;
                }
                OldExplosion++;
                
                // Uses its own Begin/End pair on RivalBatch. The second explosion is drawn only in
                // Duel.
                if (ParticleOptionTick >= 0)
                {
                    RivalBatch.Begin();
                    RivalBatch.Draw(ExplosionText, ExploRec, ExploRecSource, Color.SkyBlue);
                    if (Oncominginst.Duel)
                    {
                        RivalBatch.Draw(ExplosionText, ExploRec2, ExploRecSource, Color.SkyBlue);
                    }
                                
                    RivalBatch.End();
                }
                if (VibrateOptionTick == 1)
                {
                    
                    Vibrate(0.3f, 0.3f);
                }
                // The penalty applies once per crash, because LaserVibe is set true below and
                // stays true until something clears it.
                if (!LaserVibe)
                {
                    HyperOn = false;
                    Oncominginst.PowerFollow = false;
                        Roadinst.PowerOn = false;
                        // Hyper is cancelled and ShotMode falls back from hyper's 5 to the stored
                        // ReturnShot. Every shot rectangle is parked at Y -10.
                        Oncominginst.ShotMode = Oncominginst.ReturnShot;
                        Rivalinst.PowerUpOn = false;
                        HyperButton = false; Oncominginst.ShowColorSwitch = false;
                    Oncominginst.HyperRec.Width = 0;
                    Oncominginst.Secondshootrec.Y = -10;
                    Oncominginst.Secondshootrec2.Y = -10;
                    Oncominginst.Secondshootrec3.Y = -10;
                    Oncominginst.shootrec.Y = -10;
                    Oncominginst.shootrec2.Y = -10;
                    Oncominginst.shootrec3.Y = -10;
                    if (!GameOver)
                    {
                        Death.Play();
                    }
                    // Uses the same slot wrap as the collectible label, here with a red "-10 sec".
                    if (MainTextUpTicker > 20)
                    {
                        MainTextUpTicker = 1;
                    }
                    MainTextUpTicker++;
                    TimerUpAmount[MainTextUpTicker] = "-10 sec";
                    TextUpBool[MainTextUpTicker] = true; TextUpColor[MainTextUpTicker].R = 255;
                    TextUpColor[MainTextUpTicker].G = 0;
                    TextUpColor[MainTextUpTicker].B = 0;
                    
                    // Outside Survive, GameMode 2 costs ten seconds. Survive zeroes the timer
                    // whatever the mode.
                    if (GameMode == 2&&!Oncominginst.Survive)
                    {
                        Textinst.IntTimer -=10;
                    }
                    if (Oncominginst.Survive)
                    {
                        Textinst.IntTimer = 0;
                    }
                }
                LaserVibe = true;

                // These resets repeat on every crash call, holding the token still and the level
                // progress at zero.
                LevelUp = 0;
                PowerUpInst.PowerUpSpeed  = 0;
                AnotherTick = 0;
                Oncominginst.ShowPower = false;
                
                // Explosion part 0 is sized to 65×80 and animated at Oncomingrec each call.
                Rivalinst.ShowPart[0] = true;
                Rivalinst.ExplosionSource[0].Width = 65;
                Rivalinst.ExplosionSource[0].Height = 80;
                Rivalinst.Explode(RivalBatch, Oncominginst.Oncomingrec, 0, gameTime);
                // ColorTick counts crash calls; at 50 it resets the positions and road and starts
                // the respawn countdown. The increment that follows restarts it at 1, not 0.
                if (ColorTick==50)
                {
                    Oncominginst.Position = 310;
                    Oncominginst.Position2 = 400;
                    Oncominginst.Position3 = 350;
                    Oncominginst.Position4 = 400;
                    Roadinst.settings();
                    Rivalinst.expltick[0] = 0;
                    Rivalinst.ShowPart[0] = true;
                    CollisionDetect2 = true;
                    ColorTick = 0;
                   
                   
                    
                }
                ColorTick++;
                
            }
            // TimerTick increments each call, and on the 11th call (TimerTick > 10) the player
            // respawns. CollisionDetect stays true until then, so the crash block keeps running
            // alongside.
            if (CollisionDetect2)
            {
               Oncominginst.Power1Rec.Y= -38;
                Oncominginst.Power2Rec.Y = -38;
                Oncominginst.Power3Rec.Y = -38;
                Oncominginst.ShowPower = true;
                TimerTick++;
                if (TimerTick>10)
                {
                    // MathReset plus the increment restarts the round at step 1. PowerUpY 900 then
                    // overrides the random placement MathReset just made.
                    MathReset();
                    AnswerTick++;
                    PowerUpInst.PowerUpY = 900;
                    Rivalinst.setter();
                    CollisionDetect = false;
                    Vibe = true;
                    TimerTick = 0;
                    // Outside Survive, respawn costs one shot level with a floor of 2, and
                    // ReturnShot follows with the same floor. For example, ShotMode 4 and
                    // ReturnShot 4 become 3 and 3. MoveSpeed loses one with a floor of 5.
                    if (Oncominginst.ShotMode > 2&&!Oncominginst.Survive)
                    {
                        Oncominginst.ShotMode--;
                        
                    }
                    if (Oncominginst.ReturnShot > 2)
                    {
                        Oncominginst.ReturnShot--;
                        
                    }
                    if (MoveSpeed > 5)
                    {
                        MoveSpeed--;
                        PreMoveSpeed--;
                     
                    }
                    // Zeroes the alpha of TextUpColor slots 0 to 50, hiding any floating labels
                    // still showing.
                    int TI = 0;
                    do
                        {
                        TextUpColor[TI].A = 0;

                        TI++;
                        }while (TI<51);
                    
                       
                    CollisionDetect2 = false;
                    ExploRecSource.X = 0;
                    // A life is lost only in GameMode 1, only while IntLives is below 5, and not
                    // in DebugMode.
                    if (GameMode == 1&&Textinst.IntLives<5&&!DebugMode)
                    {
                        Textinst.IntLives --;
                    }
                    Rivalinst.ExplosionSource[0].X = 0;
                   
                   Rivalinst.ShowPart[0] = true;
                   
                }
            
            }
        }

        /// <summary>
        /// Only acts while HyperOn is set. It arms hyper on a C key or gamepad press, then drains
        /// the gauge each call until hyper ends. It draws its own text through OncomingBatch.
        /// </summary>
        void HyperActive()
        {
            KeyboardState KS5 = Keyboard.GetState();
            if (HyperOn)
            {
                Oncominginst.ShowColorSwitch = true;
                if (!HyperButton)
                {
                    OncomingBatch.Begin();
                    OncomingBatch.DrawString(Textinst.Font1, "READY!!!", new Vector2(270, 60), Textinst.TextColor);
                    OncomingBatch.End();
                }
                // The press is edge-triggered: down now and up on the previous tracked state.
                // HyperTrophyTick counts an activation only when hyper is not already running.
                if (KS5.IsKeyDown(Keys.C)&&PreviousKeyState5.IsKeyUp(Keys.C)&&!GameOver&&!CollisionDetect)
                {
                    if (!HyperButton)
                    {
                        HyperTrophyTick++;
                    }
                    HyperButton = true;
                    
                }
                // PreviousKeyState5 is updated only while HyperOn is set, so presses made earlier
                // are not tracked.
                PreviousKeyState5 = KS5;
            GamePadState currentGamePadState = GamePad.GetState(controllingPlayer);
            // X or LeftShoulder, edge-checked against previousGamePadState, which this method
            // reads but does not update.
            if ((currentGamePadState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released&&!GameOver&&!CollisionDetect) || (currentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed && previousGamePadState.Buttons.LeftShoulder == ButtonState.Released && !GameOver && !CollisionDetect))
            {
                    if (!HyperButton)
                    {
                        HyperTrophyTick++;
                    }
                    HyperButton = true;
            }
              // While active, ShotMode is forced to 5 on every call.
              if (HyperButton)
                {
                    Rivalinst.PowerUpOn = true;
                    Oncominginst.PowerFollow = true;
                    Roadinst.PowerOn = true;
                    Oncominginst.ShotMode = 5;
                    OncomingBatch.Begin();
                    OncomingBatch.DrawString(Textinst.Font1, "HYPER MODE!", new Vector2(255, 60), Textinst.TextColor);
                    OncomingBatch.End();
                // HyperDown cycles 0, 1, 2, and the width drops only on the call where it is 2, so
                // the gauge loses 1 every three calls. A full 98 gauge lasts about 96 × 3 = 288
                // calls before reaching 2.
                if (Oncominginst.HyperRec.Width > 2)
                {
                    if (HyperDown >= 2)
                    {
                        Oncominginst.HyperRec.Width -= 1;
                    }
                    HyperDown ++;
                    if (HyperDown > 2)
                    {
                        HyperDown = 0;
                    }

                }
                    else
                    {
                        // At the end of hyper the primary shots are parked at -1000 and the same
                        // flags the crash penalty clears are reset.
                        Oncominginst.shootrec.Y = -1000;
                        Oncominginst.Secondshootrec.Y = -1000;
                        HyperOn = false;
                        Oncominginst.PowerFollow = false;
                        Roadinst.PowerOn = false;
                        Oncominginst.ShotMode = Oncominginst.ReturnShot;
                        Rivalinst.PowerUpOn = false;
                        HyperButton = false;
                        Oncominginst.ShowColorSwitch = false;


                    }
                   
                }
            }
            
        }
        /// <summary>
        /// Records a new high score from FullScore, stops rival motion, and raises GameOverText.
        /// GameReset runs only once Textinst.Reload is set, so until then this repeats each call.
        /// </summary>
        public void GameOverScreem()
        {
            if (Textinst.FullScore > Textinst.IntHighScore)
            {
                Textinst.NewHighScore = true;
                Textinst.IntHighScore = Textinst.FullScore;
            }
            // Clears rival speed and angle from the current AnotherTick through SpriteCount
            // inclusive. As a do-while, it writes one slot even if AnotherTick already exceeds
            // SpriteCount. AnotherTick is zeroed afterwards so the next sweep starts at 0.
            do
            {
                Rivalinst.RivalSpeed[AnotherTick] = 0;
                Rivalinst.Angel[AnotherTick] = 0;
                AnotherTick++;
            }
            while (AnotherTick <= Rivalinst.SpriteCount);
            PowerUpInst.PowerUpSpeed = 0;
            AnotherTick = 0;
            Textinst.GameOverText = true;
            if (Textinst.Reload)
            {
                GameReset();
            }
        }

        /// <summary>
        /// Restores every run setting to its start value, writes the high score into the matching
        /// save slot, saves all slots, and returns to the menu.
        /// </summary>
        public void GameReset()
        {
            BossTick = 0;
            HyperTrophyTick = 0;
            Rivalinst.BossSource.X = 0;
            Rivalinst.BossSource.Width = 104;
            Rivalinst.Boss4Source.X = 0;
            Oncominginst.LastPowerCollect = 0;
            Menuinst.LevelMenuSplit = 1;
            
            // The two conditions are complementary. Survive or Pacify starts with 0 lives and 0
            // bombs; any other run starts with 3 lives and 1 bomb.
            if(Oncominginst.Survive||Rivalinst.Pacify){
                Textinst.IntLives = 0;
                Oncominginst.BombCount = 0;
            }
            if(!Oncominginst.Survive&&!Rivalinst.Pacify){
                Textinst.IntLives = 3;
                Oncominginst.BombCount = 1;
            }
            Rivalinst.PowerUpOn = false;
            Textinst.AlphaCorrect = 0;
            Rivalinst.NinjaSwitch = false;
            LevelupSet = 0;
            FirstloopComplete = false;
            int counter = 0;
            // Clears all 145 floating-text slots (0 to 144), which covers the 2 to 21 range
            // Collision cycles through.
            do
            {
                TextUpBool[counter] = false;
                TextUpColor[counter].A = 0;
                TextUpVec[counter].X = 1000;
                TextUpVec[counter].Y = 1000;
                counter++;
            }
            while (counter < 145);
            GameLoop = 1;
            Oncominginst.ShowColorSwitch = false;
            Roadinst.PowerOn = false;
            Oncominginst.PlayerColor = Color.White;
            Oncominginst.ShowPower = false;
            Oncominginst.PowerFollow = false;
            Rivalinst.GeishaBulletSwitch = true;
            HyperOn = false;
            Rivalinst.ShowDefender = true;
            Rivalinst.AfterFirstBoss=false;
            Rivalinst.AfterSecondBoss = false;
            Oncominginst.HyperRec.Width = 0;
            Oncominginst.ShowPower = false;
            // Survive starts at shot level 4 unless OldSchool, and every other run at 2.
            // ReturnShot always starts at 2.
            if (Oncominginst.Survive&&!OldSchool)
            {
                Oncominginst.ShotMode = 4;
            }
            else
            {
                Oncominginst.ShotMode = 2;
            }
            Oncominginst.ReturnShot = 2;
            if (Oncominginst.Survive)
            {
                MoveSpeed = 6;
                PreMoveSpeed = 6;
            }
            else
            {
                MoveSpeed = 5;
                PreMoveSpeed = 5;
            }
                LevelUpAmount = 1000;
            // The saving notice is requested unless MenuTick is 1.
            if (Menuinst.MenuTick !=1)
            {
                ShowSaving = true;
            }
            Textinst.NewHighScore = false;
            CollisionDetect = false;
            CollisionDetect2 = false;
            AmountRight = 0;
            Rivalinst.GeishaRec.X = 1000;
            Rivalinst.GeishaRec.Y = 1000;
            Rivalinst.Geisha2Rec.X = 1000;
            Rivalinst.Geisha2Rec.Y = 1000;
            Rivalinst.NinjaRec.X = 1000;
            Rivalinst.NinjaRec.Y = 1000;
            Rivalinst.NinjaRec2.X = 1000;
            Rivalinst.NinjaRec2.Y = 1000;
            Oncominginst.shootrec.Y = -1000;
            Oncominginst.shootrec2.Y = -1000;
            Oncominginst.shootrec3.Y = -1000;
            Oncominginst.Secondshootrec.Y = -1000;
            Oncominginst.Secondshootrec2.Y = -1000;
            Oncominginst.Secondshootrec3.Y = -1000;
            counter = 0;
            // These two loops use <=, so they park indices 0 to Amount inclusive. They use the
            // amounts from the run that just ended, before both are reset to 10 further down.
            do
            {
                Rivalinst.HornetRec[counter].Y = 1000;
                Rivalinst.HornetRec[counter].X = 1000;
                counter++;
            }
            while (counter <= Rivalinst.HornetAmount);
            counter = 0;
            Rivalinst.HornetOn = false;
            do
            {
                Rivalinst.BirdRec[counter].Y = 1000;
                Rivalinst.BirdRec[counter].X = 1000;
                counter++;
            }
            while (counter <= Rivalinst.BirdAmount);
            counter = 0;
            // Parks rival slots 0 to 197 and clears their hit flags.
            do
            {
                Rivalinst.RivalX[counter] = 1000;
                Rivalinst.RivalY[counter] = 1000;
                Rivalinst.EnemyHit[counter] = false;
                counter++;
            }
            while (counter < 198);
            CollisionDetect = false;
            Rivalinst.BossColor.A = 0;
            Rivalinst.BossColor2.A = 0;
            Roadinst.CloudTick = 0;
            // Each mode keeps its own slot; a Survive boss run goes to slot 5.
            if (GameMode == 1)
            {
                // Only the first slot excludes Pacify. A Pacify run that is also Survive or
                // BossMode therefore writes IntHighScore both to slot 4 and to the Survive or boss
                // slot. The value saved is the record kept in IntHighScore, not the last run's
                // score.
                if (!Oncominginst.Survive && !BossMode&&!Rivalinst.Pacify)
                {
                    SaveGameInst.highScore = Textinst.IntHighScore;
                }
                if (Oncominginst.Survive && !BossMode)
                {
                    SaveGameInst.highScore2 = Textinst.IntHighScore;
                }
                if (BossMode && !Oncominginst.Survive)
                {
                    SaveGameInst.highScore3 = Textinst.IntHighScore;
                }
                if (Rivalinst.Pacify)
                {
                    SaveGameInst.highScore4 = Textinst.IntHighScore;
                }
                if (Oncominginst.Survive&&BossMode)
                {
                    SaveGameInst.highScore5 = Textinst.IntHighScore;
                }
            }
            // GameMode 2 writes to the Tempus slots under the same conditions.
            if (GameMode == 2)
            {
             if (!Oncominginst.Survive && !BossMode&&!Rivalinst.Pacify)
                {
                    SaveGameInst.TempushighScore = Textinst.IntHighScore;
                }
                if (Oncominginst.Survive && !BossMode)
                {
                    SaveGameInst.TempushighScore2 = Textinst.IntHighScore;
                }
                if (BossMode && !Oncominginst.Survive)
                {
                    SaveGameInst.TempushighScore3 = Textinst.IntHighScore;
                }
                if (Rivalinst.Pacify)
                {
                    SaveGameInst.TempushighScore4 = Textinst.IntHighScore;
                }
                if (Oncominginst.Survive && BossMode)
                {
                    SaveGameInst.TempushighScore5 = Textinst.IntHighScore;
                }
            }
            // Trophy saves are skipped when TrialSwitch is set, but all ten score saves run on
            // every reset.
            if (!TrialSwitch)
            {
                SaveGameInst.Trophy1Save();
            }
            if (!TrialSwitch)
            {
                SaveGameInst.Trophy2Save();
            }
            if (!TrialSwitch)
            {
                SaveGameInst.Trophy3Save();
            }
            if (!TrialSwitch)
            {
                SaveGameInst.Trophy4Save();
            }
            SaveGameInst.Save();

            SaveGameInst.Save2();
            SaveGameInst.Save3();
            SaveGameInst.Save4();
            SaveGameInst.Save5();
            SaveGameInst.TempusSave();
            SaveGameInst.TempusSave2();
            SaveGameInst.TempusSave3();
            SaveGameInst.TempusSave4();
            SaveGameInst.TempusSave5();
            // GameMode 2 with Pacify starts on a 20-second timer; every other run starts on 100.
            if (GameMode == 2&&Rivalinst.Pacify)
            {
                Textinst.IntTimer = 20;
            }
            else{
            Textinst.IntTimer = 100;
            }
            AudioInst.PlayTime = 0;
            Rivalinst.TheTime = 0;
            Rivalinst.BossTime = 0;
            Rivalinst.BossTime2 = 0;
            // The boss healths, enemy counts and speeds return to their opening values before
            // Rivalinst.setter is called below.
            Rivalinst.BossHealth = 100;
            Rivalinst.BossHealth2 = 150;
            Rivalinst.BirdAmount = 10;
            Rivalinst.HornetAmount = 10;
            Rivalinst.GameSpeed = 7;
            Rivalinst.HornetSpeedInt = 6;
            Rivalinst.possbirdspeed = 8;
            Rivalinst.SpriteCount = 10;
            LevelUpTime = 0;
            LevelUpTime2 = 0;
            LevelUpTime3 = 0;
            Roadinst.CloudScroll = 0;
            Roadinst.CloudScroll2 = 800;
            Roadinst.FadeToggle = true;
            Roadinst.RoadColor.A = 255;
            Roadinst.ShowClouds = false;
            Roadinst.BackGroundTime = 0;
            Roadinst.BackGroundSelect = 0;
            Roadinst.CloudTick = 0;
            // MathReset leaves AnswerTick at 0, and the increment near the end of this method
            // makes it 1. PowerUpY 900 overrides the random placement MathReset makes.
            MathReset();
            Textinst.IntMuliply = 1;
            PowerUpInst.PowerUpY = 900;
            GameOver = false;
            Textinst.IntScore = 0;
            LevelUp = 0;
            Rivalinst.setter();
            Textinst.GameOverText = false;
            Textinst.TextTick = 0;
            Textinst.Reload = false;
            Oncominginst.Position = 310;
            Oncominginst.Position2 = 400;
            Oncominginst.Position3 = 350;
            Oncominginst.Position4 = 400;
            Textinst.CountinTick = 0;
            Textinst.StartGame = false;
            Textinst.IntWave = 1;
            MenuOn = true;
            AnswerTick++;
            Roadinst.CloudColor.R = 255; Roadinst.CloudColor.B = 255; Roadinst.CloudColor.G = 255; Roadinst.CloudColor.A = 255;
        }

        /// <summary>
        /// Starts a new arithmetic round. It places the token above the view, parks both decoys at
        /// Y -200, zeroes all operands and displays, hides the decoys and answer, and picks a new
        /// symbol.
        /// </summary>
        public void MathReset()
        {
            // Both calls pass PowerUpSeed, with bounds -600/-500 for Y and 210/430 for X.
            PowerUpInst.PowerUpY = Rivalinst.randomiser(-600, -500, PowerUpInst.PowerUpSeed);
            PowerUpInst.PowerUpX = Rivalinst.randomiser(210, 430, PowerUpInst.PowerUpSeed);
            PowerUpInst.Decoy1.Y = -200;
            PowerUpInst.Decoy2.Y = -200;
            Textinst.FirstDecoyNumber = 0;
            Textinst.SecondDecoyNumber = 0;
            Textinst.IntFirstNumber = 0;
            Textinst.IntDisp1 = 0;
            Textinst.IntDisp2 = 0;

            PowerUpInst.ShowDecoy = false;
            Textinst.BooAnswer = false;
            Textinst.FirstNumberVector.Y = 900;
            Textinst.RandomSymbol();
            // AnswerTick is left at 0; each caller increments it right after, so the next token
            // collected is handled as step 1.
            AnswerTick = 0;
        }
        
    }
}
