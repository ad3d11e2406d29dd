/*
 * A small enemy that homes toward its target for a limited time and then flies straight, speeding
 * up along its facing. The constructor starts it with move_forward and ram_target and a 120-update
 * seek countdown. update lets the base class act first, then drops ram_target when the countdown
 * ends or as soon as the drone is out of bounds. After that it adds acceleration each update until
 * speed reaches top_speed, and on death it adds a small red explosion.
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
    //Enemy with homing ability for a duration
    public class EnemyDrone : Enemy
    {
        /// <summary>
        /// Updates left with ram_target active; 0 means seeking has ended.
        /// </summary>
        protected int seek_time;

        public EnemyDrone(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle)
        {
            sprite_texture = game.get_texture("drone");
            center = new Vector2(64, 64);

            width = 40;
            height = 40;

            // One collision circle at offset {0,0} from the position, with radius 15.
            collision_points = new int[,] { { 0, 0, 15 } };

            collision_points_orig = new int[1, 3];

            // Copies all three values, so the original circle is kept alongside the working array.
            System.Array.Copy(collision_points, collision_points_orig, 0 + 3);

            damage_value = 75;

            hitpoints = 25;

            behaviors = new EnemyBehavior[] { EnemyBehavior.move_forward, EnemyBehavior.ram_target };
            seek_time = 120;

            turn_accel = 0.015f;
            turn_lock = -1.0f;

            acceleration = 0.15f;
            top_speed = 8.3f;
            // Starts at a quarter of top speed (8.3 / 4 = 2.075) along the start angle.
            velocity = new Vector2(top_speed / 4.0f * (float)Math.Cos(start_angle), top_speed / 4.0f * (float)Math.Sin(start_angle));

            point_value = 5;

            explode_particles_big = 2;
            explode_particles_small = 14;
            explode_particles_color = ParticleColor.purple;
        }

        protected override bool explode()
        {
            // The explosion is added only when the base reports that the drone actually exploded.
            if (base.explode())
            {
                game.add_explosion(x, y, velocity, ExplosionType.ExplosionRedSmall);
                return true;
            }
            return false;
        }

        public override void update()
        {
            base.update();

            //If out of bounds, then reset behaviors to just move forward
            if (!in_bounds)
            {
                // Zeroing the countdown here also sends this same update into the acceleration
                // branch below.
                seek_time = 0;

                behaviors = new EnemyBehavior[] { EnemyBehavior.move_forward };
            }
            
            if (seek_time > 0)
            {
                seek_time--;

                if (seek_time == 0)
                {
                    behaviors = new EnemyBehavior[] { EnemyBehavior.move_forward };
                }
            }
            else
            {
                // Adds 0.15 per update along angle while speed is below 8.3. Because the check
                // comes before the step, the final step can take speed slightly past top_speed.
                if (velocity.Length() < top_speed)
                {
                    Vector2 acceleration_vector = new Vector2(acceleration * (float)Math.Cos(angle), acceleration * (float)Math.Sin(angle));
                    velocity += acceleration_vector;
                }
            }
        }
    }
}
