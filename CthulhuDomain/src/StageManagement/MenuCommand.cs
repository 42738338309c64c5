/*
 * Base for menu actions. It caches the game, content manager and sprite batch from the service
 * provider, and its key-checking Execute calls the overridable Execute only when Key is among the
 * pressed keys.
 */
using System.Linq;
using CthulhuDomain.Services;
using Microsoft.Xna.Framework.Input;

namespace CthulhuDomain.StageManagement
{
    public abstract class MenuCommand
    {
        protected Keys Key;
        protected IGame Game;

        protected IGameServiceProvider GameServiceProvider { get; set; }
        protected IContentManager ContentManager { get; set; }
        protected ISpriteBatch SpriteBatch { get; set; }

        protected MenuCommand(IGameServiceProvider gameServiceProvider)
        {
            // Enter is the default trigger, and the base Execute does nothing unless a subclass
            // overrides it.
            Key = Keys.Enter;

            GameServiceProvider = gameServiceProvider;

            Game = gameServiceProvider.Game;
            ContentManager = gameServiceProvider.ContentManager;
            SpriteBatch = gameServiceProvider.SpriteBatch;
        }

        public virtual void Execute() { }

        public void Execute(Keys[] keys)
        {
            if (keys.Contains(Key))
                Execute();
        }
    }
}
