/*
 * Vertical HUD bars for energy and health, and a horizontal bar for a boss. Meter keeps a fraction
 * in percentage and sizes a coloured bar inside a dark background and line overlay from it. It
 * also drives a flash glow: a quick bright flash when the value falls and a slow pulsing glow
 * while it keeps rising. EnergyMeter and HealthMeter only load their own textures, place
 * themselves at the right and left edges, and slide away in opposite directions after
 * set_end_game. BossMeter has no flash; its bar shrinks horizontally and fades in over its first
 * updates.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EchoSpace {
    class Meter : Actor {

        protected float percent;

        protected int charge;
        protected int charge_time;
        protected int discharge;
        protected int discharge_time;
        protected bool charge_pulse;
        protected float flash;
        protected float flash_charge;
        protected float flash_discharge;
        protected Color flash_color;

        protected Texture2D bar_texture;
        protected Texture2D black_bar_texture;
        protected Texture2D flash_texture;
        protected Rectangle lines_rect;
        protected Rectangle bar_rect;
        protected Rectangle bar_dest;
        protected Rectangle black_bar_rect;
        protected Rectangle flash_rect;

        protected Vector2 flash_origin;

        protected int screen_width_modifier;

        protected bool end_game_sequence;

        public float percentage
        {
            get
            {
                return percent;
            }

            // Requires bar_texture to be loaded. The bar is drawn at half the texture's size and
            // grows upward from a fixed bottom at y_draw + 7 + half the texture height. The source
            // rectangle takes the matching bottom part of the texture. With a 200-pixel texture
            // and a value of 0.25, the drawn bar is 25 pixels tall, ending at that bottom, and the
            // source is rows 150 to 200.
            set
            {
                // A rise restarts the charge countdown and a fall restarts the discharge
                // countdown; an equal value starts neither.
                if (value > percent)
                {
                    charge = charge_time;
                }

                if (value < percent)
                {
                    discharge = discharge_time;
                }

                percent = value;
                bar_rect.Height = (int)(bar_texture.Height * 0.5f * percent);
                bar_rect.Y = (int)(y_draw + 7 + bar_texture.Height * 0.5f) - bar_rect.Height;
                bar_dest.Height = (int)(bar_texture.Height * percent);
                bar_dest.Y = bar_texture.Height - bar_dest.Height;
            }
        }

        public Meter(GameplayScreen parent) : base(parent) {
            percent = 0;
            charge_time = discharge_time = 10;
            flash = 0;
            flash_charge = 0.6f;
            flash_discharge = 1;
            flash_color = new Color(flash, flash, flash, 0);

            // Horizontal space beyond the grid on each side of a wider viewport, used by
            // subclasses to sit at the visible edges.
            screen_width_modifier = ((int)(parent.GraphicsDevice.Viewport.AspectRatio * parent.grid_height) - parent.grid_width) / 2;
        }

        /// <summary>
        /// A discharge takes priority: the glow rises 0.25 per update up to flash_discharge.
        /// Otherwise, while charge counts down, the glow creeps up 0.02 per update toward
        /// flash_charge, or falls 0.02 when above it. After both countdowns end, it fades by 0.02
        /// per update.
        /// </summary>
        public override void update() {
            if (discharge > 0) {
                discharge--;
                if (flash < flash_discharge) {
                    flash += 0.25f;
                }
            }
            else if(charge > 0) {
                charge--;
                if (flash < flash_charge) {
                    flash += 0.02f;
                    // Each time the glow reaches flash_charge, the target moves by 0.2,
                    // alternately up and down. With repeated rises the glow therefore pulses
                    // between two levels, 0.6 and 0.8 for the energy meter. The target and
                    // charge_pulse keep their state between charges.
                    if (flash >= flash_charge && charge_pulse) {
                        flash_charge -= 0.2f;
                        charge_pulse = false;
                    }
                    else if (flash >= flash_charge && !charge_pulse) {
                        flash_charge += 0.2f;
                        charge_pulse = true;
                    }
                }
                else {
                    flash -= 0.02f;
                }
            }
            else if(flash > 0){
                flash -= 0.02f;
            }

            flash_color = new Color(flash, flash, flash, 0);

            if (end_game_sequence) {
                update_end_game();
            }
        }

        /// <summary>
        /// Shifts the position and all four rectangles by the truncated velocity; subclasses
        /// accelerate and decide when to stop.
        /// </summary>
        protected virtual void update_end_game() {
            x += velocity.X;
            black_bar_rect.X += (int)velocity.X;
            bar_rect.X += (int)velocity.X;
            lines_rect.X += (int)velocity.X;
            flash_rect.X += (int)velocity.X;
        }

        /// <summary>
        /// Draw order is dark background, partial bar, line overlay, then the flash on top.
        /// </summary>
        public override void draw() {
            spriteBatch.Draw(black_bar_texture, black_bar_rect, Color.White);
            spriteBatch.Draw(bar_texture, bar_rect, bar_dest, Color.White);
            spriteBatch.Draw(sprite_texture, lines_rect, Color.White);

            spriteBatch.Draw(flash_texture, flash_rect, null, flash_color, 0.0f, flash_origin, SpriteEffects.None, 0.0f);
        }

        public void set_end_game() {
            end_game_sequence = true;
        }
    }

    class EnergyMeter : Meter
    {
        public EnergyMeter(GameplayScreen parent)
            : base(parent)
        {
            sprite_texture = parent.Content.Load<Texture2D>("sprites\\hud_lines_blue");
            bar_texture = parent.Content.Load<Texture2D>("sprites\\hud_bar_blue1");
            black_bar_texture = parent.Content.Load<Texture2D>("sprites\\hud_bar_black");
            flash_texture = parent.Content.Load<Texture2D>("sprites\\hud_bomb_flash");

            width = sprite_texture.Width / 2;
            height = sprite_texture.Height / 2;
            x = parent.grid_width + screen_width_modifier - width + 50;
            y = height - 50;
            lines_rect = new Rectangle(x_draw, y_draw, (int)width, (int)height);
            bar_rect = new Rectangle(x_draw + 69, 0, bar_texture.Width / 2, 0);
            bar_dest = new Rectangle(0, 0, bar_texture.Width, 0);
            black_bar_rect = new Rectangle(bar_rect.X, y_draw + 7, black_bar_texture.Width / 2, black_bar_texture.Height / 2);
            flash_rect = new Rectangle(x_draw + 77, y_draw - 55, flash_texture.Width / 2, flash_texture.Height / 2);
            // The flash is centred horizontally on flash_rect.X and hangs down from its Y.
            flash_origin = new Vector2(flash_texture.Width / 2, 0);

            // Goes through the setter now that bar_texture is loaded; since percent is already 0,
            // no flash starts.
            percentage = 0.0f;
        }

        protected override void update_end_game()
        {
            // Accelerates rightward by 0.25 per update and stops once x reaches 1000.
            if (x < 1000)
            {
                velocity.X += 0.25f;
                base.update_end_game();
            }
        }
    }

    class HealthMeter : Meter 
    {
        public HealthMeter(GameplayScreen parent)
            : base(parent)
        {
            // Setting the field first makes the later percentage = 1 equal to it, so the full bar
            // appears without a charge flash.
            percent = 1;

            sprite_texture = parent.Content.Load<Texture2D>("sprites\\hud_lines_orange");
            bar_texture = parent.Content.Load<Texture2D>("sprites\\hud_bar_orange1");
            black_bar_texture = parent.Content.Load<Texture2D>("sprites\\hud_bar_blackl");
            flash_texture = parent.Content.Load<Texture2D>("sprites\\hud_health_flash");

            width = sprite_texture.Width / 2;
            height = sprite_texture.Height / 2;
            x = -screen_width_modifier - 50;
            y = height - 50;
            lines_rect = new Rectangle(x_draw, y_draw, (int)width, (int)height);
            bar_rect = new Rectangle(x_draw + 121, 0, bar_texture.Width / 2, 0);
            bar_dest = new Rectangle(0, 0, bar_texture.Width, 0);
            black_bar_rect = new Rectangle(bar_rect.X, y_draw + 7, black_bar_texture.Width / 2, black_bar_texture.Height / 2);
            flash_rect = new Rectangle(x_draw + 128, y_draw - 55, flash_texture.Width / 2, flash_texture.Height / 2);
            flash_origin = new Vector2(flash_texture.Width / 2, 0);

            // Dimmer flashes than the base defaults; the charge pulse here runs between 0.25 and
            // 0.45.
            flash_discharge = 0.5f;
            flash_charge = 0.25f;

            percentage = 1;
        }

        protected override void update_end_game()
        {
            // Mirrors the energy meter, sliding left until x reaches -1000.
            if (x > -1000)
            {
                velocity.X -= 0.25f;
                base.update_end_game();
            }
        }
    }


    class BossMeter : Actor {

        protected float percent;

        protected Texture2D bar_texture;
        protected Texture2D black_bar_texture;
        protected Rectangle lines_rect;
        protected Rectangle bar_rect;
        protected Rectangle bar_dest;
        protected Rectangle black_bar_rect;

        Color draw_color;
        byte draw_fade_in;

        public float percentage {
            get {
                return percent;
            }

            // Scales only the width. The drawn bar is half the texture width times the fraction,
            // and the source takes the left part, so the bar shortens toward its left end. At 0.5
            // with a 400-pixel texture, it draws 100 pixels from source columns 0 to 200.
            set {
                percent = value;
                bar_rect.Width = (int)(bar_texture.Width * 0.5f * percent);
                bar_dest.Width = (int)(bar_texture.Width * percent);
            }
        }

        public BossMeter(GameplayScreen parent, int x_mod)
            : base(parent) {
            sprite_texture = parent.Content.Load<Texture2D>("sprites\\boss_health_lines");
            bar_texture = parent.Content.Load<Texture2D>("sprites\\boss_health_orange");
            black_bar_texture = parent.Content.Load<Texture2D>("sprites\\boss_health_black");

            width = sprite_texture.Width / 2;
            height = sprite_texture.Height / 2;
            // Centred on the middle of the grid, then shifted by x_mod.
            x = (parent.grid_width / 2) - (width / 2) + x_mod;
            y = 560;
            lines_rect = new Rectangle(x_draw, y_draw, (int)width, (int)height);
            bar_rect = new Rectangle(x_draw + 9, y_draw + 9, bar_texture.Width / 2, bar_texture.Height / 2);
            bar_dest = new Rectangle(0, 0, bar_texture.Width, bar_texture.Height);
            black_bar_rect = new Rectangle(x_draw + 9, y_draw + 9, black_bar_texture.Width / 2, black_bar_texture.Height / 2);

            percentage = 1;

            draw_color = new Color(draw_fade_in, draw_fade_in, draw_fade_in, draw_fade_in);
        }

        public override void update() {
            // draw_fade_in starts at 0 and rises by 2, so it only takes even values and lands
            // exactly on 254, which is bumped to 255. After that the check fails and the colour
            // stops changing. The fade takes 127 updates and never wraps the byte.
            if (draw_fade_in < 254) {
                draw_fade_in += 2;

                if (draw_fade_in == 254) {
                    draw_fade_in = 255;
                }

                draw_color = new Color(draw_fade_in, draw_fade_in, draw_fade_in, draw_fade_in);
            }
        }

        public override void draw() {
            spriteBatch.Draw(black_bar_texture, black_bar_rect, draw_color);
            spriteBatch.Draw(bar_texture, bar_rect, bar_dest, draw_color);
            spriteBatch.Draw(sprite_texture, lines_rect, draw_color);
        }
    }
}
