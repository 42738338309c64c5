/*
 * Drives the whole game through Host, one StateManager Update and Draw per Frame call, and checks
 * each job by what the RecordingBatch recorded: texture names, positions, colours and texts. Each
 * test builds its own Host, which resets the score and re-initialises the static managers, so a
 * second Host in one test starts a fresh game. High scores written during a test stay until that
 * test ends. Tests that need a level begin with Started, whose Enter frame leaves the menu.
 */
using System.Collections.Generic;
using System.Linq;
using CthulhuDomain.GameEntities;
using CthulhuDomain.Services;
using CthulhuDomain.StageManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static CthulhuDomain.Tests.Host;

namespace CthulhuDomain.Tests
{
    /// <summary>One test a job of the game, driven through StateManager with the pressed keys.</summary>
    public class JobTests : GameTest
    {
        /// <summary>
        /// Single throws unless exactly one alien1 was drawn, so it also checks that one alien is
        /// left.
        /// </summary>
        private static Drawn Alien(List<Drawn> frame) { return frame.Single(d => d.Name == "alien1"); }

        [Fact]
        public void Job2_UpAndDownMoveTheSelectionWithoutWrapping()
        {
            var host = new Host(Level(1, 1, (0, 0, 1)));

            // With no key, Start is marked; Down twice stays on Exit and Up twice stays on Start,
            // so the selection stops at both ends.
            Assert.Equal(new[] { "*  Start", " Exit" }, Texts(host.Frame()));
            Assert.Equal(new[] { " Start", "*  Exit" }, Texts(host.Frame(Keys.Down)));
            Assert.Equal(new[] { " Start", "*  Exit" }, Texts(host.Frame(Keys.Down)));
            Assert.Equal(new[] { "*  Start", " Exit" }, Texts(host.Frame(Keys.Up)));
            Assert.Equal(new[] { "*  Start", " Exit" }, Texts(host.Frame(Keys.Up)));
        }

        [Fact]
        public void Job3_EnterOnExitExitsTheGame()
        {
            var host = new Host(Level(1, 1, (0, 0, 1)));

            // Down moves the mark to Exit, so the Enter of the next frame picks Exit.
            host.Frame(Keys.Down);
            host.Frame(Keys.Enter);

            Assert.True(host.Game.Exited);
        }

        [Fact]
        public void Job4_EnterOnStartOpensLevelOneWithItsArmyThePlayerAndTheTopBar()
        {
            var five = Level(1, 1, (0, 0, 1), (0, 1, 1), (0, 2, 1), (0, 3, 1), (0, 4, 1));
            // Set-up 2 is passed first, so finding level 1 with five aliens shows the set-up is
            // picked by its ID, not by its order.
            var host = Started(Level(2, 1, (0, 0, 1)), five);

            var frame = host.Frame();

            Assert.False(host.Game.Exited);
            Assert.Equal(1, StateManager.CurrentStage.Level);
            // Set-up 1, centred, after its first step of 4 to the right.
            Assert.Equal(new[] { 279f, 329f, 379f, 429f, 479f }, frame.Where(d => d.Name == "alien1").Select(d => d.X));
            var ship = frame.Single(d => d.Name == "ship2");
            Assert.Equal((376f, 430f), (ship.X, ship.Y));
            // The player starts with three hearts.
            Assert.Equal(3, frame.Count(d => d.Name == "heart"));
            Assert.Contains(frame, d => d.Text == "Score:0");
        }

        [Fact]
        public void Job5_TheShipMovesInsideTheScreenAndFiresOneBulletAtATime()
        {
            var host = Started(Level(1, 1, (0, 0, 1)));

            // The ship steps 4 px per frame: 376 + 4 = 380.
            Assert.Equal(380f, host.Frame(Keys.Right).Single(d => d.Name == "ship2").X);
            // A hundred frames of Left would carry it 400 px from 380, past the left edge, so the
            // next frame finds it held at x = 0.
            for (int i = 0; i < 100; i++) host.Frame(Keys.Left);
            Assert.Equal(0f, host.Frame(Keys.Left).Single(d => d.Name == "ship2").X);

            // Space held over three frames still leaves one triangle, because no new bullet is
            // fired while one is in flight.
            host.Frame(Keys.Space);
            host.Frame(Keys.Space);
            Assert.Single(host.Frame(Keys.Space), d => d.Name == "triangle");
        }

        [Fact]
        public void Job6_TheArmyZigzagsDownAndFiresAndDropsPowerUpsAtRandom()
        {
            // Every cell of 10 rows by 5 columns holds an alien of life 1, 50 in all.
            var army = Enumerable.Range(0, 10).SelectMany(r => Enumerable.Range(0, 5).Select(c => (r, c, 1))).ToArray();
            var host = Started(Level(1, 10, army));

            // The alien of column 4, row 0 starts at (475, 25); the ship keeps out of the way.
            var path = Enumerable.Range(0, 70).Select(i => host.Frame(Keys.Left).Where(d => d.Name == "alien1").ElementAt(40)).ToList();
            // Frame 67 is the 68th step of 4 from 475: 475 + 4 × 68 = 747. The next frame steps to
            // 751 and drops 15 to y = 40, and the one after steps back left to 747.
            Assert.Equal((747f, 25f), (path[67].X, path[67].Y));
            Assert.Equal((751f, 40f), (path[68].X, path[68].Y));
            Assert.Equal((747f, 40f), (path[69].X, path[69].Y));

            var powerUps = new[] { "cube", "circle", "star" };
            var seen = new HashSet<string>();
            // Firing and drops are random, so frames run until an esagon and one of the power-up
            // textures have both been drawn, for at most 1500 frames.
            for (int i = 0; i < 1500 && !(seen.Contains("esagon") && seen.Overlaps(powerUps)); i++)
                seen.UnionWith(host.Frame(Keys.Left).Select(d => d.Name));
            Assert.Contains("esagon", seen);
            Assert.True(seen.Overlaps(powerUps));
        }

        [Fact]
        public void Job7_ABulletLowersAnAliensLifeAndAKillScoresAndLeavesAnExplosion()
        {
            // An alien of 2 lives just above where the ship's bullet appears.
            var host = Started(Level(1, 12, (11, 2, 2)));

            // Life 2 draws yellow; the bullet fired on this frame has not yet reached the alien.
            Assert.Equal(Color.Yellow, Alien(host.Frame(Keys.Space)).Color);
            var hit = host.Frame(Keys.Space);
            // One hit leaves life 1, drawn white, and scores nothing; only a kill scores.
            Assert.Equal(Color.White, Alien(hit).Color);
            Assert.Contains(hit, d => d.Text == "Score:0");

            // The next bullet kills, leaving Boom in the alien's place and adding 1000.
            var kill = host.Frame();
            Assert.DoesNotContain(kill, d => d.Name == "alien1");
            Assert.Contains(kill, d => d.Name == "Boom");
            Assert.Contains(kill, d => d.Text == "Score:1000");
        }

        [Fact]
        public void Job8_AnAlienTouchingTheShipTakesItsHeartsAndTheLastEndsTheGame()
        {
            // An alien in the last of 14 rows already reaches the ship at (376, 430), and its
            // touch takes all three hearts.
            var host = Started(Level(1, 14, (13, 2, 1)));

            host.Frame();

            Assert.IsType<GameOverStage>(StateManager.CurrentStage);
        }

        [Fact]
        public void Job9_CatchingAPowerUpAppliesItAndFloatsItsText()
        {
            var host = Started(Level(1, 1, (0, 0, 1)));
            host.Frame();

            // LifeOnTheShip places the power-up at (380, 440), on the unmoved ship, so the next
            // frame catches it.
            CollisionManager.AddPowerUp(LifeOnTheShip(host));

            // The catch floats its text in the ImpactBig font, and the frame after shows the
            // fourth heart.
            Assert.Contains(host.Frame(), d => d.Name == "ImpactBig" && d.Text == "Player gain new Life!");
            Assert.Equal(4, host.Frame().Count(d => d.Name == "heart"));

            // Caught in the same frame as a kill, it applies all the same.
            var killing = Started(Level(1, 12, (11, 2, 1)));
            // The bullet fired here kills on the next frame, the same frame the power-up is
            // caught.
            killing.Frame(Keys.Space);
            CollisionManager.AddPowerUp(LifeOnTheShip(killing));
            Assert.Contains(killing.Frame(), d => d.Text == "Score:1000");
            Assert.Equal(4, killing.Frame().Count(d => d.Name == "heart"));
        }

        [Fact]
        public void Job10_ClearingTheArmyStartsTheNextLevelAndAfterTheLastTheGameEndsWithTheScoreShown()
        {
            // Level 2's alien has life 2, so it needs two shots.
            var host = Started(Level(1, 12, (11, 2, 1)), Level(2, 12, (11, 2, 2)));
            host.Frame();
            // An extra heart in level 1 shows that hearts carry into level 2.
            CollisionManager.AddPowerUp(LifeOnTheShip(host));
            host.Frame(Keys.Space);
            // FramesUntil runs at most 50 frames and fails if level 2 has not begun by then.
            host.FramesUntil(() => StateManager.CurrentStage.Level == 2);

            var level2 = host.Frame(Keys.Space);
            // The untouched life-2 alien draws yellow, while the 4 hearts and the score of 1000
            // carry over.
            Assert.Equal(Color.Yellow, Alien(level2).Color);
            Assert.Equal(4, level2.Count(d => d.Name == "heart"));
            Assert.Contains(level2, d => d.Text == "Score:1000");

            // The second hit kills the level 2 alien for 2000 in all, and with no third set-up the
            // game ends.
            host.Frame(Keys.Space);
            host.FramesUntil(() => StateManager.CurrentStage is GameOverStage);
            // The game-over screen's only text is the one kept score.
            Assert.Equal(new[] { "2000" }, Texts(host.Frame()));
        }

        [Fact]
        public void Job11_GameOverShowsTheBestScoresKeptBetweenRuns()
        {
            // One alien to shoot, and one that walks into the ship on the 14th frame.
            var first = Started(Level(1, 14, (11, 2, 1), (13, 0, 1)));
            // Shooting the row-11 alien scores 1000 before the row-13 alien ends the game.
            first.Frame(Keys.Space);
            first.FramesUntil(() => StateManager.CurrentStage is GameOverStage);
            Assert.Equal(new[] { "1000" }, Texts(first.Frame()));

            // The new Host restarts at 0, but the 1000 of the first run is still kept, so both
            // scores are shown, best first.
            var second = Started(Level(1, 14, (13, 2, 1)));
            second.Frame();
            Assert.Equal(new[] { "1000", "0" }, Texts(second.Frame()));
        }

        private static DomainEntity LifeOnTheShip(Host host)
        {
            var life = PowerUpFactory.GetFactory(PowerUpFactory.ePowerUp.Life).CreatePowerUp(host.Content);
            life.Position = new Vector2Adapter(380, 440);
            return life;
        }
    }
}
