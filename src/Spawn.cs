using System;
using Microsoft.Xna.Framework;

namespace EchoSpace
{
    /// <summary>
    /// One ship to create. Every constructor chains down to the twelve-argument one, which assigns
    /// all fields.
    /// </summary>
    public struct Spawn
    {
        public string ship_type;
        public int x;
        public int y;
        /// <summary>
        /// x_max, y_max and start_angle_max stay 0 unless a range constructor sets them. With a
        /// range, x, y and start_angle hold the first element.
        /// </summary>
        public int x_max;
        public int y_max;
        /// <summary>
        /// Set only by the y-only constructor, where x is 0.
        /// </summary>
        public bool x_aim;
        public float start_angle;
        public float start_angle_max;
        public string link_name;
        public string link_target;

        //for behaviors.waypoints
        public Vector2[] waypoints;
        public Vector2 waypoint_offset;
        public int waypoint_repeats;
        public int waypoint_start;

        public float top_speed;
        public float acceleration;

        /// <summary>
        /// Every overload ends here, so a new field needs its assignment in this constructor.
        /// </summary>
        public Spawn
            (
            string ship_type, //type of ship to spawn
            int x, //x position to spawn at
            int y,  //y position to spawn at
            float angle, //angle the ship shoots in
            string link_name, //Unique string identifier for linking
            string link_target, //target string identifier for linking
            Vector2[] waypoints, //Vector2 array of waypoints
            Vector2 waypoint_offset, //offset for waypoints so boats cant spawn near each other
            int waypoint_repeats, //how many times to repeat waypoint route
            int waypoint_start, //what waypoint to start at
            float override_top_speed, //what top speed ship should do
            float override_acceleration //what acceleration ship should do
            )
        {
            this.ship_type = ship_type;
            this.x = x;
            this.y = y;
            this.x_max = 0;
            this.y_max = 0;
            this.x_aim = false;
            this.start_angle = angle;
            this.start_angle_max = 0;
            this.link_name = link_name;
            this.link_target = link_target;
            this.waypoints = waypoints;
            this.waypoint_offset = waypoint_offset;
            this.waypoint_repeats = waypoint_repeats;
            this.waypoint_start = waypoint_start;
            // Shorter overloads pass 0 for both overrides.
            this.top_speed = override_top_speed;
            this.acceleration = override_acceleration;
        }
        public Spawn
            (
            string ship_type, //type of ship to spawn
            int x, //x position to spawn at
            int y,  //y position to spawn at
            float angle, //angle the ship shoots in
            string link_name, //Unique string identifier for linking
            string link_target, //target string identifier for linking
            Vector2[] waypoints, //Vector2 array of waypoints
            Vector2 waypoint_offset, //offset for waypoints so boats cant spawn near each other
            int waypoint_repeats, //how many times to repeat waypoint route
            int waypoint_start, //what waypoint to start at
            float override_top_speed //what top speed ship should do
            )
            : this(ship_type, x, y, angle, link_name, link_target, waypoints, waypoint_offset, waypoint_repeats, waypoint_start, override_top_speed, 0F)
        { }
        public Spawn
            (
            string ship_type, //type of ship to spawn
            int x, //x position to spawn at
            int y,  //y position to spawn at
            float angle, //angle the ship shoots in
            string link_name, //Unique string identifier for linking
            string link_target, //target string identifier for linking
            Vector2[] waypoints, //Vector2 array of waypoints
            Vector2 waypoint_offset, //offset for waypoints so boats cant spawn near each other
            int waypoint_repeats, //how many times to repeat waypoint route
            int waypoint_start //what waypoint to start at
            )
            : this(ship_type, x, y, angle, link_name, link_target, waypoints, waypoint_offset, waypoint_repeats, waypoint_start, 0F)
        { }
        public Spawn
            (
            string ship_type, //type of ship to spawn
            int x, //x position to spawn at
            int y,  //y position to spawn at
            float angle, //angle the ship shoots in
            string link_name, //Unique string identifier for linking
            string link_target, //target string identifier for linking
            Vector2[] waypoints, //Vector2 array of waypoints
            Vector2 waypoint_offset, //offset for waypoints so boats cant spawn near each other
            int waypoint_repeats //how many times to repeat waypoint route
            )
            : this(ship_type, x, y, angle, link_name, link_target, waypoints, waypoint_offset, waypoint_repeats, 0)
        { }
        /// <summary>
        /// No waypoints: an empty array rather than null, with a zero offset and zero repeats.
        /// </summary>
        public Spawn(string ship_type, int x, int y, float angle, string link_name, string link_target)
            : this(ship_type, x, y, angle, link_name, link_target, new Vector2[0], Vector2.Zero, 0)
        { }
        public Spawn(string ship_type, int x, int y, float angle)
            : this(ship_type, x, y, angle, "", "", new Vector2[0], Vector2.Zero, 0)
        { }
        /// <summary>
        /// Speed override with no link, no waypoints and waypoint_start 0. Acceleration override
        /// stays 0.
        /// </summary>
        public Spawn(string ship_type, int x, int y, float angle, float override_top_speed)
            : this(ship_type, x, y, angle, "", "", new Vector2[0], Vector2.Zero, 0, 0, override_top_speed)
        { }
        /// <summary>
        /// Overloads without an angle use -π/2.
        /// </summary>
        public Spawn(string ship_type, int x, int y, string link_name, string link_target, Vector2[] waypoints, Vector2 waypoint_offset, int waypoint_repeats)
            : this(ship_type, x, y, (float)(-Math.PI / 2), link_name, link_target, waypoints, waypoint_offset, waypoint_repeats)
        { }
        public Spawn(string ship_type, int x, int y, string link_name, string link_target)
            : this(ship_type, x, y, link_name, link_target, new Vector2[0], Vector2.Zero, 0)
        { }
        public Spawn(string ship_type, int x, int y)
            : this(ship_type, x, y, "", "")
        { }
        /// <summary>
        /// Only y given: x is 0 and x_aim is true.
        /// </summary>
        public Spawn(string ship_type, int y)
            : this(ship_type, 0, y)
        {
            x_aim = true;
        }
        /// <summary>
        /// Ranges need at least two elements. For example, x_range {100, 300} gives x 100 and x_max
        /// 300. A shorter array throws IndexOutOfRangeException.
        /// </summary>
        public Spawn(string ship_type, int[] x_range, int[] y_range, float angle)
            : this(ship_type, x_range[0], y_range[0], angle)
        {
            x_max = x_range[1];
            y_max = y_range[1];
        }
        /// <summary>
        /// The angle range works the same way: the first element goes to start_angle and the second
        /// to start_angle_max.
        /// </summary>
        public Spawn(string ship_type, int[] x_range, int[] y_range, float[] start_angle_range)
            : this(ship_type, x_range, y_range, start_angle_range[0])
        {
            start_angle_max = start_angle_range[1];
        }
        /// <summary>
        /// A range spawn with no angle uses -π/2, with start_angle_max left at 0.
        /// </summary>
        public Spawn(string ship_type, int[] x_range, int[] y_range)
            : this(ship_type, x_range, y_range, (float)(-Math.PI / 2))
        { }
    }

}
