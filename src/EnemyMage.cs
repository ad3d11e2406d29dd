/*
 * Makes a Jelly that fires a spread of three BigSlugs. Each volley starts from three points 64
 * units from the center, at the heading and half a radian to either side. The outer shots are
 * angled 0.15 radians outward. Volleys wait on shoot_timer and fire only while in bounds.
 * Exploding adds a large blue explosion.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class EnemyMage : Jelly
    {
        public EnemyMage(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle, 1)
        {
            width = 128;
            height = 128;
            collision_points = new int[,] { { 0, -20, 50 } };
            collision_points_orig = new int[1, 3];
            Array.Copy(collision_points, collision_points_orig, 3);

            turn_lock = (float)(Math.PI / 4);
            turn_accel = 0.0001F;
            turn_top_speed = 0.001F;

            acceleration = 0.01F;
            top_speed = 1.8F;
            // The ship starts moving at its top speed along the start angle.
            velocity = new Vector2(top_speed * (float)Math.Cos(start_angle), top_speed * (float)Math.Sin(start_angle));

            hitpoints = 400;
            damage_value = 150;

            shoot_speed = 120;

            point_value = 50;

            explode_particles_big = 12;
            explode_particles_small = 38;
            explode_particles_color = ParticleColor.blue;
        }

        protected override bool explode()
        {
            if (base.explode())
            {
                game.add_explosion(x, y, velocity, ExplosionType.ExplosionBlue);
                return true;
            }
            return false;
        }

        public override void update_shoot_target()
        {
            if (shoot_timer > 0)
            {
                shoot_timer -= 1;
                return;
            }
            // Out of bounds the timer stays at 0, so a volley fires on the first update back in
            // bounds.
            if (in_bounds)
            {
                // The muzzle points lie on a circle of radius 64. At angle 0 the center shot
                // starts at (x+64, y) and the left shot near (x+56.2, y−30.7).
                Vector2 pos_l = new Vector2(64 * (float)Math.Cos(angle - 0.5F) + x, 64 * (float)Math.Sin(angle - 0.5F) + y);
                Vector2 pos_c = new Vector2(64 * (float)Math.Cos(angle) + x, 64 * (float)Math.Sin(angle) + y);
                Vector2 pos_r = new Vector2(64 * (float)Math.Cos(angle + 0.5F) + x, 64 * (float)Math.Sin(angle + 0.5F) + y);
                // Side shots spawn 0.5 radians apart but diverge by only 0.15 radians, so the fan
                // opens slowly.
                game.add_bullet(new BigSlug(game, pos_l.X, pos_l.Y, angle - 0.15F));
                game.add_bullet(new BigSlug(game, pos_c.X, pos_c.Y, angle));
                game.add_bullet(new BigSlug(game, pos_r.X, pos_r.Y, angle + 0.15F));
                // The timer resets only after a volley, so while in bounds a volley fires every
                // 121 updates.
                shoot_timer = shoot_speed;
            }

        }
    }
}
