namespace CthulhuDomain.StageManagement
{
  /// <summary>
  /// An base class for implementation of factories for stages.
  /// there are several factories. One for each stage, Menu, Level,
  /// etc. All this specific factories are instantiated when the method
  /// GetFactory is called and the return value is a valid instance of specific
  /// factory class. 
  /// The following diagram shows visually the relationship
  /// with the pattern:
  /// 
  ///     Creator                              Product            
  /// ---------------------                 --------------------  
  ///  FactoryMethod(): product             Operation()   
  ///                      <*               /                 
  ///                       \              /    
  ///                        ^            ^ 
  ///                        \            /
  ///                         \          /
  ///                         ConcreteCreator
  ///                         -------------------------
  ///                          FactoryMethod(): product       
  /// </summary>
  public abstract class StageFactory
  {
    /// <summary>
    /// A property to obtain the service manger for the stage to
    /// be instantiated by the factory.
    /// </summary>
    public static IGameServiceProvider GameServiceManager { get; set; }


    /// <summary>
    /// A enumeration used by the GetFactory method to determine
    /// the factory to be instantiated. This enumeration could
    /// be useful for the class factory that will return an appropiate
    /// instance to an object creation.
    /// </summary>
    public enum eTypeStage
    {
      /// <summary>
      /// None and any unlisted value fall back to the menu factory in GetFactory instead of
      /// throwing.
      /// </summary>
      None = 0,
      Menu = 1,
      Level = 2,
      GameOver = 3,
      /// <summary>
      /// GetFactory returns a factory for this value, but that factory throws NotSupportedException
      /// when asked to create the stage.
      /// </summary>
      HallOfFame = 4
    }

    /// <summary>
    /// This method is a class factory that will return an instance
    /// to an adequate factory based on the argument's value to the
    /// method. The argument should be based on the enum eTypeStage
    /// which set the kind of stage produced by the factory.
    /// </summary>
    /// <param name="type">The type of object the factory will produce,
    /// is based on the eTypeStage enum.</param>
    /// <param name="gameServiceProvider">
    /// An instance to a valid implemenation of the IGameServiceProvider
    /// interface that allows access to resources rely on the Game.</param>
    /// <returns>An instance of a class based on the parameter.</returns>
    public static StageFactory GetFactory(eTypeStage type, IGameServiceProvider gameServiceProvider)
    {
      // The provider is stored in a static property before the switch, so a later call replaces it
      // for every factory, including ones already returned.
      GameServiceManager = gameServiceProvider;
      switch (type)
      {
        case eTypeStage.Menu:
          return new MenuFactory();
        case eTypeStage.Level:
          return new LevelFactory();
        case eTypeStage.HallOfFame:
          return new HallOfFameFactory();
        case eTypeStage.GameOver:
          return new GameOverFactory();
        default:
          // An unknown type gives the menu, so this method never throws.
          return new MenuFactory();
      }
    }
    /// <summary>
    /// This method is used to create an instance (object) of the stage
    /// produced by the factory.
    /// </summary>
    /// <returns>An instance to a valid implementation of a Stage</returns>
    public abstract Stage CreateEntity();
  }
}
