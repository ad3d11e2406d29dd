/*
 * Circular HUD dials that draw a dark ring, with one cell of an animated sheet on top chosen by a
 * frame index, plus a separate flash glow. TeleportCharge maps a charge fraction to one of 32
 * cells, and Lives shows one of 3 cells that step down as lives are lost. Both flash when their
 * value drops. Once set_end_game is called, each update slides the dial off its own side of the
 * screen with growing speed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EchoSpace {
    public class Dial : Actor {

        /// <summary>
        /// Cell index drawn over the ring; -1 means only the ring is drawn.
        /// </summary>
        protected int frame;

        protected float percent;

        protected AnimatedTexture animation;
        protected Texture2D black_texture;

        protected Rectangle rect;
        protected Rectangle flash_rect;

        protected Vector2 flash_origin;

        protected int discharge;
        protected int discharge_time;
        protected float flash;
        protected float flash_discharge;
        protected Color flash_color;

        protected bool end_game_sequence;

        public Dial(GameplayScreen parent) : base(parent)
        {
            width = 64;
            height = 64;
            y = height + 43;
            animation = new AnimatedTexture();

            discharge_time = 10;
            flash = 0;
            flash_discharge = 1;
            flash_color = new Color(flash, flash, flash, 0);

            black_texture = parent.Content.Load<Texture2D>("sprites\\hud_ring_black");
        }

        /// <summary>
        /// During a discharge the glow climbs 0.25 per update until it reaches flash_discharge.
        /// After the countdown ends it fades by 0.02 per update. The colour is rebuilt each update
        /// with alpha 0.
        /// </summary>
        public override void update() {
            if (discharge > 0) {
                discharge--;
                if (flash < flash_discharge) {
                    flash += 0.25f;
                }
            }
            else if (flash > 0) {
                flash -= 0.02f;
            }

            flash_color = new Color(flash, flash, flash, 0);

            if (end_game_sequence) {
                update_end_game();
            }
        }


        /// <summary>
        /// Moves the position and both rectangles by the current velocity. Subclasses add the
        /// acceleration and a stopping point before calling this.
        /// </summary>
        protected virtual void update_end_game() {
            x += velocity.X;
            rect.X += (int)velocity.X;
            flash_rect.X += (int)velocity.X;
        }

        public override void draw() {
            spriteBatch.Draw(black_texture, rect, Color.White);

            if (frame != -1) {
                animation.draw_frame(spriteBatch, frame, rect, Color.White);
            }
        }

        public void draw_flash() {
            if (flash > 0) {
                spriteBatch.Draw(sprite_texture, flash_rect, null, flash_color, 0.0f, flash_origin, SpriteEffects.None, 0.0f);
            }
        }

        public void set_end_game() {
            end_game_sequence = true;
        }
    }

    public class TeleportCharge : Dial {
        public TeleportCharge(GameplayScreen parent) : base(parent) {

            // Extra width on each side when the viewport is wider than the grid. For example, a
            // 1024x768 grid on a 16:9 viewport gives (1365 - 1024) / 2 = 170, which pushes the
            // dial to the right edge of the visible area.
            int x_mod = ((int)(parent.GraphicsDevice.Viewport.AspectRatio * parent.grid_height) - parent.grid_width) / 2;

            x = parent.grid_width + x_mod - width - 46;
            rect = new Rectangle(x_draw, y_draw, (int)width, (int)height);
            animation.load(parent.Content, "exp", 32, 4, 4, true);
            frame = -1;
            sprite_texture = parent.Content.Load<Texture2D>("sprites\\hud_warp_flash");
            // Centres the flash on the dial: its rectangle sits 32 pixels in, half of the 64-pixel
            // dial, and its origin is the texture centre.
            flash_rect = new Rectangle(x_draw + 32, y_draw + 32, sprite_texture.Width / 2, sprite_texture.Height / 2);
            flash_origin = new Vector2(sprite_texture.Width / 2, sprite_texture.Height / 2);
        }

        /// <summary>
        /// A drop in value starts a discharge flash. Reaching exactly 1 from below also flashes and
        /// plays the recharge sound once. Lerp maps the fraction to a cell: 0 gives -1 (ring only),
        /// 0.5 gives 15, and 1 gives 31, the last of 32 cells.
        /// </summary>
        public void set(float new_percent) {
            if (new_percent < percent) {
                discharge = discharge_time;
            }

            if (new_percent == 1 && new_percent > percent) {
                discharge = discharge_time;
                parent.play_sound("warp_recharge");
            }

            percent = new_percent;

            frame = (int)MathHelper.Lerp(0, 32, percent) - 1;
        }

        protected override void update_end_game() {
            // Accelerates rightward by 0.25 per update and stops moving once x reaches 1000.
            if (x < 1000) {
                velocity.X += 0.25f;
                base.update_end_game();
            }
        }

    }

    public class Lives : Dial {

        int lives;

        public Lives(GameplayScreen parent) : base(parent) {

            int x_mod = ((int)(parent.GraphicsDevice.Viewport.AspectRatio * parent.grid_height) - parent.grid_width) / 2;

            x = -x_mod + 47;
            rect = new Rectangle(x_draw, y_draw, (int)width, (int)height);
            animation.load(parent.Content, "lives", 3, 4, 3, true);
            // Three lives start on cell 2. Each subtract lowers both values, so 1 life shows cell
            // 0 and 0 lives gives -1, which draws the ring only.
            frame = 2;
            lives = 3;
            sprite_texture = parent.Content.Load<Texture2D>("sprites\\hud_lives_flash");
            flash_rect = new Rectangle(x_draw + 32, y_draw + 32, sprite_texture.Width / 2, sprite_texture.Height / 2);
            flash_origin = new Vector2(sprite_texture.Width / 2, sprite_texture.Height / 2);
        }

        /// <summary>
        /// Returns the lives left after the loss and starts a discharge flash.
        /// </summary>
        public int subtract() {
            lives--;
            frame--;
            discharge = discharge_time;
            return lives;
        }

        public int get_lives() {
            return lives;
        }

        protected override void update_end_game() {
            // Mirrors the teleport dial: accelerates leftward until x reaches -1000.
            if (x > -1000) {
                velocity.X -= 0.25f;
                base.update_end_game();
            }
        }
    }
}
