namespace CthulhuDomain.GameEntities
{
  /// <summary>
  /// This abstract class should define and determine the power to be
  /// used by the enemies. The power is a feature defined via implementors
  /// that should define specific powers to be implemented by a configuration
  /// factory. This class will allow the enemies to got a default configuration
  /// and amount of different power instances to override the basic configuration
  /// for an enemy.
  /// </summary>
  public abstract class PowerImplementator : IPowerImplementator
  {
    /// <summary>
    /// The type of power to be used. This enum allows the implementation
    /// to determine the intention of the power by class or subclass (concrete implementor)
    /// and the application runs to smothly to the source code to determine a way
    /// without use of bool to this purpose. Many factories could have been used
    /// to solved this task, but a instance of a power that we could share between multiple
    /// enemies would handle much memory minimum to be used. The factory will
    /// pass this object assigned by refence to an enemy to be used as the enemies power.
    /// </summary>
    protected PowerUpFactory.ePowerUp typePowerUp;
    /// <summary>
    /// Determine the affectation that the power would have when used.
    /// </summary>
    protected eTargetEntity targetEntity;

    /// <summary>
    /// Three main targets for all kind of powers.
    /// </summary>
    public enum eTargetEntity
    {
      /// <summary>
      /// None is the default value of the field when no target has been assigned.
      /// </summary>
      None, Player, Army
    }
    /// <summary>
    /// An string definition (optional).
    /// </summary>
    public string TextMessage { get; set; }

    /// <summary>
    /// Subclasses (implementors) should implement specific power instances.
    /// </summary>
    /// <param name="player">Reference to the player entity. Notice that enemy entities
    /// should implements specific kind of powers (smarter than players perhaps) that
    /// will operate over other enemies, relating to team possibilities implementation. </param>
    /// <param name="army">Reference to the army of enemies. This parameter is
    /// relevant for a class implementor and its affectation.</param>
    public abstract void Execute(ref DomainEntity player, ref DomainEntityMatrix army);

  }
}
