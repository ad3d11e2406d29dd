/*
 * Builds a credits screen that shows two logos above a single menu option. LoadContent must run
 * before Draw, because it creates the one option that the base menu works with and loads both
 * textures that Draw uses. Draw dims whatever is already behind the screen, lets the base menu
 * draw its option, and then draws the two logos on top with the menu's color.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    class Credits : MenuBase
    {
        Texture2D game_logo;
        Texture2D studio_logo;
        Rectangle game_logo_rect;
        Rectangle studio_logo_rect;

        public Credits(ContentManager content)
            : base(content) { }

        public Credits()
            : this(null) { }

        public override void LoadContent()
        {
            base.LoadContent();

            menu_options = new MenuOption[] { new MenuOptionOkInstructions(this) };
            selected_option = 0;
            menu_options[selected_option].select();

            // Both logos share this horizontal center. The rectangles' X and Y give the point
            // where each logo's center lands, because Draw sets the origin to the texture's
            // center.
            int center_x = ScreenManager.grid_width / 2 + ScreenManager.sprite_translate;
            game_logo = content.Load<Texture2D>(@"sprites\echospace_logo");
            game_logo_rect = new Rectangle(center_x, 150, 600, 300);
            studio_logo = content.Load<Texture2D>(@"sprites\selnero_logo");
            studio_logo_rect = new Rectangle(center_x, 350, 192, 192);
        }

        public override void Draw(GameTime gameTime)
        {
            // Dimming happens first, so that the menu and the logos are drawn over the darkened
            // back buffer. The dimming is four fifths of the screen's transition alpha.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 4 / 5);

            base.Draw(gameTime);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // Passing sprite_scale as the transform matrix puts the logo rectangles in the same
            // scaled coordinate space as the menu.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, sprite_scale);
            // Each texture is stretched to fill its rectangle, for example 600 by 300 for the game
            // logo, whatever the texture's pixel size.
            spriteBatch.Draw(game_logo, game_logo_rect, null, menu_color, 0,
                new Vector2(game_logo.Width / 2, game_logo.Height / 2), SpriteEffects.None, 0);
            spriteBatch.Draw(studio_logo, studio_logo_rect, null, menu_color, 0,
                new Vector2(studio_logo.Width / 2, studio_logo.Height / 2), SpriteEffects.None, 0);
            spriteBatch.End();
        }
    }
}
