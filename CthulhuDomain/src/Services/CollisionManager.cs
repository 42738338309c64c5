using System;
using System.Collections.Generic;
using CthulhuDomain.GameEntities;
using CthulhuDomain.StageManagement;
using Microsoft.Xna.Framework.GamerServices;

namespace CthulhuDomain.Services
{
	/// <summary>
	/// This is a service class implemented in the domain. This class is used as
	/// a standardized way of detecting collisions for an ideated game.
	/// </summary>
  public class CollisionManager
  {
    /// <summary>
    /// The field is volatile so the double-checked lock in Instance never hands out a half-built
    /// object.
    /// </summary>
    private static volatile CollisionManager instance;
    private static readonly object syncRoot = new object();

    /// <summary>
    /// This is a gettter this property getter will manage
    /// the only instance of the CollisionManager.
    /// </summary>
    public static CollisionManager Instance
    {
      get
      {
        if (instance == null)
        {
          lock (syncRoot)
          {
            // Checked again inside the lock because another thread may have created the instance
            // after the first check.
            if (instance == null)
              instance = new CollisionManager();
          }
        }

        return instance;
      }
    }

    /// <summary>
    /// The service provider and the stage are static, not per instance, so Initialize has to run
    /// before any detection or Add/Get call, or CurrentStage is null.
    /// </summary>
    protected static IGameServiceProvider GameServiceManager { get; set; }

    internal static LevelStage CurrentStage { get; set; }
    /// <summary>
    /// This method used to initialize the singleton with several
    /// settings with IGameServiceProvider that allows the instance
    /// to handle state in an easy way.
    /// </summary>
    /// <param name="gameServiceProvider">Cannot be null.</param>
    /// <param name="levelStage">Cannot be null.</param>
    public static void Initialize(IGameServiceProvider gameServiceProvider, LevelStage levelStage)
    {
      GameServiceManager = gameServiceProvider;
      CurrentStage = levelStage;
    }
    /// <summary>
    /// Tests every enemy cell against the player and also runs the shoot and power-up checks for
    /// each cell, so those run once per non-empty cell. StageComplete is added when the matrix
    /// holds no entities.
    /// </summary>
    internal static ScoreManager.CollisionResult DetectCollision(DomainEntityMatrix matrix, DomainEntity player)
    {
      var collision = new ScoreManager.CollisionResult { Amount = 0, ResultType = ScoreManager.CollisionResult.eResultType.None };
      for (int i = 0; i < matrix.XLength; i++)
      {
        for (int j = 0; j < matrix.YLength; j++)
        {
          // Once the player has died, every remaining cell is skipped.
          if (matrix.GetElement(i, j) == null || player==null)
          {
            continue;
          }

          if (matrix.GetElement(i, j).Intersect(player))
          {
            // A player whose life reaches zero through contact comes back as null.
            player = Strike(player, matrix.GetElement(i, j));
            // PlayerDie is set here with "=" instead of "|=", which replaces any flags set before
            // it.
            if (player == null)
            {
              collision.ResultType = ScoreManager.CollisionResult.eResultType.PlayerDie;
            }
            // The break leaves only the inner loop, so the next column is still checked, and with
            // a null player all of it is skipped.
            break;
          }

          collision = CheckPlayerCollision(ref player, matrix, i, j, collision);

          // Checks the enemy cell against the player's shots only while the player is alive.
          if (!Convert.ToBoolean(collision.ResultType & ScoreManager.CollisionResult.eResultType.PlayerDie))
            CheckArmyCollision(player, matrix, i, j, collision);
        }
      }
      // This relies on EntityCount; explosions put into cells by CheckArmyCollision also occupy
      // those cells.
      if (matrix.EntityCount()==0)
        collision.ResultType |= ScoreManager.CollisionResult.eResultType.StageComplete;

      return collision;
    }

    public static void AddPowerUp(DomainEntity powerUp)
    {
      // Throws if the entity is not a PowerUp.
      CurrentStage.PowerUps.Add((PowerUp)powerUp);
    }

    public static void AddShoot(DomainEntity shoot)
    {
      // Throws if the entity is not a Shoot.
      CurrentStage.Shoots.Add((Shoot)shoot);
    }

    public static Shoot GetShoot(int index)
    {
      return CurrentStage.Shoots.Get(index);
    }

    public static PowerUp GetPowerUp(int index)
    {
      return CurrentStage.PowerUps.Get(index);
    }

    private static ScoreManager.CollisionResult CheckPlayerCollision(ref DomainEntity player, DomainEntityMatrix matrix, int x, int y, ScoreManager.CollisionResult result)
    {
      // CheckShoots takes the player by ref, so a shot that ends its life nulls the caller's
      // reference and later cells skip it.
      CheckPowerUps(result, player);
      CheckShoots(result, ref player);
      return result;
    }

    private static void CheckShoots(ScoreManager.CollisionResult result, ref DomainEntity entity)
    {
      // The count is read once, which is safe only because removal waits until after the loop.
      var max = CurrentStage.Shoots.Count;
      var removeAssets = new List<Shoot>();
      for (int i = 0; i < max; i++)
      {
        if (!CurrentStage.Shoots.Get(i).Intersect(entity))
          continue;

        // At most one enemy shot hits per call because of the break below.
        entity = Strike(entity, CurrentStage.Shoots.Get(i));
        if (entity == null)
          result.ResultType |= ScoreManager.CollisionResult.eResultType.PlayerDie;

        // Removal is deferred so the loop's indexes stay valid.
        removeAssets.Add(CurrentStage.Shoots.Get(i));
        break;
      }

      foreach (var asset in removeAssets)
        CurrentStage.Shoots.Remove(asset);
    }

    private static void CheckPowerUps(ScoreManager.CollisionResult result, DomainEntity entity)
    {
      var max = CurrentStage.PowerUps.Count;
      var removeAssets = new List<PowerUp>();
      for (int i = 0; i < max; i++)
      {
        if (!CurrentStage.PowerUps.Get(i).Intersect(entity))
          continue;

        // If several power-ups touch the player, the last one's power and message win; every
        // touched power-up is removed.
        result.ResultType |= ScoreManager.CollisionResult.eResultType.PowerUp;
        result.Modifier = CurrentStage.PowerUps.Get(i).Power;
        result.ResultText = CurrentStage.PowerUps.Get(i).Power.TextMessage;
        removeAssets.Add(CurrentStage.PowerUps.Get(i));
      }

      foreach (var asset in removeAssets)
        CurrentStage.PowerUps.Remove(asset);
    }

    private static void CheckArmyCollision(DomainEntity player, DomainEntityMatrix matrix, int x, int y, ScoreManager.CollisionResult result)
    {
      for (int j = 0; j < player.Shoots.Count; j++)
      {
        if (player.GetShoot(j) == null ||
            !player.GetShoot(j).Intersect(matrix.GetElement(x, y)))
          continue;

        // The amount and damage are read before Strike can replace the cell with null.
        var amount = matrix.GetAmount(x, y);
        var damage = matrix.GetDamage(x, y);
        // The explosion is placed at the enemy's X and half its height down. For example, Y = 100
        // with Height = 31 gives 115, because integer division makes 31/2 equal 15.
        var pos = new Vector2Adapter(matrix.GetElement(x, y).Position.X, matrix.GetElement(x, y).Position.Y + matrix.GetElement(x, y).Height/2);
        // The cell becomes null when the hit brings the enemy's life to zero or below.
        matrix.SetElement(x, y, Strike(matrix.GetElement(x, y), player.GetShoot(j)));
        if (matrix.GetElement(x, y) == null)
        {
          // Points are added only when this shot is the one that brings the enemy to zero.
          result.IncreaseScore(amount);
          
          // Instanciating a factory of the especified type of entity.
          DomainFactory factory = DomainFactory.GetFactory(DomainFactory.eTypeEntity.Bang);
          // The dead enemy is replaced by an explosion with zero life points. Strike does not
          // lower a life that is not above zero, so later shots that hit it turn it back to null.
          DomainEntity bang;
          try
          {
            // Instanciating the factory, specifing the type of entity
            // to be created.
            bang = factory.CreateEntity(GameServiceManager.ContentManager,
              new BangState
              {
                LifePoints = 0,
                StartingPosition = pos
              });
          }
          catch (Exception)
          {
            // Any failure while creating the explosion is reported as this exception, and the
            // original error is dropped.
            throw new GamerServicesNotAvailableException();
          }
          // Assigning the returned entity to the 
          // matrix containing all elements of the army.
          matrix.SetElement(x, y, bang);

        }
        // The shot takes the cell's damage as read before the hit, so a shot that took a life of 3
        // loses 3 itself.
        player.SetShoot(j, Strike(player.GetShoot(j), damage));
      }
    }

    private static DomainEntity Strike(DomainEntity target, DomainEntity damager)
    {
      return Strike(target, damager.Damage);
    }

    /// <summary>
    /// Damage is applied only when the life is above zero. The target becomes null once the life
    /// is 0 or less, so a life of 2 hit by 3 damage ends at -1 and the target is gone.
    /// </summary>
    private static DomainEntity Strike(DomainEntity target, int damage)
    {
      if (target.LifePoint > 0)
        target.LifePoint -= damage;

      if (target.LifePoint <= 0)
        target = null;

      return target;
    }
  }
}
