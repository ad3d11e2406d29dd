using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    //A GameScreen is one layer of the game (a menu, the gameplay, a popup...).
    //The ScreenManager updates, draws and transitions it on and off.
    public class GameScreen
    {
        protected ContentManager content;
        //true when LoadContent made the content manager, which is then this screen's to unload
        bool own_content;
        public ContentManager Content
        {
            get { return content; }
        }

        public ScreenManager ScreenManager { get; internal set; }
        public PlayerIndex? ControllingPlayer { get; internal set; }
        public bool IsExiting { get; protected internal set; }
        public bool IsPopup { get; protected set; }

        /// <summary>
        /// A new screen starts in TransitionOn with its position at 1, so it fades in from fully
        /// off.
        /// </summary>
        ScreenState screenState = ScreenState.TransitionOn;
        public ScreenState ScreenState
        {
            get { return screenState; }
        }

        bool otherScreenHasFocus;
        //active when it is on top, takes input and is not transitioning off
        public bool IsActive
        {
            get
            {
                // TransitionOn counts as active, so a screen that is still fading in already takes
                // input.
                return !otherScreenHasFocus &&
                    (screenState == ScreenState.TransitionOn ||
                     screenState == ScreenState.Active);
            }
        }

        public TimeSpan TransitionOnTime { get; protected set; }
        public TimeSpan TransitionOffTime { get; protected set; }

        //0 is fully on, 1 is fully off
        float transitionPosition = 1;
        public float TransitionPosition
        {
            get { return transitionPosition; }
        }

        public byte TransitionAlpha
        {
            // The cast truncates. For example, a position of 0.25 gives 255 - 63.75 = 191.25,
            // which becomes 191.
            get { return (byte)(255 - transitionPosition * 255); }
        }

        //frame counter of the screen's own logic
        public int game_time;

        public Random randNum = new Random();

        public GraphicsDevice GraphicsDevice
        {
            get { return ScreenManager.GraphicsDevice; }
        }

        public int grid_width
        {
            get { return ScreenManager.grid_width; }
        }

        public int grid_height
        {
            get { return ScreenManager.grid_height; }
        }

        public float screen_ratio
        {
            get { return ScreenManager.screen_ratio; }
        }

        public Matrix sprite_scale
        {
            get { return ScreenManager.sprite_scale; }
        }

        /// <summary>
        /// A null content manager makes LoadContent create one of its own. A manager passed in here
        /// is never unloaded by this screen.
        /// </summary>
        public GameScreen(ContentManager content)
        {
            this.content = content;
        }

        public GameScreen()
            : this(null) { }

        public virtual void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
                own_content = true;
            }
        }

        public virtual void UnloadContent()
        {
            if (own_content)
                content.Unload();
        }

        /// <summary>
        /// ContentManager caches loads by asset name, so calling this again for the same name
        /// returns the texture already loaded.
        /// </summary>
        public Texture2D get_texture(string name)
        {
            return content.Load<Texture2D>("sprites\\" + name);
        }

        public virtual void play_sound(string name)
        {
            content.Load<SoundEffect>("sounds\\" + name).Play();
        }

        //Runs the transition, then the screen's own frame logic
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                      bool coveredByOtherScreen)
        {
            this.otherScreenHasFocus = otherScreenHasFocus;

            // An exit request takes priority over being covered: an exiting screen always fades
            // off, even when it is on top.
            if (IsExiting)
            {
                screenState = ScreenState.TransitionOff;
                if (!UpdateTransition(gameTime, TransitionOffTime, 1))
                {
                    // gone: its frame logic no longer runs
                    ScreenManager.RemoveScreen(this);
                    return;
                }
            }
            else if (coveredByOtherScreen)
            {
                // A covered screen fades off and ends Hidden, but it stays in the manager and
                // UpdateFrame still runs every frame.
                screenState = UpdateTransition(gameTime, TransitionOffTime, 1) ?
                    ScreenState.TransitionOff : ScreenState.Hidden;
            }
            else
            {
                screenState = UpdateTransition(gameTime, TransitionOnTime, -1) ?
                    ScreenState.TransitionOn : ScreenState.Active;
            }

            // This runs in every state except after removal, so subclasses have to check IsActive
            // themselves.
            UpdateFrame();
        }

        //moves the transition towards direction, returns false once it is done
        bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
        {
            // A zero or negative time finishes in one step. For example, a 16.7 ms frame over a
            // 1.5 s time gives a delta of about 0.011, so the transition takes roughly 90 frames.
            float delta = 1;
            if (time > TimeSpan.Zero)
                delta = (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);

            transitionPosition = MathHelper.Clamp(transitionPosition + delta * direction, 0, 1);

            // Returns true while the position has not yet reached the end it is moving towards.
            return direction > 0 ? transitionPosition < 1 : transitionPosition > 0;
        }

        protected virtual void UpdateFrame()
        {
        }

        public virtual void HandleInput(InputState input)
        {
        }

        public virtual void Draw(GameTime gameTime)
        {
        }

        //transitions off, then the screen manager removes it
        public virtual void ExitScreen()
        {
            // With no off time there is nothing to fade, so the screen is removed at once.
            if (TransitionOffTime == TimeSpan.Zero)
                ScreenManager.RemoveScreen(this);
            else
                IsExiting = true;
        }
    }
}
