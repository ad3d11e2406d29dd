/*
 * Popup screens around buying the game. PurchaseScreen shows a trial-ended banner with Purchase
 * and Quit options and lowers the music while open. It closes itself once the game is no longer in
 * trial mode. PurchaseErrorScreen is a ConfirmScreen with one OK option, pushed by
 * MenuOptionPurchaseGame when the player can't reach the marketplace. Both build their options in
 * LoadContent, which uses ScreenManager, and select the first option.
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
    //Menu screen to purchase game
    class PurchaseScreen : MenuBase
    {
        protected Texture2D texture;

        protected Vector2 center;
        protected Rectangle rect;

        #region initialization

        public PurchaseScreen(ContentManager content)
            : base(content)
        {
            IsPopup = true;
        }

        public PurchaseScreen()
            : this(null)
        {

        }


        #endregion
        #region load and unload

        public override void LoadContent()
        {
            base.LoadContent();

            texture = content.Load<Texture2D>(@"menu\trial_ended");

            // Centers the banner horizontally on the grid, at y 258.
            int x = this.ScreenManager.grid_width / 2 + this.ScreenManager.sprite_translate;

            rect = new Rectangle(x, 258, 256, 128);

            center = new Vector2(texture.Width / 2, texture.Height / 2);

            // Purchase uses its default y of 340, and Quit sits below it at 390.
            menu_options = new MenuOption[]
            {
                new MenuOptionPurchaseGame(this),
                new MenuOptionQuitToMenu(this, 390)
            };

            selected_option = 0;
            menu_options[selected_option].select();

            //Lower music for screen
            try
            {
                // Any exception from setting the volume is swallowed, so loading carries on.
                MediaPlayer.Volume = 0.5f;
            }
            catch { }
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Checked every update. When a purchase ends trial mode the screen closes itself, and
            // the ExitScreen override restores the volume.
            if (!Guide.IsTrialMode)
                ExitScreen();
        }

        public override void Draw(GameTime gameTime)
        {
            // Dims the screens behind to a third of the transition alpha.
            this.ScreenManager.FadeBackBufferToBlack(TransitionAlpha / 3);

            SpriteBatch sprite_batch = this.ScreenManager.SpriteBatch;

            // Drawn with sprite_scale as the transform, so positions are in grid coordinates.
            // base.Draw runs afterwards, so the options appear over the banner.
            sprite_batch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, this.ScreenManager.sprite_scale);

            sprite_batch.Draw(texture, rect, null, menu_color, 0.0f, center, SpriteEffects.None, 0.0f);

            sprite_batch.End();

            base.Draw(gameTime);
        }

        //Unlower music
        public override void ExitScreen()
        {
            base.ExitScreen();

            try
            {
                // Restores the full volume, undoing the 0.5 set in LoadContent.
                MediaPlayer.Volume = 1.0f;
            }
            catch { }
        }

        #endregion
        

        /// <summary>
        /// Left empty, so cancel does not dismiss the screen; the player must pick an option.
        /// </summary>
        public override void OnCancel(PlayerIndex playerIndex)
        {
            //Do nothing
        }

    }

    //Menu screen to show error purchasing
    class PurchaseErrorScreen : ConfirmScreen
    {

        public PurchaseErrorScreen(ContentManager content)
            : base(content)
        {
           
        }

        public PurchaseErrorScreen()
            : this(null)
        {

        }


        public override void LoadContent()
        {
            base.LoadContent();

            // texture, rect and center here are the inherited fields, not PurchaseScreen's.
            texture = content.Load<Texture2D>(@"menu\purchase_error");

            //Get sprite translate for 4 to 3 widescreen
            int x = this.ScreenManager.grid_width / 2 + this.ScreenManager.sprite_translate;

            rect = new Rectangle(x, 258, 256, 128);

            center = new Vector2(texture.Width / 2, texture.Height / 2);

            // A single OK option at its default y of 340, which exits this screen.
            menu_options = new MenuOption[]
            {
                new MenuOptionOkPurchaseError(this)
            };

            selected_option = 0;
            menu_options[selected_option].select();
        }
    }
}
