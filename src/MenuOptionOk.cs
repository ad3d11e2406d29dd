/*
 * OK button whose height defaults to 340 but can be set by the caller. It only sets up images, the
 * drawn rectangle and a hit area centred on (x, y), with no action of its own beyond MenuOption's.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace EchoSpace
{
	
	class MenuOptionOk : MenuOption
	{
		public MenuOptionOk(MenuBase menu, int set_y) : base(menu)
		{
            y = set_y;
            texture = parent_menu.Content.Load<Texture2D>("menu\\ok");
            texture_highlight = parent_menu.Content.Load<Texture2D>("menu\\ok_highlight");
			center = new Vector2(texture.Width / 2, texture.Height / 2);
			rect = new Rectangle(x, y, 256, 64);
			collision = new Rectangle(x - 112, y - 16, 224, 32);
			unselect();
		}

        public MenuOptionOk(MenuBase menu) : this(menu, 340)
        {

        }

	}
}
