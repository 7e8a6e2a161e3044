using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PesterOuya
{
    /// <summary>
    /// The maths pickup ("Dollor") and its two decoys. Game1 moves them by writing these fields;
    /// the numbers on them are drawn by Text.
    /// </summary>
    public class PowerUp
    {
        // Pickup and decoys share one square size. Text draws their numbers 20 px in and 30 px
        // down, which lands near the middle of a 50 px square.
        const int Size = 50;

        public Texture2D PowerUpTexture;
        // Parked below the screen until MathReset drops the pickup in above the lane.
        public int PowerUpX = 300;
        public int PowerUpY = 900;
        public int PowerUpSpeed;
        public int PowerUpSeed;
        // The decoys wait above the screen inside the lane (X 200 to 440), where no ship can
        // reach them.
        public Rectangle Decoy1 = new Rectangle(230, -200, Size, Size);
        public Rectangle Decoy2 = new Rectangle(380, -200, Size, Size);
        public bool ShowDecoy;

        /// <summary>
        /// Built from PowerUpX and PowerUpY on every read, so it always follows where Game1 last
        /// put the pickup.
        /// </summary>
        public Rectangle PowerUpRec
        {
            get { return new Rectangle(PowerUpX, PowerUpY, Size, Size); }
        }
    }
}
