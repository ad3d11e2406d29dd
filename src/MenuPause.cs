/*
 * Builds the pause menu: a popup screen over gameplay offering Resume, Quit to Main Menu and Exit,
 * stacked at y 240, 290 and 340. Each option loads a normal and a highlighted texture through its
 * parent menu's content manager, and sets a fixed layout rectangle plus a smaller hit rectangle.
 * Loading the screen selects Resume and halves the music volume. Closing the screen, including
 * through Resume, sets it back to full. Quit does not leave directly but pushes a confirmation
 * screen on top of the pause menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EchoSpace
{
    class MenuOptionResumeGame : MenuOption
    {
        public MenuOptionResumeGame(MenuBase menu)
            : base(menu)
        {
            label = "Resume Game";
            y = 240;

            texture = parent_menu.Content.Load<Texture2D>(@"menu\resume");
            texture_highlight = parent_menu.Content.Load<Texture2D>(@"menu\resume_highlight");

            // The drawing origin is half the texture size; integer division drops the half pixel
            // of an odd size, so a texture 255 pixels wide gives 127.
            center = new Vector2(
                texture.Width / 2,
                texture.Height / 2
                );

            rect = new Rectangle(
                x,
                y,
                256,
                64
                );

            // The hit area is 224 by 32 and centred on (x, y), spanning x-112 to x+112 and y-16 to
            // y+16, so it is smaller than the 256 by 64 layout rectangle.
            collision = new Rectangle(
                x - 112,
                y - 16,
                224,
                32
                );

            // Options start unhighlighted; the owning screen picks which one to select afterwards.
            unselect();
        }

        public override void action(PlayerIndex playerIndex)
        {
            base.action(playerIndex);
            // Here parent_menu is the pause screen, so this runs PauseMenuScreen.ExitScreen, which
            // also puts the music volume back to full.
            parent_menu.ExitScreen();
        }
    }

    class MenuOptionQuitToMenu : MenuOption
    {
        public MenuOptionQuitToMenu(MenuBase menu, int set_y)
            : base(menu)
        {
            label = "Quit to Main Menu";
            y = set_y;

            texture = parent_menu.Content.Load<Texture2D>(@"menu\quit");
            texture_highlight = parent_menu.Content.Load<Texture2D>(@"menu\quit_highlight");

            center = new Vector2(
                texture.Width / 2,
                texture.Height / 2
                );

            rect = new Rectangle(
                x,
                y,
                256,
                64
                );

            collision = new Rectangle(
                x - 112,
                y - 16,
                224,
                32
                );

            unselect();
        }

        /// <summary>
        /// The default height of 290 sits between Resume at 240 and Exit at 340 in the pause menu.
        /// </summary>
        public MenuOptionQuitToMenu(MenuBase menu)
            : this(menu, 290) { }

        public override void action(PlayerIndex playerIndex)
        {
            base.action(playerIndex);

            // Opens the confirmation for the same player without closing the pause menu.
            screen_manager.AddScreen(
                new ConfirmQuit(
                    parent_menu.Content), playerIndex);
        }
    }

    /// <summary>
    /// The pause menu comes up over the top of the game,
    /// giving the player options to resume or quit.
    /// </summary>
    class PauseMenuScreen : MenuBase
    {
        public PauseMenuScreen(ContentManager content)
            : base(content)
        {
            IsPopup = true;
        }

        public PauseMenuScreen()
            : this(null) { }

        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();
            
            // Array order is the selection order, so index 0 is Resume.
            menu_options = new MenuOption[] {
                new MenuOptionResumeGame(this),
                new MenuOptionQuitToMenu(this),
                new MenuOptionExit(this, 340, true)
            };

            selected_option = 0;
            menu_options[selected_option].select();

            // Music is halved while paused; any failure to set the volume is ignored, so the menu
            // still loads.
            try
            {
                MediaPlayer.Volume = 0.5f;
            }
            catch { }
        }

        /// <summary>
        /// Draws the pause menu screen. This darkens down the gameplay screen
        /// that is underneath us, and then chains to the base MenuBase.Draw.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Darken down any other screens that were drawn beneath the pause menu.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 6);

            // Drawn after the fade so the options sit undarkened on the dimmed image. The fade
            // amount is integer maths, so a fully shown screen (alpha 255) fades by 255 * 2 / 6 =
            // 85, about a third.
            base.Draw(gameTime);
        }

        public override void ExitScreen()
        {
            base.ExitScreen();

            try
            {
                // Restored after the base exit; volume errors are swallowed as on load.
                MediaPlayer.Volume = 1.0f;
            }
            catch { }
        }
    }
}
