/*
 * Menu command that begins a new game by making a fresh LevelStage the current stage in
 * StateManager, which starts at level 1 with the default 3 lives.
 */
using CthulhuDomain.Services;
using Microsoft.Xna.Framework.Input;

namespace CthulhuDomain.StageManagement
{
    public class StartMenuCommand : MenuCommand
    {
        public StartMenuCommand(Keys key, IGameServiceProvider gameServiceProvider) : base(gameServiceProvider)
        {
        }

        public override void Execute()
        {
            StateManager.CurrentStage = new LevelStage(GameServiceProvider);
        }
    }
}
