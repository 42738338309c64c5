/*
 * Checks the rules beneath the jobs by calling ScoreManager, CollisionManager, DomainEntityMatrix,
 * the factories and GameOverStage directly, with no frames run. Entities are placed by hand so
 * that overlaps are known: the lone alien stands at (275, 25), a bullet at (280, 30) lies on it,
 * and a ship at (600, 430) is out of its way.
 */
using System;
using CthulhuDomain.GameEntities;
using CthulhuDomain.Services;
using CthulhuDomain.StageManagement;
using Xunit;
using static CthulhuDomain.GameEntities.PowerUpFactory;
using static CthulhuDomain.Tests.Host;

namespace CthulhuDomain.Tests
{
    /// <summary>
    /// The rules the jobs rest on, met through the classes LevelStage hands its army and ship to.
    /// </summary>
    public class RuleTests : GameTest
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so Host has reset the score and set
        /// up its services before the stage is built on them.
        /// </summary>
        private readonly Host host = new Host();
        private readonly LevelStage stage;

        public RuleTests()
        {
            stage = new LevelStage(host.Services);
            // Alien bullets added through CollisionManager.AddShoot go into this stage, as the
            // count of stage.Shoots after a hit shows.
            CollisionManager.Initialize(host.Services, stage);
            ScoreManager.Initialize(host.Services);
            ScoreManager.LoadContent();
        }

        /// <summary>An army of one alien with the given life, at (275, 25).</summary>
        private DomainEntityMatrix OneAlien(int life)
        {
            // A set-up of one cell, type 1 with the given life.
            var army = new DomainEntityMatrix(new MatrixConfiguration { SetUp = "{1:" + life + "}" }.Schema);
            army.LoadContent(host.Content, host.Services.Context);
            return army;
        }

        private DomainEntity Ship(int lives, float x, float y)
        {
            return DomainFactory.GetFactory(DomainFactory.eTypeEntity.Player).CreateEntity(host.Content,
                new PlayerState { LifePoints = lives, StartingPosition = new Vector2Adapter(x, y) });
        }

        private DomainEntity Bullet(float x, float y)
        {
            return DomainFactory.GetFactory(DomainFactory.eTypeEntity.Shoot).CreateEntity(host.Content,
                new ShootState { LifePoints = 1, StartingPosition = new Vector2Adapter(x, y) });
        }

        [Fact]
        public void SetUpsReadRowsAndCellsOfTypeAndLife_AndAMalformedCellThrows()
        {
            // The trailing ';' leaves an empty row that is dropped, so the schema is 2 by 2. It is
            // indexed [column, row]: [0, 1] is the first cell of the second row, {1:3}, and [1, 0]
            // is {0:0}.
            var schema = new MatrixConfiguration { SetUp = "{1:2},{0:0};{1:3},{1:1};" }.Schema;

            Assert.Equal((2, 2), (schema.GetLength(0), schema.GetLength(1)));
            var cell = new DomainEntitySetUp(schema[0, 1]);
            Assert.Equal((DomainFactory.eTypeEntity.Cthulhu, 3), (cell.TypeEntity, cell.LifePoint));
            Assert.Equal(DomainFactory.eTypeEntity.None, new DomainEntitySetUp(schema[1, 0]).TypeEntity);
            // Empty rows are dropped and a shorter row is filled out with empty cells.
            var ragged = new MatrixConfiguration { SetUp = "{1:1};;{0:0},{1:2};" }.Schema;
            // Rows "{1:1}" and "{0:0},{1:2}" remain after the empty middle row is dropped, and [1,
            // 0], absent from the first row, is filled as an empty cell.
            Assert.Equal((2, 2), (ragged.GetLength(0), ragged.GetLength(1)));
            Assert.Equal(DomainFactory.eTypeEntity.None, new DomainEntitySetUp(ragged[1, 0]).TypeEntity);
            // A cell with no life part runs past the end of its split, and a type that is not a
            // number fails to parse.
            Assert.Throws<IndexOutOfRangeException>(() => new DomainEntitySetUp("{1}"));
            Assert.Throws<FormatException>(() => new DomainEntitySetUp("{a:1}"));
        }

        [Fact]
        public void AShotIsSpentOnAHit_AndAKillScoresOnceAndLeavesAnExplosion()
        {
            var army = OneAlien(2);
            var ship = Ship(3, 600, 430);

            ship.Shoots.Add(Bullet(280, 30));
            ScoreManager.Update(army, ship);
            // The hit takes life 2 to 1 and removes the bullet from the ship's shoots.
            Assert.Equal(1, army.GetElement(0, 0).LifePoint);
            Assert.Null(ship.GetShoot(0));

            ship.Shoots.Add(Bullet(280, 30));
            // Killing an alien that has never dropped scores 1000 and leaves a Bang in its cell.
            Assert.Equal(1000, ScoreManager.Update(army, ship).Score);
            Assert.IsType<Bang>(army.GetElement(0, 0));

            ship.Shoots.Add(Bullet(280, 30));
            // A bullet on the Bang adds nothing, so the kill scores only once.
            Assert.Equal(1000, ScoreManager.Update(army, ship).Score);
        }

        [Fact]
        public void AlienBulletsAndTouchesTakeHearts_AndTheLastHeartEndsTheGame()
        {
            var army = OneAlien(1);
            var ship = Ship(2, 600, 430);

            // A bullet at (610, 440) lies on the ship at (600, 430).
            CollisionManager.AddShoot(Bullet(610, 440));
            var hit = ScoreManager.Update(army, ship);
            // The ship goes from 2 hearts to 1, and the alien bullet is removed from stage.Shoots.
            Assert.Equal(1, hit.LifePoints);
            Assert.Equal(0, stage.Shoots.Count);

            CollisionManager.AddShoot(Bullet(610, 440));
            Assert.Equal(eStateManagerResult.GameOver, ScoreManager.Update(army, ship).Result);

            // A touch deals 3, more than the 2 hearts left.
            Assert.Equal(eStateManagerResult.GameOver, ScoreManager.Update(army, Ship(2, 280, 30)).Result);

            // The last heart goes in the same pass as a kill: two alien bullets and the ship's one.
            var pair = new DomainEntityMatrix(new MatrixConfiguration { SetUp = "{1:1},{1:1}" }.Schema);
            pair.LoadContent(host.Content, host.Services.Context);
            var killer = Ship(2, 600, 430);
            // This bullet kills the first alien in the same pass in which two alien bullets take
            // both hearts; the kill does not stop the game-over result.
            killer.Shoots.Add(Bullet(280, 30));
            CollisionManager.AddShoot(Bullet(610, 440));
            CollisionManager.AddShoot(Bullet(610, 440));
            Assert.Equal(eStateManagerResult.GameOver, ScoreManager.Update(pair, killer).Result);
        }

        [Fact]
        public void AnAlienIsWorth100LessForEachDrop_ButNotBelow200()
        {
            var army = OneAlien(1);
            var alien = army.GetElement(0, 0);
            // Army.Update runs in the loop's step, and the body counts a drop each time the
            // alien's y passes 25 plus 15 for each drop counted so far, so the loop stops right
            // after the ninth drop.
            for (int drops = 0; drops < 9; army.Update(host.Services.Context, Tick))
                if (alien.Position.Y > 25 + 15 * drops) drops++;

            var ship = Ship(3, 600, 430);
            ship.Shoots.Add(Bullet(alien.Position.X, alien.Position.Y));
            // 1000 less 9 × 100 would be 100, which is below the floor, so the kill scores 200.
            Assert.Equal(200, ScoreManager.Update(army, ship).Score);
        }

        [Fact]
        public void EachPowerUpChangesItsTarget_AndSlowingStopsAtItsFloor()
        {
            var ship = Ship(3, 0, 0);
            var army = OneAlien(1);
            // Each power-up is built with the no-argument CreatePowerUp, and its Power runs on the
            // ship and army by ref.
            void Apply(ePowerUp type, int times)
            {
                for (int i = 0; i < times; i++)
                    ((IPower)GetFactory(type).CreatePowerUp()).Power.Execute(ref ship, ref army);
            }

            Apply(ePowerUp.Life, 1);
            Apply(ePowerUp.Player_Speed, 1);
            Apply(ePowerUp.Army_Speed, 1);
            Apply(ePowerUp.Player_Bullet_Speed, 1);
            Apply(ePowerUp.Army_Bullet_Speed, 1);
            Assert.Equal((4, 5f, 5f, 3f, 4d), (ship.LifePoint, ship.Speed, army.Speed, ship.BulletSpeed, stage.BulletSpeed));

            Apply(ePowerUp.Player_Slow, 5);
            Apply(ePowerUp.Army_Slow, 5);
            Apply(ePowerUp.Player_Bullet_Slow, 5);
            Apply(ePowerUp.Army_Bullet_Slow, 5);
            // Five slows each reach the floors: both speeds stop at 2, and both bullet speeds stop
            // at 1.
            Assert.Equal((2f, 2f, 1f, 1d), (ship.Speed, army.Speed, ship.BulletSpeed, stage.BulletSpeed));
        }

        [Fact]
        public void HighScoresKeepTheBestThree_HighestFirst()
        {
            // Each Draw of a GameOverStage adds its score to those kept.
            foreach (var score in new long[] { 300, 100, 400 })
                new GameOverStage(host.Services, score).Draw();
            // Begin clears what has been recorded so far, so only the last screen's texts are
            // checked.
            host.Batch.Begin();

            new GameOverStage(host.Services, 200).Draw();

            // 100, the fourth best, drops out, and the rest are shown highest first.
            Assert.Equal(new[] { "400", "300", "200" }, Texts(host.Batch.Drawn));
        }
    }
}
