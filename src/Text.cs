using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PesterOuya
{
    /// <summary>
    /// Round values (score, lives, timer, the maths question) and all in-game text. Every drawing
    /// method opens and closes the SpriteBatch it is given, so none may be called between
    /// another Begin and End on that batch.
    /// </summary>
    public class Text
    {
        // The playfield runs from X 200 to 440 of the 640x480 target; the side art covers the
        // rest, so all text stays inside it.
        const float HudLeft = 205;
        const float HudRight = 435;
        const float HudTop = 5;
        const float PlayCentre = 320;
        const float IntroX = 210;
        // About 3 seconds at the game's 30 frames per second, shown as 3, 2, 1.
        const int CountInFrames = 90;
        const int FramesPerCount = 30;
        // Game1 only accepts retry or menu from this TextTick on, so the prompt waits for it.
        const int ControlsReadyTick = 80;
        // 255 drops to 5 over the 50 frames a label is shown.
        const int FadeStep = 5;
        static readonly string[] Symbols = { "+", "-", "x" };

        // Score and round state
        public int IntScore;
        public int IntTimer;
        public int IntLives;
        public int IntHighScore;
        /// <summary>
        /// IntScore with every multiplier applied, worked out again on each PlayerScore call.
        /// </summary>
        public int FullScore;
        public bool NewHighScore;
        public int IntMuliply;
        public int IntWave;
        public float BegginerMultiplyer;
        public float DuoMultiplyer;
        public float ReverseMultiplyer;

        // Flow
        public int TextTick;
        public int CountinTick;
        public bool StartGame;
        public bool Reload;
        public bool GameOverText;
        public bool Pause;

        // The maths question
        /// <summary>
        /// Largest operand a question can use.
        /// </summary>
        public int Difficulty;
        public int IntFirstNumber;
        public int IntDisp1;
        public int IntDisp2;
        public int FirstDecoyNumber;
        public int SecondDecoyNumber;
        public bool BooAnswer;
        public int TextSeed;
        string symbol = "+";
        int answer;
        string question = "";

        // Positions, set by Game1 every frame
        public Vector2 FirstNumberVector;
        public Vector2 DecoyTxt1;
        public Vector2 DecoyTxt2;
        public Vector2 TimerPos;
        public Rectangle CorrecRec;

        // Feedback labels
        public int AlphaCorrect;
        public int AlphaWrong;

        // Look
        public Color TextColor;
        public Color TimerColor;
        public SpriteFont Font1;
        public SpriteFont Font2;
        public SpriteFont Font3;
        public string FirstIntroTxt;
        public string SecondIntroTxt;
        public string ThirdIntroTxt;

        /// <summary>
        /// Does no work: Menu builds and drops one of these every frame.
        /// </summary>
        public Text()
        {
        }

        /// <summary>
        /// Called from Initialize, before LoadContent, so it sets values only: the fonts do not
        /// exist yet.
        /// </summary>
        public void Loadinst()
        {
            // Nothing else sets these three, and a 0 Difficulty or a transparent colour would
            // break the question rolls and hide "READY!!!" and the timer.
            Difficulty = 9;
            TextColor = Color.Yellow;
            TimerColor = Color.White;

            // GameReset and level select overwrite these before a round; they are only a safe
            // start (a timer under 1 would end a round at once).
            IntTimer = 100;
            IntLives = 3;
            IntMuliply = 1;
            IntWave = 1;
            AlphaCorrect = 255;
            AlphaWrong = 255;
            CorrecRec = new Rectangle(0, 550, 0, 0);
            // DrawString throws on null.
            FirstIntroTxt = "";
            SecondIntroTxt = "";
            ThirdIntroTxt = "";
        }

        /// <summary>
        /// The in-game HUD, the pickup numbers and, during game over, the game-over panel.
        /// </summary>
        public void PlayerScore(SpriteBatch batch)
        {
            // Worked out afresh rather than accumulated: this runs twice per frame in play, and
            // GameReset only resets IntScore and IntMuliply.
            double total = (double)IntScore * IntMuliply * Factor(BegginerMultiplyer)
                * Factor(DuoMultiplyer) * Factor(ReverseMultiplyer);
            FullScore = (int)Math.Min(total, int.MaxValue);
            if (BooAnswer)
            {
                WorkOutAnswer();
            }
            // EnemyControls, the second caller, does not run during game over, so this counts
            // once per game-over frame.
            if (GameOverText)
            {
                TextTick++;
            }

            batch.Begin();
            DrawAligned(batch, Font1, "Score " + FullScore, HudLeft, HudTop, Color.White, 0);
            DrawAligned(batch, Font1, "Hi " + IntHighScore, HudRight, HudTop, Color.White, 1);
            DrawAligned(batch, Font1, "x" + IntMuliply, HudLeft, HudTop + Font1.LineSpacing, Color.White, 0);
            // Until both operands are collected the pickup carries the next operand; after that
            // it carries the answer, with a wrong number on each decoy.
            if (BooAnswer)
            {
                DrawAligned(batch, Font1, question, HudRight, HudTop + Font1.LineSpacing, Color.Yellow, 1);
                batch.DrawString(Font1, "" + answer, FirstNumberVector, Color.Yellow);
                batch.DrawString(Font1, "" + FirstDecoyNumber, DecoyTxt1, Color.Yellow);
                batch.DrawString(Font1, "" + SecondDecoyNumber, DecoyTxt2, Color.Yellow);
            }
            else
            {
                batch.DrawString(Font1, "" + IntFirstNumber, FirstNumberVector, Color.Yellow);
            }
            if (GameOverText)
            {
                DrawGameOver(batch);
            }
            batch.End();
        }

        /// <summary>
        /// Runs the count-in of a round entered from level select, then starts the round. Rounds
        /// restarted from game over or the pause menu arrive with StartGame set and skip it.
        /// </summary>
        public void CountIn(SpriteBatch batch)
        {
            if (StartGame)
            {
                return;
            }
            batch.Begin();
            DrawAligned(batch, Font2, "" + (3 - CountinTick / FramesPerCount), PlayCentre, 150, Color.White, 0.5f);
            // The intro lines are padded with spaces by hand to look centred from one X.
            float y = 220;
            batch.DrawString(Font1, FirstIntroTxt, new Vector2(IntroX, y), Color.LightBlue);
            batch.DrawString(Font1, SecondIntroTxt, new Vector2(IntroX, y + Font1.LineSpacing), Color.LightBlue);
            batch.DrawString(Font1, ThirdIntroTxt, new Vector2(IntroX, y + 2 * Font1.LineSpacing), Color.LightBlue);
            batch.End();

            CountinTick++;
            // Nothing else starts a round entered from level select.
            if (CountinTick >= CountInFrames)
            {
                StartGame = true;
            }
        }

        public void Correct(SpriteBatch batch)
        {
            AlphaCorrect = DrawFading(batch, "Correct!", Color.LightGreen, AlphaCorrect);
        }

        public void Wrong(SpriteBatch batch)
        {
            AlphaWrong = DrawFading(batch, "Wrong!", Color.Red, AlphaWrong);
        }

        /// <summary>
        /// The timer beside the first ship. Game1 has already placed TimerPos and drawn the
        /// second ship's copy.
        /// </summary>
        public void ShowTimer(SpriteBatch batch)
        {
            batch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            batch.DrawString(Font3, "" + IntTimer, TimerPos, TimerColor);
            batch.End();
        }

        /// <summary>
        /// Picks the symbol and first operand of the next question. MathReset calls it after
        /// clearing the previous one.
        /// </summary>
        public void RandomSymbol()
        {
            Random roll = new Random(TextSeed);
            symbol = Symbols[roll.Next(Symbols.Length)];
            IntFirstNumber = roll.Next(1, Math.Max(1, Difficulty) + 1);
        }

        // The menu shows each option as "(X 1.5)" and Game1 stores 0 when it is off, so 0 has to
        // count as x1 rather than wipe the score.
        static double Factor(float multiplier)
        {
            return multiplier > 0 ? multiplier : 1;
        }

        // The larger operand goes first, so "-" never gives a negative answer.
        void WorkOutAnswer()
        {
            int high = Math.Max(IntDisp1, IntDisp2);
            int low = Math.Min(IntDisp1, IntDisp2);
            if (symbol == "+")
            {
                answer = high + low;
            }
            else if (symbol == "-")
            {
                answer = high - low;
            }
            else
            {
                answer = high * low;
            }
            question = high + " " + symbol + " " + low + " = ?";
            // Offsets of 1 to 3 keep the decoys close enough to need thought, distinct from the
            // answer and each other, and never negative.
            int offset = 1 + (high + low) % 3;
            FirstDecoyNumber = answer + offset;
            SecondDecoyNumber = answer >= offset ? answer - offset : FirstDecoyNumber + 1;
        }

        void DrawGameOver(SpriteBatch batch)
        {
            float y = 150;
            DrawAligned(batch, Font2, "GAME OVER", PlayCentre, y, Color.Red, 0.5f);
            y += Font2.LineSpacing + 10;
            DrawAligned(batch, Font1, "Score " + FullScore, PlayCentre, y, Color.White, 0.5f);
            y += Font1.LineSpacing;
            if (NewHighScore)
            {
                DrawAligned(batch, Font1, "New High Score!", PlayCentre, y, Color.Yellow, 0.5f);
                y += Font1.LineSpacing;
            }
            if (TextTick >= ControlsReadyTick)
            {
                y += Font1.LineSpacing;
                DrawAligned(batch, Font1, "A / Enter: play again", PlayCentre, y, Color.LightBlue, 0.5f);
                DrawAligned(batch, Font1, "B / Esc: menu", PlayCentre, y + Font1.LineSpacing, Color.LightBlue, 0.5f);
            }
        }

        // Draws the label above the ship at CorrecRec, rising as it fades, and returns the alpha
        // for the next call. Clamped so it never wraps, even from the 0 GameReset leaves.
        int DrawFading(SpriteBatch batch, string label, Color colour, int alpha)
        {
            alpha = MathHelper.Clamp(alpha, 0, 255);
            colour.A = (byte)alpha;
            float rise = (255 - alpha) / 10f;
            batch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            DrawAligned(batch, Font1, label, CorrecRec.X, CorrecRec.Y - 40 - rise, colour, 0.5f);
            batch.End();
            return Math.Max(0, alpha - FadeStep);
        }

        // align 0 puts x at the left edge of the text, 0.5 at its centre and 1 at its right edge.
        static void DrawAligned(SpriteBatch batch, SpriteFont font, string text, float x, float y, Color colour, float align)
        {
            float width = font.MeasureString(text).X;
            batch.DrawString(font, text, new Vector2(x - width * align, y), colour);
        }
    }
}
