using CthulhuDomain.StageManagement;
using CthulhuDomain.Strategies;

namespace CthulhuDomain.GameEntities
{
  /// <summary>
  /// An base class for implementation of factories for entities
  /// there are several factories. One for the cthulhu, another for
  /// the player, boss, etc. This class is necesary to be used and
  /// avoid messy code at the very moment to create entities.
  /// </summary>
  public abstract class DomainFactory
  {
	  /// <summary>
	  /// A enumeration used by the GetFactory method to determine
	  /// the factory to be instantiated. This enumeration could
	  /// be useful for the class factory that will return an appropiate
	  /// instance to an object creation.
	  /// </summary>
    public enum eTypeEntity
	  {
		  /// <summary>
		  /// None is not a factory; GetFactory throws for it.
		  /// </summary>
		  None = 0, Cthulhu = 1, Player = 2,
      Shoot = 3, Bang = 4
	  }

    /// <summary>
	/// This method is a class utility used to return a valid
	/// instance to an especific factory for a entity based on the type
	/// of entity that objects the factory will create.
	/// </summary>
	/// <param name="type">The type of entity to create by the factory.</param>
	/// <returns>An instance of a valid implementation of a DomainFactory</returns>
    public static DomainFactory GetFactory(eTypeEntity type)
    {
      // Every call returns a new factory object, and no factory is cached.
      switch (type)
      {
        case eTypeEntity.Cthulhu:
          return new CthulhuFactory();
        case eTypeEntity.Player:
          return new PlayerFactory();
        case eTypeEntity.Shoot:
          return new ShootFactory();
        case eTypeEntity.Bang:
          return new BangFactory();
        default:
          // None, or any value cast from an int that is not listed, ends here.
          throw new System.ComponentModel.InvalidEnumArgumentException();
      }
    }

		/// <summary>
		/// This method is used to create an instance (object)
		/// of the factory to produce entities.
		/// </summary>
		/// <param name="manager">The game content manager.</param>
		/// <returns>An instance to the entity that was created.</returns>
    public abstract DomainEntity CreateEntity(IContentManager manager);


		/// <summary>
		/// This method is to be used to produce an entity with
		/// an entity state to determine the changes of the final
		/// object.
		/// </summary>
		/// <param name="manager">The game content manager.</param>
		/// <param name="state">The entity state to apply to the
		/// object.</param>
		/// <returns>An instance to the entity that was created.</returns>
    public abstract DomainEntity CreateEntity(IContentManager manager, EntityState state);

  }
}
