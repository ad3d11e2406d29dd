/*
 * OK button for the instructions screen, placed at y 490, below the controls image. It is built
 * directly on MenuOption, with the same images and hit area as MenuOptionOk.
 */
using Microsoft.Xna.Framework;

namespace EchoSpace
{
    class MenuOptionOkInstructions : MenuOption
    {

        public MenuOptionOkInstructions(MenuBase menu) : base(menu)
        {
            y = 490;
            texture = parent_menu.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("menu\\ok");
            texture_highlight = parent_menu.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("menu\\ok_highlight");
            center = new Vector2(texture.Width / 2, texture.Height / 2);
            rect = new Rectangle(x, y, 256, 64);
            collision = new Rectangle(x - 112, y - 16, 224, 32);
            unselect();
        }


        override public void action(PlayerIndex playerIndex)
        {
            base.action(playerIndex);
            // Pressing OK goes through the same OnCancel path as a cancel input.
            parent_menu.OnCancel(playerIndex);
        }
    }
}
