/*
 * Runs the per-call enemy, timer and level-progress logic for the game and draws the related
 * sprites and text as it goes, so state changes and draw calls are interleaved in a single pass.
 * EnemyControls resolves shots, draws the rival sprites, runs the countdown display when GameMode
 * is 2 and flashes a warning while a boss fades in. It then applies the settings for the current
 * GameLoop stage and advances the stage once the score passes LevelUpAmount. DrawTimerLabels is
 * called from the countdown section and animates a pool of 20 floating timer labels that share
 * state with the timer position fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace PesterOuya
{
    public partial class Game1
    {
        /// <summary>
        /// Static, so one value is shared by every Game1 instance; it starts as an empty string.
        /// </summary>
        private static string m_debugText = string.Empty;



        /// <summary>
        /// Must run while the sprite batches can draw, because it calls Begin/End on them several
        /// times. Stage and threshold changes made here take effect on the same call for the blocks
        /// that follow them.
        /// </summary>
        public void EnemyControls(GameTime gameTime)

        {
            // Collision runs first, before the score, timer and stage checks below that read
            // CollisionDetect.
            ShotCollision();

            // The rival object gets the current mode on every call, so a mode change in Game1
            // reaches it at the next call.
            Rivalinst.GameMode = GameMode;
            // The text object pauses exactly while a power-up is active and resumes when it ends.
            if (Rivalinst.PowerUpOn)
            {
                Textinst.Pause = true;
            }
            else
            {
                Textinst.Pause = false;
            }

            // These two draws happen whether or not Pacify is set; only the sprites inside the
            // next block depend on it.
            Rivalinst.Draw(OncomingBatch, gameTime);
            Rivalinst.Bird1(RivalBatch, gameTime);


            if (!Rivalinst.Pacify)
            {

                Rivalinst.BossSprite(RivalBatch, gameTime);
                Rivalinst.BossSprite2(RivalBatch, gameTime);
                Rivalinst.Geisha1(RivalBatch, gameTime);
                Rivalinst.Geisha2(RivalBatch, gameTime);
                Rivalinst.Hornet1(RivalBatch, gameTime);
                Rivalinst.Ninja1(RivalBatch, gameTime);
                Rivalinst.Ninja2(RivalBatch, gameTime);


            }
            else
            {
                // In Pacify mode score grows by 6 on every call with no collision, so 100 such
                // calls add 600 and can trigger the level-up check further down.
                if (!CollisionDetect)
                {
                    Textinst.IntScore += 6;
                }


            }




            // Mode 2 shows a countdown: one copy sits over Oncomingrec and one over Oncomingrec2
            // (DuoVec), and both are positioned 15 px below each rectangle's top.
            if (GameMode == 2)
            {
                Textinst.TimerPos.Y = Oncominginst.Oncomingrec.Y + 15;
                DuoVec.Y = Oncominginst.Oncomingrec2.Y + 15;
                // Values above 99 have three digits, so they are shifted 18 px left instead of 12
                // to cover the extra width.
                if (Textinst.IntTimer > 99)
                {
                    Textinst.TimerPos.X = Oncominginst.Oncomingrec.X - 18;
                    DuoVec.X = Oncominginst.Oncomingrec2.X - 18;
                }
                else
                {
                    Textinst.TimerPos.X = Oncominginst.Oncomingrec.X - 12;
                    DuoVec.X = Oncominginst.Oncomingrec2.X - 12;
                }

                // NonPremultiplied blending treats TimerColor's alpha as straight alpha; this
                // batch draws only the second copy at DuoVec.
                TextBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                TextBatch.DrawString(Textinst.Font3, "" + Textinst.IntTimer, DuoVec, Textinst.TimerColor);
                TextBatch.End();
                Textinst.ShowTimer(TextBatch);
                DrawTimerLabels(TextBatch);

                // ShowTimerTick counts calls since the last decrement, and TimerDown is how many
                // calls it must exceed before one unit is taken off.
                ShowTimerTick++;
                if (Textinst.IntTimer <= 10)
                {
                    TimerDown = 20;
                }
                if (Textinst.IntTimer > 10 && Textinst.IntTimer <= 50)
                {
                    TimerDown = 15;
                }
                if (Textinst.IntTimer > 40 && Textinst.IntTimer <= 100)
                {
                    TimerDown = 10;
                }
                if (Textinst.IntTimer > 100)
                {
                    TimerDown = 5;
                }
                // The test is strictly greater, so TimerDown 10 means one decrement every 11
                // calls. The timer never goes below 0.
                if (ShowTimerTick > TimerDown && Textinst.IntTimer > 0)
                {
                    // During a power-up or a collision the tick still resets without decrementing,
                    // so frozen time is not made up later.
                    if (Rivalinst.PowerUpOn == false && CollisionDetect == false)
                    {
                        Textinst.IntTimer--;
                    }
                    ShowTimerTick = 0;
                }
            }


            // True only while a boss alpha is partway up: above 50 on either boss, and below 240
            // and 250 on the two. This is the window in which the warning flashes.
            if (Rivalinst.BossColor.A > 50 || Rivalinst.BossColor2.A > 50)
            {
                if (Rivalinst.BossColor2.A < 240 && Rivalinst.BossColor.A < 250)
                {
                    OncomingBatch.Begin();
                    // blink runs 0 to 20 and then wraps, so the warning is visible on 15 of every
                    // 21 calls. It is never drawn in BossMode, although the batch is still opened
                    // and closed.
                    if (blink < 15)
                    {
                        if (BossMode == false)
                        {
                            OncomingBatch.Draw(Warning, new Rectangle(190, 150, 250, 100), Color.White);
                        }
                    }
                    OncomingBatch.End();
                    blink++;
                    if (blink > 20)
                    {
                        blink = 0;
                    }

                }
            }



            // Each stage block is a separate if, so a block that raises GameLoop causes the
            // matching later block to run in the same call. For example, with BossMode and
            // OldSchool both on (and Pacify off), GameLoop 1 goes to 5, then 6, 8, 9, 12, 13 and
            // finally 16 in one call. LevelupSet set here is what the next level-up adds to
            // LevelUpAmount.
            if (GameLoop == 1)
            {
                Rivalinst.Boss5On = false;
                Rivalinst.Boss2Pattern = false;
                Rivalinst.ShowDefender = true;
                Rivalinst.BirdOn = true;
                Rivalinst.GeishaOn = false;
                Rivalinst.NinjaOn = false;
                Rivalinst.HornetOn = false;
                Rivalinst.Boss1On = false;
                Rivalinst.Boss2On = false;
                Rivalinst.Boss3On = false;
                if (!Rivalinst.Pacify)
                {
                    LevelupSet = 1000;

                    // Beginner uses GameSpeed 4 and 7 pattern/sprite counts, versus 5 and 15
                    // otherwise; GeishaSpeed, Spec and PossPattern1Angel are the same either way.
                    if (Menuinst.BegginerOn)
                    {
                        Rivalinst.GeishaSpeed = 2;
                        Rivalinst.GameSpeed = 4;
                        Rivalinst.Spec = 2;
                        Rivalinst.PossPattern1Angel = 3;
                        Rivalinst.Pattern3Amount = 7;
                        Rivalinst.SpriteCount = 5;
                        Rivalinst.PossPat3Angle = 5;
                    }
                    else
                    {
                        Rivalinst.GeishaSpeed = 2;
                        Rivalinst.GameSpeed = 5;
                        Rivalinst.Spec = 2;
                        Rivalinst.PossPattern1Angel = 3;
                        Rivalinst.Pattern3Amount = 15;
                        Rivalinst.SpriteCount = 15;
                        Rivalinst.PossPat3Angle = 7;
                    }

                    // Boss mode skips the regular stages 2–4 and goes straight to the first boss
                    // stage, which runs below on this same call.
                    if (BossMode == true)
                    {
                        GameLoop = 5;
                    }
                }
                // Pacify keeps the threshold step at 1000. Because GameLoop never advances while
                // pacified, every pacified level-up uses stage 1's value plus the extra 500 added
                // there.
                if (Rivalinst.Pacify)
                {
                    LevelupSet = 1000;
                }
            }
            if (GameLoop == 2)
            {
                Rivalinst.Boss5On = false;
                Rivalinst.BirdOn = true;
                Rivalinst.GeishaOn = true;
                Rivalinst.NinjaOn = false;
                Rivalinst.HornetOn = false;
                Rivalinst.Boss1On = false;
                Rivalinst.Boss2On = false;
                Rivalinst.Boss3On = false;

                if (Menuinst.BegginerOn)
                {
                    Rivalinst.PossPat3Angle = 5;
                }
                else
                {
                    Rivalinst.PossPat3Angle = 7;
                }
                // After one full loop (stage 21 sets FirstloopComplete), stages use a much larger
                // step of 20000 instead of 2000.
                if (!FirstloopComplete)
                {
                    LevelupSet = 2000;
                }
                else
                {
                    LevelupSet = 20000;
                }
            }
            if (GameLoop == 3)
            {
                Rivalinst.BirdOn = false;
                Rivalinst.GeishaOn = true;
                Rivalinst.NinjaOn = true;
                Rivalinst.HornetOn = true;
                // The step doubles each early stage: 1000, 2000, 4000, 8000, then 13000 from stage
                // 5 onward on the first loop.
                if (!FirstloopComplete)
                {
                    LevelupSet = 4000;
                }
                else
                {
                    LevelupSet = 20000;
                }
            }
            if (GameLoop == 4)
            {
                Rivalinst.BirdOn = true;
                Rivalinst.GeishaOn = true;
                Rivalinst.NinjaOn = true;
                Rivalinst.HornetOn = true;
                if (!FirstloopComplete)
                {
                    LevelupSet = 8000;
                }
                else
                {
                    LevelupSet = 20000;
                }
            }


            // First boss stage: only Boss1 is on, and a boss reset health of 100 is used.
            if (GameLoop == 5)
            {

                Rivalinst.Boss5On = false;
                Rivalinst.BossResetHealth = 100;
                // OldSchool moves past this boss stage, and block 6 then runs on this same call.
                if (OldSchool == true)
                {
                    GameLoop = 6;
                }
                // Geisha bullets are switched off only once the boss alpha is above 250, after its
                // fade-in.
                if (Rivalinst.BossColor.A > 250)
                {
                    Rivalinst.GeishaBulletSwitch = false;
                }
                Rivalinst.Boss2Pattern = false;
                Rivalinst.BirdOn = false;
                Rivalinst.GeishaOn = false;
                Rivalinst.NinjaOn = false;
                Rivalinst.HornetOn = false;
                Rivalinst.Boss1On = true;
                Rivalinst.Boss2On = false;
                Rivalinst.Boss3On = false;

                // There is no non-beginner branch, so in that case these four values stay as the
                // earlier stages left them.
                if (Menuinst.BegginerOn)
                {
                    Rivalinst.GeishaSpeed = 4;
                    Rivalinst.GameSpeed = 4;
                    Rivalinst.Spec = -4;
                    Rivalinst.PossPattern1Angel = 4;
                }

                if (!FirstloopComplete)
                {
                    LevelupSet = 13000;
                }
                else
                {
                    LevelupSet = 20000;
                }

            }
            // This block assigns no LevelupSet, so it keeps whatever the previous stage last set.
            if (GameLoop == 6)
            {
                if (BossMode == true)
                {
                    GameLoop = 8;
                }


                if (Menuinst.BegginerOn)
                {
                    Rivalinst.Pattern3Amount = 15;
                    Rivalinst.SpriteCount = 15;
                }
                else
                {
                    Rivalinst.Pattern3Amount = 25;
                    Rivalinst.SpriteCount = 25;
                }
                Rivalinst.ShowDefender = false;
                Rivalinst.BirdOn = true;

                Rivalinst.GeishaOn = true;
                Rivalinst.NinjaOn = false;
                Rivalinst.HornetOn = true;


                Rivalinst.Boss1On = false;
                Rivalinst.Boss2On = false;
                // Both the current and the reset ninja health are set to 50, so ninjas start and
                // respawn at the same value.
                Rivalinst.ninjaHealth = 50;
                Rivalinst.NinjaResetHealth = 50;




            }
            if (GameLoop == 7)
            {
                Rivalinst.PossPat3Angle = 4;
                Rivalinst.NinjaSwitch = true;
                Rivalinst.BirdOn = true;

                Rivalinst.GeishaOn = false;
                Rivalinst.NinjaOn = true;
                Rivalinst.HornetOn = false;


                Rivalinst.Boss1On = false;
                Rivalinst.Boss2On = false;

                // BirdAmount is set outright here, replacing any growth from pacified level-ups or
                // earlier stages.
                Rivalinst.BirdAmount = 25;
                if (!FirstloopComplete)
                {
                    LevelupSet = 13000;
                }
                else
                {
                    LevelupSet = 20000;
                }
            }


            // Second boss stage: Boss2 and Boss4 are on with reset health 150. Negative GameSpeed
            // and Spec values are assigned here and are not clamped.
            if (GameLoop == 8)
            {
                Rivalinst.BossResetHealth = 150;
                if (OldSchool == true)
                {
                    GameLoop = 9;
                }
                Rivalinst.GameSpeed = -2;
                Rivalinst.Spec = -6;
                Rivalinst.Boss2Pattern = true;
                Rivalinst.Boss2On = false;
                Rivalinst.BirdOn = false;
                Rivalinst.GeishaOn = false;
                Rivalinst.NinjaOn = false;
                Rivalinst.HornetOn = false;

                Rivalinst.Boss2On = true;
                Rivalinst.Boss4On = true;

                // Once the second boss alpha passes 250, geisha bullets come back on and ninjas
                // drop to 15 health.
                if (Rivalinst.BossColor2.A > 250)
                {
                    Rivalinst.GeishaBulletSwitch = true;
                    Rivalinst.NinjaSwitch = false;
                    Rivalinst.ninjaHealth = 15;
                    Rivalinst.NinjaResetHealth = 15;
                }


            }
            // In boss mode this jumps ahead to stage 12, whose block runs later in this same call.
            if (GameLoop == 9)
            {
                if (BossMode == true)
                {
                    GameLoop = 12;
                }

                if (Menuinst.BegginerOn)
                {
                    Rivalinst.BirdAmount = 15;
                    Rivalinst.GameSpeed = 6;
                    Rivalinst.Spec = -3;
                }
                else
                {
                    Rivalinst.BirdAmount = 17;
                    Rivalinst.GameSpeed = 7;
                    Rivalinst.Spec = -4;
                }

                // Boss4, switched on in stage 8, is cleared here.
                Rivalinst.Boss4On = false;

                Rivalinst.Boss2Pattern = true;
                Rivalinst.BirdOn = true;

                Rivalinst.GeishaOn = true;
                Rivalinst.NinjaOn = true;
                Rivalinst.HornetOn = false;

                Rivalinst.Boss1On = false;
                Rivalinst.Boss2On = false;

                Rivalinst.Boss5On = false;
                if (!FirstloopComplete)
                {
                    LevelupSet = 13000;
                }
                else
                {
                    LevelupSet = 20000;
                }
            }
            if (GameLoop == 10)
            {
                Rivalinst.ShowDefender = true;

                Rivalinst.Boss2Pattern = false;
                Rivalinst.BirdOn = true;

                Rivalinst.GeishaOn = true;
                Rivalinst.NinjaOn = true;
                Rivalinst.HornetOn = true;


                Rivalinst.Boss1On = false;
                Rivalinst.Boss2On = false;

                if (!FirstloopComplete)
                {
                    LevelupSet = 13000;
                }
                else
                {
                    LevelupSet = 20000;
                }

            }
            if (GameLoop == 11)
            {
                Rivalinst.Boss2Pattern = false;
                Rivalinst.BirdOn = true;

                Rivalinst.GeishaOn = true;
                Rivalinst.NinjaOn = true;
                Rivalinst.HornetOn = true;


                Rivalinst.Boss1On = false;
                Rivalinst.Boss2On = false;

                if (!FirstloopComplete)
                {
                    LevelupSet = 13000;
                }
                else
                {
                    LevelupSet = 20000;
                }

            }
            // Third boss stage: Boss2 is on alone with reset health 200; OldSchool skips ahead to
            // 13 on the same call.
            if (GameLoop == 12)
            {
                if (OldSchool == true)
                {
                    GameLoop = 13;
                }
                if (Rivalinst.BossColor.A > 250)
                {
                    Rivalinst.GeishaBulletSwitch = false;
                }

                Rivalinst.BossResetHealth = 200;
                Rivalinst.Boss2Pattern = false;
                Rivalinst.BirdOn = false;

                Rivalinst.GeishaOn = false;
                Rivalinst.NinjaOn = false;
                Rivalinst.HornetOn = false;

                Rivalinst.Boss3On = false;
                Rivalinst.Boss2On = true;
                Rivalinst.Boss1On = false;
                Rivalinst.Boss5On = false;

                Rivalinst.GeishaSpeed = 4;

                if (Menuinst.BegginerOn)
                {
                    Rivalinst.GameSpeed = 4;
                    Rivalinst.Spec = -4;
                    Rivalinst.PossPattern1Angel = 3;
                }
                else
                {
                    Rivalinst.GameSpeed = 6;
                    Rivalinst.Spec = -6;
                    Rivalinst.PossPattern1Angel = 5;
                }
                if (!FirstloopComplete)
                {
                    LevelupSet = 13000;
                }
                else
                {
                    LevelupSet = 20000;
                }
                Rivalinst.ShowDefender = false;
                // After the boss has faded in, ninjas are re-enabled with 50 health.
                if (Rivalinst.BossColor2.A > 250)
                {
                    Rivalinst.NinjaSwitch = true;
                    Rivalinst.ninjaHealth = 50;
                    Rivalinst.NinjaResetHealth = 50;
                }
            }

            if (GameLoop == 13)
            {
                if (BossMode == true)
                {
                    GameLoop = 16;
                }

                // GameSpeed and Spec set here are overwritten by whichever branch of the beginner
                // test below runs, so only the branch values stay.
                Rivalinst.Pattern3Amount = 30;
                Rivalinst.SpriteCount = 30;

                Rivalinst.BirdAmount = 20;
                Rivalinst.GameSpeed = 7;
                Rivalinst.Spec = -4;


                Rivalinst.Boss2Pattern = false;
                Rivalinst.BirdOn = true;

                Rivalinst.GeishaOn = true;
                Rivalinst.NinjaOn = true;
                Rivalinst.HornetOn = true;

                Rivalinst.Boss3On = false;
                Rivalinst.Boss2On = false;
                Rivalinst.Boss1On = false;
                Rivalinst.Boss4On = false;

                if (Menuinst.BegginerOn)
                {
                    Rivalinst.GeishaSpeed = 3;
                    Rivalinst.GameSpeed = 4;
                    Rivalinst.Spec = -4;
                    Rivalinst.PossPattern1Angel = 4;
                }
                else
                {
                    Rivalinst.GeishaSpeed = 4;
                    Rivalinst.GameSpeed = 6;
                    Rivalinst.Spec = -6;
                    Rivalinst.PossPattern1Angel = 5;
                }
                if (!FirstloopComplete)
                {
                    LevelupSet = 13000;
                }
                else
                {
                    LevelupSet = 20000;
                }
                Rivalinst.ShowDefender = false;


            }
            // The beginner test below only changes Pattern3Amount, SpriteCount and BirdAmount in
            // effect. GameSpeed and Spec are overwritten by the unconditional assignments after
            // it, so both settings end at 6 and -6.
            if (GameLoop == 14)
            {
                if (Menuinst.BegginerOn)
                {
                    Rivalinst.Pattern3Amount = 25;
                    Rivalinst.SpriteCount = 25;

                    Rivalinst.BirdAmount = 20;
                    Rivalinst.GameSpeed = 6;
                    Rivalinst.Spec = -4;
                }
                else
                {
                    Rivalinst.Pattern3Amount = 35;
                    Rivalinst.SpriteCount = 35;

                    Rivalinst.BirdAmount = 10;
                    Rivalinst.GameSpeed = 8;
                    Rivalinst.Spec = -4;
                }
                Rivalinst.Boss2Pattern = false;
                Rivalinst.BirdOn = true;

                Rivalinst.GeishaOn = true;
                Rivalinst.NinjaOn = true;
                Rivalinst.HornetOn = true;

                Rivalinst.Boss3On = false;
                Rivalinst.Boss2On = false;
                Rivalinst.Boss1On = false;

                Rivalinst.GeishaSpeed = 4;
                Rivalinst.GameSpeed = 6;
                Rivalinst.Spec = -6;
                Rivalinst.PossPattern1Angel = 5;
                if (!FirstloopComplete)
                {
                    LevelupSet = 13000;
                }
                else
                {
                    LevelupSet = 20000;
                }
                Rivalinst.ShowDefender = false;

            }
            if (GameLoop == 15)
            {
                Rivalinst.Boss2Pattern = false;
                Rivalinst.BirdOn = true;

                Rivalinst.GeishaOn = true;
                Rivalinst.NinjaOn = true;
                Rivalinst.HornetOn = true;

                Rivalinst.Boss3On = false;
                Rivalinst.Boss2On = false;
                Rivalinst.Boss1On = false;

                Rivalinst.GeishaSpeed = 4;
                Rivalinst.GameSpeed = 6;
                Rivalinst.Spec = -6;
                Rivalinst.PossPattern1Angel = 5;
                if (!FirstloopComplete)
                {
                    LevelupSet = 13000;
                }
                else
                {
                    LevelupSet = 20000;
                }
                Rivalinst.ShowDefender = false;


            }
            // Fourth boss stage: only Boss3 is on, with no regular enemies. As in stage 14,
            // GameSpeed and Spec end at 6 and -6 regardless of the beginner setting.
            if (GameLoop == 16)
            {
                if (Menuinst.BegginerOn)
                {
                    Rivalinst.Pattern3Amount = 30;
                    Rivalinst.SpriteCount = 30;

                    Rivalinst.BirdAmount = 20;
                    Rivalinst.GameSpeed = 6;
                    Rivalinst.Spec = -4;
                }
                else
                {
                    Rivalinst.Pattern3Amount = 40;
                    Rivalinst.SpriteCount = 40;

                    Rivalinst.BirdAmount = 20;
                    Rivalinst.GameSpeed = 8;
                    Rivalinst.Spec = -4;
                }
                Rivalinst.Boss2Pattern = false;
                Rivalinst.BirdOn = false;

                Rivalinst.GeishaOn = false;
                Rivalinst.NinjaOn = false;
                Rivalinst.HornetOn = false;

                Rivalinst.Boss3On = true;
                Rivalinst.Boss4On = false;
                Rivalinst.Boss2On = false;
                Rivalinst.Boss1On = false;

                Rivalinst.GeishaSpeed = 4;
                Rivalinst.GameSpeed = 6;
                Rivalinst.Spec = -6;
                Rivalinst.PossPattern1Angel = 5;
                if (!FirstloopComplete)
                {
                    LevelupSet = 13000;
                }
                else
                {
                    LevelupSet = 20000;
                }
                Rivalinst.ShowDefender = false;
                // Ninjas are weakened to 15 health once the boss alpha passes 250.
                if (Rivalinst.BossColor.A > 250)
                {
                    Rivalinst.NinjaSwitch = false;
                    Rivalinst.ninjaHealth = 15;
                    Rivalinst.NinjaResetHealth = 15;
                }

            }

            // In boss mode this jumps to the final stage 20, and the !BossMode guard then skips
            // the rest of this block.
            if (GameLoop == 17)
            {
                if (BossMode == true)
                {
                    GameLoop = 20;
                }


                if (!BossMode)
                {
                    Rivalinst.Boss2Pattern = true;
                    Rivalinst.BirdOn = true;

                    Rivalinst.GeishaOn = true;
                    Rivalinst.NinjaOn = true;
                    Rivalinst.HornetOn = true;

                    Rivalinst.Boss3On = false;
                    Rivalinst.Boss4On = false;

                    Rivalinst.Boss2On = true;
                    Rivalinst.Boss1On = false;

                    Rivalinst.GeishaSpeed = 4;
                    Rivalinst.GameSpeed = 6;
                    Rivalinst.Spec = -6;
                    Rivalinst.PossPattern1Angel = 5;
                    if (!FirstloopComplete)
                    {
                        LevelupSet = 13000;
                    }
                    else
                    {
                        LevelupSet = 20000;
                    }
                    Rivalinst.ShowDefender = false;
                }
            }
            // Boss3 returns together with the full set of regular enemies.
            if (GameLoop == 18)
            {
                Rivalinst.Boss2Pattern = false;
                Rivalinst.BirdOn = true;

                Rivalinst.GeishaOn = true;
                Rivalinst.NinjaOn = true;
                Rivalinst.HornetOn = true;

                Rivalinst.Boss3On = true;
                Rivalinst.Boss4On = false;
                Rivalinst.Boss2On = false;
                Rivalinst.Boss1On = false;

                Rivalinst.GeishaSpeed = 4;
                Rivalinst.GameSpeed = 6;
                Rivalinst.Spec = -6;
                Rivalinst.PossPattern1Angel = 5;
                if (!FirstloopComplete)
                {
                    LevelupSet = 13000;
                }
                else
                {
                    LevelupSet = 20000;
                }
                Rivalinst.ShowDefender = true;
            }

            // Boss2 and Boss4 appear together with regular enemies; only the counts and BirdAmount
            // depend on the beginner setting.
            if (GameLoop == 19)
            {
                if (Menuinst.BegginerOn)
                {
                    Rivalinst.Pattern3Amount = 35;
                    Rivalinst.SpriteCount = 35;

                    Rivalinst.BirdAmount = 10;
                    Rivalinst.GameSpeed = 8;
                    Rivalinst.Spec = -4;
                }
                else
                {
                    Rivalinst.Pattern3Amount = 45;
                    Rivalinst.SpriteCount = 45;

                    Rivalinst.BirdAmount = 10;
                    Rivalinst.GameSpeed = 8;
                    Rivalinst.Spec = -4;
                }
                Rivalinst.Boss2Pattern = false;
                Rivalinst.BirdOn = true;

                Rivalinst.GeishaOn = true;
                Rivalinst.NinjaOn = true;
                Rivalinst.HornetOn = true;

                Rivalinst.Boss3On = false;
                Rivalinst.Boss4On = true;
                Rivalinst.Boss2On = true;
                Rivalinst.Boss1On = false;

                Rivalinst.GeishaSpeed = 4;
                Rivalinst.GameSpeed = 6;
                Rivalinst.Spec = -6;
                Rivalinst.PossPattern1Angel = 5;
                if (!FirstloopComplete)
                {
                    LevelupSet = 13000;
                }
                else
                {
                    LevelupSet = 20000;
                }
                Rivalinst.ShowDefender = true;
            }

            // Final stage: Boss5 and Boss2 are on with no regular enemies.
            if (GameLoop == 20)
            {
                Rivalinst.Boss2Pattern = false;
                Rivalinst.BirdOn = false;

                Rivalinst.GeishaOn = false;
                Rivalinst.NinjaOn = false;
                Rivalinst.HornetOn = false;

                Rivalinst.Boss3On = false;
                Rivalinst.Boss4On = false;
                Rivalinst.Boss5On = true;
                Rivalinst.Boss2On = true;
                Rivalinst.Boss1On = false;

                Rivalinst.GeishaSpeed = 4;
                Rivalinst.GameSpeed = 6;
                Rivalinst.Spec = -6;
                Rivalinst.PossPattern1Angel = 5;
                if (!FirstloopComplete)
                {
                    LevelupSet = 13000;
                }
                else
                {
                    LevelupSet = 20000;
                }
                Rivalinst.ShowDefender = true;
            }

            // Stage 21 wraps back to 5 (boss mode) or 2; that block runs on the next call because
            // it comes earlier in this method. The increments below add to whatever values stand
            // now, so each pass through 21 stacks them again, though stages that assign these
            // fields outright replace them. FirstloopComplete makes every later stage use the
            // 20000 step.
            if (GameLoop == 21)
            {
                if (BossMode == true)
                {
                    GameLoop = 5;
                }
                else
                {
                    GameLoop = 2;
                }
                FirstloopComplete = true;
                Rivalinst.possbirdspeed += 2;
                Rivalinst.GameSpeed += 3;
                Rivalinst.Spec += 2;
                Rivalinst.PossPattern1Angel += 3;
                Rivalinst.HornetAmount = 15;
                Rivalinst.BossResetHealth = 100;
            }




            // The comparison is strictly greater, and at most one level-up happens per call. If
            // the score jumps past several steps, the rest are taken one per call on later calls.
            if (Textinst.IntScore > LevelUpAmount)
            {
                if (BossMode == false)
                {
                    // The seed is bumped before each draw, so each level-up passes a new seed into
                    // randomiser for the 0–75 power-up pick.
                    Rivalinst.seed++;
                    Oncominginst.PowerUpRand = Rivalinst.randomiser(0, 75, Rivalinst.seed);
                    // The threshold moves by the current stage's step; for example, 1000 with
                    // LevelupSet 2000 becomes 3000.
                    LevelUpAmount = LevelUpAmount + LevelupSet;
                    Oncominginst.ShowPower = true;
                    IsCorrect = true;
                    // The "correct" popup is placed at the first oncoming rectangle, and the
                    // IsCorrect cycle below keeps showing it for 50 calls.
                    Textinst.CorrecRec.Y = Oncominginst.Oncomingrec.Y;
                    Textinst.CorrecRec.X = Oncominginst.Oncomingrec.X;
                    Textinst.Correct(TextBatch);
                    LevelUpSound.Play();
                    Textinst.IntMuliply++;



                    // Outside Pacify, each level-up advances one stage. In Pacify the stage stays
                    // put and birds, speed and time grow instead.
                    if (!Rivalinst.Pacify)
                    {
                        GameLoop++;
                    }
                    else
                    {
                        // The two increments can add 2 per level-up. Non-beginner stops at 17:
                        // from 16, the first test fails and the second adds 1. Beginner stops at
                        // 16: from 15, the first test adds 1 and the second then fails.
                        if (Rivalinst.BirdAmount < 16)
                        {
                            Rivalinst.BirdAmount += 1;
                        }
                        if (Menuinst.BegginerOn)
                        {
                            if (Rivalinst.BirdAmount < 15)
                            {
                                Rivalinst.BirdAmount += 1;
                            }
                            // Bird speed rises once the count passes the limit for the current
                            // difficulty, so later pacified level-ups also speed birds up.
                            if (Rivalinst.BirdAmount > 13)
                            {
                                Rivalinst.possbirdspeed += 1;
                            }
                        }
                        else
                        {
                            if (Rivalinst.BirdAmount < 17)
                            {
                                Rivalinst.BirdAmount += 1;
                            }
                            if (Rivalinst.BirdAmount > 10)
                            {
                                Rivalinst.possbirdspeed += 1;
                            }
                        }
                        // Move speed increases by one per level-up and stops at 8; PreMoveSpeed is
                        // raised in step with it.
                        if (MoveSpeed < 8)
                        {
                            MoveSpeed++;
                            PreMoveSpeed++;
                        }
                        // A pacified level-up adds 17 to the timer and 500 more to the threshold.
                        // With stage 1's step of 1000, the next level-up therefore needs 1500 more
                        // points.
                        Textinst.IntTimer += 17;
                        LevelUpAmount += 500;
                    }

                    // LevelUpTime is reset only when there are fewer than 50 birds and the
                    // multiplier is above 3, while the other two timers are reset on every
                    // level-up.
                    if (Rivalinst.BirdAmount < 50 && Textinst.IntMuliply > 3)
                    {
                        LevelUpTime = 0;
                    }
                    LevelUpTime2 = 0;
                    LevelUpTime3 = 0;
                }
            }

            // Each option contributes 1.5 when it applies and 0 otherwise. The beginner multiplier
            // is inverted, paying 1.5 only when beginner mode is off.
            if (Menuinst.DuoOn)
            {
                Textinst.DuoMultiplyer = 1.5f;
            }
            else
            {
                Textinst.DuoMultiplyer = 0;
            }
            if (Menuinst.ReverseOn)
            {
                Textinst.ReverseMultiplyer = 1.5f;
            }
            else
            {
                Textinst.ReverseMultiplyer = 0f;
            }
            if (Menuinst.BegginerOn == false)
            {
                Textinst.BegginerMultiplyer = 1.5f;
            }
            else
            {
                Textinst.BegginerMultiplyer = 0f;
            }


            // Score is drawn after the level-up block, so a level-up on this call is already
            // reflected in the shown multiplier.
            Textinst.PlayerScore(TextBatch);

            // The popup is drawn for ticks 0 to 49. On the 50th call the state resets, the correct
            // count goes up, alpha returns to 255 and the shared CorrecRec is moved down to Y 550.
            if (IsCorrect)
            {
                if (CorrectTick < 50)
                {
                    Textinst.Correct(TextBatch);
                }
                CorrectTick++;
                if (CorrectTick >= 50)
                {
                    CorrectTick = 0;
                    AmountRight++;
                    IsCorrect = false;
                    Textinst.AlphaCorrect = 255;
                    Textinst.CorrecRec.Y = 550;
                }
            }

            // The "wrong" popup follows the same 50-call cycle and also resets CorrecRec, which it
            // shares with the correct popup.
            if (IsWrong)
            {
                if (WrongTick < 50)
                {
                    Textinst.Wrong(TextBatch);
                }

                WrongTick++;
                if (WrongTick >= 50)
                {
                    WrongTick = 0;
                    IsWrong = false;
                    Textinst.AlphaWrong = 255;
                    Textinst.CorrecRec.Y = 550;
                }
            }
        }


        /// <summary>
        /// Uses a fixed pool of 20 label slots, where TextUpBool marks a slot as active. Inactive
        /// slots are reset every call, so whatever activates a slot finds it at the timer position,
        /// opaque white and reading "+1 Sec". Nothing in the pool moves, fades or draws while a
        /// power-up is on.
        /// </summary>
        public void DrawTimerLabels(SpriteBatch TextBatch)
        {
            // Resets the counter once it exceeds 16, so after this call its value is at most 16.
            if (MainTextUpTicker > 16)
            {
                MainTextUpTicker = 0;

            }
            if (!Rivalinst.PowerUpOn)
            {
                for (int i = 0; i < 20; i++)
                {
                    if (TextUpBool[i] == false)
                    {
                        // Inactive slots are parked 30 px right of each timer copy, so a newly
                        // activated label appears beside the timer it belongs to.
                        TextUpVec[i].X = Textinst.TimerPos.X + 30;
                        TextUpVec[i].Y = Textinst.TimerPos.Y;
                        TextUpVec2[i].X = DuoVec.X + 30;
                        TextUpVec2[i].Y = DuoVec.Y;
                        TextUpColor[i] = new Color(255, 255, 255, 255);

                        TimerUpAmount[i] = "+1 Sec";
                    }

                }



                for (int i = 0; i < 20; i++)
                {
                    // Text reading "-2 sec" or "-10 sec" drifts down and all other text drifts up,
                    // both at 2 px per call. Inactive slots move too, but they are reset on the
                    // next call.
                    if (TimerUpAmount[i] == "-2 sec" || TimerUpAmount[i] == "-10 sec")
                    {
                        TextUpVec[i].Y += 2;
                        TextUpVec2[i].Y += 2;
                    }
                    else
                    {
                        TextUpVec[i].Y -= 2;
                        TextUpVec2[i].Y -= 2;
                    }
                    // Each slot opens and closes its own batch, giving 20 Begin/End pairs per
                    // call; NonPremultiplied lets the shrinking alpha fade the text.
                    TextBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                    if (TextUpBool[i] == true)
                    {

                        // Alpha drops by 7 per call while a slot is active. Starting at 255, after
                        // 36 calls it is 3, which is below 5, so the slot is freed without the
                        // byte value wrapping.
                        TextUpColor[i].A -= 7;
                        TextBatch.DrawString(CollectText, TimerUpAmount[i], TextUpVec[i], TextUpColor[i]);
                        TextBatch.DrawString(CollectText, TimerUpAmount[i], TextUpVec2[i], TextUpColor[i]);
                    }
                    TextBatch.End();

                    // Deactivation is checked after drawing, so the last frame drawn has alpha 3
                    // when the slot started from 255.
                    if (TextUpColor[i].A < 5)
                    {

                        TextUpBool[i] = false;
                    }
                }
            }
        }

    }
}
