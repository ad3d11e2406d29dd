/*
 * Configures a Turreter as a large, slow, tough ship. It has six collision entries along a 110 by
 * 220 body and very slow turning. It starts at its top speed of 1.4 along the start angle, with
 * 700 hitpoints and a shoot_speed of 120.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class EnemyGunship : Turreter
    {
        public EnemyGunship(GameplayScreen parent, float start_x, float start_y, float start_angle)
            :base(parent, start_x, start_y, start_angle)
        {
            width = 110;
            height = 220;

            collision_points = new int[,] 
            { 
                { 0, 70, 30 }, //Main Body center
                { -40, 25, 15 }, { 40, 25, 15 }, //Main Body Sides
                { 0, 0, 40 }, { 0, -40, 20 }, { 0, -75, 20 } //Back 

            };

            collision_points_orig = new int[6, 3];
            // The count 18 is 6 rows of 3, so every entry is copied; adding a row means raising
            // both the array size and this count.
            Array.Copy(collision_points, collision_points_orig, 18);

            turn_lock = (float)(Math.PI / 4);
            turn_accel = 0.0001F;
            turn_top_speed = 0.001F;

            acceleration = 0.005F;
            top_speed = 1.4F;
            velocity = new Vector2(top_speed * (float)Math.Cos(start_angle), top_speed * (float)Math.Sin(start_angle));

            hitpoints = 700;
            damage_value = 200;

            shoot_speed = 120;

            point_value = 40;
        }
    }
}
