/*
 * Static hub that runs the current stage. Initialize must be called first to store the services
 * and start the menu stage; the game loop then calls LoadContent, Update and Draw. Update reads
 * each stage's result and swaps in a new level stage or a game-over stage, carrying lives and
 * score forward. Draw clears to the stage's background colour and wraps the stage's drawing in one
 * sprite batch Begin and End pair.
 */
using System;
using CthulhuDomain.StageManagement;
using Microsoft.Xna.Framework;

namespace CthulhuDomain.Services
{
	public class StateManager
	{
        /// <summary>
        /// Lazy singleton with double-checked locking; volatile keeps the second check from seeing
        /// a half-built instance.
        /// </summary>
        private static volatile StateManager instance;
        private static readonly object syncRoot = new Object();

        public static StateManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new StateManager();
                    }
                }

                return instance;
            }
        }
        
		public static IGameServiceProvider GameServiceManager { get; set; }

		public static Stage CurrentStage { get; set; }

		protected static int Level { get; set; }

		public static long CurrentScore = 0;

		public static void Initialize(IGameServiceProvider gameServiceManager)
		{
			GameServiceManager = gameServiceManager;

			CurrentStage = StageFactory.GetFactory(StageFactory.eTypeStage.Menu, GameServiceManager).CreateEntity();
            
            CurrentStage.Initialize();
		}

		public static void LoadContent()
		{
			CurrentStage.LoadContent();
		}

		public static void Update(Microsoft.Xna.Framework.Input.Keys[] pressedKeys,IGameTime gameTime)
		{
			// Level is refreshed from the stage each frame so that ++Level below gives the next
			// number; for example, finishing level 2 starts level 3.
			Level = CurrentStage.Level;

			StateManagerResult result = CurrentStage.Update(GameServiceManager.Context, pressedKeys, gameTime);

			switch (result.Result)
			{

				case eStateManagerResult.NewLevel:

					// result.Score is already the running total, so it replaces the one kept for a
					// game over that follows a completed level.
					CurrentScore = result.Score;

					CurrentStage = new LevelStage(GameServiceManager, new StateManagerResult(result.Result, result.LifePoints, result.Score), ++Level);

					break;
				case eStateManagerResult.GameOver:

					CurrentStage = new GameOverStage(GameServiceManager, result.Score);

					break;
				case eStateManagerResult.Exit:break;
				default:
					break;
			}
		}

		public static void Draw()
		{
			if (GameServiceManager.SpriteBatch.GraphicsDevice != null)
				//draw background color
				if (CurrentStage != null)
					if (CurrentStage.BackgroundColor != null)
						GameServiceManager.SpriteBatch.GraphicsDevice.Clear(CurrentStage.BackgroundColor.Adaptee);

			if (GameServiceManager.SpriteBatch != null)
				GameServiceManager.SpriteBatch.Begin();

			if (CurrentStage != null)
				CurrentStage.Draw();

			if (GameServiceManager.SpriteBatch != null)
				GameServiceManager.SpriteBatch.End();
		}	
	}
}
