using Microsoft.Xna.Framework.Input;

namespace CthulhuDomain.StageManagement
{
  /// <summary>
  /// This is a concrete implementation of the MenuCommandFactory,
  /// this class produces specific instances of StartMenuCommand.
  /// </summary>
  public class StartCommandFactory : MenuCommandFactory
  {
    /// <summary>
    /// This method is used to create an instance (object) of StartMenuCommand.
    /// </summary>
    /// <param name="gameServiceProvider">An implementation
    /// of IGameServiceProvider to access game resources and services.</param>
    /// <returns>StartMenuCommand</returns>
    public override MenuCommand CreateCommand(IGameServiceProvider gameServiceProvider)
    {
      // The start command is bound to the S key.
      return new StartMenuCommand(Keys.S, gameServiceProvider);
    }
  }
}
