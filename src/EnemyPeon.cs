/*
 * Basic crab enemy that moves forward and rams its target, plus a follower variant. The
 * constructor replaces Crab's stats, and explode adds a small red explosion when the base reports
 * a kill. EnemyPeonFollower changes only the follower flag.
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
    //Basic homing enemy that looks like a crab
    public class EnemyPeon : Crab
    {
        public EnemyPeon(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle, "ray_red")
        {
            width = 54;
            height = 48;

            // Two circles of radius 17 side by side, at x offsets -5 and +5, cover a wider body
            // than a single circle. The copy below takes all 2 * 3 values.
            collision_points = new int[,]
            {
                { -5, 0, 17 },
                { 5, 0, 17 }
            };

            collision_points_orig = new int[2, 3];

            System.Array.Copy(collision_points, collision_points_orig, 2 * 3);

            hitpoints = 50;

            damage_value = 100;

            behaviors = new EnemyBehavior[] { EnemyBehavior.move_forward, EnemyBehavior.ram_target };

            turn_accel = 0.015f;
            // Turn lock is a quarter turn, π/2.
            turn_lock = (float)Math.PI / 2.0f;

            acceleration = 0.15f;
            set_speed(4.0f);

            point_value = 10;

            explode_particles_color = ParticleColor.red;
        }

        protected override bool explode()
        {
            if (base.explode())
            {
                game.add_explosion(x, y, velocity, ExplosionType.ExplosionRedSmall);
                return true;
            }

            return false;
        }
    }

    //Peon enemy that always turns to face the player's ship. Only use in prefab
    public class EnemyPeonFollower : EnemyPeon
    {
        public EnemyPeonFollower(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle)
        {
            // Set after EnemyPeon's constructor, so every other stat stays the peon's.
            follower = true;
        }
    }
}
