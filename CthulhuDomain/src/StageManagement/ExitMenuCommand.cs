/*
 * Menu command that ends the game by calling Exit on the game object that the base MenuCommand
 * takes from the service provider.
 */
using CthulhuDomain.Services;

namespace CthulhuDomain.StageManagement
{
    public class ExitMenuCommand : MenuCommand
    {
        public ExitMenuCommand(IGameServiceProvider gameServiceProvider) : base(gameServiceProvider)
        {
        }

        public override void Execute()
        {
            Game.Exit();
        }
    }
}
