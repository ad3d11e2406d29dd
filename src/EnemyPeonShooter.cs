/*
 * Makes an EnemyShooter that flies straight at speed 2 while ramming. It fires Slugs along its own
 * heading rather than aiming at its target.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class EnemyPeonShooter : EnemyShooter
    {
        public EnemyPeonShooter(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle)
        {
            behaviors = new EnemyBehavior[] { EnemyBehavior.straight, EnemyBehavior.shoot_target, EnemyBehavior.ram_target };

            turn_accel = 0.005F;
            turn_top_speed = 0.05F;
            turn_lock = (float)(Math.PI / 2);

            acceleration = 0.15F;
            set_speed(2);
        }

        public override void update_shoot_target()
        {
            if (shoot_timer > 0)
            {
                shoot_timer -= 1;
                return;
            }
            // With the inherited shoot_speed of 90 this fires once every 91 updates, and it does
            // not check whether a target exists.
            shoot_timer = shoot_speed;
            game.add_bullet(new Slug(game, x, y, angle));
        }

    }
}
