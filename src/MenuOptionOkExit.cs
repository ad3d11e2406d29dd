/*
 * OK button that, after the base action, closes the whole game through Game.Exit.
 */
using Microsoft.Xna.Framework;

namespace EchoSpace
{
    class MenuOptionOkExit : MenuOptionOk
    {
        public MenuOptionOkExit(MenuBase menu) : base(menu) 
        {
        }

        override public void action(PlayerIndex playerIndex)
        {
            base.action(playerIndex);

            screen_manager.Game.Exit();

        }

    }
}
