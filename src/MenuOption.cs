/*
 * Holds one menu entry's textures, rectangles and selected flag; MenuBase moves the flag through
 * select and unselect, tests collision against the mouse and calls action, which does nothing here
 * until overridden.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    //One entry of a MenuBase, drawn from its texture and chosen through action
    class MenuOption
    {
        protected string label;
        protected int x;
        protected int y;
        protected Texture2D texture;
        protected Texture2D texture_highlight;
        protected Vector2 center;
        protected Rectangle rect;
        public Rectangle collision;
        internal bool selected;

        protected MenuBase parent_menu;
        protected ScreenManager screen_manager;
        protected EchoSpaceGame base_game;

        public MenuOption(MenuBase menu)
        {
            parent_menu = menu;
            // Reads menu.ScreenManager, so the menu must already be attached to a ScreenManager
            // when its options are built.
            screen_manager = menu.ScreenManager;
            base_game = (EchoSpaceGame)screen_manager.Game;

            x = screen_manager.grid_width / 2 + screen_manager.sprite_translate;
        }

        public void select()
        {
            selected = true;
        }

        public void unselect()
        {
            selected = false;
        }

        public virtual void action(PlayerIndex playerIndex)
        {
        }

        public void draw(SpriteBatch sprite_batch, Color color)
        {
            // center is the origin in texture pixels, so that texture point lands on rect's
            // top-left corner.
            sprite_batch.Draw(selected ? texture_highlight : texture, rect, null, color, 0, center, SpriteEffects.None, 0);
        }
    }
}
