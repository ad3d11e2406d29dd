/*
 * A value type for a beam: a segment from start to end with an integer width, which
 * Physics.collide_beam_radius tests against actor collision circles. It can be built from two
 * points or from a start point, angle and length.
 */
using System;
using Microsoft.Xna.Framework;

namespace EchoSpace
{
    //Struct used for calculating collisions with a beam
    public struct BeamRect
    {
        public Vector2 start;
        public Vector2 end;
        public int width;

        public BeamRect(Vector2 start_point, Vector2 end_point, int width)
        {
            start = start_point;
            end = end_point;
            this.width = width;
        }

        public BeamRect(Vector2 start_point, float angle, float length, int width)
        {
            start = start_point;
            // end must be assigned before calc_end is called, because a struct constructor cannot
            // call instance methods until every field is set.
            end = new Vector2();
            this.width = width;
            calc_end(angle, length);
        }

        public void calc_end(float angle, float length)
        {
            // The angle is in radians. For example, angle 0 and length 100 from (10,10) gives an
            // end of (110,10).
            end = new Vector2(start.X + length * (float)Math.Cos(angle), start.Y + length * (float)Math.Sin(angle));
        }

        //Move beam so end maintains its offset from start
        public void move(Vector2 new_start_point)
        {
            // Being a struct, only the copy this is called on moves.
            end += new_start_point - start;
            start = new_start_point;
        }
    }
}
