/*
 * Exposes an XNA Color through a settable Adaptee property.
 */
using Microsoft.Xna.Framework;

namespace CthulhuDomain
{
    public interface IColor
    {
        Color Adaptee { get; set; }
    }
}
