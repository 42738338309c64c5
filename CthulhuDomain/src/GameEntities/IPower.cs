/*
 * A power holds an implementation whose Execute may change the player and army, plus display text.
 */
using System;

namespace CthulhuDomain.GameEntities
{
    public interface IPower
    {
        IPowerImplementator Power { get; set; }
    }
    public interface IPowerImplementator
    {
        void Execute(ref DomainEntity player, ref DomainEntityMatrix army);

        String TextMessage {get;set;}
    }
}
