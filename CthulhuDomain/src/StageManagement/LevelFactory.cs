namespace CthulhuDomain.StageManagement
{
  /// <summary>
  /// This is a concrete implementation of the StageFactory,
  /// this class produces specific instances of LevelStage.
  /// </summary>
  public class LevelFactory : StageFactory
  {
    /// <summary>
    /// This method is used to create an instance (object) of the LevelStage.
    /// </summary>
    /// <returns>An instance of LevelStage</returns>
    public override Stage CreateEntity()
    {
      // The level gets the provider that the most recent GetFactory call stored.
      return new LevelStage(GameServiceManager);
    }
  }
}
