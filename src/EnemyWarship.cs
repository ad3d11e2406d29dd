/*
 * Sets up a Turreter as a 200 by 400 ship with seven collision entries. It follows waypoints,
 * flies straight and shoots, and starts at its top speed of 1.5 along the start angle. It has 2100
 * hitpoints and a shoot_speed of 80.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class EnemyWarship : Turreter
    {
        public EnemyWarship(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle)
        {
            width = 200;
            height = 400;
            collision_points = new int[,]
            { 
                
                { 0, 120, 40 }, { -70, 40, 20 }, { 70, 40, 20 }, //Main Body
                { 0, 40, 55 }, //Main Body Back
                { 0, -40, 40 }, //Lower Body
                { 0, -80, 30 }, { 0, -145, 30 } //Back 

            };

            collision_points_orig = new int[7, 3];
            // The count 21 is 7 rows of 3; the array size and this count must change together when
            // rows are added.
            Array.Copy(collision_points, collision_points_orig, 21);
            
            behaviors = new EnemyBehavior[] { EnemyBehavior.waypoints, EnemyBehavior.straight, EnemyBehavior.shoot_target };
            acceleration = 0.05F;
            top_speed = 1.5F;

            velocity = new Vector2(top_speed * (float)Math.Cos(start_angle), top_speed * (float)Math.Sin(start_angle));

            hitpoints = 2100;
            damage_value = 200;

            shoot_speed = 80;

            point_value = 100;
        }
    }
}
