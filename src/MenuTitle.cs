/*
 * Draws the game logo as a screen of its own, brightening and darkening with the screen's
 * transition. LoadContent loads the texture and places a 600 by 300 logo centred at half the grid
 * width and height 180, shifted by the shared sprite offset. Draw renders it through the screen
 * manager's sprite scale matrix.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace EchoSpace
{
    class MenuTitle : GameScreen
    {
        Rectangle logo_rect;
        Vector2 logo_center;
        Texture2D logo_texture;

        public MenuTitle(ContentManager content)
            : base(content)
        {
        }

        public MenuTitle()
            : this(null) { }

        public override void LoadContent()
        {
            base.LoadContent();

            logo_texture = content.Load<Texture2D>(@"sprites\echospace_logo");

            // The origin is in texture pixels and lands on the rectangle's X,Y, so logo_rect gives
            // the logo's centre rather than its corner.
            logo_center = new Vector2(
                logo_texture.Width / 2,
                logo_texture.Height / 2
                );

            logo_rect = new Rectangle(
                ScreenManager.grid_width / 2,
                180,
                600,
                300
                );

            logo_rect.X += ScreenManager.sprite_translate;
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                              bool coveredByOtherScreen)
        {
            // Reports itself to the base update as never covered, whatever sits on top.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // The transition alpha goes into the colour channels while alpha stays 255, so the
            // logo fades through black: at 128 it is drawn at about half brightness.
            byte fadeAlpha = TransitionAlpha;

            spriteBatch.Begin(
                SpriteSortMode.Deferred,
                BlendState.AlphaBlend,
                null,
                null,
                null,
                null,
                ScreenManager.sprite_scale);

            spriteBatch.Draw(
                logo_texture,
                logo_rect,
                null,
                new Color(
                    fadeAlpha,
                    fadeAlpha,
                    fadeAlpha),
                0,
                logo_center,
                0,
                0);

            spriteBatch.End();
        }
    }
}
