using CthulhuDomain.StageManagement;
using CthulhuDomain.Strategies;

namespace CthulhuDomain.GameEntities
{
  /// <summary>
  /// This is a concrete implementation of the DomainFactory,
  /// this class produces specific instances of Bang (explosion) entities.
  /// </summary>
  public class BangFactory : DomainFactory
  {

    /// <summary>
    /// This method creates a default explosion entity.
    /// </summary>
    /// <param name="manager">The game content manager.</param>
    /// <returns>An instance of Bang</returns>
    public override DomainEntity CreateEntity(IContentManager manager)
    {
      // The default explosion has one life point and starts at the origin.
      return CreateEntity(
        manager,
        new BangState
        {
          LifePoints = 1,
          StartingPosition = new Vector2Adapter(0, 0)
        });
    }

    public override DomainEntity CreateEntity(IContentManager manager, EntityState state)
    {
      // The starting position and life points come from the state, and the "Boom" texture is
      // loaded through the given manager on every call.
      var bang = new Bang(state.StartingPosition)
      {
        LifePoint = state.LifePoints,
        Texture = manager.LoadTexture("Boom"),
      };
      // The strategy is attached after construction because it needs a reference to the entity
      // being built.
      bang.MovementStrategy = new VerticalMovement(bang);
      return bang;
    }

  }
}
