/*
 * Controls help popup. A subclass names the controls image in its constructor, and LoadContent
 * loads it and adds a single OK option. Draw darkens the screen, lets the base draw the menu, then
 * draws the image over it around the grid centre. InstructionsPad and InstructionsMouse differ
 * only in which image they show.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace EchoSpace
{
    class Instructions : MenuBase
    {
        /// <summary>
        /// Must be set by the subclass constructor, since LoadContent loads this path.
        /// </summary>
        protected string controls_texture_file;

        private Texture2D controls_texture;
        private Vector2 controls_center;
        private Rectangle controls_rect;

        public Instructions(ContentManager content) : base(content)
        {

		}

        public Instructions() : this(null) {}

        public override void LoadContent()
        {
            base.LoadContent();
            menu_options = new MenuOption[1];
            menu_options[0] = new MenuOptionOkInstructions(this);
            selected_option = 0;
            menu_options[selected_option].select();

            controls_texture = content.Load<Texture2D>(controls_texture_file);
            // Adding 30 to the origin's Y moves the image up from the centre point by 30 texture
            // pixels, scaled to the 400-pixel-high destination.
            controls_center = new Vector2(controls_texture.Width / 2, controls_texture.Height / 2 + 30);
            // A 560 by 400 destination placed at the grid centre, then shifted right by
            // sprite_translate.
            controls_rect = new Rectangle(ScreenManager.grid_width / 2
                                        , ScreenManager.grid_height / 2
                                        , 560, 400);
            controls_rect.X += ScreenManager.sprite_translate;
        }

        public override void Draw(GameTime gameTime)
        {
            // Fade the popup alpha during transitions
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 4 / 5);

            // The base draws before the image, so the image lies on top of anything the base
            // draws.
            base.Draw(gameTime);

            ScreenManager.SpriteBatch.Begin(SpriteSortMode.Deferred
                                            , BlendState.AlphaBlend, null, null, null, null
                                            , ScreenManager.sprite_scale);
            
            // Tinted by TransitionAlpha on every channel, so the image fades with the screen.
            ScreenManager.SpriteBatch.Draw(controls_texture
                                          , controls_rect
                                          , null
                                          , new Color(TransitionAlpha, TransitionAlpha, 
                                                     TransitionAlpha, TransitionAlpha)
                                          , 0
                                          , controls_center
                                          , SpriteEffects.None
                                          , 0);

            ScreenManager.SpriteBatch.End();
            
        }
    }

//-----//-----//-----//-----//-----//-----//-----//-----//-----//-----//-----//-----//

    class InstructionsPad : Instructions
    {
        public InstructionsPad(ContentManager content) : base(content)
        {
            controls_texture_file = "menu\\controls_pad";
        }

        public InstructionsPad() : this(null) { }
    }

    class InstructionsMouse : Instructions
    {
        public InstructionsMouse(ContentManager content) : base(content)
        {
            controls_texture_file = "menu\\controls_mouse";
        }

        public InstructionsMouse() : this(null) { }
    }
}
