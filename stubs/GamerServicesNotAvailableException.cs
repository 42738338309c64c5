// Stand-in for XNA 4.0's GamerServicesNotAvailableException, which MonoGame does not ship.
// CollisionManager throws it when an explosion cannot be created; it is a plain exception.
namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesNotAvailableException : System.Exception
    {
    }
}
