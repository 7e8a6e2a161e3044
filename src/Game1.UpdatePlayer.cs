/*
 * Reads the keyboard and the controlling gamepad once per frame and routes that input to the
 * current screen: the buy screen, the exit prompt, the title, main menu, options and level-select
 * menus, pause-to-menu, and moving the second ship. Which screen is active is decided only by
 * shared fields: ShowBuyScreen, MenuOn, ShowExit and Menuinst.MenuTick and LevelMenuSplit, which
 * this code both reads and changes. The blocks are plain ifs, not else-ifs, so a flag changed in
 * one block is already seen by the blocks below it in the same call. Button edges compare against
 * PreviousKeyState, saved at the very end, and previousGamePadState, which is only read here.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace PesterOuya
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called once per frame with the frame's GameTime; the only use of gameTime is the
        /// base.Update call on the level-select exit row. It returns nothing and works only through
        /// fields. Most actions fire on a press edge (down now, up last frame), so holding a key
        /// acts once. Movement of the second ship is level-triggered and repeats every frame the
        /// input is held. Each GamePad.GetState call reads the pad again instead of reusing
        /// currentGamePadState.
        /// </summary>
        private void UpdatePlayer(GameTime gameTime)
        {


            KeyboardState keystate = Keyboard.GetState();

            // The buy screen takes input first. Its block does not return, so the menu code below
            // still runs this frame and sees whatever it changed, for example ShowBuyScreen set
            // back to false.
            if (this.ShowBuyScreen)
            {
                // While the trial flag is set, TrialTick2 counts frames. When the count passes 30,
                // that is on its 31st increment, a new receipts request starts and the counter
                // goes back to 0. A fresh request therefore starts about every 31 frames for as
                // long as the buy screen stays up. The returned task is stored in
                // TaskRequestReceipts and is not awaited or read here.
                if (this.TrialSwitch)
                {
                    this.TrialTick2++;

                    if (this.TrialTick2 > 30)
                    {
                        this.m_focusManager.SelectedReceiptIndex = 0;
                        this.TaskRequestReceipts = Activity1.PurchaseFacade.RequestReceipts();
                        this.TrialTick2 = 0;
                    }
                }
                // Escape, Enter, B and Start all close the buy screen in the same way, but only
                // once BuyScreenColor's alpha is above 245 out of 255, so a press made while the
                // screen is still fading in does nothing. Closing sets MenuOn, calls GameReset and
                // clears the alpha to 0, so the screen has to fade in again the next time it is
                // shown.
                if (keystate.IsKeyDown(Keys.Escape) && this.PreviousKeyState.IsKeyUp(Keys.Escape))
                {
                    if (this.BuyScreenColor.A > Convert.ToByte(245))
                    {
                        this.MenuOn = true;
                        this.GameReset();
                        this.BuyScreenColor.A = Convert.ToByte(0);
                        this.ShowBuyScreen = false;
                    }
                }
                if (keystate.IsKeyDown(Keys.Enter) && this.PreviousKeyState.IsKeyUp(Keys.Enter))
                {
                    if (this.BuyScreenColor.A > Convert.ToByte(245))
                    {
                        this.MenuOn = true;
                        this.GameReset();
                        this.BuyScreenColor.A = Convert.ToByte(0);
                        this.ShowBuyScreen = false;
                    }
                }
                // The gamepad checks here read the controllingPlayer pad and need the matching
                // button released in previousGamePadState. A held button therefore closes the
                // screen once and does not repeat.
                if (GamePad.GetState(this.controllingPlayer).Buttons.B == ButtonState.Pressed && this.previousGamePadState.Buttons.B == ButtonState.Released && this.BuyScreenColor.A > Convert.ToByte(245))
                {
                    this.MenuOn = true;
                    this.GameReset();
                    this.BuyScreenColor.A = Convert.ToByte(0);
                    this.ShowBuyScreen = false;
                }
                // A is the only gamepad button on this screen that starts a purchase, and it needs
                // the same alpha threshold as the close buttons. On the keyboard Enter closes the
                // screen instead.
                if (GamePad.GetState(this.controllingPlayer).Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released && this.BuyScreenColor.A > Convert.ToByte(245))
                {
                    this.PurchaseMethod();
                }
                if (GamePad.GetState(this.controllingPlayer).Buttons.Start == ButtonState.Pressed && this.previousGamePadState.Buttons.Start == ButtonState.Released && this.BuyScreenColor.A > Convert.ToByte(245))
                {
                    this.MenuOn = true;
                    this.GameReset();
                    this.BuyScreenColor.A = Convert.ToByte(0);
                    this.ShowBuyScreen = false;
                }
            }
            // Everything up to the pause check runs only while MenuOn is true. The screen inside
            // it is chosen by Menuinst.MenuTick: 0 or 4 waits to pick a controller, 1 is the main
            // menu, 5 is options, and 2 is the multi-stage level select.
            if (this.MenuOn)
            {
                // The exit prompt is handled only when the buy screen is not also up, so the two
                // overlays never read the same press.
                if (this.ShowExit && !this.ShowBuyScreen)
                {
                    this.ExitTick++;

                    // ExitTick counts the frames the prompt has been open. Input is ignored until
                    // the count passes 2, so after a reset to 0 the first two frames skip it. This
                    // keeps a press that is still in flight from confirming at once.
                    if (this.ExitTick > 2)
                    {
                        // Confirming the exit with A, Start or Enter plays the confirm sound and
                        // writes all ten save slots, Save through Save5 and TempusSave through
                        // TempusSave5, before Exit is called. The writes have to come before Exit,
                        // or the session's scores would not be kept.
                        if (GamePad.GetState(this.controllingPlayer).Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released)
                        {
                            this.Chosen.Play();
                            this.SaveGameInst.Save();
                            this.SaveGameInst.Save2();
                            this.SaveGameInst.Save3();
                            this.SaveGameInst.Save4();
                            this.SaveGameInst.Save5();
                            this.SaveGameInst.TempusSave();
                            this.SaveGameInst.TempusSave2();
                            this.SaveGameInst.TempusSave3();
                            this.SaveGameInst.TempusSave4();
                            this.SaveGameInst.TempusSave5();
                            Exit();
                        }
                        if (GamePad.GetState(this.controllingPlayer).Buttons.Start == ButtonState.Pressed && this.previousGamePadState.Buttons.Start == ButtonState.Released)
                        {
                            this.Chosen.Play();
                            this.SaveGameInst.Save();
                            this.SaveGameInst.Save2();
                            this.SaveGameInst.Save3();
                            this.SaveGameInst.Save4();
                            this.SaveGameInst.Save5();
                            this.SaveGameInst.TempusSave();
                            this.SaveGameInst.TempusSave2();
                            this.SaveGameInst.TempusSave3();
                            this.SaveGameInst.TempusSave4();
                            this.SaveGameInst.TempusSave5();
                            Exit();
                        }
                        if (keystate.IsKeyDown(Keys.Enter) && this.PreviousKeyState.IsKeyUp(Keys.Enter))
                        {
                            this.Chosen.Play();
                            this.SaveGameInst.Save();
                            this.SaveGameInst.Save2();
                            this.SaveGameInst.Save3();
                            this.SaveGameInst.Save4();
                            this.SaveGameInst.Save5();
                            this.SaveGameInst.TempusSave();
                            this.SaveGameInst.TempusSave2();
                            this.SaveGameInst.TempusSave3();
                            this.SaveGameInst.TempusSave4();
                            this.SaveGameInst.TempusSave5();
                            Exit();
                        }
                        // B, Back or Escape dismisses the prompt and zeroes ExitTick, so reopening
                        // it starts the input delay over.
                        if (GamePad.GetState(this.controllingPlayer).Buttons.B == ButtonState.Pressed && this.previousGamePadState.Buttons.B == ButtonState.Released)
                        {
                            this.ShowExit = false;
                            this.ExitTick = 0;
                        }
                        if ((GamePad.GetState(this.controllingPlayer).Buttons.Back == ButtonState.Pressed && this.previousGamePadState.Buttons.Back == ButtonState.Released) || (keystate.IsKeyDown(Keys.Escape) && this.PreviousKeyState.IsKeyUp(Keys.Escape)))
                        {
                            this.ShowExit = false;
                            this.ExitTick = 0;
                        }
                    }
                }
                // On the main menu the trial receipts are polled with their own counter,
                // TrialTick1, on the same 31-frame cycle as the buy screen. The two counters run
                // independently, so switching screens does not reset the other one.
                if (this.Menuinst.MenuTick == 1)
                {
                    if (this.TrialSwitch)
                    {
                        this.TrialTick1++;

                        if (this.TrialTick1 > 30)
                        {
                            this.m_focusManager.SelectedReceiptIndex = 0;
                            this.TaskRequestReceipts = Activity1.PurchaseFacade.RequestReceipts();
                            this.TrialTick1 = 0;
                        }
                    }
                    // On the main menu, Y opens a purchase from any highlighted row. It is tested
                    // before the row navigation and confirm code below.
                    if (GamePad.GetState(this.controllingPlayer).Buttons.Y == ButtonState.Pressed && this.previousGamePadState.Buttons.Y == ButtonState.Released)
                    {
                        this.PurchaseMethod();
                    }
                }
                // On MenuTick 5, left and right change the row picked by OptionChoice: 1 is the
                // vibrate switch, 2 is ContSense, and 3 is Volume. Rows 4 and 5 open scores and
                // credits on confirm further down. All of this is ignored while scores or credits
                // are shown.
                if (this.Menuinst.MenuTick == 5)
                {
                    // Each options row only takes left and right while it is highlighted. The
                    // score and credit overlays block them, so the options behind an overlay
                    // cannot be changed.
                    if (this.OptionChoice == 1 && !this.Menuinst.showScore && !this.Menuinst.ShowCredit)
                    {
                        if ((GamePad.GetState(this.controllingPlayer).DPad.Left == ButtonState.Pressed && this.previousGamePadState.DPad.Left == ButtonState.Released) || (keystate.IsKeyDown(Keys.Left) && this.PreviousKeyState.IsKeyUp(Keys.Left)))
                        {
                            this.Shoot.Play();
                            // VibrateOptionTick only has two values, so both directions flip it.
                            // The wrap below turns 0 into 2 and 3 into 1.
                            --this.VibrateOptionTick;
                        }
                        // Left and right are each read from three sources: D-pad, keyboard arrows
                        // and a stick threshold crossing. If two fire in the same frame,
                        // VibrateOptionTick can move by two. The wrap further down still brings it
                        // back into 1..2.
                        if ((GamePad.GetState(this.controllingPlayer).DPad.Right == ButtonState.Pressed && this.previousGamePadState.DPad.Right == ButtonState.Released) || (keystate.IsKeyDown(Keys.Right) && this.PreviousKeyState.IsKeyUp(Keys.Right)))
                        {
                            this.Shoot.Play();
                            ++this.VibrateOptionTick;
                        }
                        // A stick push counts only on the frame it crosses MenuSensStart either
                        // way, so holding the stick does not repeat.
                        if (this.currentGamePadState.ThumbSticks.Left.X <= -this.MenuSensStart && this.previousGamePadState.ThumbSticks.Left.X > -this.MenuSensStart)
                        {
                            this.Shoot.Play();
                            --this.VibrateOptionTick;
                        }
                        if (this.currentGamePadState.ThumbSticks.Left.X >= this.MenuSensStart && this.previousGamePadState.ThumbSticks.Left.X < this.MenuSensStart)
                        {
                            this.Shoot.Play();
                            ++this.VibrateOptionTick;
                        }
                    }
                    // ContSense steps by whole units and wraps within 1..5. Going left from 1
                    // gives 0, which becomes 5. Going right from 5 gives 6, which becomes 1. The
                    // Shoot sound plays before the wrap on left and after the change on right, so
                    // it sounds on every press.
                    if (this.OptionChoice == 2 && !this.Menuinst.showScore && !this.Menuinst.ShowCredit)
                    {
                        if ((GamePad.GetState(this.controllingPlayer).DPad.Left == ButtonState.Pressed && this.previousGamePadState.DPad.Left == ButtonState.Released) || (keystate.IsKeyDown(Keys.Left) && this.PreviousKeyState.IsKeyUp(Keys.Left)))
                        {
                            Menuinst.ContSense -= 1f;
                            this.Shoot.Play();
                            if (Menuinst.ContSense < 1)
                                Menuinst.ContSense = 5f;
                        }
                        if ((GamePad.GetState(this.controllingPlayer).DPad.Right == ButtonState.Pressed && this.previousGamePadState.DPad.Right == ButtonState.Released) || (keystate.IsKeyDown(Keys.Right) && this.PreviousKeyState.IsKeyUp(Keys.Right)))
                        {
                            Menuinst.ContSense += 1f;
                            this.Shoot.Play();
                            if (Menuinst.ContSense > 5)
                                Menuinst.ContSense = 1f;
                        }
                        if (this.currentGamePadState.ThumbSticks.Left.X <= -this.MenuSensStart && this.previousGamePadState.ThumbSticks.Left.X > -this.MenuSensStart)
                        {
                            Menuinst.ContSense -= 1f;
                            this.Shoot.Play();
                            if (Menuinst.ContSense < 1)
                                Menuinst.ContSense = 5f;
                        }
                        if (this.currentGamePadState.ThumbSticks.Left.X >= this.MenuSensStart && this.previousGamePadState.ThumbSticks.Left.X < this.MenuSensStart)
                        {
                            Menuinst.ContSense += 1f;
                            this.Shoot.Play();
                            if (Menuinst.ContSense > 5)
                                Menuinst.ContSense = 1f;
                        }
                    }
                    // Volume is clamped to 0..10 instead of wrapping. At either end the step is
                    // skipped but the Shoot sound still plays, so pressing further gives feedback
                    // without changing the value.
                    if (this.OptionChoice == 3 && !this.Menuinst.showScore && !this.Menuinst.ShowCredit)
                    {
                        if ((GamePad.GetState(this.controllingPlayer).DPad.Left == ButtonState.Pressed && this.previousGamePadState.DPad.Left == ButtonState.Released) || (keystate.IsKeyDown(Keys.Left) && this.PreviousKeyState.IsKeyUp(Keys.Left)))
                        {
                            if (Menuinst.Volume > 0)
                                Menuinst.Volume -= 1f;
                            this.Shoot.Play();
                        }
                        if ((GamePad.GetState(this.controllingPlayer).DPad.Right == ButtonState.Pressed && this.previousGamePadState.DPad.Right == ButtonState.Released) || (keystate.IsKeyDown(Keys.Right) && this.PreviousKeyState.IsKeyUp(Keys.Right)))
                        {
                            if (Menuinst.Volume < 10)
                                Menuinst.Volume += 1f;
                            this.Shoot.Play();
                        }
                        if (this.currentGamePadState.ThumbSticks.Left.X <= -this.MenuSensStart && this.previousGamePadState.ThumbSticks.Left.X > -this.MenuSensStart)
                        {
                            if (Menuinst.Volume > 0)
                                Menuinst.Volume -= 1f;
                            this.Shoot.Play();
                        }
                        if (this.currentGamePadState.ThumbSticks.Left.X >= this.MenuSensStart && this.previousGamePadState.ThumbSticks.Left.X < this.MenuSensStart)
                        {
                            if (Menuinst.Volume < 10)
                                Menuinst.Volume += 1f;
                            this.Shoot.Play();
                        }
                    }
                    // Applied every frame on this screen, so VibrateOptionTick is always 1 or 2
                    // here. Value 1 means "On", and it is the value that allows the vibration when
                    // the main menu is entered.
                    if (this.VibrateOptionTick > 2)
                        this.VibrateOptionTick = 1;
                    if (this.VibrateOptionTick < 1)
                        this.VibrateOptionTick = 2;
                    if (this.VibrateOptionTick == 1)
                        Menuinst.VibrateSwitch = "On";
                    if (this.VibrateOptionTick == 2)
                        Menuinst.VibrateSwitch = "Off";
                    // ParticleOptionTick is only wrapped and read here; nothing in this method
                    // steps it. Its value is turned into the label text and into
                    // Rivalinst.OldExplo: 1 gives "On" with OldExplo false, and 2 gives "Off" with
                    // OldExplo true.
                    if (this.ParticleOptionTick > 2)
                        this.ParticleOptionTick = 1;
                    if (this.ParticleOptionTick < 1)
                        this.ParticleOptionTick = 2;

                    if (this.ParticleOptionTick == 1)
                    {
                        Menuinst.ParticleSwitch = "On";
                        this.Rivalinst.OldExplo = false;
                    }
                    if (this.ParticleOptionTick == 2)
                    {
                        Menuinst.ParticleSwitch = "Off";
                        this.Rivalinst.OldExplo = true;
                    }


                    // The shoulder buttons page Menuinst.Tutinc on every options frame, whatever
                    // row is highlighted. Only pages 1 to 7 stay on this screen. Paging left from
                    // 1 or right from 7 leaves a value of 0 or 8, which sends the menu back to
                    // MenuTick 1 and sets Tutinc back to 1.
                    if (GamePad.GetState(this.controllingPlayer).Buttons.RightShoulder == ButtonState.Pressed && this.previousGamePadState.Buttons.RightShoulder == ButtonState.Released)
                            Menuinst.Tutinc += 1;
                        if (GamePad.GetState(this.controllingPlayer).Buttons.LeftShoulder == ButtonState.Pressed && this.previousGamePadState.Buttons.LeftShoulder == ButtonState.Released)
                            Menuinst.Tutinc -= 1;
                        if (Menuinst.Tutinc <= 0 || Menuinst.Tutinc >= 8)
                        {
                            Menuinst.MenuTick = 1;
                            Menuinst.Tutinc = 1;
                        }
                    

                }
                // The controller-pick screen runs only when the buy screen is not open, because
                // the buy screen uses the same A and Enter presses.
                if (!this.ShowBuyScreen)
                {
                    PlayerIndex playerIndex;
                    // On MenuTick 0 or 4, controllingPlayer is set to PlayerIndex.One every frame
                    // before the scan. If no pad holds A, pad One stays in control.
                    if (this.Menuinst.MenuTick == 0 || this.Menuinst.MenuTick == 4)
                    {
                        this.controllingPlayer = PlayerIndex.One;

                        // Pads One to Four are scanned in order. The first that holds A,
                        // level-triggered here rather than on an edge, becomes controllingPlayer,
                        // the loop breaks, and both menu and road go to gamepad mode. An Enter
                        // held at the same time switches them to keyboard mode on any pass the
                        // loop reaches before a pad with A is found.
                        for (playerIndex = PlayerIndex.One; playerIndex <= PlayerIndex.Four; ++playerIndex)
                        {
                            if (GamePad.GetState(playerIndex).Buttons.A == ButtonState.Pressed)
                            {
                                this.Menuinst.IsKeyBoard = false;
                                this.Roadinst.IsKeyBoard = false;
                                this.controllingPlayer = playerIndex;
                                break;
                            }

                            if (keystate.IsKeyDown(Keys.Enter))
                            {
                                this.Menuinst.IsKeyBoard = true;
                                this.Roadinst.IsKeyBoard = true;
                            }
                        }


                        // Enter or A on the controlling pad leaves the title for the main menu.
                        // Both reset the highlight to row 1, play the intro sound, set MenuTick 1
                        // and call GameReset. LaserVibe is set whatever the option says.
                        if (keystate.IsKeyDown(Keys.Enter) && this.PreviousKeyState.IsKeyUp(Keys.Enter))
                        {
                            this.LaserVibe = true;
                            // The vibration only happens while the vibrate option is on
                            // (VibrateOptionTick 1).
                            if (this.VibrateOptionTick == 1)
                                this.Vibrate(0.4f, 0.4f);
                            this.OptionChoice = 1;
                            this.IntroBoom.Play();
                            this.Menuinst.MenuTick = 1;
                            this.GameReset();
                        }
                        if (GamePad.GetState(this.controllingPlayer).Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released)
                        {
                            this.LaserVibe = true;
                            if (this.VibrateOptionTick == 1)
                                this.Vibrate(0.4f, 0.4f);
                            this.OptionChoice = 1;
                            this.IntroBoom.Play();
                            this.Menuinst.MenuTick = 1;
                            this.GameReset();
                        }
                    }
                }
                // Row navigation is shared by the main menu (MenuTick 1) and options (MenuTick 5),
                // so both screens use the same OptionChoice range of 1..5.
                if (this.Menuinst.MenuTick == 1 || this.Menuinst.MenuTick == 5)
                {
                    // Navigation and confirm are blocked while any overlay is up: scores, trial,
                    // exit prompt or credits. The overlay's own handler then gets the presses
                    // alone.
                    if (!this.Menuinst.showScore && !this.ShowTheTrial && (!this.ShowExit && !this.Menuinst.ShowCredit))
                    {
                        // A stick push counts only on the frame its Y value crosses MenuSensStart,
                        // so holding the stick moves the highlight one row. A Y crossing past
                        // +MenuSensStart increments OptionChoice, the same as Down on the keyboard
                        // or D-pad.
                        if (this.currentGamePadState.ThumbSticks.Left.Y >= this.MenuSensStart && this.previousGamePadState.ThumbSticks.Left.Y < this.MenuSensStart)
                        {
                            ++this.OptionChoice;
                            this.MenuSelect.Play();
                        }
                        if (this.currentGamePadState.ThumbSticks.Left.Y <= -this.MenuSensStart && this.previousGamePadState.ThumbSticks.Left.Y > -this.MenuSensStart)
                        {
                            --this.OptionChoice;
                            this.MenuSelect.Play();
                        }
                        if (keystate.IsKeyDown(Keys.Down) && this.PreviousKeyState.IsKeyUp(Keys.Down))
                        {
                            ++this.OptionChoice;
                            this.MenuSelect.Play();
                        }
                        if (GamePad.GetState(this.controllingPlayer).DPad.Down == ButtonState.Pressed && this.previousGamePadState.DPad.Down == ButtonState.Released)
                        {
                            ++this.OptionChoice;
                            this.MenuSelect.Play();
                        }
                        if (keystate.IsKeyDown(Keys.Up) && this.PreviousKeyState.IsKeyUp(Keys.Up))
                        {
                            --this.OptionChoice;
                            this.MenuSelect.Play();
                        }
                        if (GamePad.GetState(this.controllingPlayer).DPad.Up == ButtonState.Pressed && this.previousGamePadState.DPad.Up == ButtonState.Released)
                        {
                            --this.OptionChoice;
                            this.MenuSelect.Play();
                        }
                        // The wrap runs after all six inputs are applied, so from row 5, one step
                        // forward becomes 6 and then 1. From row 1, one step back becomes 0 and
                        // then 5.
                        if (this.OptionChoice > 5)
                            this.OptionChoice = 1;
                        if (this.OptionChoice < 1)
                            this.OptionChoice = 5;
                        // Exactly one of OptionColor1..5 is red, the one matching OptionChoice,
                        // and the rest are white. Once the wrap above has run, OptionChoice is
                        // always in 1..5, so one of these five blocks always applies.
                        if (this.OptionChoice == 1)
                        {
                            Menuinst.OptionColor1 = Color.Red;
                            Menuinst.OptionColor2 = Color.White;
                            Menuinst.OptionColor3 = Color.White;
                            Menuinst.OptionColor4 = Color.White;
                            Menuinst.OptionColor5 = Color.White;
                        }
                        if (this.OptionChoice == 2)
                        {
                            Menuinst.OptionColor1 = Color.White;
                            Menuinst.OptionColor2 = Color.Red;
                            Menuinst.OptionColor3 = Color.White;
                            Menuinst.OptionColor4 = Color.White;
                            Menuinst.OptionColor5 = Color.White;
                        }
                        if (this.OptionChoice == 3)
                        {
                            Menuinst.OptionColor1 = Color.White;
                            Menuinst.OptionColor2 = Color.White;
                            Menuinst.OptionColor3 = Color.Red;
                            Menuinst.OptionColor4 = Color.White;
                            Menuinst.OptionColor5 = Color.White;
                        }
                        if (this.OptionChoice == 4)
                        {
                            Menuinst.OptionColor1 = Color.White;
                            Menuinst.OptionColor2 = Color.White;
                            Menuinst.OptionColor3 = Color.White;
                            Menuinst.OptionColor4 = Color.Red;
                            Menuinst.OptionColor5 = Color.White;
                        }
                        if (this.OptionChoice == 5)
                        {
                            Menuinst.OptionColor1 = Color.White;
                            Menuinst.OptionColor2 = Color.White;
                            Menuinst.OptionColor3 = Color.White;
                            Menuinst.OptionColor4 = Color.White;
                            Menuinst.OptionColor5 = Color.Red;
                        }


                        // Start, A or Enter confirms. On the options screen it only acts on rows 4
                        // and 5, turning on the score or credit overlay, which then blocks this
                        // whole block from the next frame on.
                        if ((GamePad.GetState(this.controllingPlayer).Buttons.Start == ButtonState.Pressed && this.previousGamePadState.Buttons.Start == ButtonState.Released) || (GamePad.GetState(this.controllingPlayer).Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released || (keystate.IsKeyDown(Keys.Enter) && this.PreviousKeyState.IsKeyUp(Keys.Enter))))
                        {
                            if (this.Menuinst.MenuTick == 5 && this.OptionChoice == 4)
                                this.Menuinst.showScore = true;
                            if (this.Menuinst.MenuTick == 5 && this.OptionChoice == 5)
                                this.Menuinst.ShowCredit = true;
                        }
                        // On the main menu a row can be confirmed only while Menuinst.BackColor's
                        // blue channel is below 152; the value is driven elsewhere. Rows 1 and 2
                        // both open level select (MenuTick 2) with LevelChoice 1 and differ only
                        // in GameMode, 1 or 2. GameMode later chooses the high-score slot and
                        // intro text.
                        if (this.Menuinst.MenuTick == 1 && Menuinst.BackColor.B < 152 && this.OptionChoice == 1)
                        {
                            if ((GamePad.GetState(this.controllingPlayer).Buttons.Start == ButtonState.Pressed && this.previousGamePadState.Buttons.Start == ButtonState.Released) || (keystate.IsKeyDown(Keys.Enter) && this.PreviousKeyState.IsKeyUp(Keys.Enter)))
                            {
                                this.Chosen.Play();
                                this.GameMode = 1;
                                this.Menuinst.MenuTick = 2;
                                this.LevelChoice = 1;
                            }
                            if (GamePad.GetState(this.controllingPlayer).Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released)
                            {
                                this.Chosen.Play();
                                this.GameMode = 1;
                                this.Menuinst.MenuTick = 2;
                                this.LevelChoice = 1;
                            }
                        }
                        if (this.Menuinst.MenuTick == 1 && Menuinst.BackColor.B < 152 && this.OptionChoice == 2)
                        {
                            if ((GamePad.GetState(this.controllingPlayer).Buttons.Start == ButtonState.Pressed && this.previousGamePadState.Buttons.Start == ButtonState.Released) || (keystate.IsKeyDown(Keys.Enter) && this.PreviousKeyState.IsKeyUp(Keys.Enter)))
                            {
                                this.Chosen.Play();
                                this.GameMode = 2;
                                this.Menuinst.MenuTick = 2;
                                this.LevelChoice = 1;
                            }
                            if (GamePad.GetState(this.controllingPlayer).Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released)
                            {
                                this.Chosen.Play();
                                this.GameMode = 2;
                                this.Menuinst.MenuTick = 2;
                                this.LevelChoice = 1;
                            }
                        }
                        // Row 3 only switches to MenuTick 3. No block in this method handles that
                        // value.
                        if (this.Menuinst.MenuTick == 1 && Menuinst.BackColor.B < 152 && this.OptionChoice == 3)
                        {
                            if ((GamePad.GetState(this.controllingPlayer).Buttons.Start == ButtonState.Pressed && this.previousGamePadState.Buttons.Start == ButtonState.Released) || (keystate.IsKeyDown(Keys.Enter) && this.PreviousKeyState.IsKeyUp(Keys.Enter)))
                            {
                                this.Chosen.Play();
                                this.Menuinst.MenuTick = 3;
                            }
                            if (GamePad.GetState(this.controllingPlayer).Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released)
                            {
                                this.Chosen.Play();
                                this.Menuinst.MenuTick = 3;
                            }
                        }
                        // Row 4 opens options (MenuTick 5), resets the help page Tutinc to 1 and
                        // puts the highlight back on row 1, so options always open on the vibrate
                        // row.
                        if (this.Menuinst.MenuTick == 1 && Menuinst.BackColor.B < 152 && this.OptionChoice == 4)
                        {
                            if ((GamePad.GetState(this.controllingPlayer).Buttons.Start == ButtonState.Pressed && this.previousGamePadState.Buttons.Start == ButtonState.Released) || (keystate.IsKeyDown(Keys.Enter) && this.PreviousKeyState.IsKeyUp(Keys.Enter)))
                            {
                                this.Chosen.Play();
                                this.Menuinst.MenuTick = 5;
                                Menuinst.Tutinc = 1;
                                this.OptionChoice = 1;
                            }
                            if (GamePad.GetState(this.controllingPlayer).Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released)
                            {
                                this.Chosen.Play();
                                this.Menuinst.MenuTick = 5;
                                Menuinst.Tutinc = 1;
                                this.OptionChoice = 1;
                            }
                        }
                        // Row 5 exits straight away, without the save calls that the exit prompt
                        // makes.
                        if (this.Menuinst.MenuTick == 1 && Menuinst.BackColor.B < 152 && this.OptionChoice == 5)
                        {
                            if ((GamePad.GetState(this.controllingPlayer).Buttons.Start == ButtonState.Pressed && this.previousGamePadState.Buttons.Start == ButtonState.Released) || (keystate.IsKeyDown(Keys.Enter) && this.PreviousKeyState.IsKeyUp(Keys.Enter)))
                                Exit();
                            if (GamePad.GetState(this.controllingPlayer).Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released)
                            {
                                Exit();
                            }
                            base.Update(gameTime);
                        }
                    }
                }
                // Level select is one screen with three stages, chosen by Menuinst.LevelMenuSplit:
                // 1 picks the level, 2 sets the three toggles on rows 6..8, and 3 sets the four
                // extras chosen by ExtraTick. Like the main menu, it ignores input until
                // BackColor's blue channel is below 152.
                if (this.Menuinst.MenuTick == 2 && Menuinst.BackColor.B < 152)
                {
                    // Left is a stick X crossing, a D-pad edge or an arrow-key edge, combined with
                    // OR, so it acts at most once per frame even if all three fire.
                    if (this.currentGamePadState.ThumbSticks.Left.X <= -this.MenuSensStart && this.previousGamePadState.ThumbSticks.Left.X > -this.MenuSensStart || (GamePad.GetState(this.controllingPlayer).DPad.Left == ButtonState.Pressed && this.previousGamePadState.DPad.Left == ButtonState.Released || (keystate.IsKeyDown(Keys.Left) && this.PreviousKeyState.IsKeyUp(Keys.Left))))
                    {
                        // In stage 2, left or right flips the toggle on the highlighted row: 6 is
                        // BegginerOn, 7 is DuoOn and 8 is ReverseOn. Going left on row 7 also
                        // copies the new DuoOn value into Oncominginst.Duel, which turns the
                        // second ship's movement code at the end of this method on or off.
                        if (this.Menuinst.LevelMenuSplit == 2)
                        {
                            if (this.LevelChoice == 6)
                            {
                                if (Menuinst.BegginerOn)
                                    Menuinst.BegginerOn = false;
                                else
                                    Menuinst.BegginerOn = true;
                            }
                            if (this.LevelChoice == 7)
                            {
                                if (Menuinst.DuoOn)
                                {
                                    Menuinst.DuoOn = false;
                                    this.Oncominginst.Duel = false;
                                }
                                else
                                {
                                    Menuinst.DuoOn = true;
                                    this.Oncominginst.Duel = true;
                                }
                            }
                            if (this.LevelChoice == 8)
                            {
                                if (Menuinst.ReverseOn)
                                    Menuinst.ReverseOn = false;
                                else
                                    Menuinst.ReverseOn = true;
                            }
                        }
                        // In stage 3, left decrements whichever extra ExtraTick points at: 1
                        // background, 2 music, 3 screen layout, 4 ship. Each counter is wrapped
                        // further down. Changing the music also sets PlaySong, so the new track
                        // starts exactly once.
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            this.Shoot.Play();
                            if (this.ExtraTick == 1)
                                --Menuinst.BackGroundInt;
                            if (this.ExtraTick == 2)
                            {
                                --Menuinst.MusicInt;
                                this.PlaySong = true;
                            }
                            if (this.ExtraTick == 3)
                                --Menuinst.ScreenInt;
                            if (this.ExtraTick == 4)
                                --Menuinst.ShipInt;
                        }
                    }
                    // Right mirrors left, incrementing the same counters. Going right on row 7
                    // flips DuoOn only and leaves Oncominginst.Duel as it was.
                    if (this.currentGamePadState.ThumbSticks.Left.X >= this.MenuSensStart && this.previousGamePadState.ThumbSticks.Left.X < this.MenuSensStart || (GamePad.GetState(this.controllingPlayer).DPad.Right == ButtonState.Pressed && this.previousGamePadState.DPad.Right == ButtonState.Released || (keystate.IsKeyDown(Keys.Right) && this.PreviousKeyState.IsKeyUp(Keys.Right))))
                    {
                        if (this.Menuinst.LevelMenuSplit == 2)
                        {
                            if (this.LevelChoice == 6)
                            {
                                if (Menuinst.BegginerOn)
                                    Menuinst.BegginerOn = false;
                                else
                                    Menuinst.BegginerOn = true;
                            }
                            if (this.LevelChoice == 7)
                            {
                                if (Menuinst.DuoOn)
                                    Menuinst.DuoOn = false;
                                else
                                    Menuinst.DuoOn = true;
                            }
                            if (this.LevelChoice == 8)
                            {
                                if (Menuinst.ReverseOn)
                                    Menuinst.ReverseOn = false;
                                else
                                    Menuinst.ReverseOn = true;
                            }
                        }
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            this.Shoot.Play();
                            if (this.ExtraTick == 1)
                                ++Menuinst.BackGroundInt;
                            if (this.ExtraTick == 2)
                            {
                                ++Menuinst.MusicInt;
                                this.PlaySong = true;
                            }
                            if (this.ExtraTick == 3)
                                ++Menuinst.ScreenInt;
                            if (this.ExtraTick == 4)
                                ++Menuinst.ShipInt;
                        }
                    }
                    // BackGroundInt wraps within 1..7 every frame on this screen. Each value sets
                    // the label, and BackGround1UnlockColor is yellow when stage 3 has the
                    // background row highlighted, white in stage 3 otherwise, and gray outside
                    // stage 3.
                    if (Menuinst.BackGroundInt > 7)
                        Menuinst.BackGroundInt = 1;
                    if (Menuinst.BackGroundInt < 1)
                        Menuinst.BackGroundInt = 7;
                    if (Menuinst.BackGroundInt == 7)
                    {
                        Menuinst.BackGroundString = "Sky (Bonus Content)";
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            if (this.ExtraTick == 1)
                                Menuinst.BackGround1UnlockColor = Color.Yellow;
                            else
                                Menuinst.BackGround1UnlockColor = Color.White;
                        }
                        else
                            Menuinst.BackGround1UnlockColor = Color.Gray;
                    }
                    if (Menuinst.BackGroundInt == 6)
                    {
                        Menuinst.BackGroundString = "City (Bonus Content)";
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            if (this.ExtraTick == 1)
                                Menuinst.BackGround1UnlockColor = Color.Yellow;
                            else
                                Menuinst.BackGround1UnlockColor = Color.White;
                        }
                        else
                            Menuinst.BackGround1UnlockColor = Color.Gray;
                    }
                    if (Menuinst.BackGroundInt == 1)
                    {
                        Menuinst.BackGroundString = "Deep Space";
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            if (this.ExtraTick == 1)
                                Menuinst.BackGround1UnlockColor = Color.Yellow;
                            else
                                Menuinst.BackGround1UnlockColor = Color.White;
                        }
                        else
                            Menuinst.BackGround1UnlockColor = Color.Gray;
                    }
                    if (Menuinst.BackGroundInt == 2)
                    {
                        Menuinst.BackGroundString = "Moon";
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            if (this.ExtraTick == 1)
                                Menuinst.BackGround1UnlockColor = Color.Yellow;
                            else
                                Menuinst.BackGround1UnlockColor = Color.White;
                        }
                        else
                            Menuinst.BackGround1UnlockColor = Color.Gray;
                    }
                    // Backgrounds 3, 4 and 5 depend on Tcolor1, Tcolor2 and Tcolor3. While the
                    // matching one is gray the slot shows an unlock prompt in gray instead of its
                    // name. The counter is still allowed to rest there, so the player can scroll
                    // past a locked entry.
                    if (Menuinst.Tcolor1 == Color.Gray)
                    {
                        if (Menuinst.BackGroundInt == 3)
                        {
                            Menuinst.BackGroundString = "Unlock 'Be-Duelled'";
                            Menuinst.BackGround1UnlockColor = Color.Gray;
                        }
                    }
                    else if (Menuinst.BackGroundInt == 3)
                    {
                        Menuinst.BackGroundString = "Inner Space";
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            if (this.ExtraTick == 1)
                                Menuinst.BackGround1UnlockColor = Color.Yellow;
                            else
                                Menuinst.BackGround1UnlockColor = Color.White;
                        }
                        else
                            Menuinst.BackGround1UnlockColor = Color.Gray;
                    }
                    if (Menuinst.Tcolor2 == Color.Gray)
                    {
                        if (Menuinst.BackGroundInt == 4)
                        {
                            Menuinst.BackGroundString = "Unlock 'Hyper Active'";
                            Menuinst.BackGround1UnlockColor = Color.Gray;
                        }
                    }
                    else if (Menuinst.BackGroundInt == 4)
                    {
                        Menuinst.BackGroundString = "Earth";
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            if (this.ExtraTick == 1)
                                Menuinst.BackGround1UnlockColor = Color.Yellow;
                            else
                                Menuinst.BackGround1UnlockColor = Color.White;
                        }
                        else
                            Menuinst.BackGround1UnlockColor = Color.Gray;
                    }
                    if (Menuinst.Tcolor3 == Color.Gray)
                    {
                        if (Menuinst.BackGroundInt == 5)
                        {
                            Menuinst.BackGroundString = "Unlock 'Got 'em all'";
                            Menuinst.BackGround1UnlockColor = Color.Gray;
                        }
                    }
                    else if (Menuinst.BackGroundInt == 5)
                    {
                        Menuinst.BackGroundString = "Neon";
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            if (this.ExtraTick == 1)
                                Menuinst.BackGround1UnlockColor = Color.Yellow;
                            else
                                Menuinst.BackGround1UnlockColor = Color.White;
                        }
                        else
                            Menuinst.BackGround1UnlockColor = Color.Gray;
                    }
                    // MusicInt wraps within 1..8. Each unlocked track sets AudioInst.PlayTime to
                    // its number and calls AudioInst.Music only when PlaySong is set, then clears
                    // it. The song therefore restarts once, on the frame the choice changed, and
                    // not on every frame it stays selected.
                    if (Menuinst.MusicInt > 8)
                        Menuinst.MusicInt = 1;
                    if (Menuinst.MusicInt < 1)
                        Menuinst.MusicInt = 8;
                    if (Menuinst.MusicInt == 1)
                    {
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            if (this.ExtraTick == 2)
                                Menuinst.Music1UnlockColor = Color.Yellow;
                            else
                                Menuinst.Music1UnlockColor = Color.White;
                        }
                        else
                            Menuinst.Music1UnlockColor = Color.Gray;
                        Menuinst.MusicString = "Drifted";
                        AudioInst.PlayTime = 1;
                        if (this.PlaySong)
                            AudioInst.Music();
                        this.PlaySong = false;
                    }
                    if (Menuinst.MusicInt == 2)
                    {
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            if (this.ExtraTick == 2)
                                Menuinst.Music1UnlockColor = Color.Yellow;
                            else
                                Menuinst.Music1UnlockColor = Color.White;
                        }
                        else
                            Menuinst.Music1UnlockColor = Color.Gray;
                        Menuinst.MusicString = "Mad Men";
                        AudioInst.PlayTime = 2;
                        if (this.PlaySong)
                            AudioInst.Music();
                        this.PlaySong = false;
                    }
                    if (Menuinst.MusicInt == 3)
                    {
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            if (this.ExtraTick == 2)
                                Menuinst.Music1UnlockColor = Color.Yellow;
                            else
                                Menuinst.Music1UnlockColor = Color.White;
                        }
                        else
                            Menuinst.Music1UnlockColor = Color.Gray;
                        Menuinst.MusicString = "Wicked";
                        AudioInst.PlayTime = 3;
                        if (this.PlaySong)
                            AudioInst.Music();
                        this.PlaySong = false;
                    }
                    // Tracks 4 and 5 depend on Tcolor5 and Tcolor6. While locked they show an
                    // unlock prompt, leave PlayTime as it was and do not clear PlaySong. Scrolling
                    // from 3 through locked 4 to 6 keeps PlaySong true until track 6 is reached,
                    // and 6 then plays at once.
                    if (Menuinst.MusicInt == 4)
                    {
                        if (Menuinst.Tcolor5 == Color.Gray)
                        {
                            if (this.Menuinst.LevelMenuSplit == 3)
                                Menuinst.Music1UnlockColor = Color.Gray;
                            Menuinst.MusicString = "Unlock 'Impressive'";
                        }
                        else
                        {
                            if (this.Menuinst.LevelMenuSplit == 3)
                            {
                                if (this.ExtraTick == 2)
                                    Menuinst.Music1UnlockColor = Color.Yellow;
                                else
                                    Menuinst.Music1UnlockColor = Color.White;
                            }
                            else
                                Menuinst.Music1UnlockColor = Color.Gray;
                            Menuinst.MusicString = "Strangled";
                            AudioInst.PlayTime = 4;
                            if (this.PlaySong)
                                AudioInst.Music();
                            this.PlaySong = false;
                        }
                    }
                    if (Menuinst.MusicInt == 5)
                    {
                        if (Menuinst.Tcolor6 == Color.Gray)
                        {
                            if (this.Menuinst.LevelMenuSplit == 3)
                                Menuinst.Music1UnlockColor = Color.Gray;
                            Menuinst.MusicString = "Unlock 'B.F.S'";
                        }
                        else
                        {
                            if (this.Menuinst.LevelMenuSplit == 3)
                            {
                                if (this.ExtraTick == 2)
                                    Menuinst.Music1UnlockColor = Color.Yellow;
                                else
                                    Menuinst.Music1UnlockColor = Color.White;
                            }
                            else
                                Menuinst.Music1UnlockColor = Color.Gray;
                            Menuinst.MusicString = "Hard Noise";
                            AudioInst.PlayTime = 5;
                            if (this.PlaySong)
                                AudioInst.Music();
                            this.PlaySong = false;
                        }
                    }
                    if (Menuinst.MusicInt == 6)
                    {
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            if (this.ExtraTick == 2)
                                Menuinst.Music1UnlockColor = Color.Yellow;
                            else
                                Menuinst.Music1UnlockColor = Color.White;
                        }
                        else
                            Menuinst.Music1UnlockColor = Color.Gray;
                        Menuinst.MusicString = "Arcade Ambiance";
                        AudioInst.PlayTime = 6;
                        if (this.PlaySong)
                            AudioInst.Music();
                        this.PlaySong = false;
                    }
                    if (Menuinst.MusicInt == 7)
                    {
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            if (this.ExtraTick == 2)
                                Menuinst.Music1UnlockColor = Color.Yellow;
                            else
                                Menuinst.Music1UnlockColor = Color.White;
                        }
                        else
                            Menuinst.Music1UnlockColor = Color.Gray;
                        Menuinst.MusicString = "Decent(Bonus Track)";
                        AudioInst.PlayTime = 7;
                        if (this.PlaySong)
                            AudioInst.Music();
                        this.PlaySong = false;
                    }
                    if (Menuinst.MusicInt == 8)
                    {
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            if (this.ExtraTick == 2)
                                Menuinst.Music1UnlockColor = Color.Yellow;
                            else
                                Menuinst.Music1UnlockColor = Color.White;
                        }
                        else
                            Menuinst.Music1UnlockColor = Color.Gray;
                        Menuinst.MusicString = "Breaking Thru(Bonus Track)";
                        AudioInst.PlayTime = 8;
                        if (this.PlaySong)
                            AudioInst.Music();
                        this.PlaySong = false;
                    }
                    // ShipInt wraps within 1..3, and each value names one of three ships. The
                    // value is copied into Oncominginst.PlayerShipChoice every frame, so whatever
                    // is shown when the game starts is the ship used.
                    if (Menuinst.ShipInt > 3)
                        Menuinst.ShipInt = 1;
                    if (Menuinst.ShipInt < 1)
                        Menuinst.ShipInt = 3;
                    if (Menuinst.ShipInt == 1)
                        Menuinst.ShipString = "Classic";
                    if (Menuinst.ShipInt == 2)
                        Menuinst.ShipString = "Jacob";
                    if (Menuinst.ShipInt == 3)
                        Menuinst.ShipString = "Hornet";
                    this.Oncominginst.PlayerShipChoice = Menuinst.ShipInt;
                    // ScreenInt wraps within 1..6. Its labels are display layouts (scanlines,
                    // overlay, vertical), and the value is copied into both screen-mode fields.
                    if (Menuinst.ScreenInt > 6)
                        Menuinst.ScreenInt = 1;
                    if (Menuinst.ScreenInt < 1)
                        Menuinst.ScreenInt = 6;
                    if (Menuinst.ScreenInt == 1)
                        Menuinst.ScreenString = "Arcade With scanlines";
                    if (Menuinst.ScreenInt == 2)
                        Menuinst.ScreenString = "Arcade Scanlines off";
                    if (Menuinst.ScreenInt == 3)
                        Menuinst.ScreenString = "No overlay";
                    if (Menuinst.ScreenInt == 4)
                        Menuinst.ScreenString = "No overlay or sides";
                    if (Menuinst.ScreenInt == 5)
                        Menuinst.ScreenString = "Vert 1";
                    if (Menuinst.ScreenInt == 6)
                        Menuinst.ScreenString = "Vert 2";
                    Menuinst.SceenMode = Menuinst.ScreenInt;
                    this.Roadinst.ScreenMode = Menuinst.ScreenInt;
                    // Roadinst.BackgroundSelecter is copied from Menuinst.FinalSelect, not from
                    // BackGroundInt; nothing in this method assigns FinalSelect.
                    this.Roadinst.BackgroundSelecter = Menuinst.FinalSelect;
                    // Up and down move LevelChoice. Stage 1 wraps it within 0..GameModeTick: with
                    // GameModeTick 4, 5 becomes 0 and -1 becomes 4. Stage 2 wraps it within 6..8,
                    // and stage 3 moves the extras cursor, wrapping within 1..4.
                    if (this.currentGamePadState.ThumbSticks.Left.Y >= this.MenuSensStart && this.previousGamePadState.ThumbSticks.Left.Y < this.MenuSensStart)
                    {
                        this.MenuSelect.Play();
                        ++this.LevelChoice;
                        // Only the stick-up path clears Menuinst.Unav in stage 1. The level-1
                        // settings below may write it again in the same frame.
                        if (this.Menuinst.LevelMenuSplit == 1)
                        {
                            Menuinst.Unav = "";
                            if (this.LevelChoice > this.GameModeTick)
                                this.LevelChoice = 0;
                            if (this.LevelChoice < 0)
                                this.LevelChoice = this.GameModeTick;
                        }
                        if (this.Menuinst.LevelMenuSplit == 2)
                        {
                            if (this.LevelChoice > 8)
                                this.LevelChoice = 6;
                            if (this.LevelChoice < 6)
                                this.LevelChoice = 8;
                        }
                        // In stage 3 ExtraTick moves instead, wrapping within 1..4: from 4 it goes
                        // to 5 and then 1. LevelChoice still changes here but has no wrap in this
                        // stage.
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            ++this.ExtraTick;
                            if (this.ExtraTick > 4)
                                this.ExtraTick = 1;
                            if (this.ExtraTick < 1)
                                this.ExtraTick = 4;
                        }
                    }
                    if (this.currentGamePadState.ThumbSticks.Left.Y <= -this.MenuSensStart && this.previousGamePadState.ThumbSticks.Left.Y > -this.MenuSensStart)
                    {
                        --this.LevelChoice;
                        this.MenuSelect.Play();
                        if (this.Menuinst.LevelMenuSplit == 1)
                        {
                            if (this.LevelChoice > this.GameModeTick)
                                this.LevelChoice = 0;
                            if (this.LevelChoice < 0)
                                this.LevelChoice = this.GameModeTick;
                        }
                        if (this.Menuinst.LevelMenuSplit == 2)
                        {
                            if (this.LevelChoice > 8)
                                this.LevelChoice = 6;
                            if (this.LevelChoice < 6)
                                this.LevelChoice = 8;
                        }
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            --this.ExtraTick;
                            if (this.ExtraTick > 4)
                                this.ExtraTick = 1;
                            if (this.ExtraTick < 1)
                                this.ExtraTick = 4;
                        }
                    }
                    if (keystate.IsKeyDown(Keys.Down) && this.PreviousKeyState.IsKeyUp(Keys.Down))
                    {
                        ++this.LevelChoice;
                        this.MenuSelect.Play();
                        if (this.Menuinst.LevelMenuSplit == 1)
                        {
                            if (this.LevelChoice > this.GameModeTick)
                                this.LevelChoice = 0;
                            if (this.LevelChoice < 0)
                                this.LevelChoice = this.GameModeTick;
                        }
                        if (this.Menuinst.LevelMenuSplit == 2)
                        {
                            if (this.LevelChoice > 8)
                                this.LevelChoice = 6;
                            if (this.LevelChoice < 6)
                                this.LevelChoice = 8;
                        }
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            ++this.ExtraTick;
                            if (this.ExtraTick > 4)
                                this.ExtraTick = 1;
                            if (this.ExtraTick < 1)
                                this.ExtraTick = 4;
                        }
                    }
                    if (GamePad.GetState(this.controllingPlayer).DPad.Down == ButtonState.Pressed && this.previousGamePadState.DPad.Down == ButtonState.Released)
                    {
                        ++this.LevelChoice;
                        this.MenuSelect.Play();
                        if (this.Menuinst.LevelMenuSplit == 1)
                        {
                            if (this.LevelChoice > this.GameModeTick)
                                this.LevelChoice = 0;
                            if (this.LevelChoice < 0)
                                this.LevelChoice = this.GameModeTick;
                        }
                        if (this.Menuinst.LevelMenuSplit == 2)
                        {
                            if (this.LevelChoice > 8)
                                this.LevelChoice = 6;
                            if (this.LevelChoice < 6)
                                this.LevelChoice = 8;
                        }
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            ++this.ExtraTick;
                            if (this.ExtraTick > 4)
                                this.ExtraTick = 1;
                            if (this.ExtraTick < 1)
                                this.ExtraTick = 4;
                        }
                    }
                    if (keystate.IsKeyDown(Keys.Up) && this.PreviousKeyState.IsKeyUp(Keys.Up))
                    {
                        --this.LevelChoice;
                        this.MenuSelect.Play();
                        if (this.Menuinst.LevelMenuSplit == 1)
                        {
                            if (this.LevelChoice > this.GameModeTick)
                                this.LevelChoice = 0;
                            if (this.LevelChoice < 0)
                                this.LevelChoice = this.GameModeTick;
                        }
                        if (this.Menuinst.LevelMenuSplit == 2)
                        {
                            if (this.LevelChoice > 8)
                                this.LevelChoice = 6;
                            if (this.LevelChoice < 6)
                                this.LevelChoice = 8;
                        }
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            --this.ExtraTick;
                            if (this.ExtraTick > 4)
                                this.ExtraTick = 1;
                            if (this.ExtraTick < 1)
                                this.ExtraTick = 4;
                        }
                    }
                    if (GamePad.GetState(this.controllingPlayer).DPad.Up == ButtonState.Pressed && this.previousGamePadState.DPad.Up == ButtonState.Released)
                    {
                        --this.LevelChoice;
                        this.MenuSelect.Play();
                        if (this.Menuinst.LevelMenuSplit == 1)
                        {
                            if (this.LevelChoice > this.GameModeTick)
                                this.LevelChoice = 0;
                            if (this.LevelChoice < 0)
                                this.LevelChoice = this.GameModeTick;
                        }
                        if (this.Menuinst.LevelMenuSplit == 2)
                        {
                            if (this.LevelChoice > 8)
                                this.LevelChoice = 6;
                            if (this.LevelChoice < 6)
                                this.LevelChoice = 8;
                        }
                        if (this.Menuinst.LevelMenuSplit == 3)
                        {
                            --this.ExtraTick;
                            if (this.ExtraTick > 4)
                                this.ExtraTick = 1;
                            if (this.ExtraTick < 1)
                                this.ExtraTick = 4;
                        }
                    }
                    // Exactly one of the four extra-row colors is yellow, the one matching
                    // ExtraTick. The stage check below grays all four again unless stage 3 is
                    // active.
                    if (this.ExtraTick == 1)
                    {
                        Menuinst.ExtraColor = Color.Yellow;
                        Menuinst.ExtraColor2 = Color.White;
                        Menuinst.ExtraColor3 = Color.White;
                        Menuinst.ExtraColor4 = Color.White;
                    }
                    if (this.ExtraTick == 2)
                    {
                        Menuinst.ExtraColor = Color.White;
                        Menuinst.ExtraColor2 = Color.Yellow;
                        Menuinst.ExtraColor3 = Color.White;
                        Menuinst.ExtraColor4 = Color.White;
                    }
                    if (this.ExtraTick == 3)
                    {
                        Menuinst.ExtraColor = Color.White;
                        Menuinst.ExtraColor2 = Color.White;
                        Menuinst.ExtraColor3 = Color.Yellow;
                        Menuinst.ExtraColor4 = Color.White;
                    }
                    if (this.ExtraTick == 4)
                    {
                        Menuinst.ExtraColor = Color.White;
                        Menuinst.ExtraColor2 = Color.White;
                        Menuinst.ExtraColor3 = Color.White;
                        Menuinst.ExtraColor4 = Color.Yellow;
                    }
                    // The level settings are written every frame the level is highlighted, not
                    // just on confirm. The values in force when the game starts are those of the
                    // last row shown. The level-0 block sits outside the stage check, so it also
                    // runs in later stages if LevelChoice is 0.
                    if (LevelChoice == 0)
                    {
                        if (GameMode == 1)
                        {
                            this.Textinst.IntHighScore = this.SaveGameInst.highScore5;
                            Textinst.FirstIntroTxt = "                      3 Lives";
                            Textinst.SecondIntroTxt = "           Non-stop bosses";
                            Textinst.ThirdIntroTxt = "            1 Hit = Death!!!";
                        }
                        else
                        {
                            this.Textinst.IntHighScore = this.SaveGameInst.TempushighScore5;
                            Textinst.IntTimer = 20;
                            Textinst.FirstIntroTxt = "  Destroy bosses for time";
                            Textinst.SecondIntroTxt = "           Non-stop bosses";
                            Textinst.ThirdIntroTxt = "            1 Hit = Death!!!";
                        }
                        // Level 0 sets move speed 6, boss mode on, ShotMode 4, Survive on, no
                        // bombs and IntLives 0 in both game modes. The IntLives 0 line after the
                        // mode check sets it again regardless of GameMode.
                        this.PreMoveSpeed = 6;
                        this.MoveSpeed = 6;
                        if (this.GameMode == 1)
                            this.Textinst.IntLives = 0;
                        this.BossMode = true;
                        this.Rivalinst.Pacify = false;
                        this.Oncominginst.ShotMode = 4;
                        this.Oncominginst.Survive = true;
                        this.Oncominginst.BombCount = 0;
                        this.Textinst.IntLives = 0;
                        Menuinst.color0 = Color.Yellow;
                        Menuinst.color1 = Color.White;
                        Menuinst.color2 = Color.White;
                        Menuinst.color3 = Color.White;
                        Menuinst.color4 = Color.White;
                        Menuinst.color5 = Color.White;
                        Menuinst.color6 = Color.White;
                    }
                    // This level-1 highlight block is outside the stage check, unlike the full
                    // level-1 block inside it. The stage check further down still grays these
                    // colors in stages 2 and 3.
                    if (this.LevelChoice == 1)
                    {
                        Menuinst.Unav = "";
                        Menuinst.color1 = Color.Yellow;
                        Menuinst.color2 = Color.White;
                        Menuinst.color3 = Color.White;
                        Menuinst.color4 = Color.White;
                        Menuinst.color5 = Color.White;
                        Menuinst.color6 = Color.White;
                        Menuinst.color7 = Color.White;
                        Menuinst.color8 = Color.White;
                        Menuinst.color0 = Color.White;
                    }
                    // Below stage 3 the extras are shown gray. The level blocks inside set the
                    // game parameters for each LevelChoice and point Textinst.IntHighScore at that
                    // level's saved high score for the current GameMode.
                    if (this.Menuinst.LevelMenuSplit < 3)
                    {
                        Menuinst.ExtraColor = Color.Gray;
                        Menuinst.ExtraColor2 = Color.Gray;
                        Menuinst.ExtraColor3 = Color.Gray;
                        Menuinst.ExtraColor4 = Color.Gray;
                        // Level 1 sets move speed 5, no boss mode, ShotMode 2 with ReturnShot 2
                        // and one bomb. In GameMode 1 it gives 3 lives.
                        if (this.LevelChoice == 1)
                        {
                            if (this.GameMode == 1)
                            {
                                this.Textinst.IntHighScore = this.SaveGameInst.highScore;
                                Textinst.FirstIntroTxt = "                      3 Lives";
                                Textinst.SecondIntroTxt = "    Coins fill the hyper bar";
                                Textinst.ThirdIntroTxt = "     Watch your hit point!!!";
                            }
                            else
                            {
                                this.Textinst.IntHighScore = this.SaveGameInst.TempushighScore;
                                Textinst.FirstIntroTxt = "Collect clocks to add time";
                                Textinst.SecondIntroTxt = "   Clocks fill the hyper bar";
                                Textinst.ThirdIntroTxt = "        -10 sec for a death";
                            }
                            this.PreMoveSpeed = 5;
                            this.MoveSpeed = 5;
                            if (this.GameMode == 1)
                                this.Textinst.IntLives = 3;
                            this.BossMode = false;
                            this.Oncominginst.Survive = false;
                            this.Oncominginst.ShotMode = 2;
                            this.Oncominginst.ReturnShot = 2;
                            this.Rivalinst.Pacify = false;
                            this.Oncominginst.BombCount = 1;
                            if (this.GameMode == 1)
                                this.Textinst.IntLives = 3;
                            Menuinst.Unav = "- Buy To Unlock";
                            Menuinst.color0 = Color.White;
                            Menuinst.color1 = Color.Yellow;
                            Menuinst.color2 = Color.White;
                            Menuinst.color3 = Color.White;
                            Menuinst.color4 = Color.White;
                            Menuinst.color5 = Color.White;
                            Menuinst.color6 = Color.White;
                            Menuinst.color7 = Color.White;
                            Menuinst.color8 = Color.White;
                        }
                        // Level 2 sets move speed 6, ShotMode 4, Survive on, no bombs and IntLives
                        // 0 in every mode, the same as level 0 but with BossMode off. It reads
                        // high-score slot 2 in the chosen mode.
                        if (this.LevelChoice == 2)
                        {
                            if (this.GameMode == 1)
                            {
                                this.Textinst.IntHighScore = this.SaveGameInst.highScore2;
                                Textinst.FirstIntroTxt = "                      1 Life";
                                Textinst.SecondIntroTxt = "      No hyper bar or bombs";
                                Textinst.ThirdIntroTxt = "      Ship set to full power";
                            }
                            else
                            {
                                this.Textinst.IntHighScore = this.SaveGameInst.TempushighScore2;
                                Textinst.FirstIntroTxt = "       One hit = game over";
                                Textinst.SecondIntroTxt = "      No hyper bar or bombs";
                                Textinst.ThirdIntroTxt = "      Ship set to full power";
                            }
                            this.PreMoveSpeed = 6;
                            this.MoveSpeed = 6;
                            if (this.GameMode == 1)
                                this.Textinst.IntLives = 0;
                            this.BossMode = false;
                            this.Rivalinst.Pacify = false;
                            this.Oncominginst.ShotMode = 4;
                            this.Oncominginst.Survive = true;
                            this.Oncominginst.BombCount = 0;
                            this.Textinst.IntLives = 0;
                            Menuinst.Unav = "- Buy To Unlock";
                            Menuinst.color0 = Color.White;
                            Menuinst.color1 = Color.White;
                            Menuinst.color2 = Color.Yellow;
                            Menuinst.color3 = Color.White;
                            Menuinst.color4 = Color.White;
                            Menuinst.color5 = Color.White;
                            Menuinst.color7 = Color.White;
                            Menuinst.color8 = Color.White;
                        }
                        // Level 3 reads high-score slot 4 and level 4 reads slot 3, so slot
                        // numbers do not follow level numbers. Level 3 sets ShotMode -1 and Pacify
                        // on for Rivalinst, with no bombs.
                        if (this.LevelChoice == 3)
                        {
                            if (this.GameMode == 1)
                            {
                                this.Textinst.IntHighScore = this.SaveGameInst.highScore4;
                                Textinst.FirstIntroTxt = "                      1 Life";
                                Textinst.SecondIntroTxt = "                   No bullets";
                                Textinst.ThirdIntroTxt = "       Just avoid the asteroids";
                            }
                            else
                            {
                                this.Textinst.IntHighScore = this.SaveGameInst.TempushighScore4;
                                Textinst.FirstIntroTxt = "        Time bonus for Wave up";
                                Textinst.SecondIntroTxt = "                   No bullets";
                                Textinst.ThirdIntroTxt = "       Just avoid the asteroids";
                            }
                            this.PreMoveSpeed = 5;
                            this.MoveSpeed = 5;
                            if (this.GameMode == 1)
                                this.Textinst.IntLives = 0;
                            this.BossMode = false;
                            this.Oncominginst.Survive = false;
                            this.Oncominginst.ShotMode = -1;
                            this.Rivalinst.Pacify = true;
                            this.Oncominginst.BombCount = 0;
                            Menuinst.color0 = Color.White;
                            Menuinst.color1 = Color.White;
                            Menuinst.color2 = Color.White;
                            Menuinst.color3 = Color.Yellow;
                            Menuinst.color4 = Color.White;
                            Menuinst.color5 = Color.White;
                            Menuinst.color6 = Color.White;
                            Menuinst.color7 = Color.White;
                            Menuinst.color8 = Color.White;
                        }
                        // Level 4 turns boss mode on with move speed 5, ShotMode 2, ReturnShot 2,
                        // one bomb, and 3 lives in GameMode 1.
                        if (this.LevelChoice == 4)
                        {
                            if (this.GameMode == 1)
                            {
                                this.Textinst.IntHighScore = this.SaveGameInst.highScore3;
                                Textinst.FirstIntroTxt = "                      3 Lives";
                                Textinst.SecondIntroTxt = "           Non-stop bosses";
                                Textinst.ThirdIntroTxt = "     Watch your hit point!!!";
                            }
                            else
                            {
                                this.Textinst.IntHighScore = this.SaveGameInst.TempushighScore3;
                                Textinst.IntTimer = 20;
                                Textinst.FirstIntroTxt = "  Destroy bosses for time";
                                Textinst.SecondIntroTxt = "           Non-stop bosses";
                                Textinst.ThirdIntroTxt = "     Watch your hit point!!!";
                            }
                            this.PreMoveSpeed = 5;
                            this.MoveSpeed = 5;
                            if (this.GameMode == 1)
                                this.Textinst.IntLives = 3;
                            this.BossMode = true;
                            // This IntTimer assignment follows the mode branch, so it wins. In
                            // GameMode 2 the branch sets 20 and then this line sets 99, so level 4
                            // always starts with 99.
                            Textinst.IntTimer = 99;
                            this.Oncominginst.Survive = false;
                            this.Rivalinst.Pacify = false;
                            this.Oncominginst.ShotMode = 2;
                            this.Oncominginst.ReturnShot = 2;
                            this.Oncominginst.BombCount = 1;
                            if (this.GameMode == 1)
                                this.Textinst.IntLives = 3;
                            Menuinst.color0 = Color.White;
                            Menuinst.color1 = Color.White;
                            Menuinst.color2 = Color.White;
                            Menuinst.color3 = Color.White;
                            Menuinst.color4 = Color.Yellow;
                            Menuinst.color5 = Color.White;
                            Menuinst.color6 = Color.White;
                            Menuinst.color6 = Color.White;
                        }
                        // Rows 5 to 9 only move the yellow highlight and leave the game settings
                        // from the last configured row in place. Row 9 makes every color white.
                        if (this.LevelChoice == 5)
                        {
                            Menuinst.color0 = Color.White;
                            Menuinst.color1 = Color.White;
                            Menuinst.color2 = Color.White;
                            Menuinst.color3 = Color.White;
                            Menuinst.color4 = Color.White;
                            Menuinst.color5 = Color.Yellow;
                            Menuinst.color6 = Color.White;
                            Menuinst.color7 = Color.White;
                            Menuinst.color8 = Color.White;
                        }
                        if (this.LevelChoice == 6)
                        {
                            Menuinst.color0 = Color.White;
                            Menuinst.color1 = Color.White;
                            Menuinst.color2 = Color.White;
                            Menuinst.color3 = Color.White;
                            Menuinst.color4 = Color.White;
                            Menuinst.color5 = Color.White;
                            Menuinst.color6 = Color.Yellow;
                            Menuinst.color7 = Color.White;
                            Menuinst.color8 = Color.White;
                        }
                        if (this.LevelChoice == 7)
                        {
                            Menuinst.color0 = Color.White;
                            Menuinst.color1 = Color.White;
                            Menuinst.color2 = Color.White;
                            Menuinst.color3 = Color.White;
                            Menuinst.color4 = Color.White;
                            Menuinst.color5 = Color.White;
                            Menuinst.color6 = Color.White;
                            Menuinst.color7 = Color.Yellow;
                            Menuinst.color8 = Color.White;
                        }
                        if (this.LevelChoice == 8)
                        {
                            Menuinst.color0 = Color.White;
                            Menuinst.color1 = Color.White;
                            Menuinst.color2 = Color.White;
                            Menuinst.color3 = Color.White;
                            Menuinst.color4 = Color.White;
                            Menuinst.color5 = Color.White;
                            Menuinst.color6 = Color.White;
                            Menuinst.color7 = Color.White;
                            Menuinst.color8 = Color.Yellow;
                        }

                        if (this.LevelChoice == 9)
                        {
                            Menuinst.color0 = Color.White;
                            Menuinst.color1 = Color.White;
                            Menuinst.color2 = Color.White;
                            Menuinst.color3 = Color.White;
                            Menuinst.color4 = Color.White;
                            Menuinst.color5 = Color.White;
                            Menuinst.color6 = Color.White;
                            Menuinst.color7 = Color.White;
                            Menuinst.color8 = Color.White;
                        }
                    }
                    // Rows from other stages are grayed after the highlight blocks have run, so
                    // gray takes precedence. Stage 1 grays the toggle rows 6..8, stage 2 grays
                    // level rows 0..4, and stage 3 grays every level row.
                    if (this.Menuinst.LevelMenuSplit == 1)
                    {
                        Menuinst.color6 = Color.Gray;
                        Menuinst.color7 = Color.Gray;
                        Menuinst.color8 = Color.Gray;
                    }
                    if (this.Menuinst.LevelMenuSplit == 2)
                    {
                        Menuinst.color0 = Color.Gray;
                        Menuinst.color1 = Color.Gray;
                        Menuinst.color2 = Color.Gray;
                        Menuinst.color3 = Color.Gray;
                        Menuinst.color4 = Color.Gray;
                    }
                    if (this.Menuinst.LevelMenuSplit == 3)
                    {
                        Menuinst.color0 = Color.Gray;
                        Menuinst.color1 = Color.Gray;
                        Menuinst.color2 = Color.Gray;
                        Menuinst.color3 = Color.Gray;
                        Menuinst.color4 = Color.Gray;
                        Menuinst.color5 = Color.Gray;
                        Menuinst.color6 = Color.Gray;
                        Menuinst.color7 = Color.Gray;
                        Menuinst.color8 = Color.Gray;
                    }
                    // Start, Enter or A moves to the next stage once readyTick is above 10. The
                    // counter starts at 0 and rises at the end of each level-select frame, so the
                    // first 11 frames ignore confirm and the press that opened the screen cannot
                    // skip stage 1.
                    if (this.readyTick > 10)
                    {
                        if ((GamePad.GetState(this.controllingPlayer).Buttons.Start == ButtonState.Pressed && this.previousGamePadState.Buttons.Start == ButtonState.Released) || (keystate.IsKeyDown(Keys.Enter) && this.PreviousKeyState.IsKeyUp(Keys.Enter)))
                        {
                            this.Chosen.Play();
                            // Leaving stage 1 moves LevelChoice to 6, the first toggle row, so
                            // stage 2 opens on a row it can edit. With this, the level's settings
                            // from the frame before are the ones that stay in force.
                            if (this.Menuinst.LevelMenuSplit == 1)
                                this.LevelChoice = 6;
                            // Only a LevelMenuSplit of 1 or more advances. Confirming in stage 3
                            // makes it 4, which starts the game.
                            if (this.Menuinst.LevelMenuSplit >= 1)
                                ++this.Menuinst.LevelMenuSplit;
                            if (this.Menuinst.LevelMenuSplit > 3)
                            {
                                Menuinst.BackColor = Color.White;
                                this.MenuOn = false;
                                this.Menuinst.MenuTick = 0;
                                // Starting the game sets MenuOn false and MenuTick 0 and resets
                                // both ship positions to fixed values, 310 and 400 for the first
                                // ship and 350 and 400 for the second. These are inside the limits
                                // the movement code enforces: 200..440 horizontally and 50..400
                                // vertically.
                                this.Oncominginst.Position = 310;
                                this.Oncominginst.Position2 = 400;
                                this.Oncominginst.Position3 = 350;
                                this.Oncominginst.Position4 = 400;
                            }
                        }
                        // A on the controlling pad confirms in the same way as Start and Enter. If
                        // both are pressed in one frame, the stage advances twice.
                        if (this.readyTick > 10)
                        {
                            if (GamePad.GetState(this.controllingPlayer).Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released)
                            {
                                this.Chosen.Play();
                                if (this.Menuinst.LevelMenuSplit == 1)
                                    this.LevelChoice = 6;
                                if (this.Menuinst.LevelMenuSplit >= 1)
                                    ++this.Menuinst.LevelMenuSplit;
                                if (this.Menuinst.LevelMenuSplit > 3)
                                {
                                    Menuinst.BackColor = Color.White;
                                    this.MenuOn = false;
                                    this.Menuinst.MenuTick = 0;
                                    this.Oncominginst.Position = 310;
                                    this.Oncominginst.Position2 = 400;
                                    this.Oncominginst.Position3 = 350;
                                    this.Oncominginst.Position4 = 400;
                                }
                            }
                        }
                    }
                    // readyTick only counts up while MenuTick is still 2 after this frame's input.
                    // Starting the game resets it to 0, so the next visit to level select waits
                    // again.
                    if (this.Menuinst.MenuTick == 2)
                        ++this.readyTick;
                    else
                        this.readyTick = 0;
                }
                // Every queued touch gesture is read each frame whatever the screen, so gestures
                // made on other screens are thrown away and not replayed later. They only act on
                // level select, under the same blue-channel condition as the buttons.
                while (TouchPanel.IsGestureAvailable)
                {
                    GestureSample gestureSample = TouchPanel.ReadGesture();
                    if (this.Menuinst.MenuTick == 2 && Menuinst.BackColor.B < 152)
                    {
                        // Four horizontal bands pick and play a song directly, PlayTime 1, 5, 3
                        // and 4 from top to bottom, and move the yellow highlight to rows 1..4.
                        // This does not go through MusicInt or PlaySong.
                        if (gestureSample.Position.X > 100 && gestureSample.Position.X < 380 && (gestureSample.Position.Y > 180 && gestureSample.Position.Y < 230))
                        {
                            AudioInst.PlayTime = 1;
                            AudioInst.Music();
                            Menuinst.color1 = Color.Yellow;
                            Menuinst.color2 = Color.White;
                            Menuinst.color3 = Color.White;
                            Menuinst.color4 = Color.White;
                            Menuinst.color5 = Color.White;
                            Menuinst.color6 = Color.White;
                        }
                        if (gestureSample.Position.X > 100 && gestureSample.Position.X < 380 && (gestureSample.Position.Y > 280 && gestureSample.Position.Y < 330))
                        {
                            AudioInst.PlayTime = 5;
                            AudioInst.Music();
                            Menuinst.color1 = Color.White;
                            Menuinst.color2 = Color.Yellow;
                            Menuinst.color3 = Color.White;
                            Menuinst.color4 = Color.White;
                            Menuinst.color5 = Color.White;
                            Menuinst.color6 = Color.White;
                        }
                        if (gestureSample.Position.X > 70 && gestureSample.Position.X < 400 && (gestureSample.Position.Y > 380 && gestureSample.Position.Y < 430))
                        {
                            Menuinst.color1 = Color.White;
                            Menuinst.color2 = Color.White;
                            Menuinst.color3 = Color.Yellow;
                            Menuinst.color4 = Color.White;
                            Menuinst.color5 = Color.White;
                            Menuinst.color6 = Color.White;
                            AudioInst.PlayTime = 3;
                            AudioInst.Music();
                        }
                        if (gestureSample.Position.X > 70 && gestureSample.Position.X < 400 && (gestureSample.Position.Y > 480 && gestureSample.Position.Y < 530))
                        {
                            Menuinst.color1 = Color.White;
                            Menuinst.color2 = Color.White;
                            Menuinst.color3 = Color.White;
                            Menuinst.color4 = Color.Yellow;
                            Menuinst.color5 = Color.White;
                            Menuinst.color6 = Color.White;
                            AudioInst.PlayTime = 4;
                            AudioInst.Music();
                        }
                        // The two halves of the band at Y 600..700 step Volume down or up by one,
                        // clamped to 0..10 as on the options screen.
                        if (gestureSample.Position.X > 80 && gestureSample.Position.X < 200 && (gestureSample.Position.Y > 600 && gestureSample.Position.Y < 700) && Menuinst.Volume > 0)
                            Menuinst.Volume -= 1f;
                        if (gestureSample.Position.X > 200 && gestureSample.Position.X < 400 && (gestureSample.Position.Y > 600 && gestureSample.Position.Y < 700) && Menuinst.Volume < 10)
                            Menuinst.Volume += 1f;
                        // A tap along the bottom band starts the game straight away and skips the
                        // remaining stages, without the position reset that the button path does.
                        if (gestureSample.Position.X > 0 && gestureSample.Position.X < 480 && (gestureSample.Position.Y > 730 && gestureSample.Position.Y < 800))
                        {
                            Menuinst.BackColor = Color.White;
                            this.MenuOn = false;
                            this.Menuinst.MenuTick = 0;
                        }
                    }
                }
            }
            // During play (MenuOn false), B or Escape returns to the menu, but only while Pause is
            // set.
            if (!this.MenuOn)
            {
                if ((this.currentGamePadState.Buttons.B == ButtonState.Pressed && this.previousGamePadState.Buttons.B == ButtonState.Released) || (keystate.IsKeyDown(Keys.Escape) && this.PreviousKeyState.IsKeyUp(Keys.Escape)))
                {
                    if (this.Pause)
                    {
                        this.readyTick = 0;
                        // Any exception from GameReset is caught and dropped, so MenuOn is still
                        // set and the player is not left stuck in the paused game.
                        try
                        {
                            this.GameReset();
                        }
                        catch
                        {
                        }
                        this.MenuOn = true;
                    }
                }
            }
            // Outside switched controls, this code moves only the second ship, and only while
            // Oncominginst.Duel is on. ShootTick cycles 0,1,2,3: it is incremented first, so 3
            // becomes 4 and then 0.
            if (!this.SwitchControls)
            {
                ++this.ShootTick;
                if (this.ShootTick > 3)
                    this.ShootTick = 0;
                if (this.Oncominginst.Duel)
                {
                    // The right stick or F, H, T and G move the second ship by MoveSpeed per frame
                    // while held. Right and H move Position3 up toward 440, and the three
                    // Secondshootrec rectangles move with it.
                    if (this.currentGamePadState.ThumbSticks.Right.X > this.ControlSens || keystate.IsKeyDown(Keys.H))
                    {
                        // Each limit is checked before the step, so the value can pass it by up to
                        // one step. With MoveSpeed 5, Position3 at 438 passes the check and
                        // becomes 443. Nothing moves during a collision or after game over.
                        if (this.Oncominginst.Position3 < 440 && !this.CollisionDetect && !this.GameOver)
                        {
                            this.Oncominginst.PlayerSource2.Y = 136;

                            this.Oncominginst.Position3 = this.Oncominginst.Position3 + this.MoveSpeed;
                            if (this.Oncominginst.Duel)
                            {
                                this.Oncominginst.Secondshootrec.X += this.MoveSpeed;
                                this.Oncominginst.Secondshootrec2.X += this.MoveSpeed;
                                this.Oncominginst.Secondshootrec3.X += this.MoveSpeed;
                            }
                        }
                    }
                    else if (this.currentGamePadState.ThumbSticks.Right.X < -this.ControlSens || keystate.IsKeyDown(Keys.F))
                    {
                        // Left sets PlayerSource2.Y to 68 before the limit check, so it changes
                        // even at the limit or during a collision. Right sets 136 only when the
                        // move happens.
                        this.Oncominginst.PlayerSource2.Y = 68;
                        if (this.Oncominginst.Position3 > 200 && !this.CollisionDetect && !this.GameOver)
                        {
                            this.Oncominginst.Position3 = this.Oncominginst.Position3 - this.MoveSpeed;
                            if (this.Oncominginst.Duel)
                            {
                                this.Oncominginst.Secondshootrec.X -= this.MoveSpeed;
                                this.Oncominginst.Secondshootrec2.X -= this.MoveSpeed;
                                this.Oncominginst.Secondshootrec3.X -= this.MoveSpeed;
                            }
                        }
                    }
                    // Up on the stick or G raises Position4 up to 400, and down or T lowers it to
                    // 50. Only the downward move also resets PlayerSource2.X to 0.
                    if (this.currentGamePadState.ThumbSticks.Right.Y > this.ControlSens || keystate.IsKeyDown(Keys.G))
                    {
                        if (this.Oncominginst.Position4 < 400 && !this.CollisionDetect && !this.GameOver)
                            this.Oncominginst.Position4 = this.Oncominginst.Position4 + this.MoveSpeed;
                    }
                    else if (this.currentGamePadState.ThumbSticks.Right.Y < -this.ControlSens || keystate.IsKeyDown(Keys.T))
                    {
                        if (!this.CollisionDetect && !this.GameOver && this.Oncominginst.Position4 > 50)
                        {
                            this.Oncominginst.PlayerSource2.X = 0;
                            this.Oncominginst.Position4 = this.Oncominginst.Position4 - this.MoveSpeed;
                        }
                    }
                    // 0.100000001490116 is the float 0.1f widened to double, so this resets
                    // PlayerSource2.Y to 0 only when the stick's X is exactly 0 or exactly ±0.1f.
                    // Any other small value, inside or outside ControlSens, keeps the last value.
                    if (((double)this.currentGamePadState.ThumbSticks.Right.X == 0.0 || (double)this.currentGamePadState.ThumbSticks.Right.X == 0.100000001490116 || (double)this.currentGamePadState.ThumbSticks.Right.X == -0.100000001490116))
                        this.Oncominginst.PlayerSource2.Y = 0;
                }
            }
            // Switched controls mirror both axes of the first ship. Right lowers Position and left
            // raises it, and down lowers Position2 and up raises it. PlayerRec moves by the same
            // amount so it stays in step with the position.
            if (this.SwitchControls)
            {
                // The stick, D-pad and arrow keys are combined with OR, so one direction moves at
                // most MoveSpeed per frame even with several held. Opposite directions held
                // together cancel out, since both branches run.
                if ((this.currentGamePadState.ThumbSticks.Left.X > this.ControlSens || GamePad.GetState(this.controllingPlayer).DPad.Right == ButtonState.Pressed || keystate.IsKeyDown(Keys.Right)) && (this.Oncominginst.Position > 200 && !this.CollisionDetect && !this.GameOver))
                {
                    this.Oncominginst.Position = this.Oncominginst.Position - this.MoveSpeed;
                    this.Oncominginst.PlayerRec.X -= this.MoveSpeed;
                    this.Oncominginst.PlayerSource.Y = 68;
                }
                if ((this.currentGamePadState.ThumbSticks.Left.X < -this.ControlSens || GamePad.GetState(this.controllingPlayer).DPad.Left == ButtonState.Pressed || keystate.IsKeyDown(Keys.Left)) && (this.Oncominginst.Position < 440 && !this.CollisionDetect && !this.GameOver))
                {
                    this.Oncominginst.Position = this.Oncominginst.Position + this.MoveSpeed;
                    this.Oncominginst.PlayerRec.X += this.MoveSpeed;
                    this.Oncominginst.PlayerSource.Y = 138;
                }
                if ((this.currentGamePadState.ThumbSticks.Left.Y > this.ControlSens || GamePad.GetState(this.controllingPlayer).DPad.Down == ButtonState.Pressed || keystate.IsKeyDown(Keys.Down)) && (this.Oncominginst.Position2 > 50 && !this.CollisionDetect && !this.GameOver))
                {
                    this.Oncominginst.Position2 = this.Oncominginst.Position2 - this.MoveSpeed;
                    this.Oncominginst.PlayerRec.Y -= this.MoveSpeed;
                }
                if ((this.currentGamePadState.ThumbSticks.Left.Y < -this.ControlSens || GamePad.GetState(this.controllingPlayer).DPad.Up == ButtonState.Pressed || keystate.IsKeyDown(Keys.Up)) && (!this.CollisionDetect && !this.GameOver && this.Oncominginst.Position2 < 400))
                {
                    this.Oncominginst.Position2 = this.Oncominginst.Position2 + this.MoveSpeed;
                    this.Oncominginst.PlayerRec.Y += this.MoveSpeed;
                }
                // PlayerSource.Y goes back to 0 only when the left stick's X is exactly 0 or ±0.1f
                // and all four D-pad directions are released. Holding a D-pad direction keeps the
                // last value even with the stick centered.
                if (((double)this.currentGamePadState.ThumbSticks.Left.X == 0.0 || (double)this.currentGamePadState.ThumbSticks.Left.X == 0.100000001490116 || (double)this.currentGamePadState.ThumbSticks.Left.X == -0.100000001490116) && (GamePad.GetState(this.controllingPlayer).DPad.Up == ButtonState.Released && GamePad.GetState(this.controllingPlayer).DPad.Down == ButtonState.Released && GamePad.GetState(this.controllingPlayer).DPad.Left == ButtonState.Released && GamePad.GetState(this.controllingPlayer).DPad.Right == ButtonState.Released))
                    this.Oncominginst.PlayerSource.Y = 0;
                // In switched mode the second ship also takes D-pad input, always from
                // PlayerIndex.One rather than controllingPlayer, as well as the right stick and F,
                // G, H, T. Its axes are mirrored in the same way as the first ship's.
                if (this.Oncominginst.Duel)
                {
                    if ((this.currentGamePadState.ThumbSticks.Right.X > this.ControlSens || GamePad.GetState(PlayerIndex.One).DPad.Right == ButtonState.Pressed || keystate.IsKeyDown(Keys.H)) && (this.Oncominginst.Position3 > 200 && !this.CollisionDetect && !this.GameOver))
                    {
                        this.Oncominginst.Position3 = this.Oncominginst.Position3 - this.MoveSpeed;
                        this.Oncominginst.PlayerSource2.Y = 68;
                    }
                    if ((this.currentGamePadState.ThumbSticks.Right.X < -this.ControlSens || GamePad.GetState(PlayerIndex.One).DPad.Left == ButtonState.Pressed || keystate.IsKeyDown(Keys.F)) && (this.Oncominginst.Position3 < 440 && !this.CollisionDetect && !this.GameOver))
                    {
                        this.Oncominginst.Position3 = this.Oncominginst.Position3 + this.MoveSpeed;
                        this.Oncominginst.PlayerSource2.Y = 136;
                    }
                    if ((this.currentGamePadState.ThumbSticks.Right.Y > this.ControlSens || GamePad.GetState(PlayerIndex.One).DPad.Down == ButtonState.Pressed || keystate.IsKeyDown(Keys.G)) && (this.Oncominginst.Position4 > 50 && !this.CollisionDetect && !this.GameOver))
                        this.Oncominginst.Position4 = this.Oncominginst.Position4 - this.MoveSpeed;
                    if ((this.currentGamePadState.ThumbSticks.Right.Y < -this.ControlSens || GamePad.GetState(PlayerIndex.One).DPad.Up == ButtonState.Pressed || keystate.IsKeyDown(Keys.T)) && (!this.CollisionDetect && !this.GameOver && this.Oncominginst.Position4 < 400))
                        this.Oncominginst.Position4 = this.Oncominginst.Position4 + this.MoveSpeed;
                    if (((double)this.currentGamePadState.ThumbSticks.Right.X == 0.0 || (double)this.currentGamePadState.ThumbSticks.Right.X == 0.100000001490116 || (double)this.currentGamePadState.ThumbSticks.Right.X == -0.100000001490116))
                        this.Oncominginst.PlayerSource2.Y = 0;
                }
            }
            // This must stay the last statement. Every keyboard edge test above compares against
            // the snapshot taken here, and storing it earlier would make all presses in the rest
            // of the frame look already held.
            this.PreviousKeyState = keystate;
        }

    }
}
