/*
 * Holds the player ship's state and draws it each frame, together with its shots, bomb blast,
 * falling power-ups, and the lives, bomb, speed and hyper-bar readouts, all through a SpriteBatch
 * passed in by the caller. Draw advances the shared animation counters and rebuilds the hit
 * rectangles from Position/Position2 and, in Duel, Position3/Position4. Shoot and Bomb then read
 * those rectangles, so they use whatever Draw last stored. Every drawing method wraps its own
 * Begin/End, so none may be called while the batch is already begun. Shots come as two volleys of
 * three rectangles: the shootrec set launches once ShotFired is set, and the Secondshootrec set
 * either trails it after a wait or, in Duel, carries the second ship's fire.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace PesterOuya
{
    public class Oncoming
    {
        /// <summary>
        /// Selects the ship sprite: 1 uses PlayerTexture, 2 uses CBShip (drawn 50 tall), and 3 uses
        /// Player3. Any other value draws no ship, though the hit point and spinner still appear.
        /// </summary>
        public int PlayerShipChoice = 1;
        public Texture2D Player3;
        public Texture2D CBShip;
        public Texture2D Fader;
        /// <summary>
        /// When set, ShowBombs skips the hyper bar.
        /// </summary>
        public bool BossMode;
        /// <summary>
        /// SwayShot moves one step a frame between -4 and 31, and Sway holds the direction (true
        /// while falling). In ShotMode 5 and above it becomes the sideways drift per frame of the
        /// outer bolts.
        /// </summary>
        public int SwayShot = 0;
        public bool Sway = false;
        /// <summary>
        /// One 48x44 cell of the PowerBullet strip; Draw steps X through 0, 48, 96 and 144.
        /// </summary>
        public Rectangle PowerBulletSource = new Rectangle(0, 0, 48, 44);
        public Texture2D PowerBullet;
        /// <summary>
        /// Stops power-ups from falling and, like Survive, hides the hyper bar.
        /// </summary>
        public bool Pacify = false;
        public Texture2D FireMain, FireMainRight;
        /// <summary>
        /// Power-up last taken (1 to 3); Power leaves that one out of the next drop, and 0 lets all
        /// three drop.
        /// </summary>
        public int LastPowerCollect;
        /// <summary>
        /// Weapon level: 1 is a single lane, 2 two lanes, 3 three lanes, 4 a wide angled spread,
        /// and 5 and above sweeping fire with the animated power bullet. Below 1, no shot
        /// rectangles are placed.
        /// </summary>
        public int ShotMode = 2;
        /// <summary>
        /// Roll read by Power to choose which drop falls. With LastPowerCollect 0, values above 75
        /// pick none.
        /// </summary>
        public int PowerUpRand;
        /// <summary>
        /// Once the trailing Secondshootrec rises above this Y, ShotFired is cleared.
        /// </summary>
        public int RefreshPoint = 20;
        /// <summary>
        /// Speed level: 6, 7, and 8 or more show one, two and three speed icons, and above 7 the
        /// speed drop shows as PowerUp4.
        /// </summary>
        public int CurrentSpeed;
        public Texture2D Speed;
        /// <summary>
        /// Position/Position2 are the X/Y of the first ship's 2x2 hit point; Position3/Position4
        /// are the second ship's in Duel.
        /// </summary>
        public int Position = 310;
        public int Position2 = 400;
        public Color PlayerColor = Color.White;
        /// <summary>
        /// While set, Draw skips power-ups and ShowBombs hides the hyper bar.
        /// </summary>
        public bool Survive = false;
        public Texture2D Fire2;
        public int MoveSpeed;
        public int Position3 = 300;
        public int Position4 = 700;
        /// <summary>
        /// Starts a power-up drop; Power clears it when a drop passes Y 700.
        /// </summary>
        public bool ShowPower;
        /// <summary>
        /// Makes the ship flash red and light blue. In Duel it also makes the second ship flash
        /// instead of drawing yellow.
        /// </summary>
        public bool PowerFollow = false;
        public int StoragePos;
        public int StoragePos2;
        /// <summary>
        /// Drawn ship box, placed around the hit point on each Draw; its size comes from
        /// PlayerShipChoice.
        /// </summary>
        public Rectangle PlayerRec = new Rectangle(0, 0, 35, 40);
        /// <summary>
        /// Animation cells are 60x70 at a 64-pixel stride, stepped 0, 64, 128, 192 for both ships.
        /// </summary>
        public Rectangle PlayerSource = new Rectangle(0, 0, 60, 70);
        public Rectangle PlayerSource2 = new Rectangle(0, 0, 60, 70);
        /// <summary>
        /// Lives icons always show the first cell.
        /// </summary>
        public Rectangle LivesSource = new Rectangle(0, 0, 60, 70);
        public Rectangle PlayerRec2 = new Rectangle(0, 0, 35, 40);
        /// <summary>
        /// Leading volley: it sits at the ship while ShotFired is false and travels once it is set.
        /// </summary>
        public Rectangle shootrec = new Rectangle(0, 0, 0, 0);
        public Rectangle shootrec2 = new Rectangle(0, 0, 0, 0);
        public Rectangle shootrec3 = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Trailing volley, or the second ship's in Duel. It is re-anchored while ShotfiredTick is
        /// at most ShotFiredSpace.
        /// </summary>
        public Rectangle Secondshootrec = new Rectangle(0, 0, 0, 0);
        public Rectangle Secondshootrec2 = new Rectangle(0, 0, 0, 0);
        public Rectangle Secondshootrec3 = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Pixels per frame the left bolt drifts left and the right bolt drifts right. Only the
        /// anchoring step in Shoot sets it, and both volleys use it.
        /// </summary>
        public int ShotAngle = 0;
        public Texture2D PlayerTexture;
        public Texture2D OncomingTexture;
        public Texture2D ShootTexture;
        public Texture2D ShootLeft;
        public Texture2D ShootRight;
        public Texture2D BombTex;
        public Texture2D ScreenBomb;
        public bool BombShow = false;
        /// <summary>
        /// Bomb icon box; ShowBombs moves its X for each icon.
        /// </summary>
        public Rectangle ScreenBombRec = new Rectangle(280, 430, 20, 25);
        /// <summary>
        /// Pixels per frame that every bolt rises.
        /// </summary>
        public int ShotSpeed = 50;
        /// <summary>
        /// Blast boxes: 1x1 at the hit points until BombShow is set, then grown by Bomb.
        /// </summary>
        public Rectangle BombRec = new Rectangle(0, 0, 1, 1);
        public Rectangle BombRec2 = new Rectangle(0, 0, 1, 1);
        /// <summary>
        /// 2x2 hit points rebuilt in Draw; Oncomingrec2 is parked at -5000 when not in Duel.
        /// </summary>
        public Rectangle Oncomingrec, Oncomingrec2;
        /// <summary>
        /// Two-ship mode: draws the second ship and makes the Secondshootrec volley follow it
        /// instead of trailing the first ship.
        /// </summary>
        public bool Duel = false;
        /// <summary>
        /// While false, the leading volley is held at the ship and ShotfiredTick is zeroed. Shoot
        /// clears it once the trailing volley passes RefreshPoint.
        /// </summary>
        public bool ShotFired = false;
        public Color HitPointColor = Color.Yellow;
        public Texture2D Centre;
        public bool LaserOn = false;
        /// <summary>
        /// Life icon box; ShowLives moves its X for each icon.
        /// </summary>
        public Rectangle LiveRec = new Rectangle(190, 430, 20, 25);
        public int Lives;
        public Vector2 CentVec;
        /// <summary>
        /// CentVec/CentVec2 are the hit-point centres (corner plus 1), where the spinner is drawn.
        /// </summary>
        public Vector2 CentVec2;
        /// <summary>
        /// Spinner angle in radians: it rises 0.1 a frame and resets to 0 after passing 3.14.
        /// </summary>
        public float Rote = 0;
        /// <summary>
        /// Frame counter for the hit-point blink, cycling 1 to 10.
        /// </summary>
        int tick = 0;
        public Color SideColor = Color.White;
        public Color MainColor = Color.White;
        /// <summary>
        /// Bombs held: 1 to 3 show that many icons, and 3 or more shows the bomb drop as PowerUp4.
        /// </summary>
        public int BombCount = 1;
        /// <summary>
        /// Frames since the leading volley launched. It counts only while ShotFired is set and the
        /// main bolt is under 200 tall.
        /// </summary>
        public int ShotfiredTick;
        /// <summary>
        /// Frames the trailing volley waits: Shoot sets 7 when alone and 0 in Duel.
        /// </summary>
        public int ShotFiredSpace = 1;
        public bool ShowColorSwitch;
        /// <summary>
        /// Hyper bar fill at 257,35. Its width starts at 0 and nothing here changes it, so the fill
        /// shows whatever width it is given.
        /// </summary>
        public Rectangle HyperRec = new Rectangle(257, 35, 0, 25);
        public Color HyperColor = Color.Red;
        /// <summary>
        /// Counter for the hyper bar flash while ShowColorSwitch is set.
        /// </summary>
        public int ColorSwitch = 0;
        public Texture2D HyperBarText;
        public Texture2D Health;
        public Texture2D PowerUp1;
        public Texture2D PowerUp2;
        public Texture2D PowerUp3;
        public Texture2D PowerUp4;
        public int ReturnShot = 1;
        /// <summary>
        /// Drops start at Y -38, just above the top for their 38-pixel height, in fixed columns
        /// 200, 300 and 400.
        /// </summary>
        public Rectangle Power1Rec = new Rectangle(200, -38, 38, 38);
        public Rectangle Power2Rec = new Rectangle(300, -38, 38, 38);
        public Rectangle Power3Rec = new Rectangle(400, -38, 38, 38);
        /// <summary>
        /// Counter for the PowerFollow flash.
        /// </summary>
        int ColorTicker = 0;
        /// <summary>
        /// Advances every per-frame counter, then draws the ship or ships, hit points and spinners
        /// in one batch. Counters step once per call, so animation speed follows the call rate.
        /// </summary>
        public void Draw(SpriteBatch OncomingBatch)
        {

            // Reverses at the ends: it flips to falling after reaching 31 and back to rising after
            // reaching -4, so it takes about 35 frames each way.
            if (SwayShot > 30)
                Sway = true;
            if (SwayShot < -3)
                Sway = false;
            if (Sway == false)
                SwayShot++;
            if (Sway == true)
                SwayShot--;
            // Steps the bullet cell before use, so the first cell drawn is 48.
            PowerBulletSource.X += 48;
            if (PowerBulletSource.X >= 192)
                PowerBulletSource.X = 0;

            // After wrapping, the ticker counts 1 to 11, giving 4 red frames then 7 light blue
            // ones. It wraps only here, so outside PowerFollow it keeps counting, and the first
            // flash frame after PowerFollow turns on may be blue.
            if (PowerFollow)
            {

                if (ColorTicker < 5)
                    PlayerColor = Color.Red;
                if (ColorTicker >= 5)
                    PlayerColor = Color.LightBlue;
                if (ColorTicker > 10)
                    ColorTicker = 0;
            }
            else
                PlayerColor = Color.White;
            ColorTicker++;
            // Power runs in its own batch before this one, so the ship draws over the drops.
            if (Survive == false)
                Power(OncomingBatch);

            // At tick 3 neither test matches and the colour stays red, so each cycle gives 3 red
            // frames (1 to 3) then 7 yellow (4 to 10).
            if (tick < 3)
                HitPointColor = Microsoft.Xna.Framework.Color.Red;
            if (tick > 3)
                HitPointColor = Microsoft.Xna.Framework.Color.Yellow;
            if (tick == 10)
                tick = 0;
            tick++;



            PlayerSource.X += 64;
            if (PlayerSource.X >= 256)
                PlayerSource.X = 0;

            PlayerSource2.X += 64;
            if (PlayerSource2.X >= 256)
                PlayerSource2.X = 0;

            Oncomingrec = new Rectangle(Position, Position2, 2, 2);
            OncomingBatch.Begin();
            // Placement uses the size left from the previous call, because the sizes are set
            // below, so after a change of PlayerShipChoice the box is off for one frame. At 35x40
            // the box spans X-18 to X+17 and starts 17 above the hit point; at 35x50 it starts 22
            // above.
            PlayerRec.X = Oncomingrec.X - PlayerRec.Width + 17;
            PlayerRec.Y = Oncomingrec.Y - PlayerRec.Height / 2 + 3;
            if (PlayerShipChoice == 1)
            {
                PlayerRec.Width = 35;
                PlayerRec.Height = 40;
                PlayerRec2.Width = 35;
                PlayerRec2.Height = 40;
                OncomingBatch.Draw(PlayerTexture, PlayerRec, PlayerSource, PlayerColor);
            }

            if (PlayerShipChoice == 2)
            {
                PlayerRec.Width = 35;
                PlayerRec.Height = 50;
                PlayerRec2.Width = 35;
                PlayerRec2.Height = 50;
                OncomingBatch.Draw(CBShip, PlayerRec, PlayerSource, PlayerColor);
            }
            if (PlayerShipChoice == 3)
            {
                PlayerRec2.Width = 35;
                PlayerRec2.Height = 40;
                PlayerRec.Width = 35;
                PlayerRec.Height = 40;
                OncomingBatch.Draw(Player3, PlayerRec, PlayerSource, PlayerColor);
            }
            CentVec.Y = Oncomingrec.Y + 1;
            CentVec.X = Oncomingrec.X + 1;
            OncomingBatch.Draw(OncomingTexture, Oncomingrec, HitPointColor);

            // Rotated about texture point 8,8 at half scale, so it spins on the hit point.
            OncomingBatch.Draw(Centre, CentVec, null, Color.Yellow, Rote, new Vector2(8, 8), .5f, SpriteEffects.None, 0);
            Rote = Rote + .1f;
            if (Rote > 3.14)
                Rote = 0;
            if (Duel == true)
            {
                // The second ship uses the same placement and sizes as the first. Its hit point is
                // white and its ship yellow unless PowerFollow is flashing.
                Oncomingrec2 = new Rectangle(Position3, Position4, 2, 2);
                PlayerRec2.X = Oncomingrec2.X - PlayerRec2.Width + 17;
                PlayerRec2.Y = Oncomingrec2.Y - PlayerRec2.Height / 2 + 3;
                OncomingBatch.Draw(OncomingTexture, Oncomingrec2, Color.White);
                if (PlayerShipChoice == 1)
                {
                    if (PowerFollow == false)
                        OncomingBatch.Draw(PlayerTexture, PlayerRec2, PlayerSource2, Color.Yellow);
                    else
                        OncomingBatch.Draw(PlayerTexture, PlayerRec2, PlayerSource2, PlayerColor);
                }
                if (PlayerShipChoice == 2)
                {
                    if (PowerFollow == false)
                        OncomingBatch.Draw(CBShip, PlayerRec2, PlayerSource2, Color.Yellow);
                    else
                        OncomingBatch.Draw(CBShip, PlayerRec2, PlayerSource2, PlayerColor);
                }
                if (PlayerShipChoice == 3)
                {
                    if (PowerFollow == false)
                        OncomingBatch.Draw(Player3, PlayerRec2, PlayerSource2, Color.Yellow);
                    else
                        OncomingBatch.Draw(Player3, PlayerRec2, PlayerSource2, PlayerColor);
                }
                CentVec2.Y = Oncomingrec2.Y + 1;
                CentVec2.X = Oncomingrec2.X + 1;
                OncomingBatch.Draw(Centre, CentVec2, null, Color.Red, Rote, new Vector2(8, 8), .5f, SpriteEffects.None, 0);

            }
            // Parks the idle second hit point far off-screen; Bomb copies it into BombRec2 each
            // frame.
            if (Duel == false)
            {
                Oncomingrec2.Y = -5000;
                Oncomingrec2.X = -5000;
            }
            OncomingBatch.End();
        }
        public void sides(SpriteBatch OncomingBatch)
        {
        }
        /// <summary>
        /// Runs the bomb blast, then the two volleys. When alone and ShotFired is set, the leading
        /// volley rises ShotSpeed a frame while ShotfiredTick counts. The trailing volley stays
        /// anchored through tick 7 and moves on the call where the tick reaches 8, about 400 pixels
        /// behind at speed 50. Once it passes RefreshPoint, ShotFired clears and both return to the
        /// ship.
        /// </summary>
        public void Shoot(SpriteBatch OncomingBatch)
        {
            // Bomb runs first, so the blast is drawn beneath the shots.
            Bomb(OncomingBatch);


            // Anchors the trailing volley while it waits. This is also the only place ShotAngle is
            // set, so the spread stops changing once the trailing volley launches.
            if (ShotfiredTick <= ShotFiredSpace)
            {
                if (Duel == false)
                {
                    // When alone, the trailing volley waits 7 frames.
                    ShotFiredSpace = 7;



                    if (ShotMode == 1)
                    {
                        ShotAngle = 0;
                        Secondshootrec.X = Oncomingrec.X - 3;
                        Secondshootrec.Y = PlayerRec.Y;
                        Secondshootrec.Width = 5;
                        Secondshootrec.Height = 25;
                        Secondshootrec2.X = Oncomingrec.X - 3;
                        Secondshootrec2.Y = PlayerRec.Y;
                        Secondshootrec2.Width = 6;
                        Secondshootrec2.Height = 25;
                        Secondshootrec3.X = Oncomingrec.X - 3;
                        Secondshootrec3.Y = PlayerRec.Y;
                        Secondshootrec3.Width = 5;
                        Secondshootrec3.Height = 25;

                    }
                    // Two lanes at X-7 and X+3; bolts 2 and 3 overlap.
                    if (ShotMode == 2)
                    {
                        ShotAngle = 0;


                        ShotAngle = 0;
                        Secondshootrec.X = Oncomingrec.X - 7;
                        Secondshootrec.Y = PlayerRec.Y;
                        Secondshootrec.Width = 5;
                        Secondshootrec.Height = 25;
                        Secondshootrec2.X = Oncomingrec.X + 3;
                        Secondshootrec2.Y = PlayerRec.Y;
                        Secondshootrec2.Width = 6;
                        Secondshootrec2.Height = 25;
                        Secondshootrec3.X = Oncomingrec.X + 3;
                        Secondshootrec3.Y = PlayerRec.Y;
                        Secondshootrec3.Width = 5;
                        Secondshootrec3.Height = 25;

                    }
                    // Three lanes 10 pixels apart and 50 tall. They start level with the ship top,
                    // whereas the leading volley starts 50 above.
                    if (ShotMode == 3)
                    {
                        ShotAngle = 0;


                        Secondshootrec.X = Oncomingrec.X + 9;
                        Secondshootrec.Y = PlayerRec.Y;
                        Secondshootrec.Width = 5;
                        Secondshootrec.Height = 50;
                        Secondshootrec2.X = Oncomingrec.X - 11;
                        Secondshootrec2.Y = PlayerRec.Y;
                        Secondshootrec2.Width = 5;
                        Secondshootrec2.Height = 50;
                        Secondshootrec3.X = Oncomingrec.X - 1;
                        Secondshootrec3.Y = PlayerRec.Y;
                        Secondshootrec3.Width = 5;
                        Secondshootrec3.Height = 50;
                    }
                    // Widest fixed spread, with the outer bolts drifting 3 pixels a frame each
                    // way.
                    if (ShotMode == 4)
                    {
                        ShotAngle = 3;
                        Secondshootrec.X = Oncomingrec.X + 12;
                        Secondshootrec.Y = PlayerRec.Y;
                        Secondshootrec.Width = 9;
                        Secondshootrec.Height = 50;
                        Secondshootrec2.X = Oncomingrec.X - 18;
                        Secondshootrec2.Y = PlayerRec.Y;
                        Secondshootrec2.Width = 9;
                        Secondshootrec2.Height = 50;
                        Secondshootrec3.X = Oncomingrec.X - 4;
                        Secondshootrec3.Y = PlayerRec.Y;
                        Secondshootrec3.Width = 10;
                        Secondshootrec3.Height = 50;

                    }
                    // Outer bolts are 25x80, and a 60x60 power bullet is centred on the hit point,
                    // all starting 80 above the ship top. Drift follows SwayShot: at SwayShot 20
                    // the outer bolts part by 40 pixels each frame.
                    if (ShotMode >= 5)
                    {
                        ShotAngle = SwayShot;
                        Secondshootrec.X = Oncomingrec.X + 13;
                        Secondshootrec.Y = PlayerRec.Y - 80;
                        Secondshootrec.Width = 25;
                        Secondshootrec.Height = 80;
                        Secondshootrec2.X = Oncomingrec.X - 43;
                        Secondshootrec2.Y = PlayerRec.Y - 80;
                        Secondshootrec2.Width = 25;
                        Secondshootrec2.Height = 80;
                        Secondshootrec3.X = Oncomingrec.X - 30;
                        Secondshootrec3.Y = PlayerRec.Y - 80;
                        Secondshootrec3.Width = 60;
                        Secondshootrec3.Height = 60;



                    }
                }
                else
                {
                    // In Duel there is no wait. The trailing set carries the second ship's fire,
                    // anchored to PlayerRec2 and Oncomingrec2, and it launches on the first ship's
                    // ShotFired as soon as the tick reaches 1.
                    ShotFiredSpace = 0;
                    if (ShotMode == 1)
                    {
                        ShotAngle = 0;
                        Secondshootrec.X = Oncomingrec2.X - 3;
                        Secondshootrec.Y = PlayerRec2.Y;
                        Secondshootrec.Width = 6;
                        Secondshootrec.Height = 25;
                        Secondshootrec2.X = Oncomingrec2.X - 3;
                        Secondshootrec2.Y = PlayerRec2.Y;
                        Secondshootrec2.Width = 6;
                        Secondshootrec2.Height = 25;
                        Secondshootrec3.X = Oncomingrec2.X - 3;
                        Secondshootrec3.Y = PlayerRec2.Y;
                        Secondshootrec3.Width = 6;
                        Secondshootrec3.Height = 25;
                        SideColor = Microsoft.Xna.Framework.Color.White;
                        MainColor = Microsoft.Xna.Framework.Color.White;
                    }
                    if (ShotMode == 2)
                    {
                        ShotAngle = 0;
                        Secondshootrec.X = Oncomingrec2.X - 7;
                        Secondshootrec.Y = PlayerRec2.Y;
                        Secondshootrec.Width = 6;
                        Secondshootrec.Height = 25;
                        Secondshootrec2.X = Oncomingrec2.X + 3;
                        Secondshootrec2.Y = PlayerRec2.Y;
                        Secondshootrec2.Width = 6;
                        Secondshootrec2.Height = 25;
                        Secondshootrec3.X = Oncomingrec2.X + 3;
                        Secondshootrec3.Y = PlayerRec2.Y;
                        Secondshootrec3.Width = 6;
                        Secondshootrec3.Height = 25;
                        SideColor = Microsoft.Xna.Framework.Color.White;
                        MainColor = Microsoft.Xna.Framework.Color.White;
                    }
                    if (ShotMode == 3)
                    {
                        ShotAngle = 0;
                        Secondshootrec.X = Oncomingrec2.X + 8;
                        Secondshootrec.Y = PlayerRec2.Y;
                        Secondshootrec.Width = 5;
                        Secondshootrec.Height = 50;
                        Secondshootrec2.X = Oncomingrec2.X - 12;
                        Secondshootrec2.Y = PlayerRec2.Y;
                        Secondshootrec2.Width = 5;
                        Secondshootrec2.Height = 50;
                        Secondshootrec3.X = Oncomingrec2.X - 2;
                        Secondshootrec3.Y = PlayerRec2.Y;
                        Secondshootrec3.Width = 5;
                        Secondshootrec3.Height = 50;
                        SideColor = Microsoft.Xna.Framework.Color.White;
                        MainColor = Microsoft.Xna.Framework.Color.White;

                    }
                    if (ShotMode == 4)
                    {
                        ShotAngle = 3;
                        Secondshootrec.X = Oncomingrec2.X + 6;
                        Secondshootrec.Y = PlayerRec2.Y;
                        Secondshootrec.Width = 9;
                        Secondshootrec.Height = 50;
                        Secondshootrec2.X = Oncomingrec2.X - 12;
                        Secondshootrec2.Y = PlayerRec2.Y;
                        Secondshootrec2.Width = 9;
                        Secondshootrec2.Height = 50;
                        Secondshootrec3.X = Oncomingrec2.X - 4;
                        Secondshootrec3.Y = PlayerRec2.Y;
                        Secondshootrec3.Width = 10;
                        Secondshootrec3.Height = 50;

                    }
                    // Same shapes as when alone, but starting 20 above the ship top instead of 80.
                    if (ShotMode >= 5)
                    {
                        ShotAngle = SwayShot;
                        Secondshootrec.X = Oncomingrec2.X + 13;
                        Secondshootrec.Y = PlayerRec2.Y - 20;
                        Secondshootrec.Width = 25;
                        Secondshootrec.Height = 80;
                        Secondshootrec2.X = Oncomingrec2.X - 43;
                        Secondshootrec2.Y = PlayerRec2.Y - 20;
                        Secondshootrec2.Width = 25;
                        Secondshootrec2.Height = 80;
                        Secondshootrec3.X = Oncomingrec2.X - 30;
                        Secondshootrec3.Y = PlayerRec2.Y - 20;
                        Secondshootrec3.Width = 60;
                        Secondshootrec3.Height = 60;
                        SideColor = Microsoft.Xna.Framework.Color.White;
                        MainColor = Microsoft.Xna.Framework.Color.White;


                    }
                }
            }
            // Until fired, the leading volley is rebuilt at the ship on each call and the wait
            // counter is zeroed. Shapes match the trailing volley's, except that modes 3 and up
            // start 50 or 80 above the ship.
            if (ShotFired == false)
            {
                if (ShotMode == 1)
                {
                    shootrec.X = Oncomingrec.X - 3;
                    shootrec.Y = PlayerRec.Y;
                    shootrec.Width = 6;
                    shootrec.Height = 25;
                    shootrec2.X = Oncomingrec.X - 3;
                    shootrec2.Y = PlayerRec.Y;
                    shootrec2.Width = 6;
                    shootrec2.Height = 25;
                    shootrec3.X = Oncomingrec.X - 3;
                    shootrec3.Y = PlayerRec.Y;
                    shootrec3.Width = 6;
                    shootrec3.Height = 25;
                    SideColor = Microsoft.Xna.Framework.Color.White;
                    MainColor = Microsoft.Xna.Framework.Color.White;
                    ShotfiredTick = 0;

                }
                if (ShotMode == 2)
                {
                    shootrec.X = Oncomingrec.X - 7;
                    shootrec.Y = PlayerRec.Y;
                    shootrec.Width = 6;
                    shootrec.Height = 25;
                    shootrec2.X = Oncomingrec.X + 3;
                    shootrec2.Y = PlayerRec.Y;
                    shootrec2.Width = 6;
                    shootrec2.Height = 25;
                    shootrec3.X = Oncomingrec.X + 3;
                    shootrec3.Y = PlayerRec.Y;
                    shootrec3.Width = 6;
                    shootrec3.Height = 25;
                    SideColor = Microsoft.Xna.Framework.Color.White;
                    MainColor = Microsoft.Xna.Framework.Color.White;
                    ShotfiredTick = 0;

                }
                if (ShotMode == 3)
                {
                    shootrec.X = Oncomingrec.X + 9;
                    shootrec.Y = PlayerRec.Y - 50;
                    shootrec.Width = 5;
                    shootrec.Height = 50;
                    shootrec2.X = Oncomingrec.X - 11;
                    shootrec2.Y = PlayerRec.Y - 50;
                    shootrec2.Width = 5;
                    shootrec2.Height = 50;
                    shootrec3.X = Oncomingrec.X - 1;
                    shootrec3.Y = PlayerRec.Y - 50;
                    shootrec3.Width = 5;
                    shootrec3.Height = 50;
                    SideColor = Microsoft.Xna.Framework.Color.White;
                    MainColor = Microsoft.Xna.Framework.Color.White;
                    ShotfiredTick = 0;

                }
                if (ShotMode == 4)
                {
                    shootrec.X = Oncomingrec.X + 12;
                    shootrec.Y = PlayerRec.Y - 50;
                    shootrec.Width = 9;
                    shootrec.Height = 50;
                    shootrec2.X = Oncomingrec.X - 18;
                    shootrec2.Y = PlayerRec.Y - 50;
                    shootrec2.Width = 9;
                    shootrec2.Height = 50;
                    shootrec3.X = Oncomingrec.X - 4;
                    shootrec3.Y = PlayerRec.Y - 50;
                    shootrec3.Width = 10;
                    shootrec3.Height = 50;
                    SideColor = Microsoft.Xna.Framework.Color.White;
                    MainColor = Microsoft.Xna.Framework.Color.White;
                    ShotfiredTick = 0;

                }
                if (ShotMode >= 5)
                {
                    shootrec.X = Oncomingrec.X + 13;
                    shootrec.Y = PlayerRec.Y - 80;
                    shootrec.Width = 25;
                    shootrec.Height = 80;
                    shootrec2.X = Oncomingrec.X - 43;
                    shootrec2.Y = PlayerRec.Y - 80;
                    shootrec2.Width = 25;
                    shootrec2.Height = 80;
                    shootrec3.X = Oncomingrec.X - 30;
                    shootrec3.Y = PlayerRec.Y - 80;
                    shootrec3.Width = 60;
                    shootrec3.Height = 60;
                    SideColor = Microsoft.Xna.Framework.Color.White;
                    MainColor = Microsoft.Xna.Framework.Color.White;
                    ShotfiredTick = 0;

                }
            }



            // Once the trailing volley is above RefreshPoint, the next call puts the leading
            // volley back at the ship. This does not apply while the main bolt is 200 or taller.
            if (shootrec3.Height < 200 && Secondshootrec.Y < RefreshPoint)
                ShotFired = false;

            // The tick holds while the main bolt is 200 or taller, so a trailing volley still
            // waiting does not launch then.
            if (ShotFired == true)
            {
                if(shootrec3.Height < 200)
                ShotfiredTick++;
            }

            // Moves first, then draws, so the trailing volley is first seen one ShotSpeed step
            // above its anchor.
            if (ShotfiredTick > ShotFiredSpace)
            {
                Secondshootrec2.X = Secondshootrec2.X - ShotAngle;
                Secondshootrec.X = Secondshootrec.X + ShotAngle;
                Secondshootrec.Y = Secondshootrec.Y - ShotSpeed;
                Secondshootrec2.Y = Secondshootrec2.Y - ShotSpeed;
                Secondshootrec3.Y = Secondshootrec3.Y - ShotSpeed;
                OncomingBatch.Begin();
                // Plain bolts below mode 4; angled sprites plus Fire2 at mode 4; at 5 and up,
                // flame sprites with the animated PowerBullet cell in the centre.
                if (ShotMode < 4)
                {
                    OncomingBatch.Draw(ShootTexture, Secondshootrec, SideColor);
                    OncomingBatch.Draw(ShootTexture, Secondshootrec2, SideColor);
                    OncomingBatch.Draw(ShootTexture, Secondshootrec3, MainColor);
                }

                if (ShotMode == 4)
                {
                    OncomingBatch.Draw(ShootLeft, Secondshootrec, Color.Yellow);
                    OncomingBatch.Draw(ShootRight, Secondshootrec2, Color.Yellow);
                    OncomingBatch.Draw(Fire2, Secondshootrec3, MainColor);
                }
                if (ShotMode >= 5)
                {
                    OncomingBatch.Draw(FireMainRight, Secondshootrec, Color.Yellow);
                    OncomingBatch.Draw(FireMain, Secondshootrec2, Color.Yellow);
                    OncomingBatch.Draw(PowerBullet, Secondshootrec3, PowerBulletSource, MainColor);
                }
                OncomingBatch.End();
            }
            // Draws first, then moves, so the first frame shows the leading volley at its anchor.
            // A main bolt 200 or taller rises without sideways drift.
            if (ShotFired == true)
            {
                OncomingBatch.Begin();
                if (ShotMode < 4)
                {
                    OncomingBatch.Draw(ShootTexture, shootrec, SideColor);
                    OncomingBatch.Draw(ShootTexture, shootrec2, SideColor);
                    OncomingBatch.Draw(ShootTexture, shootrec3, MainColor);
                }
                if (ShotMode == 4)
                {
                    OncomingBatch.Draw(ShootLeft, shootrec, Color.Yellow);
                    OncomingBatch.Draw(ShootRight, shootrec2, Color.Yellow);
                    OncomingBatch.Draw(Fire2, shootrec3, MainColor);
                }
                if (ShotMode >= 5)
                {
                    OncomingBatch.Draw(FireMainRight, shootrec, Color.Yellow);
                    OncomingBatch.Draw(FireMain, shootrec2, Color.Yellow);
                    OncomingBatch.Draw(PowerBullet, shootrec3, PowerBulletSource, MainColor);
                }
                OncomingBatch.End();
                if (shootrec3.Height < 200)
                {
                    shootrec2.X = shootrec2.X - ShotAngle;
                    shootrec.X = shootrec.X + ShotAngle;
                    shootrec.Y = shootrec.Y - ShotSpeed;
                    shootrec2.Y = shootrec2.Y - ShotSpeed;
                    shootrec3.Y = shootrec3.Y - ShotSpeed;

                }
                else
                {
                    shootrec.Y = shootrec.Y - ShotSpeed;
                    shootrec2.Y = shootrec2.Y - ShotSpeed;
                    shootrec3.Y = shootrec3.Y - ShotSpeed;
                }
            }




        }
        /// <summary>
        /// Draws the Fader strip (640x60 at Y 422), then one icon per life at X 190, 215, 240 and
        /// 265. More than 4 lives still shows 4, and 0 or fewer shows none. Icons always use
        /// PlayerTexture, whatever ship is chosen.
        /// </summary>
        public void ShowLives(SpriteBatch OncomingBatch)
        {
            OncomingBatch.Begin();
            OncomingBatch.Draw(Fader, new Rectangle(0, 422, 640, 60), Color.White);
            if (Lives >= 1)
            {
                LiveRec.X = 190;
                OncomingBatch.Draw(PlayerTexture, LiveRec, LivesSource, Color.White);
            }
            if (Lives >= 2)
            {
                LiveRec.X = 215;
                OncomingBatch.Draw(PlayerTexture, LiveRec, LivesSource, Color.White);
            }
            if (Lives >= 3)
            {
                LiveRec.X = 240;
                OncomingBatch.Draw(PlayerTexture, LiveRec, LivesSource, Color.White);
            }
            if (Lives >= 4)
            {
                LiveRec.X = 265;
                OncomingBatch.Draw(PlayerTexture, LiveRec, LivesSource, Color.White);
            }
            OncomingBatch.End();
            
        }
        /// <summary>
        /// Moves and draws the power-up drops. While a drop is active, one drop chosen from
        /// LastPowerCollect and PowerUpRand falls 3 pixels per call. From -38 it passes 700 after
        /// 247 calls, which clears ShowPower, and the next call resets all three to -38. All three
        /// are drawn on every call, so the ones not chosen wait just off the top.
        /// </summary>
        public void Power(SpriteBatch spritebatch)
        {
            if (ShowPower == true && Survive == false && Pacify == false)
            {
                // Nothing taken yet: 0-24 drops 1, 25-49 drops 2, 50-75 drops 3. Above 75, none
                // falls, and ShowPower is not cleared here.
                if (LastPowerCollect == 0)
                {
                    if (PowerUpRand < 25)
                        Power1Rec.Y = Power1Rec.Y + 3;
                    if (PowerUpRand >= 25 && PowerUpRand < 50)
                        Power2Rec.Y = Power2Rec.Y + 3;
                    if (PowerUpRand >= 50 && PowerUpRand <= 75)
                        Power3Rec.Y = Power3Rec.Y + 3;

                }
                // The last one taken is left out: 0-37 drops 2, 38 and up drops 3.
                if (LastPowerCollect == 1)
                {
                    if (PowerUpRand < 38)
                        Power2Rec.Y = Power2Rec.Y + 3;
                    if (PowerUpRand >= 38)
                        Power3Rec.Y = Power3Rec.Y + 3;
                }
                // After 2, 0-31 drops 1 and the rest drop 3; after 3, 0-31 drops 1 and the rest
                // drop 2. A LastPowerCollect outside 0 to 3 moves none.
                if (LastPowerCollect == 2)
                {
                    if (PowerUpRand < 32)
                        Power1Rec.Y = Power1Rec.Y + 3;
                    if (PowerUpRand >= 32)
                        Power3Rec.Y = Power3Rec.Y + 3;
                }
                if (LastPowerCollect == 3)
                {
                    if (PowerUpRand < 32)
                        Power1Rec.Y = Power1Rec.Y + 3;
                    if (PowerUpRand >= 32)
                        Power2Rec.Y = Power2Rec.Y + 3;
                }
                spritebatch.Begin();

                // A drop whose upgrade is at its cap shows PowerUp4 instead: ShotMode exactly 4,
                // speed above 7, or 3 or more bombs.
                if (ShotMode == 4)
                    spritebatch.Draw(PowerUp4, Power1Rec, Color.White);
                else
                    spritebatch.Draw(PowerUp1, Power1Rec, Color.White);
                if (CurrentSpeed > 7)
                    spritebatch.Draw(PowerUp4, Power2Rec, Color.White);
                else
                    spritebatch.Draw(PowerUp2, Power2Rec, Color.White);
                if (BombCount >= 3)
                    spritebatch.Draw(PowerUp4, Power3Rec, Color.White);
                else
                    spritebatch.Draw(PowerUp3, Power3Rec, Color.White);
                spritebatch.End();
                // One drop past 700 ends the drop for all three.
                if (Power1Rec.Y > 700 || Power2Rec.Y > 700 || Power3Rec.Y > 700)
                    ShowPower = false;
            }
            else
            {
                Power1Rec.Y = -38;
                Power2Rec.Y = -38;
                Power3Rec.Y = -38;
            }
        }

        /// <summary>
        /// Draws the hyper bar unless Survive, Pacify or BossMode is set, then one icon per bomb,
        /// filling leftward from X 425. One bomb shows at 425, two at 400 and 425, and three or
        /// more add 375.
        /// </summary>
        public void ShowBombs(SpriteBatch OncomingBatch)
        {
            if (Survive == false && Pacify == false && BossMode == false)
                HyperBar(OncomingBatch);
            OncomingBatch.Begin();
            if (BombCount >= 3)
            {
                ScreenBombRec.X = 375;
                OncomingBatch.Draw(ScreenBomb, ScreenBombRec, Color.White);
            }
            if (BombCount >= 2)
            {
                ScreenBombRec.X = 400;
                OncomingBatch.Draw(ScreenBomb, ScreenBombRec, Color.White);
            }
            if (BombCount >= 1)
            {
                ScreenBombRec.X = 425;
                OncomingBatch.Draw(ScreenBomb, ScreenBombRec, Color.White);
            }
            OncomingBatch.End();
        }
        /// <summary>
        /// Icons at X 290, 315 and 340 for CurrentSpeed 6, 7, and 8 or more. Below 6 the batch is
        /// begun and ended with nothing drawn.
        /// </summary>
        public void SpeedIcon(SpriteBatch spritebatch)
        {
            spritebatch.Begin();
            if (CurrentSpeed >= 6)
                spritebatch.Draw(Speed, new Rectangle(290, 430, 20, 25), Color.White);
            if (CurrentSpeed >= 7)
                spritebatch.Draw(Speed, new Rectangle(315, 430, 20, 25), Color.White);
            if (CurrentSpeed >= 8)
                spritebatch.Draw(Speed, new Rectangle(340, 430, 20, 25), Color.White);
            spritebatch.End();
        }
        /// <summary>
        /// Expanding blast around each hit point. While idle, the boxes follow the hit points at
        /// 1x1. Once BombShow is set, each call draws, then widens by 100 and shifts back 50, so
        /// the blast stays centred. Drawn heights run 1, 101, ..., 1901; after the twentieth call
        /// the height is 2001, which clears BombShow, and the next call snaps the boxes back.
        /// </summary>
        public void Bomb(SpriteBatch spritebatch)
        {
            if (BombShow == false)
            {
                BombRec2.X = Oncomingrec2.X;
                BombRec2.Y = Oncomingrec2.Y;
                BombRec.X = Oncomingrec.X;
                BombRec.Y = Oncomingrec.Y;
                BombRec.Height = 1;
                BombRec.Width = 1;
                BombRec2.Height = 1;
                BombRec2.Width = 1;
            }
            if (BombShow == true)
            {
                spritebatch.Begin();

                spritebatch.Draw(BombTex, BombRec, Color.White);
                spritebatch.End();

                BombRec.Width = BombRec.Width + 100;
                BombRec.Height = BombRec.Height + 100;
                BombRec.X = BombRec.X - 50;
                BombRec.Y = BombRec.Y - 50;
                // The second blast grows only in Duel. When alone, BombRec2 stays 1 tall, so only
                // BombRec ends the blast.
                if (Duel == true)
                {
                    spritebatch.Begin();

                    spritebatch.Draw(BombTex, BombRec2, Color.White);
                    spritebatch.End();

                    BombRec2.Width = BombRec2.Width + 100;
                    BombRec2.Height = BombRec2.Height + 100;
                    BombRec2.X = BombRec2.X - 50;
                    BombRec2.Y = BombRec2.Y - 50;
                }

            }
            if (BombRec.Height > 2000 || BombRec2.Height > 2000)
                BombShow = false;
        }
        /// <summary>
        /// Draws the hyper bar fill, then its frame, with non-premultiplied blending. The flash
        /// colour is updated after drawing, so it takes effect on the next call. While
        /// ShowColorSwitch holds, counts 1 to 11 give 4 yellow calls then 7 red; when it drops, the
        /// counter clears and the bar returns to red.
        /// </summary>
        public void HyperBar(SpriteBatch spritebatch)
        {
            spritebatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            spritebatch.Draw(Health, HyperRec, HyperColor);
            spritebatch.Draw(HyperBarText, new Rectangle(255, 35, 100, 25), Color.White);
            if (ShowColorSwitch == true)
            {
                ColorSwitch++;
                if (ColorSwitch < 5)
                    HyperColor = Microsoft.Xna.Framework.Color.Yellow;
                else
                    HyperColor = Microsoft.Xna.Framework.Color.Red;
            }
            else
            {
                ColorSwitch = 0;
                HyperColor = Microsoft.Xna.Framework.Color.Red;
            }
            spritebatch.End();
            if (ColorSwitch > 10)
                ColorSwitch = 0;

        }
    }
}
