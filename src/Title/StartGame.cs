/*
 * Builds a difficulty menu in which each option loads a fresh gameplay screen at its own
 * difficulty. StartGame creates three MenuOptionDifficulty entries at fixed heights and selects
 * the first. Each entry loads a normal texture and a highlight texture named after its label.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    class MenuOptionDifficulty : MenuOption
    {
        Difficulty difficulty;

        public MenuOptionDifficulty(MenuBase menu, string name, int y, Difficulty difficulty)
            : base(menu)
        {
            label = name;
            this.y = y;
            this.difficulty = difficulty;

            // The label doubles as the asset name, so every label needs both "menu\name" and
            // "menu\name_highlight" textures.
            texture = base_game.Content.Load<Texture2D>(@"menu\" + name);
            texture_highlight = base_game.Content.Load<Texture2D>(@"menu\" + name + "_highlight");

            center = new Vector2(texture.Width / 2, texture.Height / 2);
            rect = new Rectangle(x, y, 256, 64);
            // The hit box is 224 by 32, centered on (x, y): 112 pixels to each side and 16 above
            // and below.
            collision = new Rectangle(x - 112, y - 16, 224, 32);

            unselect();
        }

        public override void action(PlayerIndex playerIndex)
        {
            base.action(playerIndex);

            // The base action runs before the difficulty's gameplay screen is loaded.
            LoadingScreen.Load(screen_manager, true, playerIndex, base_game.mouse_active,
                               new GameplayScreen(difficulty));
        }
    }

    class StartGame : MenuBase
    {
        public StartGame(ContentManager content)
            : base(content) { }

        public StartGame()
            : this(null) { }

        public override void LoadContent()
        {
            base.LoadContent();

            // The label "medium" maps to Difficulty.advanced and "hard" to Difficulty.expert. The
            // options sit 50 pixels apart.
            menu_options = new MenuOption[]
            {
                new MenuOptionDifficulty(this, "easy", 340, Difficulty.easy),
                new MenuOptionDifficulty(this, "medium", 390, Difficulty.advanced),
                new MenuOptionDifficulty(this, "hard", 440, Difficulty.expert)
            };

            selected_option = 0;
            menu_options[selected_option].select();
        }
    }
}
