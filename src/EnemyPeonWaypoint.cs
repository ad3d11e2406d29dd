/*
 * Makes an EnemyPeon variant that replaces its behaviors with straight flight plus waypoint
 * following and raises acceleration to 0.25. Everything else is inherited.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EchoSpace
{
    public class EnemyPeonWaypoint : EnemyPeon
    {

        public EnemyPeonWaypoint(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle)
        {
            behaviors = new EnemyBehavior[] { EnemyBehavior.straight, EnemyBehavior.waypoints };

            acceleration = 0.25F;
        }
    }
}
