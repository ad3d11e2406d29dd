/*
 * Two yes/no popups built on ConfirmScreen. Each loads its own prompt image, places it at a fixed
 * spot, and offers an OK option and a Cancel option. ConfirmExit's OK ends the game, ConfirmQuit's
 * OK loads the main menu, and Cancel in both closes the popup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;



namespace EchoSpace
{
    class ConfirmExit : ConfirmScreen
    {
		public ConfirmExit(ContentManager content) : base(content)
		{

		}

        public ConfirmExit() : this(null)
        {

        }

		public override void LoadContent()
		{
			base.LoadContent();

            // The prompt image ends up with its middle at (center_x, 258), because center is
            // passed as the draw origin in ConfirmScreen.Draw.
            texture = content.Load<Texture2D>("menu\\confirm_exit");
            int center_x = ScreenManager.grid_width / 2 + ScreenManager.sprite_translate;
            rect = new Rectangle(center_x, 258, 256, 128);
            center = new Vector2(texture.Width / 2, texture.Height / 2);

            menu_options = new MenuOption[2];
            menu_options[0] = new MenuOptionOkExit(this);
            menu_options[1] = new MenuOptionCancel(this);

            // Index 0 is OK, so the popup opens with OK highlighted.
            selected_option = 0;
            menu_options[selected_option].select();
		}
    }

//-----//-----//-----//-----//-----//-----//-----//-----//-----//-----//-----//-----//

    class ConfirmQuit : ConfirmScreen
    {
        public ConfirmQuit(ContentManager content) : base(content)
        {
        }

        public ConfirmQuit() : this(null)
        {

        }

        public override void LoadContent()
        {
            base.LoadContent();

            // Same layout as ConfirmExit; only the image and the OK option differ.
            texture = content.Load<Texture2D>("menu\\confirm_quit");

            int center_x = ScreenManager.grid_width / 2 + ScreenManager.sprite_translate;
            rect = new Rectangle(center_x, 258, 256, 128);
            center = new Vector2(texture.Width / 2, texture.Height / 2);

            menu_options = new MenuOption[2];
            menu_options[0] = new MenuOptionOkQuit(this);
            menu_options[1] = new MenuOptionCancel(this);

            selected_option = 0;
            menu_options[selected_option].select();

        }

    }
}
