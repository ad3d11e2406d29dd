/*
 * Cancel button for confirmation popups. It sits at y 390, starts unhighlighted, and its action
 * closes the parent menu.
 */
using Microsoft.Xna.Framework;


namespace EchoSpace
{
	
	class MenuOptionCancel : MenuOption
	{

		public MenuOptionCancel(MenuBase menu) : base(menu)
		{
			y = 390;
            texture = parent_menu.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("menu\\cancel");
            texture_highlight = parent_menu.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("menu\\cancel_highlight");
            center = new Vector2(texture.Width / 2, texture.Height / 2);
            rect = new Rectangle(x, y, 256, 64);
			// A 224 by 32 hit area centred on (x, y): 224 / 2 = 112 and 32 / 2 = 16.
			collision = new Rectangle(x - 112, y - 16, 224, 32);
			unselect();
		}
		
		
		override public void action(PlayerIndex playerIndex)
		{
			base.action(playerIndex);
            parent_menu.ExitScreen();
		}
	}
}
