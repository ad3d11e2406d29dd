/*
 * Three one-shot glow effects that run on countdown timers and then mark themselves dead.
 * EnergyRipple appears at a fixed spot with a random rotation, then fades in, holds, fades out and
 * shrinks. EnergySpike and EnergyGlow copy a PlayerShipDecoy's position every update and grow
 * while fading. All three tint from a white base color whose alpha is zero. Each draws stretched
 * to width by height around a center point.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EchoSpace
{
    //Energy Ripple used when player switches onto sights
    public class EnergyRipple : Actor
    {
        protected int timer;
        protected Color color;
        protected Color base_color;

        public EnergyRipple(GameplayScreen parent, float x_start, float y_start)
            : base(parent)
        {
            x = x_start;
            y = y_start;
            _position = new Vector2(x, y);
            // A random rotation from 0 to 2π, so repeated ripples don't look identical.
            facing = (float)(parent.randNum.NextDouble() * Math.PI * 2.0);
            width = 128;
            height = 128;

            sprite_texture = parent.get_texture("energy_ripple");
            center = new Vector2(64, 64);

            timer = 60;
            color = Color.Transparent;
            base_color = new Color(255, 255, 255, 0);
        }

        public override void update()
        {
            base.update();

            // The timer is decremented first, so the first update sees 59.
            timer--;

            // Fade-in runs from timer 59 (0.1 of base_color) through 55 (0.5) to 50 (full). Timers
            // 49 to 10 set nothing, so the color holds at full. Fade-out runs from 0.9 at timer 9
            // down to 0 on the 60th update, which also marks the ripple dead.
            if (timer >= 50)
                color = base_color * ((10.0f - (timer - 50)) / 10.0f);

            else if (timer < 10)
                color = base_color * ((float)timer / 10.0f);

            if (timer == 0)
                is_dead = true;

            // Shrinks 5 pixels per side each update while width is at least 5. From 128 it reaches
            // 3 after 25 updates and stays there. The block below clamps to zero and kills the
            // ripple if width ever ends at or below zero.
            if (width >= 5)
            {
                width -= 5;
                height -= 5;
            }

            if (width <= 0)
            {
                is_dead = true;
                width = 0;
                height = 0;
            }
        }

        public override void draw()
        {
            Rectangle draw_rect = new Rectangle(x_draw, y_draw, (int)width, (int)height);

            spriteBatch.Draw(sprite_texture, draw_rect, null, color, facing, center, SpriteEffects.None, 1.0f);
        }
    }

    //Energy Spike used when player dies piloting a decoy
    public class EnergySpike : Actor
    {
        protected int timer;
        protected Color color;
        protected Color base_color;

        /// <summary>
        /// The spike reads this decoy's position every update, so it must stay set for the spike's
        /// whole life.
        /// </summary>
        protected PlayerShipDecoy core;

        public EnergySpike(GameplayScreen parent, PlayerShipDecoy energy_core, float face_angle)
            : base(parent)
        {
            core = energy_core;
            x = core.x_pos;
            y = core.y_pos;
            facing = face_angle;

            width = 100;
            height = 100;

            sprite_texture = parent.get_texture("energy_spike");
            // The center is the middle of the texture, so rotating by facing pivots the spike
            // about its middle.
            center = new Vector2(sprite_texture.Width / 2, sprite_texture.Height / 2);

            timer = 10;
            base_color = new Color(255, 255, 255, 0);
            color = base_color;
        }

        public override void update()
        {
            base.update();

            x = core.x_pos;
            y = core.y_pos;

            // From timer 10, the updates at 9, 8 and 7 stay at full strength. At 6 down to 0 the
            // spike fades by timer/7 and grows 10 pixels, seven times in all, going from 100 to
            // 170. It dies on the tenth update.
            timer--;

            if (timer < 7)
            {
                color = base_color * ((float)timer / 7.0f);

                width += 10;
                height += 10;
            }


            if (timer == 0)
                is_dead = true;
        }

        public override void draw()
        {
            Rectangle draw_rect = new Rectangle(x_draw, y_draw, (int)width, (int)height);

            spriteBatch.Draw(sprite_texture, draw_rect, null, color, facing, center, SpriteEffects.None, 1.0f);
        }
    }

    //Energy Glow used for death effect if core is in decoy
    public class EnergyGlow : Actor
    {
        protected int timer;
        protected Color color;
        protected Color base_color;

        protected AnimatedTexture animation;

        protected PlayerShipDecoy core;

        public EnergyGlow(GameplayScreen parent, PlayerShipDecoy energy_core)
            : base(parent)
        {
            core = energy_core;
            x = core.x_pos;
            y = core.y_pos;

            // Starts at the decoy's own size.
            width = core.get_size();
            height = core.get_size();

            animation = new AnimatedTexture(new Vector2(64, 64), 0.0f);
            animation.load(parent.Content, "coreglow1", 32, 4, 4, true);

            timer = 20;
            base_color = new Color(255, 255, 255, 0);
            color = base_color;
        }

        public override void update()
        {
            base.update();

            x = core.x_pos;
            y = core.y_pos;

            // Over 20 updates the color runs from 1.0 down to 0.05 of base_color, and the size
            // grows by 10 each step, 200 in all. The 20th update leaves the timer at 0 and marks
            // the glow dead.
            if (timer > 0)
            {
                color = base_color * ((float)timer / 20.0f);

                width += 10;
                height += 10;

                timer--;
            }


            if (timer == 0)
                is_dead = true;

            animation.update();
        }

        public override void draw()
        {
            Rectangle draw_rect = new Rectangle(x_draw, y_draw, (int)width, (int)height);
            

            animation.draw_frame(spriteBatch, draw_rect, color);
        }
    }

}
