/*
 * Turns one frame of keyboard and gamepad input into game actions by reading and writing fields
 * shared with Textinst, Oncominginst and Rivalinst. It starts or restarts a game, moves the player
 * and its shot rectangles within fixed bounds, and drops a bomb that clears enemies at a
 * two-second cost. It also picks the move speed and paces firing with a tick counter. Gamepad
 * buttons trigger on a press edge by comparing against previousGamePadState, which this method
 * reads but never sets. Sticks come from currentGamePadState, while the D-pad and buttons are
 * polled fresh through GamePad.GetState on each check.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace PesterOuya
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        void MainControls()
        {
            KeyboardState keyBoardState = Keyboard.GetState();
            // Start or restart fires only on the frame A goes from released to pressed, and only
            // once TextTick has reached 80. Nothing here checks GameOver or MenuOn, so that tick
            // gate alone decides whether the game resets.
            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released && Textinst.TextTick >= 80)
            {
                Textinst.Reload = true;
                GameReset();
                GameOver = false;
                MenuOn = false;
                Pause = false;
                Textinst.StartGame = true;
            }
            // Gamepad B sets Reload here and can also drop a bomb further down in the same call,
            // because both checks use the same press edge.
            if (GamePad.GetState(controllingPlayer).Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released && Textinst.TextTick >= 80)
            {
                Textinst.Reload = true;
            }
            // The keyboard checks use IsKeyDown with no previous state, so they act on every call
            // while a key is held.
            if ((keyBoardState.IsKeyDown(Keys.B) || keyBoardState.IsKeyDown(Keys.Escape)) && Textinst.TextTick >= 80)
            {
                Textinst.Reload = true;
            }
            if ((keyBoardState.IsKeyDown(Keys.A) || keyBoardState.IsKeyDown(Keys.Enter)) && Textinst.TextTick >= 80)
            {
                Textinst.Reload = true;
                GameReset();
                GameOver = false;
                MenuOn = false;
                Pause = false;
                Textinst.StartGame = true;
            }
            // When SwitchControls is true, all movement and the idle-frame reset are skipped, but
            // bombs, speed and firing still run.
            if (!SwitchControls)
            {
                if (currentGamePadState.ThumbSticks.Left.X > ControlSens || GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed || keyBoardState.IsKeyDown(Keys.Right))
                {
                    // The bound is checked before the step, so Position can pass 440 by up to
                    // MoveSpeed minus one. For example, at 439 with speed 3 it moves to 442 and
                    // then stops.
                    if (Oncominginst.Position < 440 && CollisionDetect == false && GameOver == false)
                    {
                        // PlayerSource.Y is set to 136 when moving right, 68 when moving left and
                        // 0 when idle.
                        Oncominginst.PlayerSource.Y = 136;
                        // Position, PlayerRec.X and every shot rectangle shift by the same amount
                        // so the shots stay lined up with the player. The Secondshoot rectangles
                        // follow only while Duel is false.
                        Oncominginst.Position = Oncominginst.Position + MoveSpeed;
                        Oncominginst.shootrec.X = Oncominginst.shootrec.X + MoveSpeed;
                        Oncominginst.shootrec2.X = Oncominginst.shootrec2.X + MoveSpeed;
                        Oncominginst.shootrec3.X = Oncominginst.shootrec3.X + MoveSpeed;
                        if (Oncominginst.Duel == false)
                        {
                            Oncominginst.Secondshootrec.X = Oncominginst.Secondshootrec.X + MoveSpeed;
                            Oncominginst.Secondshootrec2.X = Oncominginst.Secondshootrec2.X + MoveSpeed;
                            Oncominginst.Secondshootrec3.X = Oncominginst.Secondshootrec3.X + MoveSpeed;
                        }
                        Oncominginst.PlayerRec.X = Oncominginst.PlayerRec.X + MoveSpeed;
                    }
                }
                else if (currentGamePadState.ThumbSticks.Left.X < -ControlSens || GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed || keyBoardState.IsKeyDown(Keys.Left))
                {
                    // The left bound mirrors the right one: moves stop once Position is 200 or
                    // less, so it can undershoot 200 by up to MoveSpeed minus one.
                    if (Oncominginst.Position > 200 && CollisionDetect == false && GameOver == false)
                    {
                        Oncominginst.PlayerSource.Y = 68;
                        Oncominginst.Position = Oncominginst.Position - MoveSpeed;
                        Oncominginst.PlayerRec.X = Oncominginst.PlayerRec.X - MoveSpeed;
                        Oncominginst.shootrec.X = Oncominginst.shootrec.X - MoveSpeed;
                        Oncominginst.shootrec2.X = Oncominginst.shootrec2.X - MoveSpeed;
                        Oncominginst.shootrec3.X = Oncominginst.shootrec3.X - MoveSpeed;
                        if (Oncominginst.Duel == false)
                        {
                            Oncominginst.Secondshootrec.X = Oncominginst.Secondshootrec.X - MoveSpeed;
                            Oncominginst.Secondshootrec2.X = Oncominginst.Secondshootrec2.X - MoveSpeed;
                            Oncominginst.Secondshootrec3.X = Oncominginst.Secondshootrec3.X - MoveSpeed;
                        }

                    }
                }
                // Because && binds tighter than ||, the Up-key exclusion applies only to the Down
                // key. Stick or D-pad down still wins over a held Up.
                if (currentGamePadState.ThumbSticks.Left.Y > ControlSens || GamePad.GetState(controllingPlayer).DPad.Down == ButtonState.Pressed || keyBoardState.IsKeyDown(Keys.Down) && keyBoardState.IsKeyUp(Keys.Up))
                {
                    // Vertical travel stays between 50 and 400 on Position2, and OldSchool being
                    // true locks vertical movement entirely.
                    if (Oncominginst.Position2 < 400 && CollisionDetect == false && GameOver == false && OldSchool == false)
                    {
                        Oncominginst.Position2 = Oncominginst.Position2 + MoveSpeed;
                        Oncominginst.PlayerRec.Y = Oncominginst.PlayerRec.Y + MoveSpeed;
                    }
                }
                else if (currentGamePadState.ThumbSticks.Left.Y < -ControlSens || GamePad.GetState(controllingPlayer).DPad.Up == ButtonState.Pressed || keyBoardState.IsKeyDown(Keys.Up))
                {
                    if (CollisionDetect == false && GameOver == false && Oncominginst.Position2 > 50 && OldSchool == false)
                    {
                        Oncominginst.Position2 = Oncominginst.Position2 - MoveSpeed;
                        Oncominginst.PlayerRec.Y = Oncominginst.PlayerRec.Y - MoveSpeed;
                    }
                }
                // The idle frame is restored only when stick X is exactly 0, 0.1 or -0.1 and all
                // four D-pad directions are released. Keyboard keys are not consulted here.
                if (currentGamePadState.ThumbSticks.Left.X == 0 || currentGamePadState.ThumbSticks.Left.X == .1f || currentGamePadState.ThumbSticks.Left.X == -.1f)
                {
                    if (GamePad.GetState(controllingPlayer).DPad.Up == ButtonState.Released && GamePad.GetState(controllingPlayer).DPad.Down == ButtonState.Released && GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Released && GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Released)
                    {
                        Oncominginst.PlayerSource.Y = 0;
                    }
                }
            }
            // A bomb needs a B or RightShoulder press edge, or X held down. Requiring BombShow to
            // be false stops a held X from dropping more than one bomb while BombShow stays true.
            if (GamePad.GetState(controllingPlayer).Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released || GamePad.GetState(controllingPlayer).Buttons.RightShoulder == ButtonState.Pressed && previousGamePadState.Buttons.RightShoulder == ButtonState.Released || keyBoardState.IsKeyDown(Keys.X))
            {
                if (Oncominginst.BombCount > 0 && CollisionDetect == false && GameOver == false && Textinst.StartGame == true && Oncominginst.BombShow == false)
                {
                    // Flags all 48 ShowPart entries as shown.
                    for (int i = 0; i < 48; i++)
                    {
                        Rivalinst.ShowPart[i] = true;
                    }
                    Destroy.Play();
                    // MainTextUpTicker wraps from above 20 back to 1 and is then incremented. For
                    // example, 21 becomes 2, so slots up to 21 are written and the TextUp arrays
                    // need at least 22 entries.
                    if (MainTextUpTicker > 20)
                    {
                        MainTextUpTicker = 1;
                    }
                    MainTextUpTicker++;
                    TimerUpAmount[MainTextUpTicker] = "-2 sec";
                    TextUpBool[MainTextUpTicker] = true;
                    TextUpColor[MainTextUpTicker].R = 255;
                    TextUpColor[MainTextUpTicker].G = 0;
                    TextUpColor[MainTextUpTicker].B = 0;
                    // Subtracting 2 from IntTimer matches the "-2 sec" popup queued just above.
                    Textinst.IntTimer -= 2;
                    // In DebugMode the bomb is not consumed, so bombs are unlimited.
                    if (DebugMode == false)
                    {
                        Oncominginst.BombCount--;
                    }
                    Oncominginst.BombShow = true;
                    // The loop runs from 0 to BirdAmount inclusive. Bird i marks EnemyHit[i + 20],
                    // and PowerUpNumber rises once per index whether or not that bird was hit.
                    for (int i = 0; i <= Rivalinst.BirdAmount; i++)
                    {
                        // Birds count as on screen from Y above -50, while the other enemies below
                        // use Y above 0. Score is added only when neither boss is active.
                        if (Rivalinst.BirdRec[i].Y > -50 && Rivalinst.BirdOn == true)
                        {
                            Destroy.Play();
                            Rivalinst.BirdRec[i].Y = 1000;
                            Rivalinst.EnemyHit[i + 20] = true;
                            if (Rivalinst.Boss1On == false && Rivalinst.Boss2On == false && CollisionDetect == false && GameOver == false)
                            {
                                Textinst.IntScore = Textinst.IntScore + 50;
                            }
                            Rivalinst.ShowCoin = true;
                        }
                        Rivalinst.PowerUpNumber++;
                    }
                    // Both geishas share EnemyHit[1], so destroying either one sets the same flag.
                    if (Rivalinst.GeishaRec.Y > 0 && Rivalinst.GeishaOn == true)
                    {
                        Destroy.Play();
                        Rivalinst.GeishaRec.Y = 1000;
                        Rivalinst.EnemyHit[1] = true;
                        if (Rivalinst.Boss1On == false && Rivalinst.Boss2On == false && CollisionDetect == false && GameOver == false)
                        {
                            Textinst.IntScore = Textinst.IntScore + 100;
                        }
                        Rivalinst.ShowCoin = true;
                    }
                    if (Rivalinst.Geisha2Rec.Y > 0 && Rivalinst.GeishaOn == true)
                    {
                        Destroy.Play();
                        Rivalinst.Geisha2Rec.Y = 1000;
                        Rivalinst.EnemyHit[1] = true;
                        if (Rivalinst.Boss1On == false && Rivalinst.Boss2On == false && CollisionDetect == false && GameOver == false)
                        {
                            Textinst.IntScore = Textinst.IntScore + 100;
                        }
                        Rivalinst.ShowCoin = true;
                    }
                    // Ninjas are cleared by moving X to 1000, unlike the others, which move Y.
                    if (Rivalinst.NinjaRec.Y > 0 && Rivalinst.NinjaOn == true)
                    {
                        Destroy.Play();
                        Rivalinst.NinjaRec.X = 1000;
                        Rivalinst.EnemyHit[3] = true;
                        if (Rivalinst.Boss1On == false && Rivalinst.Boss2On == false && CollisionDetect == false && GameOver == false)
                        {
                            Textinst.IntScore = Textinst.IntScore + 200;
                        }
                        Rivalinst.ShowCoin = true;
                    }
                    if (Rivalinst.NinjaRec2.Y > 0 && Rivalinst.NinjaOn == true)
                    {
                        Destroy.Play();
                        Rivalinst.NinjaRec2.X = 1000;
                        Rivalinst.EnemyHit[4] = true;
                        if (Rivalinst.Boss1On == false && Rivalinst.Boss2On == false && CollisionDetect == false && GameOver == false)
                        {
                            Textinst.IntScore = Textinst.IntScore + 200;
                        }
                        Rivalinst.ShowCoin = true;
                    }
                    // Hornet i marks EnemyHit[i + 5] and plays no Destroy sound of its own.
                    // PowerUpNumber again rises once per index.
                    for (int i = 0; i <= Rivalinst.HornetAmount; i++)
                    {
                        if (Rivalinst.HornetRec[i].Y > 0 && Rivalinst.HornetOn == true)
                        {
                            Rivalinst.HornetRec[i].Y = 1000;
                            Rivalinst.EnemyHit[i + 5] = true;
                            if (Rivalinst.Boss1On == false && Rivalinst.Boss2On == false && CollisionDetect == false && GameOver == false)
                            {
                                Textinst.IntScore = Textinst.IntScore + 50;
                            }
                            Rivalinst.ShowCoin = true;
                        }
                        Rivalinst.PowerUpNumber++;
                    }
                    // Pattern enemies are pushed to Y 1000 with no score or hit flag. The loop
                    // runs to Pattern3Amount inclusive for the Pattern2 array as well.
                    for (int i = 0; i <= Rivalinst.Pattern3Amount; i++)
                    {
                        Rivalinst.RivalY[i] = 1000;
                        Rivalinst.Pattern3Rec[i].Y = 1000;
                        Rivalinst.Pattern2Rec[i].Y = 1000;
                    }
                }
            }
            // MoveSpeed is chosen after movement has already used it, so the change takes effect
            // on the next call. Left trigger past 0.2 or Shift gives the slow speed of 3.
            if (GamePad.GetState(controllingPlayer).Triggers.Left > .2 || keyBoardState.IsKeyDown(Keys.LeftShift))
            {
                MoveSpeed = 3;
            }
            else
            {
                MoveSpeed = PreMoveSpeed;
            }
            // Holding A, any right-trigger pull or Z advances BTick by one per call while a game
            // is running and there is no collision.
            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed || GamePad.GetState(controllingPlayer).Triggers.Right > 0 || keyBoardState.IsKeyDown(Keys.Z))
            {
                if (CollisionDetect == false && Textinst.StartGame == true && GameOver == false)
                {
                    BTick++;
                }
            }
            // Firing happens when BTick passes 3, so holding fire gives one shot every fourth
            // call: 1, 2, 3, 4, fire, reset to 0. While Pacify is true, BTick keeps growing, so
            // the first call after Pacify clears fires at once.
            if (BTick > 3 && GameOver == false && Textinst.StartGame == true && Rivalinst.Pacify == false)
            {
                // PowerFollow selects HyperSound instead of Shoot as the firing sound.
                if (Oncominginst.PowerFollow == true)
                {
                    HyperSound.Play();
                }
                else
                {
                    Shoot.Play();
                }
                // This only raises ShotFired and resets the counter; no shot position is set here.
                Oncominginst.ShotFired = true;
                BTick = 0;
            }
        }
    }
}
