/*
 * A screen shown between other screens. Load asks every current screen to exit and then adds
 * itself. Draw notices when it has become the only active screen, and Update then adds the
 * requested screens once and removes itself. For a slow load it draws a controls picture (mouse or
 * gamepad version) and a loading caption, faded in by the transition. It then stays at least three
 * seconds from its first update, unless the player presses select or cancel. For a fast load it
 * draws nothing and leaves as soon as the other screens are gone.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EchoSpace {
    class LoadingScreen : GameScreen {

        #region Constant Declarations

        const string loading_text = "Loading...";

        #endregion
        #region Field Declarations

        /// <summary>
        /// otherScreensAreGone is set in Draw and read in Update. loading_complete makes the
        /// screen-adding step run only once.
        /// </summary>
        bool loadingIsSlow;
        bool otherScreensAreGone;
        bool loading_complete;

        GameScreen[] screensToLoad;

        string controls_texture_file;
        
        Texture2D controls_texture;
        Vector2 controls_center;
        Rectangle controls_rect;
        
        Vector2 loading_text_position;
        Vector2 loading_text_center;

        TimeSpan show_controls_pause;
        TimeSpan load_start_time;


        #endregion

        #region Initialization


        /// <summary>
        /// Private, so instances are only created through Load, which first tells the existing
        /// screens to exit.
        /// </summary>
        private LoadingScreen(ScreenManager screenManager, bool loadingIsSlow, GameScreen[] screensToLoad, bool mouse_active) {
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;

            this.TransitionOnTime = TimeSpan.FromSeconds(0.5);

            if (mouse_active) {
                controls_texture_file = "menu\\controls_mouse";
            } else {
                controls_texture_file = "menu\\controls_pad";
            }

            // A zero pause means the removal check in Update passes as soon as the other screens
            // are gone.
            if (loadingIsSlow) {
                show_controls_pause = new TimeSpan(0, 0, 3);
            }
            else {
                show_controls_pause = TimeSpan.Zero;
            }

            load_start_time = TimeSpan.Zero;
        }

        /// <summary>
        /// Every screen returned by GetScreens is told to exit before the loading screen is added,
        /// so the loading screen waits for them to finish leaving. Null entries in screensToLoad
        /// are allowed and are skipped in Update.
        /// </summary>
        public static void Load(ScreenManager screenManager, bool loadingIsSlow,
                                PlayerIndex? controllingPlayer, bool mouse_active,
                                params GameScreen[] screensToLoad) {
            foreach (GameScreen screen in screenManager.GetScreens()) {
                screen.ExitScreen();
            }

            LoadingScreen loadingScreen = new LoadingScreen(screenManager,
                                                            loadingIsSlow, 
                                                            screensToLoad,
                                                            mouse_active);

            screenManager.AddScreen(loadingScreen, controllingPlayer);
        }

        /// <summary>
        /// Same as the other overload, using the gamepad controls picture.
        /// </summary>
        public static void Load(ScreenManager screenManager, bool loadingIsSlow,
                                PlayerIndex? controllingPlayer, params GameScreen[] screensToLoad)
        {
            LoadingScreen.Load(screenManager, 
                               loadingIsSlow,
                               controllingPlayer, 
                               false,
                               screensToLoad);
        }

        public override void LoadContent() {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            // The draw origin is the texture centre, so the picture is centred on controls_rect's
            // X and Y. That point is the middle of the grid shifted by sprite_translate, and the
            // picture is stretched to 560 by 400.
            controls_texture = content.Load<Texture2D>(controls_texture_file);
            controls_center = new Vector2(controls_texture.Width / 2, controls_texture.Height / 2);
            controls_rect = new Rectangle(ScreenManager.grid_width / 2, ScreenManager.grid_height / 2, 560, 400);
            controls_rect.X += ScreenManager.sprite_translate;

            // Half the measured caption size is used as the draw origin, so the text is centred on
            // its position.
            loading_text_center = ScreenManager.Font.MeasureString(loading_text) / 2;
            loading_text_position = new Vector2(ScreenManager.grid_width / 2 + ScreenManager.sprite_translate, 500);
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime, 
                                    bool otherScreenHasFocus, 
                                    bool coveredByOtherScreen) {

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Records the time of the first update of a slow load; the three-second pause is
            // measured from here.
            if (loadingIsSlow &&
                load_start_time == TimeSpan.Zero) {
                load_start_time = gameTime.TotalGameTime;
            }

            // Once the load has finished, we use ResetElapsedTime to tell
            // the  game's timing mechanism that we have just finished a very
            // long frame, and that it should not try to catch up.
            if (otherScreensAreGone) {
                // Runs once: adds the target screens, then tells the game to drop the time taken
                // by the long loading frame.
                if (!loading_complete) {
                    // Add the screens to the manager
                    foreach (GameScreen screen in screensToLoad) {
                        if (screen != null) {
                            ScreenManager.AddScreen(screen, this, ControllingPlayer);
                        }
                    }

                    ScreenManager.Game.ResetElapsedTime();
                    loading_complete = true;
                }

                // If enought time hast passed, remove the loading screen
                if (gameTime.TotalGameTime - load_start_time >= show_controls_pause) {
                    ScreenManager.RemoveScreen(this);
                }
            }
        }

        public override void HandleInput(InputState input) {
            // Menu selection changes the show_controls_pause duration
            PlayerIndex player_index;
            // Either button sets the pause to zero, so the loading screen leaves on the first
            // update once the other screens are gone.
            if (input.IsMenuSelect(ControllingPlayer, out player_index) ||
                input.IsMenuCancel(ControllingPlayer, out player_index)) {
                    show_controls_pause = TimeSpan.Zero;
            }
        }

        public override void Draw(GameTime gameTime) {
            // If we are the only active screen, that means all the previous screens
            // must have finished transitioning off. We check for this in the Draw
            // method, rather than in Update, because it isn't enough to just test
            // ScreenState == TransitionOff: we only want to exit when this screen has
            // actually finished drawing.
            if (ScreenState == ScreenState.Active &&
                ScreenManager.GetScreens().Length == 1) {

                otherScreensAreGone = true;
            }

            if (loadingIsSlow) {
                SpriteBatch sprite_batch = ScreenManager.SpriteBatch;
                // All four channels follow TransitionAlpha, so the picture and caption fade in
                // over the 0.5-second transition.
                Color con_color = new Color(TransitionAlpha,
                                            TransitionAlpha,
                                            TransitionAlpha,
                                            TransitionAlpha);

                // Passes the screen manager's scale matrix as the transform, so grid coordinates
                // are mapped onto the viewport.
                sprite_batch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, ScreenManager.sprite_scale);
                sprite_batch.Draw(controls_texture,
                                    controls_rect,
                                    null,
                                    con_color,
                                    0.0f,
                                    controls_center,
                                    SpriteEffects.None,
                                    0.0f);

                sprite_batch.DrawString(ScreenManager.Font,
                                         loading_text,
                                         loading_text_position,
                                         con_color,
                                         0.0f,
                                         loading_text_center,
                                         0.7f,
                                         SpriteEffects.None,
                                         0.0f);
                sprite_batch.End();
            }
        }

	#endregion
	}
}
