using System.ComponentModel;
using Microsoft.Xna.Framework.Input;

namespace CthulhuDomain.StageManagement
{
	/// <summary>
	/// An base class for implementation of factories for menu commands.
	/// there are several factories. One factory for each stage, 
	/// MenuStage uses MenuItems's this objects uses this factories to create
	/// menu commands.
	/// </summary>
	public abstract class MenuCommandFactory
	{
		/// <summary>
		/// A enumeration used by the GetFactory method to determine
		/// the factory to be instantiated. This enumeration could
		/// be useful for the class factory that will return an appropiate
		/// instance to an object creation.
		/// </summary>
		public enum eTypeFactory
		{
			/// <summary>
			/// None has no factory, and GetFactory throws InvalidEnumArgumentException for it.
			/// </summary>
			None = 0, Start = 1, Exit = 2,
    }

    /// <summary>
		/// This method is a class utility used to return a valid
		/// instance to an especific factory for a menu command based on the type
		/// of command that objects the factory will create.
		/// </summary>
		/// <param name="type">The type of command to create by the factory.</param>
		/// <returns>An instance of a valid implementation of a MenuCommandFactory</returns>
		public static MenuCommandFactory GetFactory(eTypeFactory type)
		{
			// A new factory is created on each call.
			switch (type)
			{
				case eTypeFactory.Start:
          return new StartCommandFactory();
				case eTypeFactory.Exit:
          return new ExitCommandFactory();
				default:
          // None, or any unlisted cast value, ends here.
          throw new InvalidEnumArgumentException();
			}
		}

		/// <summary>
		/// This method is used to create an instance (object)
		/// of the factory to produce menu commands.
		/// </summary>
		/// <param name="serviceManager">An implementation
		/// of IGameServiceProvider to access game resources and services.</param>
		/// <returns>An instance to a valid implementation of a MenuCommand</returns>
    public abstract MenuCommand CreateCommand(IGameServiceProvider serviceManager);
  }
}
