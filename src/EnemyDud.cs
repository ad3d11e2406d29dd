/*
 * Three crab enemies built on Crab with the ray_red sprite, differing in size, toughness, speed
 * and explosion. EnemyDud and EnemyBigDud only replace stats in their constructors. They add a red
 * explosion when the base explode reports success: small for the dud and full-size for the big
 * one. EnemyWobbler keeps the dud's collision circle, hitpoints and explosion, and adds the wobble
 * behavior with its own turning settings.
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
    //Crab enemy that doesn't turn
    public class EnemyDud : Crab
    {
        public EnemyDud(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle, "ray_red")
        {
            width = 50;
            height = 48;

            // One circle of radius 23 at the position. The copy below puts its three values into
            // collision_points_orig.
            collision_points = new int[,] { { 0, 0, 23 } };

            collision_points_orig = new int[1, 3];

            System.Array.Copy(collision_points, collision_points_orig, 0 + 3);

            hitpoints = 50;

            set_speed(4.3f);

            point_value = 5;

            explode_particles_color = ParticleColor.red;

        }

        protected override bool explode()
        {
            // Adds the explosion only when the base explode succeeded, and passes that result on.
            if (base.explode())
            {
                game.add_explosion(x, y, velocity, ExplosionType.ExplosionRedSmall);
                return true;
            }

            return false;
        }
    }

    //Larger crab-enemy that doesn't turn
    public class EnemyBigDud : Crab
    {

        public EnemyBigDud(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle, "ray_red")
        {
            width = 80;
            height = 80;

            collision_points = new int[,] { { 0, 0, 35 } };

            collision_points_orig = new int[1, 3];

            System.Array.Copy(collision_points, collision_points_orig, 0 + 3);

            // Six times the dud's hitpoints (300 against 50), with more ram damage and a larger
            // particle burst.
            hitpoints = 300;

            damage_value = 125;

            set_speed(3.3f);

            point_value = 10;

            explode_particles_big = 6;
            explode_particles_small = 26;
            explode_particles_color = ParticleColor.red;
        }

        protected override bool explode()
        {
            if (base.explode())
            {
                game.add_explosion(x, y, velocity, ExplosionType.ExplosionRed);
                return true;
            }
            return false;
        }
    }

    //Slower crab-like enemy that wobbles as it moves forward
    public class EnemyWobbler : EnemyDud
    {
        public EnemyWobbler(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle)
        {
            // Only the height changes from the dud's 48. The radius-23 collision circle set by
            // EnemyDud stays.
            width = 50;
            height = 50;

            // Replaces whatever behaviors the base constructors set with move_forward plus wobble.
            behaviors = new EnemyBehavior[] { EnemyBehavior.move_forward, EnemyBehavior.wobble };

            wobble_clockwise = false;

            turn_accel = 0.003f;
            turn_top_speed = 0.03f;
            // Turn speed starts at its cap of 0.03 instead of building up through turn_accel.
            turn_speed = turn_top_speed;
            turn_lock = 0.8f;
            acceleration = 0.2f;
        }
    }
}
