/*
 * Describes a timed group of spawns for one difficulty. A caller polls allow_spawn, and each time
 * it returns true takes the next Spawn from get_spawn. Ships are released one per delay calls, up
 * to num_ships in total.
 */
namespace EchoSpace
{
    public class Event
    {
        private int start;
        private int end;
        public Spawn[] spawns;
        public bool spawn_over_time;
        public int delay;
        public int timer;
        public int num_ships;
        public int counter;
        public int next_spawn;
        public Difficulty difficulty;

        public float start_frame { get { return start; } }
        public float end_frame { get { return end; } }

        public Event(Difficulty diff, int start_frame, params Spawn[] spawns)
            : this(diff, start_frame, spawns, spawns.Length, 0)
        { }
        public Event(Difficulty diff, int start_frame, Spawn[] spawns, int spawn_delay)
            : this(diff, start_frame, spawns, spawns.Length, spawn_delay)
        { }
        public Event(Difficulty diff, int start_frame, Spawn[] spawns, int num_ships, int spawn_delay)
        {
            difficulty = diff;

            start = start_frame;
            // For example, start 100, 5 ships and delay 30 give an end of 250; with delay 0 the
            // end equals the start.
            end = start_frame + (num_ships * spawn_delay);
            this.spawns = spawns;
            delay = spawn_delay;
            timer = 0;

            this.num_ships = num_ships;
            counter = 0;
            next_spawn = 0;
            if (delay > 0)
                spawn_over_time = true;
        }
        /// <summary>
        /// Each call while ships remain advances the timer and returns true when it reaches delay.
        /// With delay 30 the first true comes on the 30th call; with delay 0 or 1 every call is
        /// true until counter reaches num_ships.
        /// </summary>
        public bool allow_spawn()
        {
            if (counter < num_ships)
            {
                timer++;
                if (timer >= delay)
                {
                    counter++;
                    timer = 0;
                    return true;
                }
            }
            return false;
        }
        public Spawn get_spawn()
        {
            // Walks through the spawns in order and then keeps returning the last one, so a
            // num_ships larger than the array repeats the final entry; an empty array throws on
            // the first call.
            Spawn data = spawns[next_spawn];
            if (next_spawn + 1 < spawns.Length)
                next_spawn++;
            return data;
        }
    }
}
