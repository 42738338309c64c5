using System.Linq;
using CthulhuDomain.GameEntities;

namespace CthulhuDomain.Strategies
{
  /// <summary>
  /// Keyboard movement for the player: Left and Right move, Space fires.
  /// </summary>
  public class UserMovement : MovementStrategy
  {
    public UserMovement(DomainEntity subject) : base(subject) { }

    public override void Move(IRectangle context, Microsoft.Xna.Framework.Input.Keys[] keys)
    {
      // Right is allowed while the ship's right edge is within the window, so one step may carry
      // it past by up to Speed.
      if (keys.Contains(Microsoft.Xna.Framework.Input.Keys.Right)) //controllo sull'interno dell'array delle chiavi premute
        if (Subject.Position.X + Subject.Width <= context.Width) //se la posizione della navicella non è avanti alla larghezza della finestra può andare avanti.
          Subject.Position.X += Subject.Speed;

      if (keys.Contains(Microsoft.Xna.Framework.Input.Keys.Left))
        if (Subject.Position.X > 0 )
          Subject.Position.X -= Subject.Speed;
      
      //spazio spara
      if (keys.Contains(Microsoft.Xna.Framework.Input.Keys.Space) && Subject.Shoots.All(x =>x == null))
          Subject.AddShoot();      
    }
  }
}
