using System.Collections.Generic;
using System.Linq;
using CthulhuDomain.Services;
using CthulhuDomain.StageManagement;
using CthulhuDomain.Strategies;

namespace CthulhuDomain.GameEntities
{
  /// <summary>
  /// A class corresponding to the enemy entity for the game.
  /// </summary>
  public sealed class Cthulhu : DomainEntity
  {
    /// <summary>
    /// The enemy has a fixed 50 by 31 box, and its shots and power-ups spawn from its bottom edge
    /// at Y plus Height.
    /// </summary>
    private int _height = 31, _width = 50;
    private IContentManager contentManager;
    private float speed = 2.0f;
    public Cthulhu()
    {
      pos = new Vector2Adapter(0, 0);
      FrameColumns = 1;
      Shoots = new List<DomainEntity>();
      PowerUps = new List<DomainEntity>();
      // An enemy is worth 1000 points at first, and this value shrinks as it moves down.
      Score = new Score( 1000);
    }

    public Cthulhu(IVector2 position)
    {
      pos = position;
      FrameColumns = 1;
      Shoots = new List<DomainEntity>();
      PowerUps = new List<DomainEntity>();
      Score = new Score( 1000);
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
      get { return speed; }
      set { speed = value; }
    }

    /// <summary>
    /// This property returns the current entity's position. The entity's
    /// position is kind of this entity will be standing in and depending of
    /// the entity's Height and Width properties. Each time the entity moves
    /// down, its score is reduced by 100 while it stays above 200.
    /// </summary>
    public override IVector2 Position
    {
      get { return pos; }
      set
      {
        var oldPos = pos;
        pos = value;
        // Each downward move takes 100 points while the score is above 200, so the value drops
        // 1000, 900, and so on to a floor of 200.
        if (pos.Y > oldPos.Y && Score.Amount > 200)
        {
          Score.Amount -= 100;
        }
      }
    }

    protected override int Mpf
    {
      // An animation frame lasts 190 ms.
      get { return 190 ; }
    }

    public override int Damage
    {get{return 3;} }
    public IContentManager ContentManager
    {
      get { return contentManager; }
      set { contentManager = value; }
    }

    /// <summary>
    /// This method is used to update the entity. The user will normally
    /// use an instance of a IGameTime interface passed as an argument to
    /// compare the last update and handle this to update the entity.
    /// In his implementation overriden of this method the user could
    /// handle: move the lasers, move the enemies, move the player, etc.
    /// </summary>
    /// <param name="context"> The context (border) is used check the
    /// lasers and the player position. The context cannot be use 
    /// to allow interaction with the enemy lasers.</param>
    /// <param name="time">The amount of time elapsed since the last
    /// time the update function was called.</param>
    public override void Update(IRectangle context, IGameTime time)
    {
      // Entities that left the context are removed before they are moved, so none of them moves
      // again.
      RemoveEntityOutOfContext();
      foreach (var item in Shoots.Where(item => item != null))
      {
        // Each shot's speed is reset to BulletSpeed on every update.
        item.Speed = BulletSpeed;
        item.Move(context);
      }
      foreach (var item in PowerUps.Where(item => item != null))
      {
        item.Move(context);
      }
      timeSinceLastFrame += time.ElapsedGameTime.Milliseconds;
      if (timeSinceLastFrame > Mpf)
      {
        // Subtracting keeps the leftover milliseconds, so at 16 ms per tick with 190 ms frames the
        // drift does not add up. A single long tick still advances only one frame.
        timeSinceLastFrame -= Mpf;
        CurrentFrame += 1;
      }
    }

    /// <summary>
    /// This method draws sprites associated with this entity using
    /// the specified spriteBatch and a color based on its life points,
    /// followed by its shoots and power ups.
    /// </summary>
    public override void Draw(ISpriteBatch spriteBatch)
    {
      // The enemy's tint shows its remaining life, and its shots and power-ups are drawn after it,
      // on top.
      Draw(spriteBatch, ColorByLifePoint(LifePoint), 1.0f, 1);
      RemoveEntityOutOfContext();
      foreach (var item in Shoots.Where(item => item != null))
      {
        item.Draw(spriteBatch);
      }

      foreach (var item in PowerUps.Where(item => item != null))
      {
        item.Draw(spriteBatch, new ColorAdapter(Microsoft.Xna.Framework.Color.White));
      }
    }

    internal override void AddShoot()
    {
      // The shot starts at the enemy's bottom edge and moves down; it goes to the stage list
      // through CollisionManager, not to this entity's Shoots.
      var shoot = new Shoot(new Vector2Adapter(Position.X, Position.Y + Height))
      {
        Texture = ProtoTypeChild.Texture
      };
      shoot.MovementStrategy = new VerticalMovement(shoot, eDirection.Down);
      CollisionManager.AddShoot(shoot);
    }

    internal override void AddPowerUp()
    {
      // RandomNext excludes its upper bound, so the power-up type is 1 through 8.
      var type = (PowerUpFactory.ePowerUp)StaticRandomNumberGenerator.RandomNext(1, 9);
      var factory = PowerUpFactory.GetFactory(type);
      var powerupEntity = factory.CreatePowerUp(ContentManager);
      powerupEntity.Position = new Vector2Adapter(Position.X, Position.Y + Height);
      powerupEntity.Texture = TextureByType(ContentManager, type);
      powerupEntity.MovementStrategy = new VerticalMovement(powerupEntity, eDirection.Down);
      // Needs ContentManager to have been set on this enemy, and needs CollisionManager to have
      // been initialised with a stage.
      CollisionManager.AddPowerUp(powerupEntity);
    }
  }
}
