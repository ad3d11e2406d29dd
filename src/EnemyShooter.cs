/*
 * Makes a green crab enemy that faces its shoot target, follows waypoints, and aims a Slug
 * straight at that target every 91 updates. It holds fire while it has no live target. Exploding
 * adds a small green explosion. The subclasses reuse its body and stats and replace the behaviors
 * or the firing rule.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class EnemyShooter : Crab
    {
        public EnemyShooter(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle, "ray_green")
        {
            width = 64;
            height = 64;

            collision_points = new int[,] { { 0, 0, 28 } };
            collision_points_orig = new int[1, 3];
            Array.Copy(collision_points, collision_points_orig, 3);

            hitpoints = 300;
            damage_value = 100;

            behaviors = new EnemyBehavior[] { EnemyBehavior.face_shoot_target, EnemyBehavior.waypoints, EnemyBehavior.shoot_target };

            shoot_speed = 90;

            acceleration = 0.05F;
            set_speed(2);
            turn_top_speed = 0;

            point_value = 20;

            explode_particles_big = 5;
            explode_particles_small = 26;
            explode_particles_color = ParticleColor.green;
        }

        public override void update_shoot_target()
        {
            // Without a live target the timer does not count down, so a new target is shot at once
            // if the timer had already reached 0.
            if (shoot_target == null || shoot_target.is_dead)
                return;
            if (shoot_timer > 0)
            {
                shoot_timer -= 1;
                return;
            }
            // The aim is the angle from this ship to the target: a target straight below, in +y,
            // gives π/2.
            double angle = Math.Atan2(shoot_target.y_pos - y_pos, shoot_target.x_pos - x_pos);
            shoot_timer = shoot_speed;
            game.add_bullet(new Slug(game, x, y, (float)angle));
        }

        protected override bool explode()
        {
            if(base.explode())
            {
                game.add_explosion(x, y, velocity, ExplosionType.ExplosionGreenSmall);
                return true;
            }
            return false;
        }
    }
}
