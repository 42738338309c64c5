using Invaders;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System.Linq;

using C = CthulhuDomain;
using S = CthulhuDomain.Services;
/// <summary>
/// This is the main type for your game
/// </summary>
namespace Invaders
{
    public class CthulhuInvaders : Game
    {

        #region FIELDS

        #endregion


        #region PRIVATES

        protected C.GameEntities.DomainEntityMatrix  Army { get; set; }
        protected C.GameEntities.DomainEntity Player { get; set; }
        protected GraphicsDeviceManager Graphics { get; set; }
        protected C.IContentManager ManagerAdapter { get; set; }
        protected C.ISpriteBatch SpriteBatch { get; set; }
        /// <summary>
        /// This reads the window bounds live on every access.
        /// </summary>
        protected Rectangle ClientBounds { get { return this.Window.ClientBounds; } }
        protected C.IRectangle Context { get; set; }

        #endregion


        public CthulhuInvaders()
        {
            Graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            Graphics.IsFullScreen = false;

            // The later assignment wins, so the game always starts full screen and the false above
            // has no effect.
            Graphics.IsFullScreen = true;


        }


        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            SpriteBatch = new C.SpriteBatchAdapter(this.GraphicsDevice);
            ManagerAdapter = new C.ContentManagerAdapter(this.Content);
            // The screen area is copied once at initialisation, so later window size changes do
            // not reach the state manager.
            Context = new C.RectangleAdapter(ClientBounds.X, ClientBounds.Y, ClientBounds.Width, ClientBounds.Height);
            var  serviceManager = new CthulhuDomain.StageManagement.GameServiceManager(new CthulhuDomain.StageManagement.GameAdapter(this), ManagerAdapter, SpriteBatch, Context);
            
            // The state manager must be initialised before LoadContent, Update or Draw call into
            // it.
            S.StateManager.Initialize(serviceManager);

            // The base call comes last because XNA creates the graphics device before Initialize
            // and calls LoadContent from inside base.Initialize.
            base.Initialize();
        }

 
        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            S.StateManager.LoadContent();
        }

 
        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Escape is checked before the state manager runs, so Exit is requested even if the
            // current screen also handles the key.
            if (GetPressedKeys().Contains(Keys.Escape)) Exit();

            // The keyboard is read again here rather than reusing the earlier array, so this
            // update can see a slightly later key state.
            S.StateManager.Update(GetPressedKeys(), new S.GameTimeAdapter(gameTime));

            base.Update(gameTime);
        }

 
        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            S.StateManager.Draw();
            
            base.Draw(gameTime);
        }

        private static Keys[] GetPressedKeys() { return Keyboard.GetState(PlayerIndex.One).GetPressedKeys(); }
    }
}
