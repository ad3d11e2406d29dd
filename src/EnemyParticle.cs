/*
 * Pooled debris particle thrown out from destroyed ships. The constructor picks the random traits
 * once, loads the particle sheet and leaves the particle dead. setup revives it with a position,
 * velocity, size and frame, reusing the same random traits each time. update kills it when it
 * leaves the screen area or after 600 updates, fades it over its last 100 and spins it. draw
 * rotates the chosen frame to the current facing.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EchoSpace
{
    //Particle that explodes out from newly dead ships
    public class EnemyParticle : Actor
    {
        AnimatedTexture particles;
        Rectangle screen_rect;
        int particle_frame;
        int timer;
        Color color;

        /// <summary>
        /// Position jitter from -10 to 9, since Next's upper bound is exclusive. It is applied in
        /// setup.
        /// </summary>
        float x_mod;
        float y_mod;

        /// <summary>
        /// Spin added to facing every update, between -0.1 and 0.1 radians.
        /// </summary>
        float rotation;

        /// <summary>
        /// Extra size of 0 to 6 pixels, used only for big particles.
        /// </summary>
        float width_mod;
        float height_mod;

        /// <summary>
        /// Random extra velocity: fast (up to ±8 per axis) for small particles and slow (±1.5) for
        /// big ones.
        /// </summary>
        Vector2 fast_velocity;
        Vector2 slow_velocity;

        public EnemyParticle(GameplayScreen parent)
            : base(parent)
        {
            center = new Vector2(32, 32);

            //Load animations
            particles = new AnimatedTexture(center, facing);
            particles.load(parent.Content, "enemy_particles", 24, 4, 3, true);

            screen_rect = new Rectangle();
            color = Color.White;
            rotation = MathHelper.Lerp(-0.1f, 0.1f, (float)parent.randNum.NextDouble());

            x_mod = parent.randNum.Next(-10, 10);
            y_mod = parent.randNum.Next(-10, 10);

            width_mod = parent.randNum.Next(7);
            height_mod = parent.randNum.Next(7);

            slow_velocity = new Vector2(MathHelper.Lerp(-1.5f, 1.5f, (float)parent.randNum.NextDouble()), MathHelper.Lerp(-1.5f, 1.5f, (float)parent.randNum.NextDouble()));
            fast_velocity = new Vector2(MathHelper.Lerp(-8f, 8f, (float)parent.randNum.NextDouble()), MathHelper.Lerp(-8f, 8f, (float)parent.randNum.NextDouble()));

            timer = 600;
            // Starts dead, so a new particle does nothing until setup is called.
            is_dead = true;
        }

        public void setup(float start_x, float start_y, Vector2 start_velocity, ParticleColor particle_color, ParticleSize particle_size, int particle_number)
        {
            is_dead = false;
            timer = 600;
            x = start_x + x_mod;
            y = start_y + y_mod;
            _position = new Vector2(x, y);
            velocity = start_velocity;

            // Big purple particles are 25 to 31 pixels, other big ones 15 to 21, and small ones
            // always 4 by 4.
            if (particle_size == ParticleSize.big)
            {

                if (particle_color == ParticleColor.purple)
                {
                    width = 25 + width_mod;
                    height = 25 + height_mod;
                }
                else
                {
                    width = 15 + width_mod;
                    height = 15 + height_mod;
                }
                
                velocity += slow_velocity;
            }
            else
            {
                width = 4;
                height = 4;
                velocity += fast_velocity;
            }

            

            // The size is fixed until the next setup; draw only moves X and Y.
            screen_rect = new Rectangle(x_draw, y_draw, (int)width, (int)height);

            // The frame index is the sum of both enum values and particle_number, so callers must
            // pick them so that the sum lands on the intended frame of the sheet.
            particle_frame = (int)particle_color + (int)particle_size + particle_number;
        }

        public override void update()
        {
            base.update();

            // The limits leave 210 pixels of margin above and left of the viewport, and 10 below
            // and right.
            if (y < -210 || y > parent.GraphicsDevice.Viewport.Height + 10 ||
                x < -210 || x > parent.GraphicsDevice.Viewport.Width + 10)
                is_dead = true;

            timer--;
            // Fades linearly over the final 100 updates; for example, timer 50 draws white at half
            // strength.
            if (timer < 100)
            {
                color = Color.White * ((float)timer / 100.0f);
            }

            if (timer == 0)
                is_dead = true;

            facing += rotation;
        }

        public override void draw()
        {
            screen_rect.X = x_draw;
            screen_rect.Y = y_draw;
            particles.rotation = facing;

            particles.draw_frame(spriteBatch, particle_frame, screen_rect, color);
        }
    }
}
