/*
 * Stage that shows the start menu. It builds a Menu, loads the menu's content in LoadContent,
 * passes each Update to it and draws it. Because Update always reports Continue, leaving this
 * stage depends on the menu's commands.
 */
using CthulhuDomain.GameEntities;
using CthulhuDomain.Services;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using IRectangle = CthulhuDomain.IRectangle;

namespace CthulhuDomain.StageManagement
{
    public class MenuStage : Stage
    {
        protected Menu Menu { get; set; }
        public sealed override IColor BackgroundColor { get; set; }

        public MenuStage(IGameServiceProvider gameServiceProvider)
        {
            GameServiceProvider = gameServiceProvider;
            BackgroundColor = new ColorAdapter(Color.DarkOliveGreen);

            // Every menu item shares this 50 by 25 size, which Menu uses both for the item
            // positions and for its background panel.
            IRectangle menuItemDim = new RectangleAdapter(0, 0, 50, 25);
            Menu = new Menu(GameServiceProvider, menuItemDim);
        }

        public override void Initialize()
        {
        }

        public override void LoadContent()
        {
            Menu.EnsureContent();
        }

        public override StateManagerResult Update(IRectangle context, Keys[] keys, IGameTime gameTime)
        {
            Menu.Update(context, keys, gameTime);
            // Continue with 0; the switch to a level happens when StartMenuCommand sets
            // StateManager.CurrentStage.
            return new StateManagerResult(eStateManagerResult.Continue, 0);
        }

        public override void Draw()
        {
            Menu.Draw();
        }
    }
}
