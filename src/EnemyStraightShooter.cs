/*
 * Makes an EnemyShooter that flies straight and fires Slugs along its heading every 91 updates,
 * whether or not a target exists.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class EnemyStraightShooter : EnemyShooter
    {
        public EnemyStraightShooter(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle)
        {
            behaviors = new EnemyBehavior[] { EnemyBehavior.straight, EnemyBehavior.shoot_target };
        }

        public override void update_shoot_target()
        {
            if (shoot_timer > 0)
            {
                shoot_timer -= 1;
                return;
            }
            // The timer is reset after each shot, so 90 quiet updates separate shots.
            shoot_timer = shoot_speed;
            game.add_bullet(new Slug(game, x, y, angle));
        }
    }
}
