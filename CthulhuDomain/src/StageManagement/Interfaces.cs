/*
 * Groups the game, which can exit, with its content manager, sprite batch and context rectangle.
 */
namespace CthulhuDomain.StageManagement
{
    public interface IGame
    {
        void Exit();
    }
    public interface IGameServiceProvider
    {
        IGame Game { get; set; }
        IContentManager ContentManager { get; set; } 
        ISpriteBatch SpriteBatch { get; set; } 
        IRectangle Context { get; set; } 
    }
}
