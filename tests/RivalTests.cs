/*
 * Checks the Rival side of a round: shooting a bird, a bird landing on the ship, the boss fade-in
 * with its hit rule, and the randomiser's range. Live steps 92 frames after entering a round so
 * that play has started. Birds and coins are placed and inspected through the arrays returned by
 * Get. The tests rely on these being the game's own arrays, so an edit to birds[0] changes the
 * bird in play.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace PesterOuya.Tests
{
    public class RivalTests
    {
        // A round past its count-in, with the first birds still above the screen.
        static void Live(Game1 game)
        {
            game.ToRound();
            // Ninety-two frames clear the count-in, so StartGame can be asserted.
            game.Frames(92);
            Assert.True(game.Get<bool>("Textinst.StartGame"));
        }

        [Fact]
        public void ShotBirdScoresIsParkedAndDropsACoinWhereItDied()
        {
            Play.WithGame(game =>
            {
                Live(game);
                var ship = game.Get<Rectangle>("Oncominginst.PlayerRec");
                var birds = game.Get<Rectangle[]>("Rivalinst.BirdRec");
                // The bird is put 150 pixels straight above the ship, in its line of fire.
                birds[0] = new Rectangle(ship.X, ship.Y - 150, 32, 32);
                var coins = game.Get<Rectangle[]>("Rivalinst.PowerUpRectangle");
                Play.Hold(Keys.Z);
                // Steps at most 30 frames and stops as soon as the score changes.
                for (int i = 0; i < 30 && game.Get<int>("Textinst.IntScore") == 0; i++)
                {
                    game.Frames(1);
                }
                Play.Hold();
                // One bird is worth 50.
                Assert.Equal(50, game.Get<int>("Textinst.IntScore"));
                // A dead bird is moved off the 480-pixel-high play area, either above it or below
                // it.
                Assert.True(birds[0].Y < 0 || birds[0].Y >= 480, "the dead bird is still in play");
                // A coin must lie in the band the bird died in: up to 250 pixels above the ship,
                // and between 40 left of it and 70 right of it.
                Assert.Contains(coins, c => c.Y > ship.Y - 250 && c.Y < ship.Y && c.X > ship.X - 40 && c.X < ship.X + 70);
                Assert.False(game.Get<bool>("CollisionDetect"));
            });
        }

        [Fact]
        public void BirdFallingOntoTheShipKillsItWithAnExplosionAndCostsALife()
        {
            Play.WithGame(game =>
            {
                Live(game);
                var point = game.Get<Rectangle>("Oncominginst.Oncomingrec");
                // A 32-wide bird placed 16 left of Oncomingrec's X is centred on it, 40 pixels
                // above.
                game.Get<Rectangle[]>("Rivalinst.BirdRec")[0] = new Rectangle(point.X - 16, point.Y - 40, 32, 32);
                game.Frames(15);
                Assert.True(game.Get<bool>("CollisionDetect"));
                // A source X above 0 shows the explosion animation has started.
                Assert.True(game.Get<Rectangle[]>("Rivalinst.ExplosionSource")[0].X > 0);
                game.Frames(60);
                // Sixty more frames let the death play out before IntLives is checked.
                Assert.Equal(2, game.Get<int>("Textinst.IntLives"));
            });
        }

        [Fact]
        public void BossFadesInAndCanBeHitOnlyAtFullAlpha()
        {
            Play.WithGame(game =>
            {
                Live(game);
                // Jumping to loop 5 brings on the boss. After 60 frames its alpha is still only
                // partway up.
                game.Set("GameLoop", 5);
                game.Frames(60);
                var alpha = game.Get<Color>("Rivalinst.BossColor").A;
                Assert.InRange(alpha, 40, 70);
                Assert.True(game.Get<bool>("Rivalinst.Boss1On"));

                // Firing with the boss held above the ship: no damage until it is opaque.
                var ship = game.Get<Rectangle>("Oncominginst.PlayerRec");
                void ShootBoss(int frames)
                {
                    Play.Hold(Keys.Z);
                    for (int i = 0; i < frames; i++)
                    {
                        // The boss is set again every frame so it stays 200 pixels above the ship,
                        // centred (104 wide, so 52 either side), whatever its own movement does.
                        game.Set("Rivalinst.BossRec", new Rectangle(ship.Center.X - 52, ship.Y - 200, 104, 146));
                        game.Frames(1);
                    }
                    Play.Hold();
                }
                ShootBoss(15);
                // Fifteen frames of fire at partial alpha leave BossHealth at 100.
                Assert.Equal(100, game.Get<int>("Rivalinst.BossHealth"));

                // Alpha 250 lets it reach 255 within the next 25 frames, after which hits land and
                // health falls below 100.
                game.Set("Rivalinst.BossColor", new Color(255, 255, 255, 250));
                ShootBoss(25);
                Assert.Equal(255, game.Get<Color>("Rivalinst.BossColor").A);
                Assert.InRange(game.Get<int>("Rivalinst.BossHealth"), 0, 99);
            });
        }

        [Fact]
        public void RandomiserStaysInItsRangeRepeatsForASeedAndTakesAnEmptyRange()
        {
            var rival = new Rival();
            // Five hundred seeds must stay within −600..−500 and reach both ends, so the range is
            // inclusive.
            var rolls = Enumerable.Range(0, 500).Select(seed => rival.randomiser(-600, -500, seed)).ToList();
            Assert.All(rolls, r => Assert.InRange(r, -600, -500));
            Assert.Contains(-600, rolls);
            Assert.Contains(-500, rolls);
            Assert.Equal(rival.randomiser(1, 9, 42), rival.randomiser(1, 9, 42));
            // With max below min (1, 0), the result is min.
            Assert.Equal(1, rival.randomiser(1, 0, 7));
        }
    }
}
