/*
 * OK button that, after the base action, hands LoadingScreen a new MenuStars, MenuTitle and Menu
 * to bring up the main menu; ConfirmQuit and GameOver both use it.
 */
using Microsoft.Xna.Framework;

namespace EchoSpace
{
    class MenuOptionOkQuit : MenuOptionOk
    {
        public MenuOptionOkQuit(MenuBase menu, int set_y) : base(menu, set_y)
        {
        }

        public MenuOptionOkQuit(MenuBase menu) : this(menu, 340)
        {

        }

        override public void action(PlayerIndex playerIndex)
        {
            base.action(playerIndex);

            LoadingScreen.Load(parent_menu.ScreenManager, false, null,
                               new MenuStars(), new MenuTitle(), new Menu());

        }
    }
}
