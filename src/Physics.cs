/*
 * Static collision tests for actors and beams. Each actor's collision_points is an n-by-3 int
 * array. Each row holds an x offset, a y offset and a radius, relative to x_pos and y_pos, and
 * Length / 3 gives the row count. collide_radius compares circles pairwise. collide_beam_radius
 * measures each circle against a beam treated as a segment with rounded ends.
 * closest_point_line_segment projects a point onto a segment.
 */
using System;
using Microsoft.Xna.Framework;

namespace EchoSpace
{
    //Collision tests between actors and beams
    class Physics
    {
        //True if any collision circle of one actor overlaps any collision circle of the other
        public static bool collide_radius(Actor actor1, Actor actor2)
        {
            // Checks every pair of circles and returns at the first overlap.
            for (int i = 0; i < actor1.collision_points.Length / 3; i++)
            {
                for (int j = 0; j < actor2.collision_points.Length / 3; j++)
                {
                    float x_dist = actor1.x_pos + actor1.collision_points[i, 0] - (actor2.x_pos + actor2.collision_points[j, 0]);
                    float y_dist = actor1.y_pos + actor1.collision_points[i, 1] - (actor2.y_pos + actor2.collision_points[j, 1]);

                    double distance = Math.Sqrt(x_dist * x_dist + y_dist * y_dist);

                    // The test is strict: circles of radius 15 and 23 collide with centers 37
                    // apart but not 38 apart.
                    if (distance < actor1.collision_points[i, 2] + actor2.collision_points[j, 2])
                        return true;
                }
            }

            return false;
        }

        //Point on the segment closest to the test point
        public static Vector2 closest_point_line_segment(Vector2 line_begin, Vector2 line_end, Vector2 test_point)
        {
            Vector2 line = line_end - line_begin;
            Vector2 to_point = test_point - line_begin;

            // t is the point's projection as a fraction of the segment. Clamping to 0..1 holds the
            // result at an endpoint. For example, segment (0,0)-(10,0) and point (15,4) give t
            // 1.5, clamped to 1, so the result is (10,0).
            float t = Vector2.Dot(to_point, line) / Vector2.Dot(line, line);
            t = MathHelper.Clamp(t, 0.0f, 1.0f);

            return line * t + line_begin;
        }

        //True if any collision circle of the actor touches the beam
        public static bool collide_beam_radius(BeamRect beam, Actor actor)
        {
            float beam_x = beam.end.X - beam.start.X;
            float beam_y = beam.end.Y - beam.start.Y;
            float length = (float)Math.Sqrt(beam_x * beam_x + beam_y * beam_y);
            // Along-axis distances are measured from the segment's midpoint, so half_length marks
            // where the ends are.
            float half_length = length / 2.0f;

            for (int i = 0; i < actor.collision_points.Length / 3; i++)
            {
                float point_x = actor.x_pos + actor.collision_points[i, 0] - beam.start.X;
                float point_y = actor.y_pos + actor.collision_points[i, 1] - beam.start.Y;
                float distance;

                // A beam of near-zero length is treated as a circle at its start point.
                if (length < 0.000001)
                {
                    distance = (float)Math.Sqrt(point_x * point_x + point_y * point_y);

                    // beam.width / 2 is integer division, so a width of 9 counts as 4.
                    if (distance < beam.width / 2 + actor.collision_points[i, 2])
                        return true;
                }
                else
                {
                    // along is the distance from the midpoint along the beam axis; across is the
                    // perpendicular distance, taken from the cross product divided by length.
                    float along = Math.Abs((point_x * beam_x + point_y * beam_y) / length - half_length);
                    float across = Math.Abs(-point_x * beam_y + point_y * beam_x) / length;

                    // Past an end, the nearest beam point is that end, so the distance combines
                    // the overshoot with across. For example, beam (0,0)-(100,0) of width 10 and
                    // point (120,3): along is 70, becoming 20; across is 3; distance is about
                    // 20.2. Against a radius-15 circle the limit is 5 + 15 = 20, so there is no
                    // hit.
                    if (along > half_length)
                    {
                        along -= half_length;
                        distance = (float)Math.Sqrt(along * along + across * across);
                    }
                    else
                        distance = across;

                    if (distance < beam.width / 2 + actor.collision_points[i, 2])
                        return true;
                }
            }

            return false;
        }
    }
}
