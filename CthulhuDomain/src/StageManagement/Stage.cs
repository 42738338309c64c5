/*
 * Abstract base for a game screen: subclasses load content, advance the screen in Update from the
 * screen rectangle, pressed keys and game time, report a StateManagerResult, and draw; the base
 * only stores the service provider, font and level number they share.
 */
using CthulhuDomain.Services;
using Microsoft.Xna.Framework.Input;



namespace CthulhuDomain.StageManagement
{
    public abstract class Stage
    {
        public abstract IColor BackgroundColor
        {
            get;
            set;
        }

        #region Attributes
        private IGameServiceProvider _gameServiceProvider;
        /// <summary>
        /// Only subclasses can read or replace the service provider.
        /// </summary>
        protected IGameServiceProvider GameServiceProvider
        {
            get { return _gameServiceProvider; }
            set { _gameServiceProvider = value; }
        }
        
        private IGraphicResource _font;
        public IGraphicResource Font
        {
            get { return _font; }
            set { _font = value; }
        }

        private int _level;
        public virtual int Level
        {
            get { return _level; }
            set { _level = value; }
        }

        #endregion

        public abstract void LoadContent();

        // Contract to update stage
        public abstract StateManagerResult Update(IRectangle context, Keys[] pressedKeys, IGameTime gameTime);

        public abstract void Draw();

        public abstract void Initialize();
    }
}
