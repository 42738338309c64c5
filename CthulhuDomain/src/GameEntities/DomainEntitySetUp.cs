/*
 * Parses one layout cell written as {type:life} into an entity type and life points, e.g. {2:3}
 * gives eTypeEntity value 2 with 3 life points.
 */
using System;

namespace CthulhuDomain.GameEntities
{
    public class DomainEntitySetUp
    {
        private DomainFactory.eTypeEntity _typeEntity;
        private int _lifePoint;

        public DomainEntitySetUp(string setUp)
        {
            string rawValues = setUp.Replace("{", String.Empty).Replace("}",String.Empty);            
            string[] values = rawValues.Split(':');
            // Non-numeric text throws FormatException and a missing colon throws
            // IndexOutOfRangeException; any integer casts to the enum, even one it does not
            // define.
            TypeEntity = (DomainFactory.eTypeEntity)int.Parse(values[0]);
            LifePoint = int.Parse(values[1]);
        }

        public DomainFactory.eTypeEntity TypeEntity
        {
            get { return _typeEntity; }
            set { _typeEntity = value; }
        }

        public int LifePoint
        {
            get
            {
                return _lifePoint;
            }
            set
            {
                _lifePoint = value;
            }
        }

    }
}
