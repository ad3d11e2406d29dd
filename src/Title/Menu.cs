/*
 * Builds the title menu. Each option class loads a plain and a highlighted texture, sets its
 * vertical position, and builds a draw rectangle and a smaller hit rectangle. Each overrides
 * action to push a new screen onto the screen manager or to quit. Menu builds the option array
 * when its content loads, highlights the first entry, and asks for exit confirmation on cancel.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EchoSpace
{
    class MenuOptionStartGame : MenuOption
    {
        public MenuOptionStartGame(MenuBase menu)
            : base(menu)
        {
            // Options are stacked 50 pixels apart: 340, 390, 440, and 490 for the default exit
            // option.
            y = 340;

            texture = base_game.Content.Load<Texture2D>(@"menu\start_game");
            texture_highlight = base_game.Content.Load<Texture2D>(@"menu\start_game_highlight");

            center = new Vector2(texture.Width / 2, texture.Height / 2);
            rect = new Rectangle(x, y, 256, 64);
            // The hit area is 224 by 32 centered on (x, y). For y = 340 it spans 324 to 356
            // vertically.
            collision = new Rectangle(x - 112, y - 16, 224, 32);

            // Every option starts unhighlighted, so only the one Menu selects afterwards is drawn
            // with its highlight texture.
            unselect();
        }

        public override void action(PlayerIndex playerIndex)
        {
            // The base action runs before the new screen is added.
            base.action(playerIndex);

            // A null controlling player is stored on the new screen.
            screen_manager.AddScreen(new StartGame(base_game.Content), null);
        }
    }

    class MenuOptionInstructions : MenuOption
    {
        public MenuOptionInstructions(MenuBase menu)
            : base(menu)
        {
            label = "Instructions";
            y = 390;

            texture = base_game.Content.Load<Texture2D>(@"menu\instructions");
            texture_highlight = base_game.Content.Load<Texture2D>(@"menu\instructions_highlight");

            center = new Vector2(texture.Width / 2, texture.Height / 2);
            rect = new Rectangle(x, y, 256, 64);
            collision = new Rectangle(x - 112, y - 16, 224, 32);

            unselect();
        }

        public override void action(PlayerIndex playerIndex)
        {
            base.action(playerIndex);

            // open instructions screen
            if (base_game.mouse_active == true)
            {
                // The current mouse_active value decides which instructions screen opens.
                screen_manager.AddScreen(new InstructionsMouse(base_game.Content), null);
            }
            else
            {
                screen_manager.AddScreen(new InstructionsPad(base_game.Content), null);
            }
        }
    }

    class MenuOptionCredits : MenuOption
    {
        public MenuOptionCredits(MenuBase menu)
            : base(menu)
        {
            label = "Credits";
            y = 440;

            texture = base_game.Content.Load<Texture2D>(@"menu\credits");
            texture_highlight = base_game.Content.Load<Texture2D>(@"menu\credits_highlight");

            center = new Vector2(texture.Width / 2, texture.Height / 2);
            rect = new Rectangle(x, y, 256, 64);
            collision = new Rectangle(x - 112, y - 16, 224, 32);

            unselect();
        }

        public override void action(PlayerIndex playerIndex)
        {
            base.action(playerIndex);

            // open credits screen
            screen_manager.AddScreen(new Credits(base_game.Content), null);
        }
    }

    class MenuOptionExit : MenuOption
    {
        /// <summary>
        /// When true, action opens a confirmation screen instead of exiting immediately.
        /// </summary>
        bool confirm;

        public MenuOptionExit(MenuBase menu, int y, bool confirm)
            : base(menu)
        {
            label = "Exit Game";
            this.y = y;
            this.confirm = confirm;

            texture = base_game.Content.Load<Texture2D>(@"menu\exit_game");
            texture_highlight = base_game.Content.Load<Texture2D>(@"menu\exit_game_highlight");

            center = new Vector2(texture.Width / 2, texture.Height / 2);
            rect = new Rectangle(x, y, 256, 64);
            collision = new Rectangle(x - 112, y - 16, 224, 32);

            unselect();
        }

        /// <summary>
        /// The default sits 50 pixels below Credits and quits without asking.
        /// </summary>
        public MenuOptionExit(MenuBase menu)
            : this(menu, 490, false) { }

        public override void action(PlayerIndex playerIndex)
        {
            base.action(playerIndex);

            if (confirm == true)
            {
                // The confirmation screen is tied to the player who chose the option.
                screen_manager.AddScreen(new ConfirmExit(base_game.Content), playerIndex);
            }
            else
            {
                // Exits through the Game that the screen manager was constructed with.
                screen_manager.Game.Exit();
            }
        }
    }
    
    class Menu : MenuBase
    {
        public Menu(ContentManager content)
            : base(content) { }

        /// <summary>
        /// Chains to the content constructor with null content.
        /// </summary>
        public Menu()
            : this(null) { }

        public override void LoadContent()
        {
            base.LoadContent();

            // build and populate list of menu options
            menu_options = new MenuOption[]
            {
                new MenuOptionStartGame(this),
                new MenuOptionInstructions(this),
                new MenuOptionCredits(this),
                new MenuOptionExit(this)
            };

            // default to first option selected
            selected_option = 0;
            // selected_option must stay a valid index into menu_options. Index 0 is Start Game.
            menu_options[selected_option].select();
        }

        /// <summary>
        /// The confirmation is added last, so it becomes the top screen. In the manager's update
        /// loop it is the first active screen reached, so it receives the input instead of this
        /// menu.
        /// </summary>
        public override void OnCancel(PlayerIndex playerIndex)
        {
            // ask for confirmation before exiting the game

            ScreenManager.AddScreen(new ConfirmExit(), playerIndex);
        }
    }
}
