/*
 * Holds the state shared by player and enemy ships: position, thrust and turn rates, firing
 * timers, hitpoints and a link to one other ship. A damage source gets a per-source cooldown: its
 * first hit records an expiry game time and goes to the virtual take_damage(int), and later hits
 * from it are refused. update drops the entry at that time or when the source dies. Hit effects
 * pick a point between ship and source, then call a virtual per-point hook several times.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

namespace EchoSpace
{
    public class Ship : Actor
    {
        protected GameplayScreen game;

        /// <summary>
        /// Speed change per frame; brake_distance needs it positive while the ship moves, or its
        /// loop never ends.
        /// </summary>
        protected float acceleration;
        protected float neutral_acceleration;

        protected float turn_accel;
        protected float turn_speed;
        protected float turn_top_speed;

        protected int shoot_speed;
        protected int shoot_timer;

        protected int hitpoints;
        protected int max_hitpoints;
        /// <summary>
        /// With max_hitpoints zero, the float division yields NaN instead of throwing.
        /// </summary>
        public float percent_hitpoints { get { return (float)hitpoints / (float)max_hitpoints; } }

        // Store all objects that damaged the player with the gametime where the damage is available again.
        protected Dictionary<Actor, int> damage_source;
        /// <summary>
        /// Scratch list for expired sources, because a Dictionary cannot change while it is being
        /// enumerated.
        /// </summary>
        protected List<Actor> removed_source;

        protected int damage_value;
        public int damage { get { return damage_value; } }

        protected Ship linked_ship;

        public Ship(GameplayScreen parent, float start_x, float start_y) : base(parent)
        {
            game = parent;

            x = start_x;
            y = start_y;
            _position = new Vector2(x, y);

            // Default ship setup
            turn_speed = 0.0f;
            turn_top_speed = 0.05f;

            damage_value = 75;

            // Setup the list for sources.
            damage_source = new Dictionary<Actor, int>();
            removed_source = new List<Actor>();
        }

        /// <summary>
        /// Simulates slowing by acceleration each frame and sums the remaining positive speeds:
        /// speed 1.0 with acceleration 0.3 gives 0.7 + 0.4 + 0.1 = 1.2.
        /// </summary>
        public float brake_distance()
        {
            float distance = 0.0f;

            float speed = velocity.Length();
            while(speed > 0.0f)
            {
                speed -= acceleration;
                if(speed > 0.0f)
                {
                    distance += speed;
                }
            }

            return distance;
        }

        public virtual List<Bullet> shoot(float target_x, float target_y)
        {
            return null;
        }

        public virtual Ship create_decoy(Vector2 direction)
        {
            return null;
        }

        public virtual bool teleport()
        {
            return false;
        }

        /// <summary>
        /// Floors hitpoints at zero and always reports the hit as taken.
        /// </summary>
        public virtual bool take_damage(int damage)
        {
            hitpoints -= damage;
            if(hitpoints < 0)
            {
                hitpoints = 0;
            }
            return true;
        }

        public bool take_damage(int damage, Actor source)
        {
            return take_damage(damage, source, 15);
        }

        /// <summary>
        /// A source already in the table is refused with false. A repeat_time of 0 records nothing,
        /// so that source can hit every time. A hit at game_time 100 with 15 stores 115, and update
        /// clears the entry when game_time equals 115 or the source is dead.
        /// </summary>
        public virtual bool take_damage(int damage, Actor source, int repeat_time)
        {
            // Check if the source is already doing damage or not.
            if (!damage_source.ContainsKey(source))
            {
                // Add the source if we are not using that damage immunity frame mechanic.
                if (repeat_time != 0)
                {
                    damage_source.Add(source, game.game_time + repeat_time);
                }

                // Forward to the base function.
                return take_damage(damage);
            }

            return false;
        }

        public void spawn_damage_effects(float source_x, float source_y, float source_radius)
        {
            float relative_x = x - source_x;
            float relative_y = y - source_y;
            double distance = Math.Sqrt((relative_x * relative_x) + (relative_y * relative_y));

            float effect_x, effect_y;

            // Source (0, 0), radius 10, ship at (30, 40) puts the effect on the source edge at (6,
            // 8).
            if (distance > source_radius && source_radius > 0.0f)
            {
                Vector2 effect_center = new Vector2(relative_x, relative_y);
                effect_center.Normalize();
                effect_center = effect_center * source_radius;

                effect_x = source_x + effect_center.X;
                effect_y = source_y + effect_center.Y;
            }
            else if (source_radius < 0.0f)
            {
                // A negative radius puts the point that far from the ship toward the source:
                // radius -10 gives (24, 32).
                Vector2 effect_center = new Vector2(relative_x, relative_y);
                if (effect_center.Length() > source_radius)
                {
                    effect_center.Normalize();
                    effect_center = effect_center * source_radius;
                }

                effect_x = x + effect_center.X;
                effect_y = y + effect_center.Y;
            }
            else
            {
                // Radius zero, or a ship inside a positive radius, uses the ship's own position.
                effect_x = x;
                effect_y = y;
            }

            // Random.Next(4, 8) excludes 8, so the hook runs four to seven times.
            for (int i = 0, count = game.randNum.Next(4, 8); i < count; i++)
            {
                spawn_damage_effects(effect_x, effect_y);
            }
        }

        public virtual void spawn_damage_effects(float effect_x, float effect_y)
        {
        }

        // ##########################
        // # Group Behavior Support #
        // ##########################

        public virtual void add_link(Ship ship)
        {
            // Dead ships are ignored; otherwise the other ship is told through linked_by.
            if (!ship.is_dead)
            {
                linked_ship = ship;
                linked_ship.linked_by(this);
            }
        }

        public virtual void linked_by(Ship ship)
        {
        }

        public virtual Ship[] get_children()
        {
            return null;
        }

        public override void update()
        {
            base.update();

            foreach (KeyValuePair<Actor, int> entry in damage_source)
            {
                if (game.game_time == entry.Value || entry.Key.is_dead)
                {
                    removed_source.Add(entry.Key);
                }
            }

            foreach (Actor removed in removed_source)
            {
                damage_source.Remove(removed);
            }

            removed_source.Clear();
        }
    }
}
