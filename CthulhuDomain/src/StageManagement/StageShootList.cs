/*
 * Holds the shots in flight for a level. Update drops any shot whose Y position is zero or less,
 * then gives each remaining shot the current BulletSpeed and moves it within the context. Draw
 * drops them again before drawing. Only Shoot can be added, so Get casts entries back to Shoot.
 */
using System.Collections;
using System.Collections.Generic;
using CthulhuDomain.GameEntities;
using CthulhuDomain.Services;

namespace CthulhuDomain.StageManagement
{
    public class StageShootList : IEnumerable
    {
        protected IGameServiceProvider GameServiceProvider { get; set; }
        private readonly List<DomainEntity> shoots;

        public int Count
        {
            get
            {
                return shoots.Count;
            }
        }

        public StageShootList(IGameServiceProvider gameServiceProvider)
        {
            shoots = new List<DomainEntity>();
            GameServiceProvider = gameServiceProvider;
        }

        public void Add(Shoot shoot)
        {
            shoots.Add(shoot);
        }

        public Shoot Get(int index)
        {
            return (Shoot)shoots[index];
        }

        public void Remove(Shoot shoot)
        {
            shoots.Remove(shoot);
        }

        protected void RemoveEntityOutOfContext()
        {
            // A shot is removed once its Y reaches the top edge or above; for example, Y = 0 is
            // removed and Y = 2 stays. Null entries are kept.
            shoots.RemoveAll(x => x != null && x.Position.Y <= 0);
            shoots.TrimExcess();
        }

        public void Update(IRectangle context)
        {
            RemoveEntityOutOfContext();

            foreach (DomainEntity shoot in shoots)
            {
                // Speed is set again every frame, so shots follow any change to BulletSpeed while
                // in flight.
                shoot.Speed = BulletSpeed;
                shoot.Move(context);
            }
        }

        /// <summary>
        /// LevelStage sets this from its double BulletSpeed before each Update; until then it is 0.
        /// </summary>
        public float BulletSpeed { get; set; }

        public void Draw(ISpriteBatch spriteBatch)
        {
            RemoveEntityOutOfContext();

            foreach (DomainEntity shoot in shoots)
            {
                shoot.Draw(GameServiceProvider.SpriteBatch);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return shoots.GetEnumerator();
        }

    }
}
