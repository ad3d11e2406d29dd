/*
 * Holds fixed, named point sequences in coordinates spanning about 0–800 horizontally and 0–600
 * vertically, each array being an ordered path of points. The class has no methods and no state
 * beyond these static arrays, so callers read the arrays directly. Many arrays are the same points
 * in reverse or mirrored order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EchoSpace
{
    public static class Waypoint
    {
        /// <summary>
        /// Path with zero points, so a loop over it does nothing, while indexing element 0 would
        /// throw.
        /// </summary>
        public static Vector2[] none = { };

        public static Vector2[] leftright_top =
        {
            new Vector2(100, 550), new Vector2(700, 550),
        };

        public static Vector2[] leftright_bottom =
        {
            new Vector2(100, 50), new Vector2(700, 50),
        };

        /// <summary>
        /// Same two points as leftright_top in reverse order; the other right-to-left and
        /// bottom-to-top arrays reverse their counterparts the same way.
        /// </summary>
        public static Vector2[] rightleft_top =
        {
            new Vector2(700, 550), new Vector2(100, 550),
        };

        public static Vector2[] rightleft_bottom =
        {
            new Vector2(700, 50), new Vector2(100, 50),
        };

        public static Vector2[] topbottom_left =
        {
            new Vector2(100, 600), new Vector2(100, 0),
        };

        public static Vector2[] topbottom_right =
        {
            new Vector2(700, 600), new Vector2(700, 0),
        };

        public static Vector2[] bottomtop_left =
        {
            new Vector2(100, 0), new Vector2(100, 600),
        };

        public static Vector2[] bottomtop_right =
        {
            new Vector2(700, 0), new Vector2(700, 600),
        };

        /// <summary>
        /// Eight points on a circle of radius 250 centred at (400, 300), 45 degrees apart; the
        /// diagonal offsets of about 177 (250 × cos 45° ≈ 176.8) give points such as (576, 477) and
        /// (224, 123).
        /// </summary>
        public static Vector2[] circle_clockwise =
        {
            new Vector2(400, 550), new Vector2(576, 477), new Vector2(650, 300), new Vector2(576, 123),
            new Vector2(400, 50),  new Vector2(224, 123), new Vector2(150, 300), new Vector2(224, 477),
        };

        /// <summary>
        /// Same eight points as circle_clockwise, also starting at (400, 550), but taken in the
        /// order mirrored about x = 400.
        /// </summary>
        public static Vector2[] circle_counterclockwise =
        {
            new Vector2(400, 550), new Vector2(224, 477), new Vector2(150, 300), new Vector2(224, 123),
            new Vector2(400, 50),  new Vector2(576, 123), new Vector2(650, 300), new Vector2(576, 477),
        };

        public static Vector2[] topleft_bottomleft =
        {
            new Vector2(100, 550), new Vector2(50, 50),
        };

        public static Vector2[] topright_bottomright =
        {
            new Vector2(700, 550), new Vector2(750, 50),
        };

        /// <summary>
        /// Start and end differ in both x and y, so the path is a diagonal, e.g. from (750, 100) to
        /// (50, 50).
        /// </summary>
        public static Vector2[] bottomright_bottomleft =
        {
            new Vector2(750, 100), new Vector2(50, 50),
        };

        public static Vector2[] bottomleft_bottomright =
        {
            new Vector2(50, 100), new Vector2(750, 50),
        };

        /// <summary>
        /// The first two points here are those of wipe_right_up swapped, but each array ends at its
        /// own point, so neither is an exact reverse of the other.
        /// </summary>
        public static Vector2[] wipe_right_down =
        {
            new Vector2(525, 475), new Vector2(325, 275), new Vector2(250, 0),
        };

        public static Vector2[] wipe_right_up =
        {
            new Vector2(325, 275), new Vector2(525, 475), new Vector2(800, 550),
        };

        public static Vector2[] wipe_left_down =
        {
            new Vector2(475, 325), new Vector2(275, 125), new Vector2(0, 50),
        };

        public static Vector2[] wipe_left_up =
        {
            new Vector2(275, 125), new Vector2(475, 325), new Vector2(550, 600),
        };

        /// <summary>
        /// dodge_middle_left and dodge_middle_right mirror each other about x = 400 (370↔430,
        /// 250↔550, 360↔440) with identical y values.
        /// </summary>
        public static Vector2[] dodge_middle_left =
        {
            new Vector2(370, 500), new Vector2(250, 350), new Vector2(360, 150), new Vector2(370, 0),
        };

        public static Vector2[] dodge_middle_right =
        {
            new Vector2(430, 500), new Vector2(550, 350), new Vector2(440, 150), new Vector2(430, 0),
        };
    }
}
