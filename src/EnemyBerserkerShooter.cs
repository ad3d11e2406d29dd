/*
 * Makes an EnemyShooter that charges while firing. For 180 updates it flies straight, shoots and
 * rams. After that it drops ram_target and keeps accelerating along its angle up to top speed.
 * Leaving a 200-unit band around the grid ends the seek at once. Its Slugs fire along its heading
 * and carry its own velocity.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class EnemyBerserkerShooter : EnemyShooter
    {
        protected int seek_time;
        public bool in_seek_bounds
        {
            get
            {
                return x > -200 && x < game.grid_width + 200 && y > -200 && y < game.grid_height + 200;
            }
        }

        public EnemyBerserkerShooter(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle)
        {
            width = 54;
            height = 80;
            collision_points = new int[,] { { 0, 0, 26 } };
            collision_points_orig = new int[1, 3];
            Array.Copy(collision_points, collision_points_orig, 3);

            hitpoints = 100;
            damage_value = 150;

            behaviors = new EnemyBehavior[] { EnemyBehavior.straight, EnemyBehavior.shoot_target, EnemyBehavior.ram_target };

            shoot_speed = 60;
            seek_time = 180;
            turn_lock = -1;
            turn_accel = 0.005F;
            turn_top_speed = 0.08F;
            acceleration = 0.2F;
            set_speed(7);
        }

        public override void update()
        {
            base.update();

            // Outside the band the seek ends immediately. Because seek_time is then 0, this same
            // update already takes the acceleration branch.
            if (!in_seek_bounds)
            {
                seek_time = 0;
                behaviors = new EnemyBehavior[] { EnemyBehavior.straight, EnemyBehavior.shoot_target };
            }

            // On the update that brings the count to 0 only the behaviors change; acceleration
            // starts on the next update.
            if (seek_time > 0)
            {
                seek_time -= 1;
                if (seek_time == 0)
                {
                    behaviors = new EnemyBehavior[] { EnemyBehavior.straight, EnemyBehavior.shoot_target };
                }
            }
            else
            {
                //accelerate if not going max speed
                if (velocity.Length() < top_speed)
                {
                    // Each step adds acceleration along angle, for example (0.2, 0) at angle 0, so
                    // the last step can exceed top_speed by less than one step.
                    Vector2 add_acceleration = new Vector2(acceleration * (float)Math.Cos(angle), acceleration * (float)Math.Sin(angle));
                    velocity += add_acceleration;
                }
            }

            
        }

        public override void update_shoot_target()
        {
            // The timer counts down to 0 and the firing update resets it to 60, so shots come once
            // every 61 updates.
            if (shoot_timer > 0)
            {
                shoot_timer -= 1;
                return;
            }
            shoot_timer = shoot_speed;
            // The bullet starts at the ship's position, aims along its heading, and adds the
            // ship's velocity to its own.
            game.add_bullet(new SlugInheritVelocity(game, x, y, velocity, angle));
        }
    }
}
