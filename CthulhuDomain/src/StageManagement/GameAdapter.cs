using Microsoft.Xna.Framework;
namespace CthulhuDomain.StageManagement
{
  /// <summary>
  /// An implementation of a concrete Adapter class to be used with the IGame interface.
  /// </summary>
  public class GameAdapter : IGame
  {
    /// <summary>
    /// This member object is an instance to a Microsoft.Xna.Framework.Game class
    /// type, instantiating the class GameAdapter with an instance as stated before
    /// will cause the Adaptee member object to be an instance of it. All calls to the
    /// methods (that are same in the adapted class) will be redirected to this member
    /// object.
    /// </summary>
    private Game Adaptee { get; set; }

    /// <summary>
    /// This is the constructor for the class. This class is used as an Adapter of 
    /// an XNA Framework implementation. The constructor of the class expect
    /// an instance to the XNA Framework's Game class which is going to be
    /// adapted to the syntax supported by the domain (IGame interface implementation).
    /// </summary>
    /// <param name="game"><see cref="IGame"/>An instance to a XNA Game class.</param>
    public GameAdapter(Game game)
    {
      // The XNA Game is kept by reference, so IGame calls act on that same running game.
      Adaptee = game;
    }

    /// <summary>
    /// Partially redefined method, this method is used to handle the closing
    /// of the game inside the XNA Framework.
    /// </summary>
    public void Exit()
    {
      // Passes the call on to XNA, which ends the game loop.
      Adaptee.Exit();
    }
  }
}
