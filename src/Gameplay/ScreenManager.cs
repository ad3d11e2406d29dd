using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EchoSpace
{
    //This class is a GameComponent and will manage all of the GameScreens in our game
    //It needs to be a GameComponent so that it can receive the Draw and Update calls
    //and then pass them down to the active screens.    
    public class ScreenManager : DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        SpriteFont font;
        Texture2D blankTexture;

        bool isInitialized;  //flag for LoadContent
        bool traceEnabled;

        //list of game screens
        List<GameScreen> screens = new List<GameScreen>();
        //list of game screens to update with the Update function
        List<GameScreen> screensToUpdate = new List<GameScreen>();
        //Make the InputState available
        InputState input = new InputState();
        //Make SpriteBatch available to our screens
        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
        }

        //Make our font accessible to screens
        public SpriteFont Font
        {
            get { return font; }
        }

        public bool TraceEnabled
        {
            get { return traceEnabled; }
            set { traceEnabled = value; }
        }

        // calculates screen scaling screen ratio
        float _screen_ratio;
        public float screen_ratio
        {
            get
            {
                return _screen_ratio;
            }
        }

        // calculates screen scaling matrix
        Matrix _sprite_scale;
        public Matrix sprite_scale
        {
            get
            {
                return _sprite_scale;
            }
        }

        // calculates horizontal translation for sprites
        int _sprite_translate;
        public int sprite_translate
        {
            get
            {
                return _sprite_translate;
            }
        }

        // tracks standard width and height for calculations not related to viewport/window size
        int _grid_width;
        public int grid_width
        {
            get
            {
                return _grid_width;
            }
        }

        int _grid_height;
        public int grid_height
        {
            get
            {
                return _grid_height;
            }
        }

        //We pass in the Game reference to the constructor because the 
        //base class (DrawableGameComponent) wants a reference to the Game
        public ScreenManager(Game game, int grid_width, int grid_height)
            : base(game) 
        {
            _grid_width = grid_width;
            _grid_height = grid_height;
        }

        //Initialize is required to set isInitialized, which is used in AddScreen
        //and RemoveScreen to determine if content can be loaded yet
        public override void Initialize()
        {
            base.Initialize();
            isInitialized = true;
        }

        //Any load content for the ScreenManager class itself goes here
        protected override void LoadContent()
        {
            // calculation screen scaling
            _screen_ratio = (float)GraphicsDevice.Viewport.Height / (float)grid_height;
            if (GraphicsDevice.Viewport.Height == 480 || GraphicsDevice.Viewport.Height == 576)
            {
                // scale 10% smaller than border on standard definition displays
                _sprite_scale = Matrix.CreateTranslation((float)Math.Floor(grid_width * 0.05), (float)Math.Floor(grid_height * 0.05), 0)
                            * Matrix.CreateScale(screen_ratio * 0.9f, screen_ratio * 0.9f, 1);
                _sprite_translate = (int)((GraphicsDevice.Viewport.Width - (int)(grid_width * screen_ratio)) / 2 / screen_ratio);
            }
            else
            {
                // flush with border otherwise
                _sprite_scale = Matrix.CreateScale(screen_ratio, screen_ratio, 1);
                _sprite_translate = (int)((GraphicsDevice.Viewport.Width - (int)(grid_width * screen_ratio)) / 2 / screen_ratio);
            }

            // Load Content
            ContentManager content = Game.Content;
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = content.Load<SpriteFont>(@"fonts\game_font");
            blankTexture = content.Load<Texture2D>(@"sprites\blank");

            // Tell each of the screens to load their content.
            foreach (GameScreen screen in screens)
            {
                screen.LoadContent();
            }
        }

        //Any unload content for the ScreenManager class itself goes here
        protected override void UnloadContent()
        {
            //tell all the screens to unload their content
            foreach (GameScreen screen in screens.ToArray())
            {
                screen.UnloadContent();
            }
        }

        //This is the primary function of the GameComponent, it's for updating game
        //logic that can't go in the individual GameScreen
        public override void Update(GameTime gameTime)
        {
            // Read the keyboard input.
            input.Update();

            // Make a copy of the master screen list, to avoid confusion if
            // the process of updating one screen adds or removes others.
            screensToUpdate.Clear();

            foreach (GameScreen screen in screens)
                screensToUpdate.Add(screen);

            bool otherScreenHasFocus = !Game.IsActive;
            bool coveredByOtherScreen = false;

            // Loop as long as there are screens to update.
            while (screensToUpdate.Count > 0)
            {
                //Pop the top-most screen
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                //Update the Screen
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
                //if the screen is either active or transitioning to be active
                if (screen.ScreenState == ScreenState.TransitionOn ||
                    screen.ScreenState == ScreenState.Active)
                {
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);
                        otherScreenHasFocus = true;
                    }

                    // If this is not a popup, let the screens beneath know they are covered
                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }

            //Print debug trace?
            if (traceEnabled)
                TraceScreens();
        }
        
        //Debug function to report back all of the screens in the list
        void TraceScreens()
        {
            List<string> screenNames = new List<string>();
            foreach (GameScreen screen in screens)
                screenNames.Add(screen.GetType().Name);
        }

        //Loop through all screens and draw them if they aren't hidden
        public override void Draw(GameTime gameTime)
        {

            foreach (GameScreen screen in screens)
            {
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;

                screen.Draw(gameTime);
            }

        }
        
        //Adds a screen to the ScreenManager class
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            // If we have a graphics device, tell the screen to load content.
            if (isInitialized)
                screen.LoadContent();

            screens.Add(screen);
        }
        
        //Adds a screen to the ScreenManager class, inserted below the loader screen
        public void AddScreen(GameScreen screen,
            GameScreen loader,
            PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            // If we have a graphics device, tell the screen to load content.
            if (isInitialized)
                screen.LoadContent();

            screens.Insert(screens.IndexOf(loader), screen);
        }

        //removes a screen from the ScreenManager class
        public void RemoveScreen(GameScreen screen)
        {
            //If we have a graphics device, tell the screen to unload content
            if (isInitialized)
                screen.UnloadContent();
            screens.Remove(screen);
            screensToUpdate.Remove(screen);
        }
        
        //Fetches all of the currently running screens
        public GameScreen[] GetScreens()
        {
            return screens.ToArray();
        }
        
        //helper draws a translucent black fullscreen sprite, used for fading
        //screens in and out, and for darkening the background behind popups
        public void FadeBackBufferToBlack(int alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;

            spriteBatch.Begin();

            spriteBatch.Draw(blankTexture,
                                new Rectangle(0, 0, viewport.Width, viewport.Height),
                                new Color(0, 0, 0, alpha));

            spriteBatch.End();
        }
    }
}
