/*
 * Tunes EnemyBrawler into a tall, fast rammer. It seeks for 180 updates instead of 240, turns and
 * accelerates harder toward a top speed of 7, and begins already moving at that speed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class EnemyBerserker : EnemyBrawler
    {
        public EnemyBerserker(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle)
        {
            width = 54;
            height = 80;
            collision_points = new int[,] { { 0, 0, 26 } };
            collision_points_orig = new int[1, 3];
            Array.Copy(collision_points, collision_points_orig, 3);

            hitpoints = 100;
            damage_value = 175;

            seek_time = 180;
            turn_lock = -1;
            turn_accel = 0.005F;
            turn_top_speed = 0.08F;
            acceleration = 0.2F;
            top_speed = 7;

            // The ship starts at full speed: a start angle of 0 gives a velocity of (7, 0).
            velocity = new Vector2(top_speed * (float)Math.Cos(start_angle), top_speed * (float)Math.Sin(start_angle));

            point_value = 30;

            explode_particles_big = 5;
            explode_particles_small = 26;
            explode_particles_color = ParticleColor.red;
        }
    }
}
