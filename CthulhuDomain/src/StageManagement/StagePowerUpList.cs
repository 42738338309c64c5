/*
 * Holds the power-ups moving in a level. Update first drops any whose Y position is zero or less
 * and then moves the rest within the context; Draw drops them again before drawing. Entries are
 * stored as DomainEntity, but only PowerUp can be added, so Get casts them back.
 */
using System.Collections;
using System.Collections.Generic;
using CthulhuDomain.GameEntities;
using CthulhuDomain.Services;

namespace CthulhuDomain.StageManagement
{
    public class StagePowerUpList : IEnumerable
    {
        protected IGameServiceProvider GameServiceProvider { get; set; }
        private readonly List<DomainEntity> powerUps;

        public int Count
        {
            get
            {
                return powerUps.Count;
            }
        }

        public StagePowerUpList(IGameServiceProvider gameServiceProvider)
        {
            powerUps = new List<DomainEntity>();
            GameServiceProvider = gameServiceProvider;
        }

        public void Add(PowerUp powerUp)
        {
            powerUps.Add(powerUp);
        }

        public PowerUp Get(int index)
        {
            return (PowerUp)powerUps[index];
        }

        public void Remove(PowerUp powerUp)
        {
            powerUps.Remove(powerUp);
        }

        protected void RemoveEntityOutOfContext()
        {
            if (powerUps == null) return;
            // Null entries are kept. For example, entries at Y = 0 or Y = -3 are removed and one
            // at Y = 1 stays; TrimExcess then shrinks the capacity to the remaining count.
            powerUps.RemoveAll(x => x != null && x.Position.Y <= 0);
            powerUps.TrimExcess();
        }

        public void Update(IRectangle context)
        {
            // Pruning runs before the foreach because a List throws if it is changed while being
            // enumerated.
            RemoveEntityOutOfContext();

            foreach (DomainEntity powerUp in powerUps)
            {
                powerUp.Move(context);
            }
        }

        public void Draw(ISpriteBatch spriteBatch)
        {
            RemoveEntityOutOfContext();

            foreach (DomainEntity powerUp in powerUps)
            {
                powerUp.Draw(GameServiceProvider.SpriteBatch);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return powerUps.GetEnumerator();
        }
    }
}
