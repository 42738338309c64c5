namespace CthulhuDomain.StageManagement
{
  /// <summary>
  /// This is a concrete implementation of the MenuCommandFactory,
  /// this class produces specific instances of ExitMenuCommand.
  /// </summary>
  public class ExitCommandFactory : MenuCommandFactory
  {
    /// <summary>
    /// This method is used to create an instance (object) of ExitMenuCommand.
    /// </summary>
    /// <param name="gameServiceProvider">An implementation
    /// of IGameServiceProvider to access game resources and services.</param>
    /// <returns>ExitMenuCommand</returns>
    public override MenuCommand CreateCommand(IGameServiceProvider gameServiceProvider)
    {
      // No key is passed here, unlike StartCommandFactory, which binds S.
      return new ExitMenuCommand(gameServiceProvider);
    }
  }
}
