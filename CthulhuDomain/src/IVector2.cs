/*
 * A mutable two-dimensional point with float X and Y coordinates.
 */
using Microsoft.Xna.Framework;

namespace CthulhuDomain
{
    public interface IVector2
    {
        float X { get; set; }
        float Y { get; set; }
    }
}
