namespace CthulhuDomain.StageManagement
{
  /// <summary>
  /// This is a concrete implementation of the StageFactory,
  /// this class produces specific instances of MenuStage.
  /// </summary>
  public class MenuFactory : StageFactory
  {
    /// <summary>
    /// This method is used to create an instance (object) of the MenuStage.
    /// </summary>
    /// <returns>An instance of MenuStage</returns>
    public override Stage CreateEntity()
    {
      // The menu gets the provider that the most recent GetFactory call stored.
      return new MenuStage(GameServiceManager);
    }
  }
}
