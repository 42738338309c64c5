/*
 * Shows a vertical two-item menu, Start above Exit, kept in a linked list, and moves the selection
 * with the Up and Down keys. Each Update first makes sure the content is loaded. It then finds the
 * one selected item, moves the selection by at most one node and lets every item handle the keys
 * itself. The content is loaded once and recorded in a static flag: a background texture, a font,
 * the item positions and a background panel. The item list, flag, font, texture and service
 * provider are all static, so every Menu shares them and constructing a new one resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CthulhuDomain.GameEntities;
using CthulhuDomain.Services;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace CthulhuDomain.StageManagement
{
    public class Menu
    {
        [System.Flags]
        public enum eLinkedInfoLoaded : long
        {
            None = 0,
            Content = 1 << 0,
        }

        private MenuCommandFactory CommandFactory { get; set; }
        /// <summary>
        /// Static and shared by all instances; the constructor clears it so a new menu loads its
        /// content again.
        /// </summary>
        public static eLinkedInfoLoaded LinkedInfoLoaded { get; set; }
        protected static IGraphicResource BackGroundTexture { get; set; }
        protected static IGameServiceProvider GameServiceProvider { get; set; }
        public static IGraphicResource Font { get; set; }
        private static LinkedList<MenuItem> MenuItems { get; set; }

        /// <summary>
        /// Start is added first and selected, Exit last and unselected; both share menuItemDim, so
        /// EnsureContent can stack them at even steps.
        /// </summary>
        public Menu(IGameServiceProvider gameServiceProvider, IRectangle menuItemDim)
        {
            LinkedInfoLoaded = eLinkedInfoLoaded.None;

            GameServiceProvider = gameServiceProvider;
            MenuItems = new LinkedList<MenuItem>();

            // The factory is replaced before each item, so each command comes from the factory
            // chosen just before it.
            CommandFactory = MenuCommandFactory.GetFactory(MenuCommandFactory.eTypeFactory.Start);

            MenuItems.AddFirst(new MenuItem(gameServiceProvider)
                                   {
                                       Command = CommandFactory.CreateCommand(gameServiceProvider),
                                       BackgroundColor = new ColorAdapter(Color.BurlyWood),
                                       ForeColor = new ColorAdapter(Color.White),
                                       Dimension = menuItemDim,
                                       Text = " Start",
                                       Selected = true
                                   });

            CommandFactory = MenuCommandFactory.GetFactory(MenuCommandFactory.eTypeFactory.Exit);

            MenuItems.AddLast(new MenuItem(gameServiceProvider)
                                   {
                                       Command = CommandFactory.CreateCommand(gameServiceProvider),
                                       BackgroundColor = new ColorAdapter(Color.BurlyWood),
                                       ForeColor = new ColorAdapter(Color.White),
                                       Dimension = menuItemDim,
                                       Text = " Exit",
                                       Selected = false
                                   });
        }

        public void Update(IRectangle context, Keys[] keys, IGameTime gameTime)
        {
            EnsureContent();

            // SingleOrDefault throws if two items are selected; the select methods move the flag
            // between neighbours, so one item stays selected.
            MenuItem selected = GetSelectedItem();

            // Up wins when both keys are held, and the move repeats on every Update in which the
            // key is in keys.
            if (keys.Contains(Keys.Up)) SelectPreviousItem(selected);
            else if (keys.Contains(Keys.Down)) SelectNextItem(selected);

            foreach (MenuItem item in MenuItems)
                item.Update(keys);
        }

        /// <summary>
        /// At the first node nothing changes, so the selection stops at the top instead of
        /// wrapping.
        /// </summary>
        private static void SelectPreviousItem(MenuItem selected)
        {
            if (MenuItems.Find(selected).Previous == null) return;

            selected.Selected = false;

            LinkedListNode<MenuItem> previous = MenuItems.Find(selected).Previous;
            // selected.Selected was just set to false, so this sets the previous item to true.
            if (previous != null) previous.Value.Selected = !(selected.Selected);
        }

        /// <summary>
        /// Mirror of SelectPreviousItem: the last node keeps the selection, so it does not wrap to
        /// the top.
        /// </summary>
        private static void SelectNextItem(MenuItem selected)
        {
            if (MenuItems.Find(selected).Next == null) return;

            selected.Selected = false;

            LinkedListNode<MenuItem> next = MenuItems.Find(selected).Next;
            if (next != null) next.Value.Selected = !(selected.Selected);
        }

        private static MenuItem GetSelectedItem()
        {
            return MenuItems.SingleOrDefault(x => x.Selected);
        }

        protected RectangleAdapter BackgroundRectangle { get; set; }
        protected Vector2Adapter BackgroundPosition { get; set; }

        /// <summary>
        /// Called from MenuStage.LoadContent, Update and Draw; whichever runs first loads, and the
        /// static flag makes the rest return at once.
        /// </summary>
        public void EnsureContent()
        {
            if (Convert.ToBoolean(LinkedInfoLoaded & eLinkedInfoLoaded.Content)) return;

            BackgroundPosition = new Vector2Adapter(0, 0);
            BackgroundRectangle = new RectangleAdapter(0, 0, 0, 0);

            BackGroundTexture = GameServiceProvider.ContentManager.LoadTexture("px");
            Font = GameServiceProvider.ContentManager.LoadFont("Impact");

            int i = 0;

            foreach (MenuItem item in MenuItems)
            {
                item.Font = Font;
                // Example: an 800 by 600 context with two 50 by 25 items gives X = 400 - 50 = 350,
                // and Y = (600 - 50) / 2 + i * 25, that is 275 for Start and 300 for Exit, which
                // centres the block vertically.
                item.Position = new Vector2Adapter(GameServiceProvider.Context.Width / 2 - item.Dimension.Width, (GameServiceProvider.Context.Height - (MenuItems.Count*item.Dimension.Height)) / 2 + (i * item.Dimension.Height));

                if (i == 0)
                {
                    // The first item anchors the panel. With the numbers above, the panel starts
                    // at (300, 225) and is 200 wide (50 + 150) and 150 high (2 * 25 + 100).
                    BackgroundPosition = new Vector2Adapter(item.Position.X - 50, item.Position.Y - 50);
                    BackgroundRectangle = new RectangleAdapter(0, 0, item.Dimension.Width + 50 + 100, item.Dimension.Height * MenuItems.Count + 50 + 50);
                }
                i++;
            }
            
            LinkedInfoLoaded |= eLinkedInfoLoaded.Content;
        }

        public void Draw()
        {
            EnsureContent();

            // Rebuilt on every Draw from the position and rectangle computed in EnsureContent.
            DrawableRectangle drawableRectangle = new DrawableRectangle(BackGroundTexture, BackgroundPosition, BackgroundRectangle, new ColorAdapter(Color.GreenYellow));
            GameServiceProvider.SpriteBatch.Draw(drawableRectangle.Texture, drawableRectangle.Position, drawableRectangle.DestinationRectangle, drawableRectangle.Color);

            foreach (MenuItem item in MenuItems)
                item.Draw();
        }
    }
}
