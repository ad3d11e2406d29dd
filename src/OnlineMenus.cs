/*
 * Menu options for buying the game. MenuOptionPurchaseGame opens the marketplace for the player
 * who chose it if that player is signed in to Live. Otherwise it pushes a PurchaseErrorScreen,
 * whose OK option, MenuOptionOkPurchaseError, closes that screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EchoSpace
{
    //Menu option to purchase the game
    class MenuOptionPurchaseGame : MenuOption
    {
        public MenuOptionPurchaseGame(MenuBase menu)
            : base(menu)
        {
            label = "Purchase Game";

            y = 340;

            texture = menu.Content.Load<Texture2D>(@"menu\purchase");
            texture_highlight = menu.Content.Load<Texture2D>(@"menu\purchase_highlight");

            center = new Vector2(texture.Width / 2, texture.Height / 2);
            rect = new Rectangle(x, y, 256, 64);

            // The click area is a 224 by 32 box centered on (x, y), spanning x-112..x+112 and
            // y-16..y+16, while the texture rectangle is 256 by 64.
            collision = new Rectangle(x - 112, y - 16, 224, 32);

            // Starts unhighlighted; the owning screen selects whichever option should be active.
            unselect();
        }

        public override void action(PlayerIndex playerIndex)
        {
            base.action(playerIndex);

            // Indexed by the player who chose the option; null when no gamer is signed in on that
            // controller.
            SignedInGamer gamer = Gamer.SignedInGamers[playerIndex];

            if (gamer != null && gamer.IsSignedInToLive)
            {
                // Does nothing if the guide is already open. The catch covers the guide opening
                // between this check and the call, and ignores that case.
                if (!Guide.IsVisible)
                {
                    try
                    {
                        Guide.ShowMarketplace(playerIndex);
                    }
                    catch (Microsoft.Xna.Framework.GamerServices.GuideAlreadyVisibleException) { }
                }
            }
            else
                screen_manager.AddScreen(new PurchaseErrorScreen(parent_menu.Content), playerIndex);
        }
    }

    //Menu option for purchase error screen
    class MenuOptionOkPurchaseError : MenuOptionOk
    {
        public MenuOptionOkPurchaseError(MenuBase menu, int set_y)
            : base(menu, set_y)
        {

        }

        /// <summary>
        /// Uses the default y of 340.
        /// </summary>
        public MenuOptionOkPurchaseError(MenuBase menu)
            : this(menu, 340)
        {

        }

        public override void action(PlayerIndex playerIndex)
        {
            base.action(playerIndex);

            // Closes the error screen after the base OK handling.
            parent_menu.ExitScreen();
        }
    }
}
