/*
 * Makes a variant of EnemyBeamer that keeps only the shooting behavior, so it neither faces its
 * link nor follows waypoints. It moves at speed 3.3, and its facing is derived from the start
 * angle.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class EnemyBackBeamer : EnemyBeamer
    {
        public EnemyBackBeamer(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle)
        {
            behaviors = new EnemyBehavior[] { EnemyBehavior.shoot_target };

            facing = -MathHelper.WrapAngle(angle - (float)(Math.PI / 2));

            set_speed(3.3F);
        }
    }
}
