namespace CthulhuDomain.StageManagement
{
  /// <summary>
  /// This is a concrete implementation of the StageFactory,
  /// this class produces specific instances of GameOverStage.
  /// </summary>
  public class GameOverFactory : StageFactory
  {
    /// <summary>
    /// This method is used to create an instance (object) of the GameOverStage.
    /// </summary>
    /// <returns>An instance of GameOverStage</returns>
    public override Stage CreateEntity()
    {
      // The score is always 0 here; a real score needs the GameOverStage constructor called
      // directly.
      return new GameOverStage(GameServiceManager, 0);
    }
  }
}
