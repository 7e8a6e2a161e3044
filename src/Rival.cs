using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PesterOuya
{
    /// <summary>
    /// Every enemy of a round: birds (asteroids while Pacify), two geishas, hornets, two ninjas,
    /// the two boss slots, enemy bullets, the coins killed enemies drop, and explosions. Every
    /// drawing method opens and closes the SpriteBatch it is given, so none of them may be
    /// called between another Begin and End.
    /// </summary>
    public class Rival
    {
        // Slots shared with Game1 by EnemyHit, ShowPart, ColorBool, ExplosionSource and expltick:
        // 0 player, 1-2 geishas, 3-4 ninjas, 5 + hornet, 20 + bird, 49 boss slot 2, 50 boss slot 1.
        const int Slots = 51;
        // Bullet pool size; SpriteCount and Pattern3Amount reach 45.
        const int Shots = 46;
        // The playfield band between the side panels.
        const int FieldLeft = 141, FieldRight = 470;
        // Explosion frames are 64 px wide in one row; Game1 plays the same sheet up to X 512.
        const int ExploEnd = 512;

        // Enemies wait here: off the surface, and above every Y window the bomb tests, so an idle
        // slot is never bombed for points.
        static readonly Rectangle Away = new Rectangle(1000, -1000, 0, 0);
        // Bullets and coins wait here, below the surface, where the coins keep falling unseen.
        static readonly Rectangle Gone = new Rectangle(1000, 1000, 20, 20);

        // Texture2D
        public Texture2D GeishaTexture, Geisha3, Hornet, Ninja, Bird, AstroidTex, Head, Star;
        public Texture2D RivalTexture, Sway, Bullet3, Bullet4, Bullet5, Shot1, Rocket, FlyLeft, FlyRight;
        public Texture2D PowerUpTexture, PowerUpBig, PowerUpSmall, Timer, Exlpo;
        public Texture2D BossTexture, Boss2Texture, Boss3Texture, Boss4, Boss5Texture;

        // Bools: modes and waves, set by Game1's stage code
        public bool Pacify, PowerUpOn, ShowCoin, OldExplo;
        public bool BirdOn, GeishaOn, NinjaOn, HornetOn;
        public bool Boss1On, Boss2On, Boss3On, Boss4On, Boss5On, Boss2Pattern;
        public bool ShowDefender = true, GeishaBulletSwitch = true, NinjaSwitch;
        public bool AfterFirstBoss, AfterSecondBoss;
        public bool BounceLeft = true, BounceUp, BounceLeft2 = true, BounceUp2;

        // Int: wave sizes and difficulty
        public int BirdAmount = 10, HornetAmount = 10, SpriteCount = 10, Pattern3Amount = 15;
        public int GameSpeed = 7, Spec = 2, PossPattern1Angel = 3, PossPat3Angle = 7;
        public int GeishaSpeed = 2, possbirdspeed = 8, HornetSpeedInt = 6;

        // Int: health
        public int Geisha1Health = 2, Geisha2Health = 2;
        public int ninjaHealth = 15, ninjaHealth2 = 15, NinjaResetHealth = 15;
        public int BossHealth = 100, BossHealth2 = 150, BossResetHealth = 100;

        // Int: timers, coins and values copied in by Game1
        public int TheTime, BossTime, BossTime2;
        public int PowerUpNumber, powerupamount = 40;
        public int seed, PlayerPos, GameMode;

        // Rectangles and colours
        public Rectangle GeishaRec = Away, Geisha2Rec = Away, NinjaRec = Away, NinjaRec2 = Away;
        public Rectangle BossRec = Away, BossRec2 = Away;
        public Rectangle BossSource = new Rectangle(0, 0, 104, 146), Boss4Source = new Rectangle(0, 0, 104, 146);
        public Color BossColor = new Color(255, 255, 255, 0), BossColor2 = new Color(255, 255, 255, 0);

        // Arrays
        public bool[] EnemyHit = new bool[200];
        public bool[] ShowPart = new bool[Slots], ColorBool = new bool[Slots];
        public Rectangle[] ExplosionSource = new Rectangle[Slots];
        public int[] expltick = new int[Slots];
        public Rectangle[] BirdRec = new Rectangle[26], HornetRec = new Rectangle[16];
        public int[] BirdHealth = new int[26];
        /// <summary>
        /// Pattern-1 bullets: RivalX/RivalY hold their positions and Rivalrec their hitboxes,
        /// rebuilt from those positions.
        /// </summary>
        public int[] RivalX = new int[200], RivalY = new int[200];
        public int[] RivalSpeed = new int[Shots], Angel = new int[Shots];
        public Rectangle[] Rivalrec = new Rectangle[Shots];
        public Rectangle[] Pattern2Rec = new Rectangle[Shots], Pattern3Rec = new Rectangle[Shots];
        public Rectangle[] PowerUpRectangle;

        // Where each slot's enemy was drawn last frame, where its explosion plays, and which way
        // it sways (+1 right, -1 left).
        readonly Rectangle[] seen = new Rectangle[Slots], blastAt = new Rectangle[Slots];
        readonly int[] dir = new int[Slots];
        // Sideways speed of each pattern-3 bullet.
        readonly int[] fanDx = new int[Shots];
        readonly List<Rectangle> shooters = new List<Rectangle>();
        readonly Random rng = new Random();

        public Rival()
        {
            PowerUpRectangle = new Rectangle[powerupamount];
            setter();
        }

        /// <summary>
        /// Readies a fresh start (menu, reset, respawn): no enemies, bullets, coins, explosions or
        /// pending hit flags. Bosses keep their state; Game1 resets their alpha itself.
        /// </summary>
        public void setter()
        {
            Array.Fill(RivalX, 1000);
            Array.Fill(RivalY, 1000);
            Array.Fill(Pattern2Rec, Gone);
            Array.Fill(Pattern3Rec, Gone);
            Array.Fill(PowerUpRectangle, Gone);
            Array.Fill(BirdRec, Away);
            Array.Fill(HornetRec, Away);
            GeishaRec = Geisha2Rec = NinjaRec = NinjaRec2 = Away;
            Array.Fill(seen, Away);
            Array.Fill(blastAt, Away);
            Array.Clear(EnemyHit);
            Array.Clear(ColorBool);
            // Slot 0 belongs to Game1's death sequence.
            Array.Clear(ShowPart, 1, Slots - 1);
            ShowCoin = false;
            Rebuild();
        }

        /// <summary>
        /// An int in [min, max], the same for the same arguments. An empty range gives min.
        /// </summary>
        public int randomiser(int min, int max, int seed)
        {
            return max < min ? min : (int)new Random(seed).NextInt64(min, (long)max + 1);
        }

        /// <summary>
        /// Launches, moves and draws the enemy bullets, then draws the coins. Game1 moves and
        /// collects the coins itself; Rival only drops them where enemies die.
        /// </summary>
        public void Draw(SpriteBatch OncomingBatch, GameTime gameTime)
        {
            TheTime++;
            // Kills are found per enemy from their rectangles, so the shared flag only needs
            // clearing.
            ShowCoin = false;
            // The bomb bumps PowerUpNumber once per bird and hornet slot, so it is wrapped here.
            PowerUpNumber %= powerupamount;
            int n = Math.Clamp(SpriteCount, 0, Shots - 1);
            if (!Pacify)
            {
                Fire(n);
            }
            int sway = TheTime / 10 % 2 == 0 ? 2 : -2;
            for (int i = 0; i < Shots; i++)
            {
                // Bullets from SpriteCount up could not hurt the player, so none are kept there.
                if (i >= n)
                {
                    RivalY[i] = 1000;
                    Pattern2Rec[i] = Pattern3Rec[i] = Gone;
                }
                Rectangle r = new Rectangle(RivalX[i], RivalY[i], 12, 12);
                Move(ref r, Angel[i], RivalSpeed[i]);
                RivalX[i] = r.X;
                RivalY[i] = r.Y;
                // A bullet lobbed upward (negative speed) is pulled down until it falls at 3.
                if (TheTime % 4 == 0 && RivalSpeed[i] < 3)
                {
                    RivalSpeed[i]++;
                }
                Move(ref Pattern2Rec[i], sway, 3);
                Move(ref Pattern3Rec[i], fanDx[i], 4);
            }
            Rebuild();

            Texture2D shot = Boss5On ? Bullet5 : Boss4On ? Bullet4 : RivalTexture;
            // Tempus drops clocks; hyper mode's homing coins are drawn big.
            Texture2D coin = GameMode == 2 ? Timer : PowerUpOn ? PowerUpBig : PowerUpSmall;
            OncomingBatch.Begin();
            for (int i = 0; i < Shots; i++)
            {
                DrawInPlay(OncomingBatch, shot, Rivalrec[i]);
                DrawInPlay(OncomingBatch, Sway, Pattern2Rec[i]);
                DrawInPlay(OncomingBatch, Bullet3, Pattern3Rec[i]);
            }
            foreach (Rectangle r in PowerUpRectangle)
            {
                DrawInPlay(OncomingBatch, coin, r);
            }
            OncomingBatch.End();
        }

        /// <summary>
        /// Birds, or asteroids while Pacify, in slots below BirdAmount.
        /// </summary>
        public void Bird1(SpriteBatch RivalBatch, GameTime gameTime)
        {
            // Asteroids are one 31x53 image; birds a four-frame 32x32 sheet.
            Rectangle src = Pacify ? new Rectangle(0, 0, 31, 53) : Frame(32, 32, 4, 32);
            RivalBatch.Begin();
            for (int a = 0; a < BirdRec.Length; a++)
            {
                // Each slot keeps its own speed, spread from 2 up to possbirdspeed.
                int fall = 2 + a % Math.Max(1, possbirdspeed - 1);
                bool on = BirdOn && a < BirdAmount;
                if (Step(ref BirdRec[a], a + 20, on, src.Width, src.Height, fall, 0, ref BirdHealth[a], 1))
                {
                    RivalBatch.Draw(Pacify ? AstroidTex : Bird, BirdRec[a], src, Color.White);
                }
            }
            RivalBatch.End();
            Blasts(RivalBatch, gameTime, 20, 19 + BirdRec.Length);
        }

        /// <summary>
        /// Hornets in slots below HornetAmount: fast, zigzagging, one shot kills.
        /// </summary>
        public void Hornet1(SpriteBatch RivalBatch, GameTime gameTime)
        {
            Rectangle src = Frame(63, 33, 9, 64);
            int noHealth = 0;
            RivalBatch.Begin();
            for (int a = 0; a < HornetRec.Length; a++)
            {
                // Spare slots stay parked without Step, whose slot state for hornet 15 (slot 20)
                // would clash with bird 0.
                if (a >= HornetAmount)
                {
                    HornetRec[a] = Away;
                }
                else if (Step(ref HornetRec[a], a + 5, HornetOn, src.Width, src.Height, HornetSpeedInt, 3, ref noHealth, 0))
                {
                    RivalBatch.Draw(Hornet, HornetRec[a], src, Color.White);
                }
            }
            RivalBatch.End();
            Blasts(RivalBatch, gameTime, 5, 19);
        }

        public void Geisha1(SpriteBatch RivalBatch, GameTime gameTime)
        {
            Named(RivalBatch, gameTime, ref GeishaRec, ref Geisha1Health, 1);
        }

        public void Geisha2(SpriteBatch RivalBatch, GameTime gameTime)
        {
            Named(RivalBatch, gameTime, ref Geisha2Rec, ref Geisha2Health, 2);
        }

        public void Ninja1(SpriteBatch RivalBatch, GameTime gameTime)
        {
            Named(RivalBatch, gameTime, ref NinjaRec, ref ninjaHealth, 3);
        }

        public void Ninja2(SpriteBatch RivalBatch, GameTime gameTime)
        {
            Named(RivalBatch, gameTime, ref NinjaRec2, ref ninjaHealth2, 4);
        }

        /// <summary>
        /// Boss slot 1: boss 1 (a five-frame sheet) or boss 3 (drawn whole).
        /// </summary>
        public void BossSprite(SpriteBatch RivalBatch, GameTime gameTime)
        {
            Animate(ref BossSource, BossTexture, Boss1On && BossTime % 4 == 0);
            Boss(RivalBatch, gameTime, ref BossRec, ref BossColor, ref BounceLeft, ref BounceUp, ref BossTime, 50,
                Boss1On || Boss3On, Boss1On ? BossTexture : Boss3Texture, Boss1On ? BossSource : null);
        }

        /// <summary>
        /// Boss slot 2: boss 4 (a sheet like boss 1), boss 5 or boss 2 (both drawn whole).
        /// </summary>
        public void BossSprite2(SpriteBatch RivalBatch, GameTime gameTime)
        {
            Animate(ref Boss4Source, Boss4, Boss4On && BossTime2 % 4 == 0);
            Boss(RivalBatch, gameTime, ref BossRec2, ref BossColor2, ref BounceLeft2, ref BounceUp2, ref BossTime2, 49,
                Boss2On, Boss4On ? Boss4 : Boss5On ? Boss5Texture : Boss2Texture, Boss4On ? Boss4Source : null);
        }

        /// <summary>
        /// Draws the slot's current explosion frame centred on at, then advances the frame
        /// (ExplosionSource[slot].X) every third call, counted by expltick[slot]. A finished
        /// animation draws nothing until its frame is set back to 0.
        /// </summary>
        public void Explode(SpriteBatch RivalBatch, Rectangle at, int slot, GameTime gameTime)
        {
            if (ExplosionSource[slot].X >= ExploEnd)
            {
                return;
            }
            // Bosses get a blast as big as they are; small enemies and the player's 2x2 point 64 px.
            int size = Math.Max(64, Math.Max(at.Width, at.Height));
            RivalBatch.Begin();
            RivalBatch.Draw(Exlpo, new Rectangle(at.Center.X - size / 2, at.Center.Y - size / 2, size, size),
                new Rectangle(ExplosionSource[slot].X, 0, 64, 64), Color.White);
            RivalBatch.End();
            if (++expltick[slot] > 2)
            {
                expltick[slot] = 0;
                ExplosionSource[slot].X += 64;
            }
        }

        /// <summary>
        /// One frame of one enemy slot; true when it is on screen to draw. A rectangle Game1
        /// parked since the last frame (X or Y past the surface) is a kill, which leaves a coin and
        /// an explosion where the enemy was last drawn. While the wave is on, a free slot respawns
        /// above the playfield; a live enemy falls by fall and sways by sway, turning at the edges.
        /// </summary>
        bool Step(ref Rectangle r, int slot, bool on, int w, int h, int fall, int sway, ref int health, int full)
        {
            if (Parked(r) && !Parked(seen[slot]))
            {
                Kill(seen[slot], slot, 1);
            }
            EnemyHit[slot] = false;
            ShowPart[slot] = false;
            if (!on || Parked(r))
            {
                // Free slots hold full health, since Game1 tests bird health on every shot.
                health = full;
                r = on ? new Rectangle(rng.Next(FieldLeft, FieldRight - w), -h - rng.Next(300), w, h) : Away;
                dir[slot] = rng.Next(2) * 2 - 1;
            }
            else
            {
                r.Y += fall;
                r.X += sway * dir[slot];
                if (r.X < FieldLeft || r.Right > FieldRight)
                {
                    dir[slot] = -dir[slot];
                    r.X = Math.Clamp(r.X, FieldLeft, FieldRight - r.Width);
                }
            }
            seen[slot] = r;
            return !Parked(r);
        }

        // A geisha (slots 1-2) or ninja (slots 3-4), flashing red on the frame it is hit. Geishas
        // drift down while strafing at GeishaSpeed and respawn with 2 health (three hits).
        // Ninjas fall faster and, while NinjaSwitch is set, stop at Y 60 and hold the line.
        void Named(SpriteBatch b, GameTime gameTime, ref Rectangle r, ref int health, int slot)
        {
            bool ninja = slot > 2;
            Rectangle src = ninja ? Frame(63, 70, 3, 64) : Frame(32, 32, 4, 32);
            int fall = !ninja ? 1 : NinjaSwitch && r.Y >= 60 ? 0 : 2;
            bool show = Step(ref r, slot, ninja ? NinjaOn : GeishaOn, src.Width, src.Height, fall,
                ninja ? 4 : GeishaSpeed, ref health, ninja ? NinjaResetHealth : 2);
            Color tint = Flash(slot, Color.White);
            b.Begin();
            if (show)
            {
                b.Draw(ninja ? Ninja : GeishaTexture, r, src, tint);
            }
            b.End();
            Blasts(b, gameTime, slot, slot);
        }

        /// <summary>
        /// One boss slot. A kill (ShowPart) leaves an explosion and five coins where it was. While
        /// the slot is on, the boss enters from above, fades in one alpha step a frame up to
        /// exactly 255 (only then can it hurt or be hit), and bounces around the upper playfield
        /// with left and up as its directions. An idle slot stays transparent and parked.
        /// </summary>
        void Boss(SpriteBatch b, GameTime gameTime, ref Rectangle rec, ref Color col,
            ref bool left, ref bool up, ref int time, int slot, bool on, Texture2D tex, Rectangle? src)
        {
            if (ShowPart[slot])
            {
                Kill(rec, slot, 5);
            }
            ShowPart[slot] = EnemyHit[slot] = false;
            if (!on)
            {
                col.A = 0;
                rec = Away;
            }
            else
            {
                // Alpha 0 means a fresh boss: its first frame, or after a kill or a reset.
                if (col.A == 0)
                {
                    rec = new Rectangle(253, -146, 104, 146);
                }
                if (col.A < 255)
                {
                    col.A++;
                }
                time++;
                rec.X += left ? -2 : 2;
                rec.Y += up ? -1 : 1;
                if (rec.X <= FieldLeft)
                {
                    left = false;
                }
                if (rec.Right >= FieldRight)
                {
                    left = true;
                }
                if (rec.Y >= 120)
                {
                    up = true;
                }
                if (rec.Y <= 10)
                {
                    up = false;
                }
            }
            Color tint = Flash(slot, col);
            b.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            if (on)
            {
                b.Draw(tex, rec, src, tint);
            }
            b.End();
            Blasts(b, gameTime, slot, slot);
        }

        // Drops coins spread across where an enemy died and starts its explosion there.
        void Kill(Rectangle at, int slot, int coins)
        {
            for (int k = 1; k <= coins; k++)
            {
                PowerUpNumber %= powerupamount;
                int x = at.X + k * at.Width / (coins + 1);
                PowerUpRectangle[PowerUpNumber++] = new Rectangle(x - 10, at.Center.Y - 10, 20, 20);
            }
            blastAt[slot] = at;
            ExplosionSource[slot].X = 0;
            expltick[slot] = 0;
        }

        // Plays the running explosions of slots from..to; called outside Rival's own Begin/End.
        void Blasts(SpriteBatch b, GameTime gameTime, int from, int to)
        {
            for (int s = from; s <= to; s++)
            {
                if (!Parked(blastAt[s]))
                {
                    Explode(b, blastAt[s], s, gameTime);
                    if (ExplosionSource[s].X >= ExploEnd)
                    {
                        blastAt[s] = Away;
                    }
                }
            }
        }

        // A hit (ColorBool) tints the sprite red for one frame; the flag is spent here.
        Color Flash(int slot, Color c)
        {
            if (ColorBool[slot])
            {
                c = new Color(255, 90, 90, (int)c.A);
            }
            ColorBool[slot] = false;
            return c;
        }

        // Launches into free bullets below n: a pattern-1 shot every few frames (more often the
        // more bullets SpriteCount allows), a swaying pattern-2 shot every 8 frames while
        // Boss2Pattern, and a fan of up to 7 pattern-3 shots every 50 frames. Pattern-1 speeds
        // run from Spec to GameSpeed (negative ones are lobbed upward first).
        void Fire(int n)
        {
            Point p;
            int i = Free(Rivalrec, n);
            if (i >= 0 && TheTime % Math.Max(2, 60 / Math.Max(n, 1)) == 0 && Muzzle(false, out p))
            {
                RivalX[i] = p.X - 6;
                RivalY[i] = p.Y;
                RivalSpeed[i] = randomiser(Spec, GameSpeed, rng.Next());
                Angel[i] = randomiser(-PossPattern1Angel, PossPattern1Angel, rng.Next());
            }
            i = Free(Pattern2Rec, n);
            if (i >= 0 && Boss2Pattern && TheTime % 8 == 0 && Muzzle(false, out p))
            {
                Pattern2Rec[i] = new Rectangle(p.X - 6, p.Y, 12, 16);
            }
            if (TheTime % 50 == 0 && Muzzle(true, out p))
            {
                for (int k = -3; k <= 3; k++)
                {
                    i = Free(Pattern3Rec, Math.Min(n, Pattern3Amount));
                    if (i < 0)
                    {
                        break;
                    }
                    Pattern3Rec[i] = new Rectangle(p.X - 7, p.Y, 14, 14);
                    fanDx[i] = k * PossPat3Angle / 3;
                }
            }
        }

        // Picks where a bullet leaves from: an opaque boss, or a geisha, ninja or (while
        // ShowDefender) bird in the upper playfield, so shots never start on top of the player.
        // Fans come only from bosses, and from geishas while GeishaBulletSwitch is set.
        bool Muzzle(bool fan, out Point at)
        {
            shooters.Clear();
            if (BossColor.A == 255)
            {
                shooters.Add(BossRec);
            }
            if (BossColor2.A == 255)
            {
                shooters.Add(BossRec2);
            }
            if (!fan || GeishaBulletSwitch)
            {
                shooters.Add(GeishaRec);
                shooters.Add(Geisha2Rec);
            }
            if (!fan)
            {
                shooters.Add(NinjaRec);
                shooters.Add(NinjaRec2);
                if (ShowDefender)
                {
                    shooters.AddRange(BirdRec);
                }
            }
            shooters.RemoveAll(r => r.Y <= 0 || r.Bottom >= 300 || r.X >= 640);
            at = Point.Zero;
            if (shooters.Count == 0)
            {
                return false;
            }
            Rectangle s = shooters[rng.Next(shooters.Count)];
            at = new Point(s.Center.X, s.Bottom);
            return true;
        }

        // Pattern-1 hitboxes follow RivalX/RivalY, so a bullet Game1 parks stops being lethal.
        void Rebuild()
        {
            for (int i = 0; i < Shots; i++)
            {
                Rivalrec[i] = new Rectangle(RivalX[i], RivalY[i], 12, 12);
            }
        }

        // Source rectangle of the current frame of a one-row sheet; frames change every 3 frames.
        Rectangle Frame(int w, int h, int frames, int stride)
        {
            return new Rectangle(TheTime / 3 % frames * stride, 0, w, h);
        }

        // Steps a one-row sheet to its next frame, wrapping at the texture's width.
        static void Animate(ref Rectangle src, Texture2D tex, bool step)
        {
            if (step)
            {
                src.X += src.Width;
                if (src.Right > tex.Width)
                {
                    src.X = 0;
                }
            }
        }

        // Moves a bullet in play; one that leaves the playfield is parked.
        static void Move(ref Rectangle r, int dx, int dy)
        {
            if (InPlay(r))
            {
                r.X += dx;
                r.Y += dy;
                if (!InPlay(r))
                {
                    r = Gone;
                }
            }
        }

        // First bullet below n that is out of play, or -1.
        static int Free(Rectangle[] pool, int n)
        {
            for (int i = 0; i < n; i++)
            {
                if (!InPlay(pool[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        static void DrawInPlay(SpriteBatch b, Texture2D tex, Rectangle r)
        {
            if (InPlay(r))
            {
                b.Draw(tex, r, Color.White);
            }
        }

        // Bullets and coins count while inside the playfield band and not far above the top.
        static bool InPlay(Rectangle r)
        {
            return r.X > 120 && r.X < 480 && r.Y > -60 && r.Y < 480;
        }

        // Game1 parks killed enemies with X or Y 1000, anywhere past the 640x480 surface.
        static bool Parked(Rectangle r)
        {
            return r.X >= 640 || r.Y >= 480;
        }
    }
}
