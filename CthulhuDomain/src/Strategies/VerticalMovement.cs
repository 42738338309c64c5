/*
 * Moves its entity straight up or down by the entity's speed on each call, replacing the position
 * with a new vector.
 */
using CthulhuDomain.GameEntities;

namespace CthulhuDomain.Strategies
{
  public class VerticalMovement : MovementStrategy
  {
    public DomainEntity.eDirection Direction { get; set; }

    public VerticalMovement(DomainEntity subject) : base(subject) { }
    
    public VerticalMovement(DomainEntity subject, DomainEntity.eDirection direction) : base(subject)
    {
      this.Direction = direction;
    }
    
    public override void Move(IRectangle context)
    {
      Vector2Adapter vpos = null;
      switch (Direction)
      {
        case DomainEntity.eDirection.Up:
          // Up subtracts from Y because screen Y grows downward: at Y 300 and speed 5, the shot
          // moves to 295.
          vpos = new Vector2Adapter(Subject.Position.X, Subject.Position.Y - (Subject.Speed));
          break;
        case DomainEntity.eDirection.Down:
          vpos = new Vector2Adapter(Subject.Position.X, Subject.Position.Y + (Subject.Speed));
          break;
      }      
      Subject.Position = vpos;
    }
  }
}
