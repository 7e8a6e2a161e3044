/*
 * Draws an XNA game's front-end menu as a state machine keyed on MenuTick: -1 plays a fading logo
 * and banner intro, 0 shows the title with a blinking prompt, 4 shows the high-score table, 1 the
 * main buttons, 2 mode and modifier setup, 3 awards and 5 options. MenuScreen advances its
 * counters once per call: Introtick, FlashTick, SwitchScreen, fade alphas and sprite offsets.
 * Timing is therefore counted in calls rather than elapsed time. Within this class only the moves
 * from -1 to 0, from 0 to 4 and from 4 back to 0 happen; states 1, 2, 3 and 5 are reached only by
 * assigning the public MenuTick. Unlock flags, award colours (Gray or Yellow) and score fields are
 * public and are read every frame to decide what is shown. DrawSides draws a side panel in a
 * separate batch.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;


namespace PesterOuya
{
    /// <summary>
    /// All menu state lives in public fields, so outside code can set unlocks, awards, scores and
    /// the current state directly. Textures and fonts must be assigned before MenuScreen runs,
    /// because it passes them straight to SpriteBatch without checks.
    /// </summary>
    class Menu
    {
        //Control Variables
        #region control Variables
        public float ContSense = 2;
        public bool IsKeyBoard = false;
        public Boolean BegginerOn = true;
        /// <summary>
        /// These labels are rebuilt from BegginerOn, DuoOn and ReverseOn on every state-2 frame, so
        /// writing them directly has no lasting effect on that screen.
        /// </summary>
        public string StringBegginer = "OFF";
        public string StringDuo = "OFF";
        public string StringReverse = "OFF";
        /// <summary>
        /// The four setting labels are only printed in state 2, and nothing in this class keeps
        /// them in step with BackGroundInt, MusicInt, ScreenInt or ShipInt.
        /// </summary>
        public string BackGroundString = "Deep Space";
        public string MusicString = "Ambiance";
        public string ScreenString = "Normal";
        public string ShipString = "Classic";

        /// <summary>
        /// Picks the ship preview in state 2. Only 1, 2 and 3 draw a sprite; any other value shows
        /// the name with no picture.
        /// </summary>
        public int ShipInt = 1;
        /// <summary>
        /// Requested background, 1 to 7. Values 3, 4 and 5 take effect only while Tcolor1, Tcolor2
        /// or Tcolor3 respectively is Yellow.
        /// </summary>
        public int BackGroundInt = 1;
        public int MusicInt = 1;
        public int ScreenInt = 3;

        public Color BackGround1UnlockColor = Color.Gray;
        public Color Music1UnlockColor = Color.Gray;
        public Color ExtraColor = Color.Gray;
        public Color ExtraColor2 = Color.Gray;
        public Color ExtraColor3 = Color.Gray;
        public Color ExtraColor4 = Color.Gray;

        public int LevelMenuSplit = 1;
        /// <summary>
        /// Chooses DrawSides' panel. Only 1 to 4 draw anything, and 3 maps to Side4 while 4 maps to
        /// Side3.
        /// </summary>
        public int SceenMode = 3;
        public string VibrateSwitch = "On";
        public string ParticleSwitch = "On";
        public int Tutinc = 1;
        /// <summary>
        /// Starts at -1 so the first calls play the intro. The background, header, side-art fade
        /// and blink all run only once this is 0 or more.
        /// </summary>
        public int MenuTick = -1;
        #endregion


        #region Booleans


        /// <summary>
        /// Counts intro frames. It advances only while MenuTick is -1 and is reset to 0 when it
        /// reaches 400.
        /// </summary>
        public int Introtick;
        /// <summary>
        /// Swaps the header for HeaderTrial in states 0 and 1, and adds the UnlockGame strip under
        /// the main-menu buttons.
        /// </summary>
        public bool TrialMode;

        /// <summary>
        /// One-hot flags derived from BackGroundInt each frame. They keep last frame's values when
        /// BackGroundInt names a locked or unknown background, so the previous background stays on
        /// screen.
        /// </summary>
        public bool ShowBack1 = false;
        public bool ShowBack2 = false;
        public bool ShowBack3 = false;
        public bool ShowBack4 = false;
        public bool ShowBack5 = false;
        public bool ShowBack6 = false;
        public bool ShowBack7 = false;
        /// <summary>
        /// Overlays the Credits texture on any state, hides the options list in state 5 and forces
        /// DrawSides to Side4.
        /// </summary>
        public bool ShowCredit = false;

        /// <summary>
        /// Index of the background actually drawn, which differs from BackGroundInt when the
        /// requested one is locked. It stays 0 until some background has been drawn.
        /// </summary>
        public int FinalSelect = 0;


        /// <summary>
        /// These flags only change presentation in state 2: a locked mode is greyed and shows the
        /// score that unlocks it.
        /// </summary>
        public bool SurvivorUnlocked = false;
        public bool BossModeUnlocked = false;
        public bool AstroidUnlocked = false;
        public bool DuoOn = false;
        public bool ReverseOn = false;
        /// <summary>
        /// Draws the high-score table on top of whatever state is current. In state 5 it also pins
        /// SwitchScreen at 300.
        /// </summary>
        public bool showScore = false;
    
        #endregion

        #region textures
        public Texture2D ShipSprite1;
        public Texture2D ShipSprite2;
        public Texture2D ShipSprite3;
        public Texture2D UnlockGame;

        public Texture2D OtherGames;
        public Texture2D Credits;
        public Texture2D Banner;

        /// <summary>
        /// One rectangle serves every lock or trophy icon in the awards list. State 3 moves it to X
        /// 190 and sets Y per row, 10 pixels below each award title.
        /// </summary>
        public Rectangle LockRec = new Rectangle(50, 150, 15, 25);
        public bool ShowingSave;
        public Rectangle MusicBackRec = new Rectangle(0, 0, 600, 800);
        public Rectangle ArcadeRec = new Rectangle(200, 170, 230, 45);
        public Rectangle ArrangeRec = new Rectangle(200, 220, 230, 45);
        public Rectangle Arrange2rec = new Rectangle(200, 270, 230, 45);
        public Rectangle HighRec = new Rectangle(200, 320, 230, 45);
        public Rectangle ExitRec = new Rectangle(200, 370, 230, 45);
        /// <summary>
        /// Header destination. Its Y slides up 3 pixels per frame while FadeColor's alpha climbs,
        /// and state 0 puts it back at 5.
        /// </summary>
        public Rectangle MenuRec = new Rectangle(180, 5, 280, 640);
        public Rectangle BackRec = new Rectangle(0, 0, 800, 800);

        public Vector2 HeadingPos;
        public SpriteFont Font2;
        public SpriteFont Font1;
        public SpriteFont Font3;
        public SpriteFont Font4;
        public SpriteFont Font5;
        public Text Textinst;
        public Texture2D Logo;
        public Texture2D MenuTexture;
        public Texture2D MenuTexture2;
        public Texture2D MenuTexture3;
        public Texture2D MenuTexture4;
        public Texture2D MenuTexture5;
        public Texture2D MenuTexture6;
        public Texture2D MenuTexture7;
        public Texture2D Header;
        public Texture2D HeaderTrial;
        public Texture2D ArcadeTex;
        public Texture2D ArrangeTex;
        public Texture2D Arrange2Tex;
        public Texture2D ExitTex;
        public Texture2D MusicBackTex;
        public Texture2D Lock;
        public Texture2D Trophy;
        public Texture2D High;

        /// <summary>
        /// Drives a 60-frame blink of HeadingColor and CoinColor. CoinColor tints the "Press"
        /// prompts.
        /// </summary>
        public int FlashTick;
        /// <summary>
        /// Printed as-is on the options screen; no range is enforced here.
        /// </summary>
        public float Volume = 10f;
        private Vector2 MusicTextpos = new Vector2(100, 300);
        private Vector2 IntroPos = new Vector2(0, 150);

        public Texture2D Side1;
        public Texture2D Side2;
        public Texture2D Side3;
        public Texture2D Side4;

        public Color color1 = new Color(255, 255, 255, 255);
        public Color color2 = new Color(255, 255, 255, 255);
        public Color color3 = new Color(255, 255, 255, 255);
        public Color color4 = new Color(255, 255, 255, 255);
        public Color color5 = new Color(255, 255, 255, 255);
        public Color color6 = new Color(255, 255, 255, 255);
        public Color color7 = new Color(255, 255, 255, 255);
        public Color color8 = new Color(255, 255, 255, 255);
        public Color color0 = new Color(255, 255, 255, 255);

        public Color Tcolor1 = Color.Gray;
        public Color Tcolor2 = Color.Gray;
        public Color Tcolor3 = Color.Gray;
        public Color Tcolor4 = Color.Gray;
        public Color Tcolor5 = Color.Gray;
        public Color Tcolor6 = Color.Gray;
        public Color OptionColor1 = Color.White;
        public Color OptionColor2 = Color.White;
        public Color OptionColor3 = Color.White;
        public Color OptionColor4 = Color.White;
        public Color OptionColor5 = Color.White;
        public Color OptionColor6 = Color.White;
        /// <summary>
        /// Starts fully transparent. The intro steps its alpha by 3, and each fade-out begins at a
        /// multiple of 3 (204, then 207), so alpha lands exactly on 0.
        /// </summary>
        private Color LogoColor = new Color(255, 255, 255, 0);
        public Color HeadingColor = Color.Red;
        public Color CoinColor = Color.White;
        /// <summary>
        /// Its alpha times the header slide: from 75 it rises 5 per frame up to 200, and state 0
        /// pins it back to 75 every frame.
        /// </summary>
        public Color FadeColor = new Color(255, 255, 255, 0);
        /// <summary>
        /// Only the blue channel is tested, as a countdown that delays the main-menu buttons in
        /// state 1.
        /// </summary>
        public Color BackColor = new Color(255, 255, 255, 255);

        public Texture2D Side1Key;
        public Texture2D Side2Key;
        public Texture2D Side4Key;
        /// <summary>
        /// Sprite-sheet windows whose X advances one cell per DrawHighScores call; the cycle
        /// lengths are worked out there.
        /// </summary>
        public Rectangle Source1 = new Rectangle(0, 0, 32, 32);
        public Rectangle Source2 = new Rectangle(0, 0, 63, 33);
        public Rectangle Source3 = new Rectangle(0, 0, 63, 70);
        public Rectangle Source4 = new Rectangle(0, 0, 32, 32);
        public Rectangle Source5 = new Rectangle(0, 0, 104, 146);
        public Rectangle Source6 = new Rectangle(0, 0, 31, 53);
        public Texture2D Ship1;
        public Texture2D Ship2;
        public Texture2D Ship3;
        public Texture2D Ship4;
        public Texture2D Ship5;
        public Texture2D Ship6;
        public Texture2D Right;
        /// <summary>
        /// Alpha rises by 2 while it is 250 or less, so it settles at 252 after 126 post-intro
        /// frames.
        /// </summary>
        public Color SideCol = new Color(255, 255, 255, 0);
        public Rectangle LeftSide = new Rectangle(0, 0, 640, 480);
        public string Unav;


        #endregion

        /// <summary>
        /// Draws one frame of the menu. It calls Begin and End on MenuBatch itself, so the caller
        /// must not hold MenuBatch open: SpriteBatch throws if Begin is called twice without End.
        /// </summary>
        public void MenuScreen(SpriteBatch MenuBatch, GameTime gameTime)
        {
            #region side art
            if (this.MenuTick >= 0)
            {
                if (SideCol.A <= 250)
                {
                    SideCol.A += 2;

                }
                MenuBatch.Begin();
                MenuBatch.End();

                                
            }
           
            #endregion
            Vector2 optionpos = new Vector2(100, 300);
            Vector2 pos = new Vector2(75, 75);

            // Ends the intro after 400 frames and hands over to the title in the same call.
            if (this.MenuTick == -1)
            {
                this.Introtick++;
            }
            // This test runs before the state checks below, so the 400th call already draws as
            // state 0 instead of the intro.
            if (this.Introtick >= 400)
            {
                this.MenuTick = 0;
                Introtick = 0;
                
            }
            if (this.MenuTick < 0)
            {
                // NonPremultiplied blending treats LogoColor as straight alpha, so ramping only A,
                // with R, G and B unchanged, fades the images in and out evenly.
                MenuBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                // Timeline in frames: the logo fades in over ticks 2 to 69 (68 steps of 3, alpha
                // 204) and out over 131 to 198. The banner fades in over 201 to 269 (alpha 207)
                // and out from 331, reaching 0 at tick 399 just before the switch at 400.
                if (this.Introtick > 1 && this.Introtick < 70 && this.LogoColor.A < 255)
                {
                    this.LogoColor.A += 3;
                }
                if (this.Introtick > 130 && this.Introtick < 200 && this.LogoColor.A > 0)
                {
                    this.LogoColor.A -= 3;
                }
                if (Introtick > 200 && Introtick < 270 && LogoColor.A < 255)
                {
                    this.LogoColor.A += 3;
                }
                if (Introtick > 330 && LogoColor.A >  0)
                {
                    this.LogoColor.A -= 3;
                }

                if (Introtick < 200)
                {
                    // The logo is drawn only before tick 200 and the banner only after it, so tick
                    // 200 itself shows neither.
                    MenuBatch.Draw(Logo, pos, LogoColor);
                }
                if (Introtick > 200)
                {
                    pos.X = 200;
                    pos.Y = 200;
                    // R and G are raised to 255 just for the banner draw and dropped to 0 after
                    // it. The logo branch never sees the dropped values because it stops at tick
                    // 200.
                    this.LogoColor.R = 255;
                    this.LogoColor.G = 255;
                    MenuBatch.Draw(Banner, new Rectangle(0, 0, 640, 480), LogoColor);
                    pos.X = 120;
                    pos.Y = 250;
                    this.LogoColor.R = 0;
                    this.LogoColor.G = 0;

                }



                MenuBatch.End();
            }
                // This batch uses default blending and stays open until the end of the method.
                // DrawHighScores therefore runs inside it and must not call Begin itself.
                MenuBatch.Begin();
                if (this.MenuTick >= 0)
                {
                    Textinst = new Text();
                    HeadingPos.X = 100;
                    HeadingPos.Y = 500;


                    // Maps BackGroundInt to a single ShowBack flag. Example: BackGroundInt 3 with
                    // Tcolor1 still Gray matches no branch, so if last frame showed background 2,
                    // ShowBack2 stays set and MenuTexture2 is drawn again.
                    if (this.BackGroundInt == 1)
                    {
                        this.ShowBack1 = true;
                        this.ShowBack2 = false;
                        this.ShowBack3 = false;
                        this.ShowBack4 = false;
                        this.ShowBack5 = false;
                        this.ShowBack6 = false;
                        this.ShowBack7 = false;
                    }
                    if (this.BackGroundInt == 2)
                    {
                        this.ShowBack1 = false;
                        this.ShowBack2 = true;
                        this.ShowBack3 = false;
                        this.ShowBack4 = false;
                        this.ShowBack5 = false;
                        this.ShowBack6 = false;
                        this.ShowBack7 = false;
                    }
                    if (this.BackGroundInt == 3 && this.Tcolor1 == Color.Yellow)
                    {
                        this.ShowBack1 = false;
                        this.ShowBack2 = false;
                        this.ShowBack3 = true;
                        this.ShowBack4 = false;
                        this.ShowBack5 = false;
                        this.ShowBack6 = false;
                        this.ShowBack7 = false;
                    }
                    if (this.BackGroundInt == 4 && this.Tcolor2 == Color.Yellow)
                    {
                        this.ShowBack1 = false;
                        this.ShowBack2 = false;
                        this.ShowBack3 = false;
                        this.ShowBack4 = true;
                        this.ShowBack5 = false;
                        this.ShowBack6 = false;
                        this.ShowBack7 = false;
                    }
                    if (this.BackGroundInt == 5 && this.Tcolor3 == Color.Yellow)
                    {
                        this.ShowBack1 = false;
                        this.ShowBack2 = false;
                        this.ShowBack3 = false;
                        this.ShowBack4 = false;
                        this.ShowBack5 = true;
                        this.ShowBack6 = false;
                        this.ShowBack7 = false;
                    }
                    if (this.BackGroundInt == 6)
                    {
                        this.ShowBack1 = false;
                        this.ShowBack2 = false;
                        this.ShowBack3 = false;
                        this.ShowBack4 = false;
                        this.ShowBack5 = false;
                        this.ShowBack6 = true;
                        this.ShowBack7 = false;
                    }
                    if (this.BackGroundInt == 7)
                    {
                        this.ShowBack1 = false;
                        this.ShowBack2 = false;
                        this.ShowBack3 = false;
                        this.ShowBack4 = false;
                        this.ShowBack5 = false;
                        this.ShowBack6 = false;
                        this.ShowBack7 = true;
                    }

                    // Normally exactly one flag is set, so one full-screen texture is drawn and
                    // FinalSelect records which. With every flag false, as before any valid
                    // selection, no background is drawn.
                    if (this.ShowBack1 == true)
                    {
                        MenuBatch.Draw(this.MenuTexture, this.BackRec, Color.White);
                        this.FinalSelect = 1;
                    }
                    if (this.ShowBack2 == true)
                    {
                        MenuBatch.Draw(this.MenuTexture2, this.BackRec, Color.White);
                        this.FinalSelect = 2;
                    }
                    if (this.ShowBack3 == true)
                    {
                        MenuBatch.Draw(this.MenuTexture3, this.BackRec, Color.White);
                        this.FinalSelect = 3;
                    }
                    if (this.ShowBack4 == true)
                    {
                        MenuBatch.Draw(this.MenuTexture4, this.BackRec, Color.White);
                        this.FinalSelect = 4;
                    }
                    if (this.ShowBack5 == true)
                    {
                        MenuBatch.Draw(this.MenuTexture5, this.BackRec, Color.White);
                        this.FinalSelect = 5;
                    }
                    if (this.ShowBack6 == true)
                    {
                        MenuBatch.Draw(this.MenuTexture6, this.BackRec, Color.White);
                        this.FinalSelect = 6;
                    }
                    if (ShowBack7 == true)
                    {
                        MenuBatch.Draw(this.MenuTexture7, this.BackRec, Color.White);
                        this.FinalSelect = 7;
                    }
                    // The slide runs before the state-0 reset below, so in state 0 the header is
                    // drawn at Y 2 every frame. In state 1, alpha climbs from 75 to 200 in 25
                    // frames while MenuRec.Y falls 75 pixels, from 5 to -70.
                    if (FadeColor.A < 200)
                    {
                        this.FadeColor.A += 5;
                        this.MenuRec.Y -= 3;
                    }

                    optionpos = new Vector2(185, 15);
                    // Header, version text and footer appear only in states 0 and 1.
                    if (this.MenuTick <= 1)
                    {
                        if(TrialMode == true)
                        MenuBatch.Draw(this.HeaderTrial, this.MenuRec, Color.White);
                        else
                        MenuBatch.Draw(this.Header, this.MenuRec, Color.White);
                      
                        MenuBatch.DrawString(this.Font1, "V 1.0", optionpos, Color.White);
                        
                        optionpos.Y = 440;
                        MenuBatch.DrawString(this.Font4, "Visit www.gamestudio.example for more info",
                                      optionpos, Color.White);
                               
                    }
               
                
                // FlashTick below 30 gives a white heading and light-blue prompt; above 30 gives
                // red and white; exactly 30 keeps the previous colours. At 60 it wraps to 0 before
                // the increment, so ticks run 1 to 60 and the cycle lasts 60 frames.
                if (this.FlashTick < 30)
                {
                    this.HeadingColor = Color.White;
                    this.CoinColor = Color.LightBlue;
                }
                if (this.FlashTick > 30)
                {
                    this.HeadingColor = Color.Red;
                    this.CoinColor = Color.White;
                }
                if (this.FlashTick == 60)
                {
                    this.FlashTick = 0;
                }
                // This increment sits inside the MenuTick >= 0 block, so the blink stays frozen
                // during the intro.
                this.FlashTick++;
                }

            // States 0 and 4 share one timer, so the title and the high-score table alternate on
            // their own.
            if (this.MenuTick == 0 || this.MenuTick == 4)
            {
                // Pinning the fade and header position every frame cancels the slide applied above
                // while the title is showing.
                if (this.MenuTick == 0)
                {
                    FadeColor.A = 75;
                    MenuRec.Y = 5;
                }
                // SwitchScreen is advanced here in both state 0 and state 4. In state 4,
                // DrawHighScores advances it again, so it moves 2 per frame there and takes 100
                // frames to go from 200 to 400, where DrawHighScores returns to state 0.
                SwitchScreen++;
                // The prompt is placed near the bottom centre, then HeadingPos is moved back near
                // the top for other uses.
                HeadingPos.Y = 410;
                HeadingPos.X = 275;

                // The prompt shows only during the first 200 title frames; once state 4 pushes
                // SwitchScreen past 200 it disappears. ShowingSave hides it as well.
                if (this.ShowingSave == false && this.SwitchScreen <= 200)
                    MenuBatch.DrawString(this.Font1, "   Press O",
                     HeadingPos, this.CoinColor);
                HeadingPos.Y = 50;
                HeadingPos.X = 110;
                
                // SwitchScreen moves past 200 within this same call, so this equality fires once
                // per cycle and not again until DrawHighScores resets the counter to 0.
                if (this.SwitchScreen == 200)
                {
                    this.MenuTick = 4;
                }
            }
            if (this.MenuTick == 1)
            {
                // The blue channel steps 255, 251, down to 151 over 26 frames; from that frame B
                // is below 152 and the buttons draw. One more step leaves it at 147 and the fade
                // stops. Nothing in this class raises it again, so later visits to state 1 show
                // the buttons at once.
                if (this.BackColor.B > 150)
                {
                    this.BackColor.B -= 4;
                    this.BackColor.R -= 4;
                    this.BackColor.G -= 4;
                }
                if (this.FadeColor.B < 255)
                {
                    this.FadeColor.B += 1;
                    this.FadeColor.G += 1;
                    this.FadeColor.R += 1;
                }

                if (this.BackColor.B < 152)
                {
                    // OptionColor1 to OptionColor5 tint these five buttons and are also used for
                    // the five rows of the options screen in state 5.
                    MenuBatch.Draw(this.ArcadeTex, this.ArcadeRec, this.OptionColor1);
                    MenuBatch.Draw(this.ArrangeTex, this.ArrangeRec, this.OptionColor2);
                    MenuBatch.Draw(this.Arrange2Tex, this.Arrange2rec, this.OptionColor3);
                    MenuBatch.Draw(this.High, this.HighRec, this.OptionColor4);
                    MenuBatch.Draw(this.ExitTex, this.ExitRec, this.OptionColor5);
                    if (TrialMode)
                        MenuBatch.Draw(UnlockGame, new Rectangle(170, 410, 300, 30), Color.White);
                }
            }
            if (this.MenuTick == 2)
            {
                // Expert mode is the inverse of BegginerOn, so its label reads ON when BegginerOn
                // is false. That is also the only case where the x1.5 note is drawn.
                if (this.BegginerOn == true)
                    this.StringBegginer = "OFF";
                else
                    this.StringBegginer = "ON";
                if (this.DuoOn == true)
                    this.StringDuo = "ON";
                else
                    this.StringDuo = "OFF";
                if (this.ReverseOn == true)
                    this.StringReverse = "ON";
                else
                    this.StringReverse = "OFF";

                optionpos.X = 190;
                optionpos.Y = 15;
                MenuBatch.DrawString(this.Font2, "Game Mode", optionpos, Color.Red);
                optionpos.Y = 45;
                MenuBatch.DrawString(this.Font1, "Classic", optionpos, this.color1);
                optionpos.Y = 75;
                // A locked mode's colour is overwritten with Gray every frame. After the mode
                // unlocks, color2 stays Gray until other code assigns it.
                if (!SurvivorUnlocked)
                    this.color2 = Color.Gray;
                MenuBatch.DrawString(this.Font1, "Survival ", optionpos, this.color2);
                optionpos.X = 255;
                optionpos.Y = 78;

                // Each unlock hint's X is set just past its mode name, so the note sits on the
                // same row, 3 pixels lower to suit the smaller Font5.
                if (!SurvivorUnlocked)
                    MenuBatch.DrawString(this.Font5, "Score 40,000 in classic", optionpos, Color.LightBlue);
                optionpos.X = 190;
                optionpos.Y = 105;
                if (!AstroidUnlocked)
                    this.color3 = Color.Gray;
                MenuBatch.DrawString(this.Font1, "Asteroid Belt ", optionpos, this.color3);
                optionpos.X = 296;
                optionpos.Y = 108;
                if (!AstroidUnlocked)
                    MenuBatch.DrawString(this.Font5, "Score 30,000 in survival", optionpos, Color.LightBlue);
                optionpos.X = 190;
                optionpos.Y = 135;
                if (!BossModeUnlocked)
                    this.color4 = Color.Gray;
                MenuBatch.DrawString(this.Font1, "Boss Mode", optionpos, this.color4);
                optionpos.X = 280;
                optionpos.Y = 138;
                if (!BossModeUnlocked)
                    MenuBatch.DrawString(this.Font5, "Score 20,000 in Asteroid Belt", optionpos, Color.LightBlue);
                optionpos.Y = 165;
                optionpos.X = 190;
                // Boss Survival has no lock check and always uses color0.
                MenuBatch.DrawString(this.Font1, "Boss Survival(Bonus Mode) ", optionpos, this.color0);
                optionpos.X = 190;
                optionpos.Y = 190;
                MenuBatch.DrawString(this.Font2, "Modifiers", optionpos, Color.Red);
                optionpos.Y = 220;
                optionpos.X = 330;
                if (!BegginerOn)
                    MenuBatch.DrawString(this.Font1, "(X 1.5)", optionpos, Color.LightBlue);
                optionpos.X = 190;
                MenuBatch.DrawString(this.Font1, "Expert Mode: " + this.StringBegginer, optionpos, this.color6);
                optionpos.Y = 250;
                optionpos.X = 260;
                if (DuoOn == true)
                    MenuBatch.DrawString(this.Font1, "(X 1.5) - Use both sticks", optionpos, Color.LightBlue);
                optionpos.X = 190;
                MenuBatch.DrawString(this.Font1, "Duo: " + this.StringDuo, optionpos, this.color7);
                optionpos.Y = 280;
                optionpos.X = 290;
                if (ReverseOn == true)
                    MenuBatch.DrawString(this.Font1, "(X 1.5) - invert controls", optionpos, Color.LightBlue);
                optionpos.X = 190;
                MenuBatch.DrawString(this.Font1, "Reverse: " + this.StringReverse, optionpos, this.color8);

                optionpos.Y = 305;
                MenuBatch.DrawString(this.Font2, "Settings: ", optionpos, Color.Red);
                optionpos.Y = 335;
                // Labels use ExtraColor to ExtraColor4 and values use the unlock colours, so a
                // label and its value can be tinted separately.
                MenuBatch.DrawString(this.Font1, "Background: ", optionpos, this.ExtraColor);
                optionpos.X = 300;
                MenuBatch.DrawString(this.Font1, this.BackGroundString, optionpos, this.BackGround1UnlockColor);
                optionpos.X = 190;
                optionpos.Y = 365;
                MenuBatch.DrawString(this.Font1, "Music: ", optionpos, this.ExtraColor2);
                optionpos.X = 250;
                MenuBatch.DrawString(this.Font1, this.MusicString, optionpos, Music1UnlockColor);
                optionpos.Y = 395;
                optionpos.X = 190;
                MenuBatch.DrawString(this.Font1, "Screen:    " + this.ScreenString, optionpos, this.ExtraColor3);
                optionpos.Y = 425;
                optionpos.X = 190;
                MenuBatch.DrawString(this.Font1, "Player Ship:    " + this.ShipString, optionpos, this.ExtraColor4);
                
                // The preview takes the first 60 by 70 cell of the chosen sheet and scales it into
                // a 25-pixel-wide box beside the ship name. ShipSprite2 is drawn 34 tall instead
                // of 30.
                if(ShipInt == 1)
                {
                    MenuBatch.Draw(ShipSprite1, new Rectangle(360, 420, 25, 30), new Rectangle(0, 0, 60, 70), Color.White);
                }
                if(ShipInt == 2)
                {
                    MenuBatch.Draw(ShipSprite2, new Rectangle(360, 420, 25, 34), new Rectangle(0, 0, 60, 70), Color.White);
                }
                if (ShipInt == 3)
                {
                    MenuBatch.Draw(ShipSprite3, new Rectangle(360, 420, 25, 30), new Rectangle(0, 0, 60, 70), Color.White);
                }
                optionpos.Y = 445;
                optionpos.X = 190;
                
            }
            if (this.MenuTick == 3)
            {
                // Each award row has a Font2 title in its Tcolor, a Font1 description 25 pixels
                // lower and an icon. Gray shows the lock, Yellow shows the trophy, and any other
                // colour shows no icon.
                optionpos.Y = 50;
                optionpos.X = 220;
                // LockRec is shared by every row, so its Y is set again before each icon is drawn.
                this.LockRec.X = 190;
                MenuBatch.DrawString(this.Font3, "Awards", optionpos, Color.LightBlue);
                optionpos.Y = 100;
                MenuBatch.DrawString(this.Font2, "Be-Dueled", optionpos, this.Tcolor1);
                optionpos.Y = 125;
                MenuBatch.DrawString(this.Font1, "Defeat first boss with Duo on", optionpos, Color.White);
                this.LockRec.Y = 110;
                if (this.Tcolor1 == Color.Gray)
                    MenuBatch.Draw(this.Lock, this.LockRec, Color.White);
                if (this.Tcolor1 == Color.Yellow)
                    MenuBatch.Draw(this.Trophy, this.LockRec, Color.White);
                optionpos.Y = 150;
                MenuBatch.DrawString(this.Font2, "Hyper Active", optionpos, this.Tcolor2);
                optionpos.Y = 175;
                MenuBatch.DrawString(this.Font1, "Use Hyper 5 times in 1 play", optionpos, Color.White);
                this.LockRec.Y = 160;
                if (this.Tcolor2 == Color.Gray)
                    MenuBatch.Draw(this.Lock, this.LockRec, Color.White);
                if (this.Tcolor2 == Color.Yellow)
                    MenuBatch.Draw(this.Trophy, this.LockRec, Color.White);
                optionpos.Y = 200;
                MenuBatch.DrawString(this.Font2, "Got 'em all", optionpos, this.Tcolor3);
                optionpos.Y = 225;
                MenuBatch.DrawString(this.Font1, "Unlock all game modes", optionpos, Color.White);
                this.LockRec.Y = 210;
                if (this.Tcolor3 == Color.Gray)
                    MenuBatch.Draw(this.Lock, this.LockRec, Color.White);
                if (this.Tcolor3 == Color.Yellow)
                    MenuBatch.Draw(this.Trophy, this.LockRec, Color.White);
                optionpos.Y = 250;
                MenuBatch.DrawString(this.Font2, "Who's Da Boss Now?!!?", optionpos, this.Tcolor4);
                optionpos.Y = 275;
                MenuBatch.DrawString(this.Font1, "Destoy all bosses ", optionpos, Color.White);
                this.LockRec.Y = 260;
                if (this.Tcolor4 == Color.Gray)
                    MenuBatch.Draw(this.Lock, this.LockRec, Color.White);
                if (this.Tcolor4 == Color.Yellow)
                    MenuBatch.Draw(this.Trophy, this.LockRec, Color.White);
                optionpos.Y = 300;
                MenuBatch.DrawString(this.Font2, "Impressive", optionpos, this.Tcolor5);
                optionpos.Y = 325;
                MenuBatch.DrawString(this.Font1, "Score 50,000 in any mode", optionpos, Color.White);
                this.LockRec.Y = 310;
                if (this.Tcolor5 == Color.Gray)
                    MenuBatch.Draw(this.Lock, this.LockRec, Color.White);
                if (this.Tcolor5 == Color.Yellow)
                    MenuBatch.Draw(this.Trophy, this.LockRec, Color.White);
                optionpos.Y = 350;
                MenuBatch.DrawString(this.Font2, "B.F.S!", optionpos, this.Tcolor6);
                optionpos.Y = 375;
                MenuBatch.DrawString(this.Font1, "Score 100,000 in any mode", optionpos, Color.White);
                this.LockRec.Y = 360;
                if (this.Tcolor6 == Color.Gray)
                    MenuBatch.Draw(this.Lock, this.LockRec, Color.White);
                if (this.Tcolor6 == Color.Yellow)
                    MenuBatch.Draw(this.Trophy, this.LockRec, Color.White);
                optionpos.Y = 430;
                MenuBatch.DrawString(this.Font2, "Press A To Return",
                 optionpos, this.CoinColor);
                
            }
            // State 4 is the table half of the title cycle. DrawHighScores advances SwitchScreen
            // here and returns to state 0 when it reaches 400.
            if (this.MenuTick == 4)
            {
         
                DrawHighScores(MenuBatch);
            }
            // These overlays do not depend on MenuTick and are drawn after the state content, so
            // they appear on top of it.
            if (ShowCredit == true)
            {
                MenuBatch.Draw(this.Credits, new Rectangle(168,0,300,505),Color.White);   
            }
            if (showScore)
            {
                DrawHighScores(MenuBatch);
            }
          
            if (this.MenuTick == 5)
            {
                // The options list is hidden while either overlay is up, so the two don't overlap.
                if (!ShowCredit && !showScore)
                {
                    optionpos.Y = 50;
                    optionpos.X = 190;
                    MenuBatch.DrawString(this.Font3, "Options", optionpos, Color.LightBlue);
                    optionpos.Y = 150;
                    MenuBatch.DrawString(this.Font2, "Vibrate: " + this.VibrateSwitch,
                        optionpos, this.OptionColor1);
                    optionpos.Y = 200;
                    // ContSense is a float printed with default formatting, so the starting value
                    // of 2 shows as "2".
                    MenuBatch.DrawString(this.Font2, "Controller Sensitivity: " + ContSense,
                        optionpos, this.OptionColor2);
                    optionpos.Y = 250;
                    MenuBatch.DrawString(this.Font2, "Music Volume: " + this.Volume,
                        optionpos, this.OptionColor3);
                    optionpos.Y = 300;
                    MenuBatch.DrawString(this.Font2, "High Scores",
                        optionpos, this.OptionColor4);
                    optionpos.Y = 350;
                    MenuBatch.DrawString(this.Font2, "Credits and thanks",
                        optionpos, this.OptionColor5);
                    optionpos.Y = 430;
                    MenuBatch.DrawString(this.Font2, "Press A To Return",
                        optionpos, this.CoinColor);

                }
          }
          // Closes the batch opened before the state drawing. Every state's draws above must stay
          // between that Begin and this End.
          MenuBatch.End();
        }
        /// <summary>
        /// Table rows are not in index order: High3 and TempusHigh3 are shown as Boss Mode, and
        /// High4 and TempusHigh4 as Asteroid Belt.
        /// </summary>
        public int High1, High2, High3, High4, High5;
        public int TempusHigh1, TempusHigh2, TempusHigh3, TempusHigh4, TempusHigh5;
        /// <summary>
        /// Title-cycle counter. It runs 0 to 200 on the title screen and 200 to 400 on the table,
        /// then DrawHighScores resets it.
        /// </summary>
        public int SwitchScreen;
        public bool GameHasControl;
        /// <summary>
        /// Draws the score table into a batch the caller has already begun. It also advances the
        /// title timer and steps the sprite windows once per call.
        /// </summary>
        public void DrawHighScores(SpriteBatch spritebatch)
        {
            // Outside state 5, each call counts one frame, and reaching 400 returns to the title
            // with the counter reset. On the options screen the counter is pinned at 300, so the
            // return to state 0 never fires while options are open.
            if (this.MenuTick != 5)
            {
                SwitchScreen ++;
                if (SwitchScreen >= 400)
                {
                    SwitchScreen = 0;
                    this.MenuTick = 0;
                }
            }
            else
            {
                SwitchScreen = 300;
            }
            Vector2 Pos = new Vector2(210, 160);

            Pos.X = 190;
            Pos.Y = 20;
            spritebatch.DrawString(this.Font3, "High Scores ", Pos, Color.LightBlue);
            Pos.Y = 80;
            spritebatch.DrawString(this.Font2, "Arcade ", Pos, Color.Red);
            Pos.Y = 110;
            spritebatch.DrawString(this.Font1, "Classic                :  " + High1, Pos, Color.White);
            Pos.Y = 140;
            spritebatch.DrawString(this.Font1, "Survival               :  " + High2, Pos, Color.White);
            Pos.Y = 170;
            spritebatch.DrawString(this.Font1, "Asteroid Belt :  " + High4, Pos, Color.White);
            Pos.Y = 200;
            spritebatch.DrawString(this.Font1, "Boss Mode      :  " + High3, Pos, Color.White);
            Pos.Y = 230;
            spritebatch.DrawString(this.Font1, "Boss Survival :  " + High5, Pos, Color.White);
            Pos.Y = 270;
            spritebatch.DrawString(this.Font2, "Tempus ", Pos, Color.Red);
            Pos.Y = 300;
            spritebatch.DrawString(this.Font1, "Classic                :  " + TempusHigh1, Pos, Color.White);
            Pos.Y = 330;
            spritebatch.DrawString(this.Font1, "Survival               :  " + TempusHigh2, Pos, Color.White);
            Pos.Y = 360;
            spritebatch.DrawString(this.Font1, "Asteroid Belt :   " + TempusHigh4, Pos, Color.White);
            Pos.Y = 390;
            spritebatch.DrawString(this.Font1, "Boss Mode       :  " + TempusHigh3, Pos, Color.White);
            Pos.Y = 420;
            spritebatch.DrawString(this.Font1, "Boss Survival :  " + TempusHigh5, Pos, Color.White);
            Pos.X = 250;
            Pos.Y = 180;
                


                // Each window steps one cell and wraps: Source1 and Source4 cycle 0, 32, 64, 96 (4
                // cells). Source2 cycles 0 to 512 in steps of 64 (9 cells). Source3 cycles 0, 64,
                // 128 (3 cells, wrapping once past 128). Source5 cycles 0 to 416 in steps of 104
                // (5 cells, since 520 passes 519).
                this.Source4.X = this.Source4.X + 32;
                if (this.Source4.X >= 128)
                {
                    this.Source4.X = 0;
                }

                this.Source2.X = this.Source2.X + 64;
                if (this.Source2.X >= 576)
                {
                    this.Source2.X = 0;
                }
                this.Source1.X = this.Source1.X + 32;
                if (this.Source1.X >= 128)
                {
                    this.Source1.X = 0;
                }

                this.Source3.X = this.Source3.X + 64;
                if (this.Source3.X > 128)
                {
                    this.Source3.X = 0;
                }

                this.Source5.X = this.Source5.X + 104;
                if (this.Source5.X >= 519)
                {
                    this.Source5.X = 0;
                }
      
            }
        /// <summary>
        /// Uses its own Begin and End, so it must be called outside MenuScreen's batch. When
        /// credits are off, SceenMode 1 to 4 picks Side1, Side2, Side4 and Side3 in that order, and
        /// any other value draws nothing. When credits are on, Side4 is always drawn.
        /// </summary>
        public void DrawSides(GameTime gameTime, SpriteBatch MenuBatch)
        {
            MenuBatch.Begin();
            if (this.ShowCredit == false)
            {
                if (this.SceenMode == 1)
                {
                    MenuBatch.Draw(this.Side1, this.LeftSide, Color.White);
                }
                if (this.SceenMode == 2)
                {
                    MenuBatch.Draw(this.Side2, this.LeftSide, Color.White);
                }
                if (this.SceenMode == 3)
                {
                    MenuBatch.Draw(this.Side4, this.LeftSide, Color.White);
                }
                if (this.SceenMode == 4)
                {
                    MenuBatch.Draw(this.Side3, this.LeftSide, Color.White);
                }
                
            }
            else
                MenuBatch.Draw(this.Side4, this.LeftSide, Color.White);


            MenuBatch.End();
        }
    }
}
