/*
 * Base for small confirmation popups. It marks the screen as a popup with 0.2 second fades, and
 * each frame it darkens what lies beneath, draws the subclass's prompt texture, then lets the base
 * menu draw over that.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;



namespace EchoSpace
{
    class ConfirmScreen : MenuBase
    {
		protected Texture2D texture;
		protected Vector2 center;
		protected Rectangle rect;

		public ConfirmScreen(ContentManager content) : base(content)
		{
            this.IsPopup = true;
            this.TransitionOnTime = TimeSpan.FromSeconds(0.2);
            this.TransitionOffTime = TimeSpan.FromSeconds(0.2);

		}

        public ConfirmScreen() : this(null)
        {

        }

        public override void Draw(GameTime gameTime)
        {
            // Fade the popup alpha during transitions.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 3 / 4);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

			// Subclasses must set texture, rect and center in LoadContent before the first Draw.
			spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, ScreenManager.sprite_scale);
						
			spriteBatch.Draw(texture, rect, null, this.menu_color, 0, center, SpriteEffects.None, 0);
			
			spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
