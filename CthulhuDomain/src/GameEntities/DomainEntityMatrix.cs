/*
 * Grid of enemies laid out from a string schema, with one entity per non-empty cell. The
 * constructor sizes the grid from the schema, and LoadContent must run next to create each entity
 * at a computed screen position. Update and Draw then walk every cell and skip nulls. The shared
 * Speed value is pushed into each alien every Update, keeping its sign so each alien keeps its own
 * heading. Accessors let other code read or replace cells, their shots and their power-ups by
 * index.
 */
using CthulhuDomain.Services;
using System.Collections.Generic;

namespace CthulhuDomain.GameEntities
{
  public sealed class DomainEntityMatrix
  {
    /// <summary>
    /// Column count used when centring the grid, whatever the schema's real width is.
    /// </summary>
    private const int DEFAULTSIDE = 5;

    readonly DomainEntity[,] matrix;

    private string[,] Schema { get; set; }
    
    readonly DomainFactory domainFactory;

    readonly int xSide;

    readonly int ySide;
    
    /***Calcola quanti nemici ci sono in presenza sullo schema**/
    public int EntityCount()
    {
        // Counts non-null cells, so aliens cleared in Update no longer count.
        int count = 0;
        for (int i = 0; i < matrix.GetLength(0); i++)
         { 
             int j = 0;
             while (j < matrix.GetLength(1))
             {
                 if (matrix[i, j] != null) count++;
                 j++;
             }
        }
        
        return count;
    }
    
    public DomainEntity[,] Matrix
    {
      get
      {
        return matrix;
      }
    }    
    
    float _speed = 4.0f;
    
    public DomainEntityMatrix(string[,] schema)
    {
      this.Schema = schema;
      xSide = DEFAULTSIDE;
      ySide = DEFAULTSIDE;
      // The matrix dimensions follow the schema, so cell [x, y] always matches Schema[x, y].
      matrix = new DomainEntity[schema.GetLength(0), schema.GetLength(1)];
    }
    
    public void LoadContent(IContentManager Content, IRectangle Context)
    {
      //load all game entity with correct texture and position.
      for (int x = 0; x < Schema.GetLength(0); x++)
      {
        for (int y = 0; y < Schema.GetLength(1); y++)
        {
            // Each schema string is parsed into an entity type and life points; a None type leaves
            // the cell null.
            DomainEntitySetUp config = new DomainEntitySetUp(Schema[x, y]);
            
          //se diverso da stringa nulla crea l'elemento del tipo specificato
          if (config.TypeEntity != DomainFactory.eTypeEntity.None)
          {
            EntityState state = EntityStateFactory.GetFactory(config.TypeEntity).CreateEntityState();
            
            state.LifePoints = config.LifePoint;
            
            // X centres a row of xSide entities. For width 40, screen width 800 and x = 2, it
            // gives 40*2 + 400 - 40*5/2 = 380. Y stacks rows by entity height below a 25-pixel top
            // margin.
            state.StartingPosition = new Vector2Adapter((DomainFactory.GetFactory(config.TypeEntity).CreateEntity(Content)).Width * x + Context.Width / 2 - DomainFactory.GetFactory(config.TypeEntity).CreateEntity(Content).Width * this.xSide / 2,
              (DomainFactory.GetFactory(config.TypeEntity).CreateEntity(Content).Height) * y + 25);
            
            matrix[x, y] = DomainFactory.GetFactory(config.TypeEntity).CreateEntity(Content, state);
            
            // Aliens start at the army speed; Update reapplies it every frame with each alien's
            // own sign.
            matrix[x, y].Speed = Speed;
          }
          else
            matrix[x, y] = null;
        }
      }
    }
    
    public void Update(IRectangle context,IGameTime time)
    {
      for (int x = 0; x < this.XLength; x++)
      {
        for (int y = 0; y < this.YLength; y++)
        {
          if (matrix[x, y] != null)
          {
               // A life value of -2 removes the alien; the rest of that column still moves this
               // frame.
               if (matrix[x, y].LifePoint == -2)
               {
                   matrix[x, y] = null;
                   continue;
               }
            //verifica se la direzione della matrice è a \ | / e non inverte la direzione

            matrix[x, y].Speed = matrix[x, y].Speed > 0 ? Speed : Speed * -1;
            
            matrix[x, y].Move(context, time);
              
            matrix[x, y].Update(context,time);
          }
        }
      }
    }
    
    public void Draw(ISpriteBatch spriteBatch)
    {
      //draw all entity
      for (int x = 0; x < this.XLength; x++)
      {
        for (int y = 0; y < this.YLength; y++)
          if (matrix[x, y] != null)
            matrix[x, y].Draw(spriteBatch);
      }
     }

    private int GetLength(int axis)
    {
      return Matrix.GetLength(axis);
    }
    public int XLength
    {
      get
      {
        return GetLength(0);
      }
    }
    public int YLength
    {
      get
      {
        return GetLength(1);
      }
    }

    public float  BulletSpeed { get; set; }

    public float Speed 
    {
      get
      {
        return this._speed;
      }
      set
      {
        this._speed = value;          
      }
    }
    
    public DomainEntity GetElement(int x, int y)
    {
      return this.Matrix[x, y];
    }
    
    /// <summary>
    /// The cell must hold an alien, and z must index its shot list.
    /// </summary>
    public DomainEntity GetShoot(int x, int y, int z)
    {
      return GetElement(x, y).Shoots[z];
    }
    
    public DomainEntity GetPowerUp(int x, int y, int z)
    {
       DomainEntity result = null;
       // An empty power-up list yields null; otherwise z must be a valid index, and the cell
       // itself must not be null.
       List<DomainEntity> list =  GetElement(x, y).PowerUps;
       if(list.Count > 0)
         result =  list[z];
       return result;
    }
    public void SetElement(int x, int y, DomainEntity entityResult)
    {
      this.Matrix[x, y] = entityResult;
    }
    
    public void  SetShoot(int x, int y, int z, DomainEntity result)
    {
      this.Matrix[x, y].Shoots[z] = result;
    }

    public void SetPowerUp(int x, int y, int z, DomainEntity result)
    {
        this.Matrix[x, y].PowerUps[z] = result;
    }
    
    public int GetAmount(int x, int y)
    {              
       // Empty cells yield 0 instead of failing.
       return  GetElement(x, y)!=null ? GetElement(x, y).Amount : 0;
    }
    
    public int GetDamage(int x, int y)
    {
      // Unlike GetAmount, this expects a filled cell.
      return GetElement(x, y).Damage;
    }
  }
}
