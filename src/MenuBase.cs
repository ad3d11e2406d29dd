/*
 * Turns keyboard, gamepad and mouse input into moves of a single selected index over an array of
 * MenuOptions, and runs the chosen option's action. Subclasses fill menu_options; HandleInput and
 * Draw both need the array filled and selected_option in range. Key and pad input clear the game's
 * mouse_active flag, while pointing at an option sets it, so later screens can tell which controls
 * were used last.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    //A screen of MenuOptions, chosen by keys, gamepad or mouse
    class MenuBase : GameScreen
    {
        protected internal MenuOption[] menu_options;
        protected internal int selected_option;
        protected SpriteFont font;

        //the options fade in and out with the screen
        protected Color menu_color
        {
            // All four channels equal TransitionAlpha, so the options fade evenly: halfway through
            // a transition, (byte)(255 - 0.5 * 255) = 127 gives Color(127, 127, 127, 127).
            get { return new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha, TransitionAlpha); }
        }

        public MenuBase(ContentManager content)
            : base(content)
        {
            // At 60 frames a second each frame moves the transition by about 16.7 / 500, so fading
            // on or off takes about 30 frames.
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public MenuBase()
            : this(null) { }

        /// <summary>
        /// Clears the old option's flag before setting the new one, so only the new option stays
        /// marked; new_option must be a valid index.
        /// </summary>
        void change_selection(int new_option)
        {
            menu_options[selected_option].unselect();
            selected_option = new_option;
            menu_options[selected_option].select();
        }

        public override void HandleInput(InputState input)
        {
            EchoSpaceGame base_game = (EchoSpaceGame)ScreenManager.Game;
            base_game.IsMouseVisible = true;

            PlayerIndex playerIndex;
            if (input.IsMenuUp(ControllingPlayer))
            {
                base_game.mouse_active = false;
                // Adding Length keeps the operand positive, since C# % keeps the sign: from 0 of
                // four options, (0 + 4 - 1) % 4 = 3 wraps to the last.
                change_selection((selected_option + menu_options.Length - 1) % menu_options.Length);
            }
            else if (input.IsMenuDown(ControllingPlayer))
            {
                base_game.mouse_active = false;
                change_selection((selected_option + 1) % menu_options.Length);
            }
            else if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                base_game.mouse_active = false;
                menu_options[selected_option].action(playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                base_game.mouse_active = false;
                OnCancel(playerIndex);
            }
            else if (input.CurrentMouseState.Position != input.LastMouseState.Position || input.IsNewMouseLeftClick())
            {
                // the mouse position taken back into grid space
                Vector2 mouse = Vector2.Transform(
                    new Vector2(input.CurrentMouseState.X, input.CurrentMouseState.Y),
                    Matrix.Invert(sprite_scale));
                // The mouse branch runs only when no key or pad branch took this call; a move
                // without a new click changes the selection but runs no action.
                bool clicked = input.IsNewMouseLeftClick();

                for (int option = 0; option < menu_options.Length; option++)
                {
                    if (menu_options[option].collision.Contains((int)mouse.X, (int)mouse.Y))
                    {
                        base_game.mouse_active = true;
                        change_selection(option);
                        // A mouse click carries no player, so the controlling player is passed, or
                        // player one when any player may use this menu.
                        if (clicked)
                            menu_options[option].action(ControllingPlayer ?? PlayerIndex.One);
                        // Only the first option under the pointer counts; a point outside every
                        // collision rectangle leaves selection and mouse_active unchanged.
                        break;
                    }
                }
            }
        }

        //by default leaves the menu
        public virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // The same sprite_scale matrix HandleInput inverts, so drawing and mouse hit tests
            // share grid coordinates.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, sprite_scale);

            foreach (MenuOption option in menu_options)
                option.draw(spriteBatch, menu_color);

            spriteBatch.End();
        }
    }
}
