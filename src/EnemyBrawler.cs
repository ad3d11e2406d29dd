/*
 * Makes an EnemyPeon that hunts for a limited time and then charges. For 240 updates it keeps its
 * inherited behaviors. After that it flies straight only and accelerates along its angle up to top
 * speed. Straying more than 300 units outside the grid ends the hunt at once.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class EnemyBrawler : EnemyPeon
    {
        protected int seek_time;
        public bool in_seek_bounds
        {
            get
            {
                return x > -300 && x < game.grid_width + 300 && y > -300 && y < game.grid_height + 300;
            }
        }

        public EnemyBrawler(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle)
        {
            turn_lock = -1;
            seek_time = 240;
        }

        public override void update()
        {
            base.update();

            // Leaving the band zeroes seek_time, so this same update already accelerates.
            if (!in_seek_bounds)
            {
                seek_time = 0;
                behaviors = new EnemyBehavior[] { EnemyBehavior.straight };
            }

            if (seek_time > 0)
            {
                seek_time -= 1;
                if (seek_time == 0)
                {
                    behaviors = new EnemyBehavior[] { EnemyBehavior.straight };
                }
            }
            else
            {
                //accelerate if not going max speed
                if (velocity.Length() < top_speed)
                {
                    // Acceleration is added along angle only while speed is below top_speed, so
                    // the last step can overshoot slightly.
                    Vector2 add_acceleration = new Vector2(acceleration * (float)Math.Cos(angle), acceleration * (float)Math.Sin(angle));
                    velocity += add_acceleration;
                }
            }
        }
    }
}
