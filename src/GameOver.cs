/*
 * Game over popup. On load it picks a random tip, builds a single OK option that returns to the
 * main menu, lowers sound effect volume and starts the game over music. Draw darkens the screen
 * beneath and draws the title and tip centred, both faded by the transition alpha. Cancel input is
 * ignored, so OK is the only way out, and leaving the screen sets the master volume back to full.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EchoSpace
{
    class GameOver : MenuBase
    {
        string game_over_text;
        string tip_text;
        string[] tip_text_options;
        Vector2 textPosition;
        Vector2 textOrigin;

        Vector2 tipTextPosition;
        Vector2 tipTextOrigin;

        SpriteFont tipFont;


        MusicPlayer music_player;

        public GameOver(ContentManager content) : base(content)
        {
            this.IsPopup = true;
            // A slow two second fade in, with a quicker half second fade out.
            this.TransitionOnTime = TimeSpan.FromSeconds(2.0);
            this.TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public GameOver() : this(null)
        {

        }

        public override void LoadContent()
        {
            base.LoadContent();
            font = content.Load<SpriteFont>("fonts\\big_font");
            tipFont = content.Load<SpriteFont>("fonts\\game_font");
            
            game_over_text = "Game Over";
            textPosition = new Vector2(ScreenManager.grid_width / 2 + ScreenManager.sprite_translate, 250);
            // Half the measured size is used as the draw origin, so the text is centred on
            // textPosition. The origin is in unscaled text space, so centring still holds when
            // drawn at 0.7 scale.
            textOrigin = font.MeasureString(game_over_text) / 2;

            tip_text_options = new string[4];
            tip_text_options[0] = "Tip: Hovering your weapon over your\nship will heal you and charge your energy.";
            tip_text_options[1] = "Tip: Your weapon will do more damage\nthe closer it is to your ship.";
            tip_text_options[2] = "Tip: Bombs will do more damage the\nmore energy you have charged up.";
            tip_text_options[3] = "Tip: When you teleport your ship is\ninvulnerable for a split second.";

            // Next(4) returns 0 to 3, so any of the four tips can appear, chosen once per load.
            tip_text = tip_text_options[randNum.Next(tip_text_options.Length)];

            tipTextPosition = new Vector2(ScreenManager.grid_width / 2 + ScreenManager.sprite_translate, 320);
            tipTextOrigin = tipFont.MeasureString(tip_text) / 2;

            menu_options = new MenuOption[1];
            // Placed at y 400, below the tip text at y 320, instead of the default 340.
            menu_options[0] = new MenuOptionOkQuit(this, 400);

            selected_option = 0;
            menu_options[selected_option].select();

            // Volume is lowered here and restored in ExitScreen; these two must stay paired, or
            // later screens keep the quiet level.
            SoundEffect.MasterVolume = 0.25f;
            music_player = new MusicPlayer(content);
            music_player.Play("game_over");
        }


        // ok button loads the main menu, therefore don't implement this
        public override void OnCancel(PlayerIndex playerIndex)
        {
            
        }

        public override void ExitScreen()
        {
            base.ExitScreen();
            SoundEffect.MasterVolume = 1f;
        }

        public override void Draw(GameTime gameTime)
        {
            // fade the background more than normal for this popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // All four channels follow TransitionAlpha, so the text fades in and out with the
            // screen.
            Color color = new Color(TransitionAlpha, TransitionAlpha,
                                                       TransitionAlpha,
                                                       TransitionAlpha);
            // Draw game over text.
            ScreenManager.SpriteBatch.Begin(SpriteSortMode.Deferred,
                                BlendState.AlphaBlend, null, null, null, null,
                                ScreenManager.sprite_scale);

            ScreenManager.SpriteBatch.DrawString(font, game_over_text, textPosition, color, 0,
                                   textOrigin, 0.7f, SpriteEffects.None, 0);

            ScreenManager.SpriteBatch.DrawString(tipFont, tip_text, tipTextPosition, color, 0,
                                   tipTextOrigin, 0.7f, SpriteEffects.None, 0);

            ScreenManager.SpriteBatch.End();

            base.Draw(gameTime);

        }
    }
}
