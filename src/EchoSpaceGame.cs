using Microsoft.Xna.Framework;

namespace EchoSpace
{
    /// <summary>
    /// The game: sets up graphics and content, and hands the screens to the ScreenManager.
    /// </summary>
    public class EchoSpaceGame : Game
    {
        GraphicsDeviceManager graphics;

        // the player last used the mouse in a menu, so the weapon follows it
        public bool mouse_active;

        public EchoSpaceGame()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 600;
            Content.RootDirectory = "Content";

            // Built with the same 800 by 600 size as the back buffer.
            ScreenManager screen_manager = new ScreenManager(this, 800, 600);
            Components.Add(screen_manager);

            screen_manager.AddScreen(new MenuStars(), null);
            screen_manager.AddScreen(new CribLogo(), null);
        }

        protected override void Draw(GameTime gameTime)
        {
            // Clearing must come before base.Draw, which draws the screen manager and other
            // components on top.
            GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }
    }
}
