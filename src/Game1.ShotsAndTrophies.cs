/*
 * Handles the shooting side of play: hit tests between player shots and enemies, scoring and
 * boss-kill rewards, trophy display state, graphics mode setup and two fixed overlay images.
 * ShotCollision tests the six shot rectangles held by Oncominginst against each enemy rectangle
 * held by Rivalinst. A hit lowers that enemy's health, and a kill moves the enemy to Y 1000 and
 * raises per-slot flags in Rivalinst's ColorBool, EnemyHit and ShowPart arrays. Points go to
 * Textinst.IntScore and boss time bonuses go to Textinst.IntTimer. ShowTrophy copies trophy
 * unlocks into SaveGameInst and Menuinst colours. The slot numbers tie each enemy to its flags:
 * 1–4 for the geishas and ninjas, 5 upward for hornets, 20 upward for birds, and 49 and 50 for the
 * two bosses.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Ouya.Console.Api;

namespace PesterOuya
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// /////GAME COLLISON DETECTION
        /// </summary>
        public void ShotCollision()
        {
            // Shared index for the hornet loop and then the bird loop; it is reset to 0 between
            // them.
            int a = 0;
            // No hit tests or damage run unless a shot is in flight, so enemies cannot be hurt
            // between shots.
            if (Oncominginst.ShotFired)
            {
                // Any of the three primary or three secondary shot rectangles counts as a hit.
                // Because the tests are ORed into one branch, an enemy loses at most one health
                // point per call however many shots overlap it.
                if (Oncominginst.shootrec.Intersects(Rivalinst.GeishaRec) || (Oncominginst.shootrec2.Intersects(Rivalinst.GeishaRec) || (Oncominginst.shootrec3.Intersects(Rivalinst.GeishaRec) || (Oncominginst.Secondshootrec.Intersects(Rivalinst.GeishaRec) || (Oncominginst.Secondshootrec2.Intersects(Rivalinst.GeishaRec) || (Oncominginst.Secondshootrec3.Intersects(Rivalinst.GeishaRec)))))))
                {
                    // Enemies still above Y -50 (not yet on screen) cannot be damaged.
                    if (Rivalinst.GeishaRec.Y > -50)
                    {
                        Rivalinst.ColorBool[1] = true;
                        Rivalinst.Geisha1Health--;
                        // Death is health below zero, not zero, so an enemy starting with health 3
                        // dies on the fourth hit (3→2→1→0→-1).
                        if (Rivalinst.Geisha1Health < 0)
                        {
                            Rivalinst.ShowCoin = true;
                            Destroy.Play();
                            // Y 1000 is far below the 480-pixel playfield used in the hornet and
                            // bird checks, which takes the enemy out of view.
                            Rivalinst.GeishaRec.Y = 1000;
                            Rivalinst.EnemyHit[1] = true;
                            // Kills only score in normal play: not while either boss is active,
                            // not after a player collision and not after game over.
                            if (Rivalinst.Boss1On == false && Rivalinst.Boss2On == false && CollisionDetect == false && GameOver == false)
                            {
                                Textinst.IntScore += 100;
                            }
                            Rivalinst.ShowPart[1] = true;
                        }
                    }

                }
                if (Oncominginst.shootrec.Intersects(Rivalinst.Geisha2Rec) || (Oncominginst.shootrec2.Intersects(Rivalinst.Geisha2Rec) || (Oncominginst.shootrec3.Intersects(Rivalinst.Geisha2Rec) || (Oncominginst.Secondshootrec.Intersects(Rivalinst.Geisha2Rec) || (Oncominginst.Secondshootrec2.Intersects(Rivalinst.Geisha2Rec) || (Oncominginst.Secondshootrec3.Intersects(Rivalinst.Geisha2Rec)))))))
                {
                    if (Rivalinst.Geisha2Rec.Y > -50)
                    {
                        Rivalinst.ColorBool[2] = true;
                        Rivalinst.Geisha2Health--;
                        if (Rivalinst.Geisha2Health < 0)
                        {
                            Rivalinst.ShowCoin = true;
                            Destroy.Play();
                            Rivalinst.Geisha2Rec.Y = 1000;
                            Rivalinst.EnemyHit[2] = true;
                            if (Rivalinst.Boss1On == false && Rivalinst.Boss2On == false && CollisionDetect == false && GameOver == false)
                            {
                                Textinst.IntScore += 100;
                            }
                            Rivalinst.ShowPart[2] = true;
                        }
                    }
                }
                // Ninjas use a lower entry threshold of -70 and are worth 150 points instead of
                // 100.
                if (Oncominginst.shootrec.Intersects(Rivalinst.NinjaRec) || (Oncominginst.shootrec2.Intersects(Rivalinst.NinjaRec) || (Oncominginst.shootrec3.Intersects(Rivalinst.NinjaRec) || (Oncominginst.Secondshootrec.Intersects(Rivalinst.NinjaRec) || (Oncominginst.Secondshootrec2.Intersects(Rivalinst.NinjaRec) || (Oncominginst.Secondshootrec3.Intersects(Rivalinst.NinjaRec)))))))
                {
                    if (Rivalinst.NinjaRec.Y > -70)
                    {
                        Rivalinst.ColorBool[3] = true;
                        Rivalinst.ninjaHealth--;
                        if (Rivalinst.ninjaHealth < 0)
                        {
                            Rivalinst.ShowCoin = true;
                            Destroy.Play();
                            Rivalinst.NinjaRec.Y = 1000;
                            Rivalinst.EnemyHit[3] = true;
                            if (Rivalinst.Boss1On == false && Rivalinst.Boss2On == false && CollisionDetect == false && GameOver == false)
                            {
                                Textinst.IntScore += 150;
                            }
                            Rivalinst.ShowPart[3] = true;
                        }
                    }
                }
                if (Oncominginst.shootrec.Intersects(Rivalinst.NinjaRec2) || (Oncominginst.shootrec2.Intersects(Rivalinst.NinjaRec2) || (Oncominginst.shootrec3.Intersects(Rivalinst.NinjaRec2) || (Oncominginst.Secondshootrec.Intersects(Rivalinst.NinjaRec2) || (Oncominginst.Secondshootrec2.Intersects(Rivalinst.NinjaRec2) || (Oncominginst.Secondshootrec3.Intersects(Rivalinst.NinjaRec2)))))))
                {
                    if (Rivalinst.NinjaRec2.Y > -70)
                    {
                        Rivalinst.ColorBool[4] = true;
                        Rivalinst.ninjaHealth2--;
                        if (Rivalinst.ninjaHealth2 < 0)
                        {
                            Rivalinst.ShowCoin = true;
                            Destroy.Play();
                            Rivalinst.NinjaRec2.Y = 1000;
                            Rivalinst.EnemyHit[4] = true;
                            if (Rivalinst.Boss1On == false && Rivalinst.Boss2On == false && CollisionDetect == false && GameOver == false)
                            {
                                Textinst.IntScore += 150;
                            }
                            Rivalinst.ShowPart[4] = true;
                        }
                    }
                }
                if (Oncominginst.shootrec.Intersects(Rivalinst.BossRec) || (Oncominginst.shootrec2.Intersects(Rivalinst.BossRec) || (Oncominginst.shootrec3.Intersects(Rivalinst.BossRec) || (Oncominginst.Secondshootrec.Intersects(Rivalinst.BossRec) || (Oncominginst.Secondshootrec2.Intersects(Rivalinst.BossRec) || (Oncominginst.Secondshootrec3.Intersects(Rivalinst.BossRec)))))))
                {
                    // A boss can only be damaged when fully opaque (alpha 255). Setting alpha to 0
                    // on death below therefore also blocks further hits until the alpha is raised
                    // again elsewhere.
                    if (Rivalinst.BossColor.A > 254)
                    {
                        Rivalinst.ColorBool[50] = true;
                        Rivalinst.BossHealth--;
                        if (Rivalinst.BossHealth < 0)
                        {
                            // A boss kill also raises the score multiplier and the GameLoop and
                            // BossTick counters, so each kill steps these values up by one.
                            Oncominginst.ShowPower = true;
                            Rivalinst.ShowPart[50] = true;
                            Rivalinst.AfterFirstBoss = true;
                            Textinst.IntMuliply++;
                            GameLoop++;

                            Destroy.Play();
                            Destroy.Play();
                            BossTick++;

                            // Bosses are hidden by alpha rather than moved off screen, which keeps
                            // BossRec in place for its next appearance.
                            Rivalinst.BossColor.A = 0;
                            Rivalinst.EnemyHit[50] = true;
                            

                            // Unlike ordinary enemies, the boss award ignores Boss1On and Boss2On,
                            // since a boss is necessarily active when it is killed.
                            if (CollisionDetect == false && GameOver == false)
                            {
                                Textinst.IntScore += 500;
                            }

                            // Restores health for the next appearance from BossResetHealth. The
                            // second boss uses a fixed 120 instead.
                            Rivalinst.BossHealth = Rivalinst.BossResetHealth;
                            Rivalinst.BossTime = 0;
                            Rivalinst.BounceLeft = true;
                            Rivalinst.BounceUp = false;

                            // Picks the next floating-text slot. The counter wraps from above 20
                            // back to 1 and is then incremented, so slots run up to 21 and restart
                            // at 2: 20→21, then 21→1→2. TimerUpAmount, TextUpBool and TextUpColor
                            // therefore need at least 22 entries.
                            if (MainTextUpTicker > 20)
                            {
                                MainTextUpTicker = 1;
                            }
                            MainTextUpTicker++;

                            // The label chosen here must match the timer bonus added further down:
                            // 45 seconds in BossMode, otherwise 10.
                            if (BossMode)
                            {
                                TimerUpAmount[MainTextUpTicker] = "+45 sec";
                            }
                            else
                            {
                                TimerUpAmount[MainTextUpTicker] = "+10 sec";
                            }

                            TextUpBool[MainTextUpTicker] = true;
                            // Only the RGB channels are set to red; the alpha of that slot is left
                            // as it was.
                            TextUpColor[MainTextUpTicker].R = 255;
                            TextUpColor[MainTextUpTicker].G = 0;
                            TextUpColor[MainTextUpTicker].B = 0;

                            if (BossMode)
                            {
                                Textinst.IntTimer += 45;
                            }
                            else
                            {
                                Textinst.IntTimer += 10;
                            }

                            // Clears the remaining pattern enemies by moving them to Y 1000. As a
                            // do-while with an inclusive bound, it always touches index 0 and
                            // covers 0 through Pattern3Amount. With Pattern3Amount 8 that is nine
                            // entries, so RivalY, Pattern3Rec and Pattern2Rec each need
                            // Pattern3Amount+1 elements.
                            int i = 0;
                            do
                            {
                                Rivalinst.RivalY[i] = 1000;
                                Rivalinst.Pattern3Rec[i].Y = 1000;
                                Rivalinst.Pattern2Rec[i].Y = 1000;
                                i++;
                            } while (i <= Rivalinst.Pattern3Amount);
                        }
                    }
                }
                if (Oncominginst.shootrec.Intersects(Rivalinst.BossRec2) || (Oncominginst.shootrec2.Intersects(Rivalinst.BossRec2) || (Oncominginst.shootrec3.Intersects(Rivalinst.BossRec2) || (Oncominginst.Secondshootrec.Intersects(Rivalinst.BossRec2) || (Oncominginst.Secondshootrec2.Intersects(Rivalinst.BossRec2) || (Oncominginst.Secondshootrec3.Intersects(Rivalinst.BossRec2)))))))
                {
                    // The second boss also needs to be below the top edge (Y above 0) before it
                    // takes damage.
                    if (Rivalinst.BossColor2.A > 254 && Rivalinst.BossRec2.Y > 0)
                    {
                        // AfterSecondBoss is set on any damaging hit, whereas AfterFirstBoss is
                        // set only when the first boss dies.
                        Rivalinst.AfterSecondBoss = true;
                        Rivalinst.ColorBool[49] = true;
                        Rivalinst.BossHealth2--;
                        if (Rivalinst.BossHealth2 < 0)
                        {
                            Oncominginst.ShowPower = true;
                            Rivalinst.ShowPart[49] = true;
                            Textinst.IntMuliply++;
                            GameLoop++;

                            Destroy.Play();
                            Destroy.Play();
                            BossTick++;

                            Rivalinst.BossColor2.A = 0;
                            Rivalinst.EnemyHit[49] = true;
                            if (CollisionDetect == false && GameOver == false)
                            {
                                // Same 500-point award as the first boss, under the same collision
                                // and game-over conditions.
                                Textinst.IntScore = Textinst.IntScore + 500;
                            }
                            
                            Rivalinst.BossHealth2 = 120;
                            Rivalinst.BossTime2 = 0;
                            Rivalinst.BounceLeft2 = true;
                            Rivalinst.BounceUp2 = false;
                            if (MainTextUpTicker > 20)
                            {
                                MainTextUpTicker = 1;
                            }
                            MainTextUpTicker++;
                            if (BossMode)
                            {
                                TimerUpAmount[MainTextUpTicker] = "+45 sec";
                            }
                            else
                            {
                                TimerUpAmount[MainTextUpTicker] = "+10 sec";
                            }
                            TextUpBool[MainTextUpTicker] = true;
                            TextUpColor[MainTextUpTicker].R = 255;
                            TextUpColor[MainTextUpTicker].G = 0;
                            TextUpColor[MainTextUpTicker].B = 0;
                            if (BossMode)
                            {
                                Textinst.IntTimer += 45;
                            }
                            else
                            {
                                Textinst.IntTimer += 10;
                            }

                            int i = 0;
                            do
                            {
                                Rivalinst.RivalY[i] = 1000;
                                Rivalinst.Pattern3Rec[i].Y = 1000;
                                Rivalinst.Pattern2Rec[i].Y = 1000;
                                i++;
                            } while (i <= Rivalinst.Pattern3Amount);
                        }
                    }
                }
                // The do-while tests hornet 0 even when HornetAmount is 0, and stops before
                // HornetAmount (exclusive bound). Hornet slots begin at 5 and bird slots at 20, so
                // a HornetAmount above 15 would make hornet indices reach bird slots.
                do
                {
                    if (Rivalinst.HornetRec[a].Intersects(Oncominginst.shootrec) || (Rivalinst.HornetRec[a].Intersects(Oncominginst.shootrec2) || (Rivalinst.HornetRec[a].Intersects(Oncominginst.shootrec3) || (Rivalinst.HornetRec[a].Intersects(Oncominginst.Secondshootrec) || (Rivalinst.HornetRec[a].Intersects(Oncominginst.Secondshootrec2) || (Rivalinst.HornetRec[a].Intersects(Oncominginst.Secondshootrec3)))))))
                    {
                        // Hornets only die inside the playfield window (X 141–470, Y 1–479). They
                        // have no health value, so one hit destroys them.
                        if (Rivalinst.HornetRec[a].X > 140 && Rivalinst.HornetRec[a].X < 471 && Rivalinst.HornetRec[a].Y > 0 && Rivalinst.HornetRec[a].Y < 480)
                        {
                            Destroy.Play();
                            Rivalinst.ShowCoin = true;
                            Rivalinst.EnemyHit[a + 5] = true;
                            Rivalinst.ShowPart[a + 5] = true;
                            // This branch is only reached while ShotFired is true, so a killed
                            // hornet is always moved to Y 1000.
                            if (Oncominginst.ShotFired) Rivalinst.HornetRec[a].Y = 1000;
                            Rivalinst.EnemyHit[a + 5] = true;
                            if (Rivalinst.Boss1On == false && Rivalinst.Boss2On == false && CollisionDetect == false && GameOver == false)
                            {
                                // Hornets are the lowest-value enemy at 20 points, under the same
                                // scoring conditions as the geishas and ninjas.
                                Textinst.IntScore += 20;
                            }
                        }

                    }
                    a++;
                } while (a < Rivalinst.HornetAmount);
                a = 0;

                do
                {
                    if (Rivalinst.BirdRec[a].Intersects(Oncominginst.shootrec) || (Rivalinst.BirdRec[a].Intersects(Oncominginst.shootrec2) || (Rivalinst.BirdRec[a].Intersects(Oncominginst.shootrec3) || (Rivalinst.BirdRec[a].Intersects(Oncominginst.Secondshootrec) || (Rivalinst.BirdRec[a].Intersects(Oncominginst.Secondshootrec2) || (Rivalinst.BirdRec[a].Intersects(Oncominginst.Secondshootrec3)))))))
                    {
                        // Birds lose one health point per call while overlapped inside the window
                        // X 141–469, Y -4–479. Outside that window a hit does nothing.
                        if (Rivalinst.BirdRec[a].Y > -5 && Rivalinst.BirdRec[a].Y < 480 && Rivalinst.BirdRec[a].X > 140 && Rivalinst.BirdRec[a].X < 470)
                            Rivalinst.BirdHealth[a]--;
                    }

                    // Health is tested on every pass, not only on a hit, so any bird whose health
                    // is already below zero goes through this block on each call while a shot is
                    // in flight.
                    if (Rivalinst.BirdHealth[a] < 0)
                    {
                        Rivalinst.ShowPart[a + 20] = true;
                        Rivalinst.ShowCoin = true;
                        Destroy.Play();
                        if (Oncominginst.ShotFired) Rivalinst.BirdRec[a].Y = 1000;
                        Rivalinst.EnemyHit[a + 20] = true;
                        if (Rivalinst.Boss1On == false && Rivalinst.Boss2On == false && CollisionDetect == false && GameOver == false)
                        {
                            Textinst.IntScore += 50;
                        }
                    }
                    // Inclusive bound: with BirdAmount 4 the loop visits birds 0–4, so BirdRec and
                    // BirdHealth need BirdAmount+1 entries.
                    a++;
                } while (a <= Rivalinst.BirdAmount);
            }

        }

        public void ShowTrophy(SpriteBatch OncomingBatch)
        {
            // Draws the unlock banner for a limited number of calls. Starting from 0, it is drawn
            // for values 0–98 (99 calls), and the tick then stays at 99, so the banner stops until
            // UnlockTick is lowered again.
            if (UnlockTick < 99)
            {
                OncomingBatch.Begin();
                // Begin and End stay paired even when MenuTick is negative and nothing is drawn.
                if (Menuinst.MenuTick >= 0)
                {
                    OncomingBatch.Draw(Unlock, UnlockRec, UnLockCol);
                }
                OncomingBatch.End();

                if (UnlockTick < 100)
                {
                    UnlockTick++;
                }
            }

            // Trophies 1–4 follow one pattern. A session unlock is written to the save data as 1,
            // and a saved 1 alone also turns the menu entry yellow, so unlocks from earlier
            // sessions still show.
            if (Trophy1Unlocked == true)
            {
                SaveGameInst.Trophy1Unlocked = 1;
                Menuinst.Tcolor1 = Color.Yellow;
            }
            if (SaveGameInst.Trophy1Unlocked == 1)
            {
                Menuinst.Tcolor1 = Color.Yellow;
            }

            if (Trophy2Unlocked == true)
            {
                SaveGameInst.Trophy2Unlocked = 1;
                Menuinst.Tcolor2 = Color.Yellow;
            }
            if (SaveGameInst.Trophy2Unlocked == 1)
            {
                Menuinst.Tcolor2 = Color.Yellow;
            }

            if (Trophy3Unlocked == true)
            {
                SaveGameInst.Trophy3Unlocked = 1;
                Menuinst.Tcolor3 = Color.Yellow;
            }
            if (SaveGameInst.Trophy3Unlocked == 1)
            {
                Menuinst.Tcolor3 = Color.Yellow;
            }
            
            if (Trophy4Unlocked == true)
            {
                SaveGameInst.Trophy4Unlocked = 1;
                Menuinst.Tcolor4 = Color.Yellow;
            }
            if (SaveGameInst.Trophy4Unlocked == 1)
            {
                Menuinst.Tcolor4 = Color.Yellow;
            }
            // Trophies 5 and 6 are not written to SaveGameInst. Their menu colour is rebuilt from
            // the eight stored high scores each time this runs, and the session flag also sets
            // ShowTrop or ShowTrop2.
            if (Trophy5Unlocked == true)
            {
                Menuinst.Tcolor5 = Color.Yellow;
                ShowTrop = true;
            }
            // Any one of the eight stored scores at 50000 or more is enough. For example,
            // TempushighScore3 at 52000 lights trophy 5 even if every other score is 0.
            if (SaveGameInst.highScore >= 50000 || SaveGameInst.highScore2 >= 50000 || SaveGameInst.highScore3 >= 50000 ||
                SaveGameInst.highScore4 >= 50000 || SaveGameInst.TempushighScore >= 50000 || SaveGameInst.TempushighScore2 >= 50000 ||
                 SaveGameInst.TempushighScore3 >= 50000 || SaveGameInst.TempushighScore4 >= 50000)
            {
                Menuinst.Tcolor5 = Color.Yellow;
            }
            if (Trophy6Unlocked == true)
            {
                Menuinst.Tcolor6 = Color.Yellow;
                ShowTrop2 = true;
            }
            // Same test with a 100000 threshold for trophy 6. A score of 100000 meets both this
            // and the 50000 test, so it lights trophies 5 and 6 together.
            if (SaveGameInst.highScore >= 100000 || SaveGameInst.highScore2 >= 100000 || SaveGameInst.highScore3 >= 100000 ||
                SaveGameInst.highScore4 >= 100000 || SaveGameInst.TempushighScore >= 100000 || SaveGameInst.TempushighScore2 >= 100000 ||
                 SaveGameInst.TempushighScore3 >= 100000 || SaveGameInst.TempushighScore4 >= 100000)
            {
                Menuinst.Tcolor6 = Color.Yellow;
            }
        }

        /// <summary>
        /// Returns true only after the requested size has been applied. On false, no graphics
        /// settings have been changed.
        /// </summary>
        private bool InitGraphicsMode(int iWidth, int iHeight, bool bFullScreen)
        {
            // If we aren't using a full screen mode, the height and width of the window can
            // be set to anything equal to or smaller than the actual screen size.
            if (bFullScreen == false)
            {
                // Windowed sizes only need to fit the current display. For example, 640×480 on a
                // 1920×1080 display is accepted, while 2560×1440 on that display returns false.
                if ((iWidth <= GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width) && (iHeight <= GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height))
                {
                    graphics.PreferredBackBufferWidth = iWidth;
                    graphics.PreferredBackBufferHeight = iHeight;
                    graphics.IsFullScreen = bFullScreen;
                    graphics.ApplyChanges();
                    return true;
                }
            }
            else
            {
                // If we are using full screen mode, we should check to make sure that the display
                // adapter can handle the video mode we are trying to set.  To do this, we will
                // iterate thorugh the display modes supported by the adapter and check them against
                // the mode we want to set.
                foreach (DisplayMode dm in GraphicsAdapter.DefaultAdapter.SupportedDisplayModes)
                {
                    // Check the width and height of each mode against the passed values
                    if ((dm.Width == iWidth) && (dm.Height == iHeight))
                    {
                        // The mode is supported, so set the buffer formats, apply changes and return.
                        graphics.PreferredBackBufferWidth = iWidth; //res width
                        // Full-screen mode requires an exact width and height match with a
                        // supported mode. A size smaller than every supported mode is still
                        // rejected.
                        graphics.PreferredBackBufferHeight = iHeight; //res height
                        graphics.IsFullScreen = bFullScreen;  //full screen?
                        graphics.ApplyChanges();
                        return true;
                    }
                }
            }
            // If we reach this point, we couldn't find a suitable graphics mode.
            return false;
        }

        /// <summary>
        /// Event fires when the user has entered some text.
        /// </summary>       
        public void OnEndShowKeyboardInput(IAsyncResult result)
        {
            // The async result is not read; the current GameMode is only copied into Rivalinst.
            // Values other than 1 or 2 leave Rivalinst.GameMode unchanged.
            if (GameMode == 1)
            {
                Rivalinst.GameMode = 1;
            }
            if (GameMode == 2)
            {
                Rivalinst.GameMode = 2;
            }
        }

        public void ShowTrial(SpriteBatch spritebatch)
        {
            spritebatch.Begin();
            // Uses the same fixed 260×50 rectangle at (190, 150) as the exit splash below, so the
            // two images occupy the same spot.
            spritebatch.Draw(Trial, new Rectangle(190, 150, 260, 50), Color.White);
            spritebatch.End();
        }
        public void ExitSplashMethod()
        {
            // Draws through the MenuBatch field rather than a passed-in batch, so MenuBatch must
            // already exist when this runs.
            MenuBatch.Begin();
            // The keyboard variant of the exit image is shown when the menu reports keyboard
            // input; otherwise the other image is used.
            if (Menuinst.IsKeyBoard)
            {
                MenuBatch.Draw(ExitSplashKey, new Rectangle(190, 150, 260, 50), Color.White);
            }
            else
            {
                MenuBatch.Draw(ExitSplash, new Rectangle(190, 150, 260, 50), Color.White);
            }
            MenuBatch.End();
        }
    }
}
