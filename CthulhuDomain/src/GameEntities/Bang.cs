using CthulhuDomain.Services;
using CthulhuDomain.Strategies;

namespace CthulhuDomain.GameEntities
{
  /// <summary>
  /// A class corresponding to the explosion entity for the game.
  /// </summary>
  public sealed class Bang : DomainEntity
  {
    /// <summary>
    /// The explosion has a fixed 35 by 35 box that the factory does not change.
    /// </summary>
    private int _height = 35,_width = 35;
    private float _speed;

    public Bang()
    {
      // With a speed of zero, the VerticalMovement strategy set by the factory leaves the
      // explosion where it was placed.
      Speed = 0;
      pos = new Vector2Adapter(0, 0);
      FrameColumns = 1;
      // The explosion is worth zero points, so a score taken from it adds nothing.
      Score = new Score( 0);
    }

    /// <summary>
    /// CollisionManager uses this overload to place the explosion at the centre height of the enemy
    /// that was destroyed.
    /// </summary>
    public Bang(IVector2 position)
    {
      Speed = 0;
     pos = position;
      FrameColumns = 1;
      Score = new Score(0);
    }
    /// <summary>
    /// This property returns the entity's height. Each entity could calcule
    /// perfectly well its height. Many implementations could be very usefull
    /// taking this properties into account. For example: image based entity,
    /// normal shape based entity, inherited height from a extended shape,
    /// etc.
    /// </summary>
    public override int Height
    {
      get
      {
        return _height;
      }
      set
      {
        _height = value;
      }
    }

    /// <summary>
    /// This property returns the entity's width. Each entity could calcule
    /// perfectly well its width. Many implementations could be very usefull
    /// taking this properties into account. For example: image based entity,
    /// normal shape based entity, inherited width from a extended shape,
    /// etc.
    /// </summary>
    public override int Width
    {
      get
      {
        return _width;
      }
      set
      {
        _width = value;
      }
    }

    /// <summary>
    /// This property corresponds to the movement speed of the entity.
    /// This speed simples defines how faster the entity is going to move
    /// or stop, depends on how the strategy is trying to move the entity.
    /// </summary>
    public override float Speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    /// <summary>
    /// This property returns the current entity's position. The entity's
    /// position is kind of this entity will be standing in and depending of
    /// the entity's Height and Width properties. A set this position usually
    /// depends on the implemented strategy to be used with the entity. For example:
    /// set the position to the entity based on a PositionalMovementStrategy
    /// could lead to the entity to simple moves instantaneously to the new
    /// position where a VerticalMovementStrategy will move the entity gradually
    /// to its destination (based on his speed property).
    /// </summary>
    public override IVector2 Position
    {
      get { return pos; }
      set { pos = value; }
    }


    /// <summary>
    /// An explosion deals no damage, so a collision with it never lowers anyone's life points.
    /// </summary>
    public override int Damage
    {get{return 0;}}
    /// <summary>
    /// This method draws sprites associated with this object using
    /// the specified spriteBatch and a white color filter.
    /// </summary>
    public override void Draw(ISpriteBatch spriteBatch)
    {
      // Draws with a white tint, which leaves the texture colours as they are.
      Draw(spriteBatch, new ColorAdapter(Microsoft.Xna.Framework.Color.White));
    }

    /// <summary>
    /// This method is used to update the entity. The user will normally
    /// use an instance of a IGameTime interface passed as an argument to
    /// compare the last update and handle this to update the entity.
    /// Each update consumes one life point of the explosion.
    /// </summary>
    /// <param name="context"> The context (border) is used check the
    /// lasers and the player position. The context cannot be use 
    /// to allow interaction with the enemy lasers.</param>
    /// <param name="time">The amount of time elapsed since the last
    /// time the update function was called.</param>
    public override void Update(IRectangle context, IGameTime time)
    {
      // The base update runs first so the frame advances before this update's life point is spent.
      base.Update(context, time);
      // Each update takes one life point, so the entity's life measures how many updates the
      // explosion lasts.
      LifePoint--;
    }

  }
}
