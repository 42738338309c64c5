/*
 * Runs one playable level. The first Update builds the content lazily: the enemy army from the
 * setup entry whose ID matches Level, the player centred at the bottom of the screen, and the
 * score and collision managers. It then sets the Content flag so this work is not repeated. Each
 * Update after that asks ScoreManager for a result from the army and player and passes that
 * result's text to the floating messages. It then moves power-ups and shots and updates the army
 * and player. When no setup entry matches the level, Update returns GameOver with the current
 * score instead.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using CthulhuDomain.GameEntities;
using CthulhuDomain.Services;

namespace CthulhuDomain.StageManagement
{
    public sealed class LevelStage : Stage
    {
        /// <summary>
        /// Bit flags for the parts that are loaded lazily; only Content exists, and it is tested
        /// with a bitwise AND.
        /// </summary>
        [Flags]
        public enum eLinkedInfoLoaded : long
        {
            None = 0,
            Content = 1 << 0,
        }

        /// <summary>
        /// Default speed of 3, copied into Shoots as a float on every Update.
        /// </summary>
        private double _bulletSpeed = 3;
        public eLinkedInfoLoaded LinkedInfoLoaded { get; set; }
        /// <summary>
        /// Life points carried over from the previous stage; a value of zero or less makes
        /// EnsureContent give the player 3 instead.
        /// </summary>
        private int CurrentLifePoint { get; set; }
        public override IColor BackgroundColor { get; set; }
        private DomainEntity Player { get; set; }
        private DomainEntityMatrix Army { get; set; }
        private StageMessageList Messages { get; set; }
        public StagePowerUpList PowerUps { get; set; }
        public StageShootList Shoots { get; set; }

        /// <summary>
        /// Starts a fresh game at level 1; CurrentLifePoint stays 0, so the player later gets the
        /// default 3 lives.
        /// </summary>
        public LevelStage(IGameServiceProvider gameServiceManager)
        {
            Level = 1;

            GameServiceProvider = gameServiceManager;
            BackgroundColor = new ColorAdapter(Color.MidnightBlue);
            BackgroundColor = new ColorAdapter(Color.Black);

            PowerUps = new StagePowerUpList(gameServiceManager);
            Shoots = new StageShootList(gameServiceManager);
            Messages = new StageMessageList(GameServiceProvider);
        }

        /// <summary>
        /// Continues at the given level with the life points taken from the previous stage's
        /// result.
        /// </summary>
        public LevelStage(IGameServiceProvider gameServiceManager, StateManagerResult stateManagerResult, int level)
        {
            GameServiceProvider = gameServiceManager;
            BackgroundColor = new ColorAdapter(Color.MidnightBlue);
            BackgroundColor = new ColorAdapter(Color.Black);

            CurrentLifePoint = stateManagerResult.LifePoints;
            Level = level;

            PowerUps = new StagePowerUpList(gameServiceManager);
            Shoots = new StageShootList(gameServiceManager);
            Messages = new StageMessageList(GameServiceProvider);
        }

        public double BulletSpeed
        {
            get
            {
                return _bulletSpeed;
            }
            set
            {
                _bulletSpeed = value;
            }
        }

        public override void Initialize()
        {

        }

        public override void LoadContent()
        {

        }

        public override StateManagerResult Update(IRectangle context, Keys[] pressedKeys, IGameTime gameTime)
        {

            // Content is built here rather than in LoadContent, so a level with no setup entry is
            // caught on its first frame.
            if (!EnsureContent()) return new StateManagerResult(eStateManagerResult.GameOver, 0, StateManager.CurrentScore);

            // The score manager's result is also what this stage returns, so it decides whether
            // play continues.
            var managerResult = ScoreManager.Update(Army, Player);

            Messages.Update(managerResult.ResultText);

            PowerUps.Update(context);

            // Set every frame, so a change to BulletSpeed also reaches shots already in flight.
            Shoots.BulletSpeed = (float)BulletSpeed;
            Shoots.Update(context);

            Army.Update(context, gameTime);
            Player.Update(context, pressedKeys);

            return managerResult;
        }

        public override void Draw()
        {
            // The null checks let Draw run before EnsureContent has created Army and Player.
            if (Messages != null && Messages.Count > 0) Messages.Draw(GameServiceProvider.SpriteBatch);
            if (PowerUps != null) PowerUps.Draw(GameServiceProvider.SpriteBatch);
            if (Shoots != null) Shoots.Draw(GameServiceProvider.SpriteBatch);
            if (Army != null) Army.Draw(GameServiceProvider.SpriteBatch);
            if (Player != null) Player.Draw(GameServiceProvider.SpriteBatch);

            ScoreManager.Draw();
        }

        private bool EnsureContent()
        {
            var result = false;

            // Once loaded, returning early keeps the army and player, with their state, between
            // frames.
            if (Convert.ToBoolean(LinkedInfoLoaded & eLinkedInfoLoaded.Content)) return true;

            // SingleOrDefault throws if more than one setup entry has the same ID.
            if (GameServiceProvider.ContentManager.LoadSetUp().SingleOrDefault(x => x.ID == Level) != null)
            {
                var matrixConfiguration = GameServiceProvider.ContentManager.LoadSetUp().SingleOrDefault(x => x.ID == Level);

                if (matrixConfiguration != null) Army = new DomainEntityMatrix(matrixConfiguration.Schema);
                Army.LoadContent(GameServiceProvider.ContentManager, GameServiceProvider.Context);

                // Example: an 800 by 600 context and a 40 by 20 player give a start at (380, 580),
                // centred horizontally with the player's bottom edge on the screen's bottom.
                var startPosition = new Vector2Adapter(GameServiceProvider.Context.Width / 2 - DomainFactory.GetFactory(DomainFactory.eTypeEntity.Player).CreateEntity(GameServiceProvider.ContentManager).Width / 2,
                                                       GameServiceProvider.Context.Height - DomainFactory.GetFactory(DomainFactory.eTypeEntity.Player).CreateEntity(GameServiceProvider.ContentManager).Height);
                // Falls back to 3 lives when none were carried over, as on a new game from the
                // start menu.
                Player = DomainFactory.GetFactory(DomainFactory.eTypeEntity.Player).CreateEntity(GameServiceProvider.ContentManager, new PlayerState
                                                                                                                                                  {
                                                                                                                                                      LifePoints = CurrentLifePoint > 0 ? CurrentLifePoint : 3,
                                                                                                                                                      StartingPosition = startPosition
                                                                                                                                                  });

                ScoreManager.Initialize(GameServiceProvider);
                ScoreManager.LoadContent();

                // The collision manager receives this stage, whose Shoots and PowerUps lists are
                // public.
                CollisionManager.Initialize(GameServiceProvider, this);

                // The flag is set only on success, so a missing setup entry is tried again on the
                // next Update.
                LinkedInfoLoaded |= eLinkedInfoLoaded.Content;
                result = true;
            }

            return result;
        }
    }
}
