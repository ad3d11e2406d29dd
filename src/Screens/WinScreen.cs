/*
 * Shows a popup victory screen: a "you win" image drawn over the grid that fades in and out with
 * the screen transition, together with win music. Each update lowers the global sound-effect
 * volume. Any select, cancel or new mouse click loads the menu screens through LoadingScreen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    class WinScreen: MenuBase
    {
        Rectangle logo_rect;
        Vector2 logo_center;
        private Texture2D logo_texture;
        private MusicPlayer music_player;

        public WinScreen(ContentManager content)
            :base(content)
        {
            IsPopup = true;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public WinScreen()
            :this(null)
        {
        }

        public override void LoadContent()
        {
            // Without a supplied ContentManager the screen makes its own, which UnloadContent
            // later unloads.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            logo_texture = content.Load<Texture2D>("sprites\\you_win");
            logo_center = new Vector2(logo_texture.Width / 2, logo_texture.Height / 2);
            // The rectangle's position is the grid centre, and with logo_center as the draw origin
            // the image is centred there, shifted by sprite_translate.
            logo_rect = new Rectangle(ScreenManager.grid_width / 2, ScreenManager.grid_height / 2,
                ScreenManager.grid_width, ScreenManager.grid_height);
            logo_rect.X += ScreenManager.sprite_translate;

            music_player = new MusicPlayer(content);
            music_player.Play("you_win");
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, 
            bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Master volume drops by 0.01 per update until it reaches 0, so starting from 1 it
            // takes 100 updates.
            if (SoundEffect.MasterVolume > 0)
            {
                SoundEffect.MasterVolume = MathHelper.Clamp(SoundEffect.MasterVolume - 0.01f, 0, 1);
            }
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex player;
            if (input.IsMenuSelect(ControllingPlayer, out player) ||
                input.IsMenuCancel(ControllingPlayer, out player) ||
                input.IsNewMouseLeftClick() ||
                input.IsNewMouseRightClick())
            {
                LoadingScreen.Load(ScreenManager, false, null, new MenuStars(), new MenuTitle(), new Menu());
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null,
                null, null, null, ScreenManager.sprite_scale);

            // Alpha follows TransitionAlpha, so the logo fades with the screen's transition.
            spriteBatch.Draw(logo_texture, logo_rect, null, new Color(255, 255, 255, (int)TransitionAlpha), 0f,
                logo_center, SpriteEffects.None, 0);

            spriteBatch.End();
        }
    }
}
