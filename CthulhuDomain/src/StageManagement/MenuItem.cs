using System;
using Microsoft.Xna.Framework.Input;

namespace CthulhuDomain.StageManagement
{
  /// <summary>
  /// Item's to be used for the MenuStage.
  /// Each item could represent a menu option that leads to a
  /// command, a description of the game or even information like
  /// the HallOfFameStage. This items declare several properties
  /// including text, position, foreground color, background color,
  /// etc. The text could be a text or a image as long as the Font
  /// property is changed accordantly. Each MenuItem should represent
  /// a MenuCommand, the MenuCommand is what each MenuItem instance
  /// will do, the MenuCommand is an abstract class to handle several
  /// kinds of commands at ease. The advatage to have Items handled by
  /// a MenuStage rely on that the user could define several stage with
  /// different kind of commands and  essentially the same code and just
  /// an interface the user could change all the menus in the game.
  /// 
  /// Take a look to the UML diagram bellow for a visual reference:
  /// 
  /// 
  ///                         MenuItem                                        
  ///          ----------------------------------------                       
  ///          -BackgroundColor: Color                        
  ///          -Dimension: Rectangle                          
  ///          -Font: string                                   
  ///          -ForeColor: Color                              
  ///          -Position: Vector2                             
  ///          -Selected: bool                                
  ///          -Text: string                                  
  ///          +Draw()                                        
  ///          +Update()                                      
  ///          
  /// 
  /// </summary>
  public class MenuItem
  {
    /// <summary>
    /// Draw uses this provider's SpriteBatch, so it has to be set before any drawing.
    /// </summary>
    private IGameServiceProvider GameServiceManager { get; set; }

    /// <summary>
    /// This constructor is rellevant to assing a gameServiceProvider
    /// object to the item to be used internally and externally by
    /// enhanced classes.
    /// </summary>
    /// <param name="gameServiceProvider">An instance of IGameServiceProvider.</param>
    public MenuItem(IGameServiceProvider gameServiceProvider)
    {
      this.GameServiceManager = gameServiceProvider;
    }

    /// <summary>
    /// This member variable defines if this item is currently selected
    /// or not, each item in the menu stage would have independiently this
    /// proeprty. The best way to use this property is handle the items in
    /// a list and modify accordantly each item, like the MenuStage does.
    /// </summary>
    public bool Selected { get; set; }
    /// <summary>
    /// This property can be set with plain text or a text placeholder
    /// if an image will be used later by the item.
    /// </summary>
    public string Text { get; set; }
    /// <summary>
    /// This member variable is an object to IColor there are two ways
    /// to get this implementation, the first one is creating a ColorAdapter
    /// instance that will create an indirect instance of a Color object 
    /// like Microsoft.Xna.Framework.Color and it will give you
    /// an instance IColor. The second way is creating a class implementing 
    /// a IColor iterface. The great score of this let us change any Color
    /// independendbly of the library used to handle it.
    /// </summary>
    public IColor BackgroundColor { get; set; }
    /// <summary>
    /// This member variable is an object to IGraphicResource, is a way
    /// to avoid to use directly the XNA Framework's functionality (or any other
    /// framework), these variable is going to point to a sprite loaded somewhere
    /// it should be encapsulated in a XNA SpriteFont, ContentManager, and the like.
    /// </summary>
    public IGraphicResource Font { get; set; }
    /// <summary>
    /// This member variable is an object to IVector2, is a way
    /// to avoid to use directly the XNA Framework's functionality, 
    /// it is a generic way to set a position in 2D environment (X,Y), 
    /// these variable is going to point to a two dimensional set of 
    /// coordinates like X,Y.
    /// </summary>
    public IVector2 Position { get; set; }
    /// <summary>
    /// This member variable is an object to IColor there are two ways
    /// to get this implementation, the first one is creating a ColorAdapter
    /// instance that will create an indirect instance of a Color object 
    /// like Microsoft.Xna.Framework.Color and it will give you
    /// an instance IColor. The second way is creating a class implementing 
    /// a IColor iterface. The great score of this let us change any Color
    /// independendbly of the library used to handle it.
    /// </summary>
    public IColor ForeColor { get; set; }
    /// <summary>
    /// This member variable is an object to IRectangle, is a way
    /// to avoid to use directly the XNA Framework's functionality, 
    /// it is a generic way to set a dimension in 2D environment (Width, Height), 
    /// these variable is going to point to a two dimensional set of 
    /// coordinates like Width, Height.
    /// </summary>
    public IRectangle Dimension { get; set; }
    /// <summary>
    /// This property corresponds to the action the item will execute 
    /// in the stage where the item is contained. For configuration item
    /// give menu command to execute.
    /// </summary>
    public MenuCommand Command { get; set; }

    /// <summary>
    /// This method is used by MenuStage to draw the items of the menu.
    /// </summary>
    public void Draw()
    {
      // A selected item is drawn with a "* " prefix, so "Start" shows as "* Start".
      GameServiceManager.SpriteBatch.DrawString(
        Font,
        Selected ? String.Format("* {0}", Text) : Text,
        Position,
        ForeColor);
    }
      /// <summary>
    /// This method is used by MenuStage to update the items of the menu.
    /// </summary>
    /// <param name="keys">An array comprised by all pressed keys.</param>
    public void Update(Keys[] keys)
    {
      // Only the selected item gets the keys; an unselected item ignores them, and a selected item
      // with no Command throws.
      if (Selected)
        Command.Execute(keys);
    }

  }
}
