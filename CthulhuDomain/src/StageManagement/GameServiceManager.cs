using CthulhuDomain.Services;

namespace CthulhuDomain.StageManagement
{
  /// <summary>
  /// This class is used to provide game services to the Domain classes.
  /// The Domain classes should use services provided like IContentManager
  /// to load content and provide game related features required for
  /// logic controls a story line, for example. 
  /// Game services definition like ContentManager, SpriteBatch, GraphicDevice,
  /// etc. are required because different framework will handle this
  /// services in different ways. In XNA Framework the connection between all
  /// require game services are handled by the main Game class, it define
  /// a ContentManger, GraphicDevice, and define the SpriteBatch in the Draw method.
  /// </summary>
  public class GameServiceManager : IGameServiceProvider
  {
    /// <summary>
    /// All four services are plain settable references; the manager does not create, copy or
    /// dispose any of them.
    /// </summary>
    private IGame _game;
    private IContentManager _contentManager;
    private ISpriteBatch _spriteBatch;
    private IRectangle _context;

    /// <summary>
    /// This constructor sets all the game services provided by the manager.
    /// </summary>
    /// <param name="game">An implementation of IGame.</param>
    /// <param name="contentManager">An implementation of IContentManager.</param>
    /// <param name="spriteBatch">An implementation of ISpriteBatch.</param>
    /// <param name="context">The interaction area of the game.</param>
    public GameServiceManager(IGame game, IContentManager contentManager, ISpriteBatch spriteBatch, IRectangle context)
    {
      // The properties are set in the constructor but can be replaced later, and anyone holding
      // this provider sees the change.
      Game = game;
      ContentManager = contentManager;
      SpriteBatch = spriteBatch;
      // The context is the rectangle in which the game's entities interact.
      Context = context;
    }

    /// <summary>
    /// This member object is an instance to a IGame interface, a class
    /// should implement the IGame interface instance to create an instance
    /// of this and use this member object to control the actions executed by
    /// the game instance.
    /// </summary>
    public IGame Game
    {
      get { return _game; }
      set { _game = value; }
    }
    /// <summary>
    /// This member object is an instance to a IContentManager interface, a class
    /// should implement the IContentManager interface instance to create an instance
    /// of this and use this member object to load content from various sources.
    /// </summary>
    public IContentManager ContentManager
    {
      get { return _contentManager; }
      set { _contentManager = value; }
    }

    /// <summary>
    /// This member object is an instance to a ISpriteBatch interface, a class
    /// should implement the ISpriteBatch interface instance to create an instance
    /// of this and use this member object to draw 2D scenarios.
    /// </summary>
    public ISpriteBatch SpriteBatch
    {
      get { return _spriteBatch; }
      set { _spriteBatch = value; }
    }

    /// <summary>
    /// This member object is an instance to a IRectangle interface, the 
    /// context is the interaction area showed or not in the game display
    /// </summary>
    public IRectangle Context
    {
      get { return _context; }
      set { _context = value; }
    }
  }
}
