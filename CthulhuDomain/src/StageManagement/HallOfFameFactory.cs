namespace CthulhuDomain.StageManagement
{
  /// <summary>
  /// This is a concrete implementation of the StageFactory
  /// for the HallOfFame stage, which is not available.
  /// </summary>
  public class HallOfFameFactory : StageFactory
  {
    /// <summary>
    /// The HallOfFame stage cannot be created by this factory.
    /// </summary>
    /// <returns>Never returns.</returns>
    public override Stage CreateEntity()
    {
      // The factory exists so the enum maps to a type, but asking it for a stage always throws.
      throw new System.NotSupportedException();
    }
  }
}
