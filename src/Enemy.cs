/*
 * Runs enemy ships. Each frame Enemy.update runs Ship's update, then picks the player from the
 * game's player ships as both shoot and move target; while following a live link, the linked ship
 * becomes the move target instead. It then runs the configured behavior list in array order, each
 * step adjusting facing, angle, turn_speed or velocity, and finally caps velocity at top_speed.
 * Damage that brings hitpoints to zero marks the ship dead and bursts particles near the grid.
 * Crab and Turreter draw an animated sprite whose frame eases toward the current turn rate, and
 * Boss1 builds on Crab with sweeping beams, paired beamer spawns, slug bursts and a health meter.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace EchoSpace
{
    // ###########################
    // # Base Enemy Object Class #
    // ###########################

    public class Enemy : Ship
    {
        public int point_value;

        /// <summary>
        /// Reset every update to the player found that frame, and replaced by linked_ship while
        /// follower is set and the link is alive; update_ram_target steers toward it.
        /// </summary>
        protected Ship move_target;
        /// <summary>
        /// Also reset to the player every update; update_face_shoot_target and the subclasses'
        /// update_shoot_target aim at it and do nothing while it is null or dead.
        /// </summary>
        protected Ship shoot_target;

        protected string texture_file;

        /// <summary>
        /// When true, the enemy chases its linked ship instead of the player; update clears it,
        /// together with linked_ship, as soon as the link is missing or dead.
        /// </summary>
        public bool follower;
        /// <summary>
        /// Zero switches off update_ram_target steering entirely, and -1 or less lets it turn
        /// freely. A positive value caps how far, in radians, the angle may stray from start_angle.
        /// update_wobble uses it as the swing amplitude.
        /// </summary>
        protected float turn_lock;
        /// <summary>
        /// Wrapped into -π to π by the constructor; it is the reference heading for the turn_lock
        /// clamp and the wobble swing.
        /// </summary>
        protected float start_angle;

        /// <summary>
        /// Path points in grid coordinates; waypoint_offset is added to every point before
        /// steering.
        /// </summary>
        protected Vector2[] waypoints;
        protected Vector2 waypoint_offset;
        /// <summary>
        /// Remaining passes over the path, or remaining wall bounces in update_bounce_off_walls; -1
        /// means endless, and the default 0 disables both behaviors.
        /// </summary>
        protected int waypoint_repeats;
        protected int waypoint_current;
        protected int bounce_distance;
        /// <summary>
        /// Constant push added to velocity every frame by update_bounce_off_walls; after each
        /// bounce it is rescaled to a length equal to acceleration.
        /// </summary>
        protected Vector2 thrust_vector;
        /// <summary>
        /// Direction update_wobble is currently turning: true drives turn_speed down, false drives
        /// it up.
        /// </summary>
        protected bool wobble_clockwise;

        /// <summary>
        /// Behaviors run in this order on every update; the default only keeps facing in step with
        /// the heading.
        /// </summary>
        protected EnemyBehavior[] behaviors = { EnemyBehavior.face_angle };

        /// <summary>
        /// bank() advances the animation only once per bank_speed + 1 calls. With 1, the counter
        /// goes from 0 to 1 on one call, and on the next the frame moves and the counter resets.
        /// </summary>
        protected int bank_counter;
        protected int bank_speed = 1;

        /// <summary>
        /// Particle counts for explode and, in damage_particles, for each damage-hook call; every
        /// particle gets explode_particles_color.
        /// </summary>
        protected int explode_particles_small;
        protected int explode_particles_big;
        protected int damage_particles;
        protected ParticleColor explode_particles_color;

        /// <summary>
        /// The start angle is wrapped before it becomes the heading, so later comparisons with
        /// start_angle stay within -π to π. Facing is set at once so the first draw already matches
        /// the heading.
        /// </summary>
        public Enemy(GameplayScreen parent, float start_x, float start_y, float start_angle) : base(parent, start_x, start_y)
        {
            collide_with_bullet = true;
            collide_with_ship = true;

            this.start_angle = MathHelper.WrapAngle(start_angle);
            angle = this.start_angle;
            update_face_angle();

            damage_particles = 2;
        }

        /// <summary>
        /// Ship's version subtracts damage and floors hitpoints at zero; this adds the death step.
        /// Hits through the source-tracked overloads land here too, because they call the virtual
        /// single-argument version. The result is always true.
        /// </summary>
        public override bool take_damage(int damage)
        {
            base.take_damage(damage);

            if(hitpoints <= 0)
            {
                is_dead = true;
                hitpoints = 0;

                explode();
            }

            return true;
        }

        /// <summary>
        /// Emits damage_particles small particles at the point, moving with the ship, and cycles
        /// the color index through 0, 1, 2. Ship.spawn_damage_effects calls this four to seven
        /// times per hit, so the default of two gives 8 to 14 particles.
        /// </summary>
        public override void spawn_damage_effects(float effect_x, float effect_y)
        {
            int particle_color = 0;
            for (int i = 0; i < damage_particles; i++)
            {
                game.add_particle(effect_x, effect_y, velocity, explode_particles_color, ParticleSize.small, particle_color);
                particle_color++;
                if(particle_color > 2)
                {
                    particle_color = 0;
                }
            }
        }

        // Returns false if the explosion is not inside the grid.
        protected virtual bool explode()
        {
            // The test allows a 200-unit margin around the grid. Outside it nothing is played or
            // spawned, and the subclasses use the false result to skip their own explosion effect.
            if(x > -200 && x < game.grid_width + 200 && y > -200 && y < game.grid_height + 200)
            {
                // Play the explosion sound.
                game.play_sound("explosion");

                // Spawn the explosion particles.
                int particle_color = 0;
                // The color index carries on from the big loop into the small one: Crab's four big
                // particles use 0, 1, 2, 0, so its small ones start at 1.
                for(int i = 0; i < explode_particles_big; i++)
                {
                    game.add_particle(x, y, velocity, explode_particles_color, ParticleSize.big, particle_color);
                    particle_color++;
                    if(particle_color > 2)
                    {
                        particle_color = 0;
                    }
                }
                for(int j = 0; j < explode_particles_small; j++)
                {
                    game.add_particle(x, y, velocity, explode_particles_color, ParticleSize.small, particle_color);
                    particle_color++;
                    if(particle_color > 2)
                    {
                        particle_color = 0;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the speed cap and immediately moves the ship at that full speed along its current
        /// angle; with angle 0 and speed 2, velocity becomes (2, 0).
        /// </summary>
        public void set_speed(float speed)
        {
            top_speed = speed;
            velocity = new Vector2(top_speed * (float)Math.Cos(angle), top_speed * (float)Math.Sin(angle));
        }

        public void set_accel(float accel)
        {
            acceleration = accel;
        }

        public override void update()
        {
            base.update();

            // Look for the player and try to shoot and ram it.
            Ship player = null;
            // If several ships report is_player, the last one enumerated wins. With none, both
            // targets are null and the aiming and ramming behaviors do nothing this frame.
            foreach (Ship player_ship in game.get_player_ships())
            {
                if (player_ship.is_player)
                {
                    player = player_ship;
                }
            }
            shoot_target = player;
            move_target = player;

            if(follower)
            {
                // A missing or dead link ends following for good, and the player set just above
                // stays the move target.
                if(linked_ship != null && !linked_ship.is_dead)
                {
                    move_target = linked_ship;
                }
                else
                {
                    linked_ship = null;
                    follower = false;
                }
            }

            // Order matters: a face step placed before a movement step reads the previous frame's
            // angle, and every step that adds to velocity stacks before the speed cap below.
            for (int i = 0; i < behaviors.Length; i++)
            {
                switch(behaviors[i])
                {
                    case EnemyBehavior.face_angle:
                        update_face_angle();
                        break;
                    case EnemyBehavior.face_shoot_target:
                        update_face_shoot_target();
                        break;
                    case EnemyBehavior.face_link:
                        update_face_link();
                        break;
                    case EnemyBehavior.ram_target:
                        update_ram_target();
                        break;
                    case EnemyBehavior.waypoints:
                        update_move_to_waypoint();
                        break;
                    case EnemyBehavior.bounce_off_walls:
                        update_bounce_off_walls();
                        break;
                    case EnemyBehavior.wobble:
                        update_wobble();
                        break;
                    case EnemyBehavior.shoot_target:
                        update_shoot_target();
                        break;
                }
            }

            // Speed is capped only after all behaviors have added thrust: velocity (3, 4) with
            // top_speed 1 becomes (0.6, 0.8).
            if (velocity.Length() > top_speed)
            {
                velocity.Normalize();
                velocity *= top_speed;
            }
        }

        /// <summary>
        /// Facing is the negated, quarter-turn-shifted heading. Angle 0, moving along +X, gives
        /// facing -π/2, the same value update_face_shoot_target gives for a target straight to the
        /// right.
        /// </summary>
        protected void update_face_angle()
        {
            facing = -MathHelper.WrapAngle(angle + MathHelper.ToRadians(90));
        }

        protected void update_face_shoot_target()
        {
            if (shoot_target != null && !shoot_target.is_dead)
            {
                // The Y difference is negated before Atan2 and a quarter turn is subtracted,
                // matching the convention of update_face_angle. Facing is left unchanged while the
                // target is null or dead.
                facing = MathHelper.WrapAngle((float)Math.Atan2(-(shoot_target.y_pos - y), shoot_target.x_pos - x) - MathHelper.ToRadians(90));
            }
        }

        protected void update_face_link()
        {
            if(linked_ship != null && !linked_ship.is_dead)
            {
                // Same calculation as update_face_shoot_target, aimed at the linked ship instead;
                // the previous facing is kept when the link is gone.
                facing = MathHelper.WrapAngle((float)Math.Atan2(-(linked_ship.y_pos - y), linked_ship.x_pos - x) - MathHelper.ToRadians(90));
            }
        }

        protected void update_ram_target()
        {
            if (move_target == null || move_target.is_dead)
            {
                return;
            }

            if(turn_lock != 0.0f)
            {
                // Find the angle of velocity to the target.
                float target_angle = (float)Math.Atan2(move_target.y_pos - y, move_target.x_pos - x);

                // Compensate for the velocity of the player.
                float velocity_angle = (float)Math.Atan2(velocity.Y, velocity.X);
                // The aim is pushed past the target, away from the enemy's own direction of
                // travel, by the gap between the two directions scaled by speed / 10 and clamped
                // to ±1 radian. Target at 0.4, velocity at 0 and speed 5 give an aim of 0.4 + 0.5
                // × 0.4 = 0.6. From speed 10 up, the whole gap is added, within the clamp.
                float velocity_diff = MathHelper.WrapAngle(target_angle - velocity_angle);
                target_angle = MathHelper.WrapAngle(target_angle + MathHelper.Clamp(MathHelper.Lerp(0.0f, 1.0f, velocity.Length() / 10.0f) * velocity_diff, -1.0f, 1.0f));

                // Move the turn speed if it is not aiming at the player yet.
                float diff = MathHelper.WrapAngle(target_angle - angle);

                // Add in a whole lot of skewing so that the drone stops more precisely and doesn't have really smooth movement.
                if (diff < 0.0f)
                {
                    // turn_speed ramps by turn_accel per frame toward the side of the gap and is
                    // capped at ±turn_top_speed. Within 0.3 radians it is damped by 5% per frame,
                    // and it is never allowed past the remaining gap, so the heading settles on
                    // the aim instead of overshooting.
                    turn_speed = MathHelper.Clamp(turn_speed - turn_accel, -turn_top_speed, turn_top_speed);
                    if (diff > -0.3f)
                    {
                        turn_speed *= 0.95f;
                    }
                    if (turn_speed < diff)
                    {
                        turn_speed = diff;
                    }
                }
                else
                {
                    // Mirror image of the branch above, for a gap of zero or more.
                    turn_speed = MathHelper.Clamp(turn_speed + turn_accel, -turn_top_speed, turn_top_speed);
                    if (diff < 0.3f)
                    {
                        turn_speed *= 0.95f;
                    }
                    if (turn_speed > diff)
                    {
                        turn_speed = diff;
                    }
                }

                // Apply the turn speed.
                angle = MathHelper.WrapAngle(angle + turn_speed);

                // Clamp the turn to a certain angle.
                if (turn_lock > -1.0f)
                {
                    // Measured from start_angle: with start_angle 0 and turn_lock 0.5, an angle of
                    // -0.7 gives a difference of 0.7, so the angle is pinned at -0.5 and the turn
                    // rate drops to zero.
                    float turn_diff = MathHelper.WrapAngle(start_angle - angle);
                    if (turn_diff > 0.0f && turn_diff > turn_lock)
                    {
                        angle = MathHelper.WrapAngle(start_angle - turn_lock);
                        turn_speed = 0.0f;
                    }
                    else if (turn_diff < 0.0f && turn_diff < -turn_lock)
                    {
                        angle = MathHelper.WrapAngle(start_angle + turn_lock);
                        turn_speed = 0.0f;
                    }

                }

                angle = MathHelper.WrapAngle(angle);

                // Use the angle to update the velocity.
                Vector2 accelvec = new Vector2(acceleration * (float)Math.Cos(angle), acceleration * (float)Math.Sin(angle));
                // Thrust of acceleration per frame along the new heading; update trims the total
                // to top_speed afterward.
                velocity = velocity + accelvec;
            }
        }

        // Banking values are from 0 up to 31.
        protected virtual void bank()
        {
        }

        /// <summary>
        /// Vector from the ship to the current waypoint shifted by waypoint_offset. waypoints must
        /// be set and waypoint_current in range, or the indexing throws.
        /// </summary>
        protected Vector2 get_waypoint_offset()
        {
            return new Vector2(waypoints[waypoint_current].X + waypoint_offset.X - x, waypoints[waypoint_current].Y + waypoint_offset.Y - y);
        }

        /// <summary>
        /// Keeps a reference to the caller's array, not a copy. repeat is the number of full
        /// passes, or -1 for endless; a start index lets an enemy join a path partway.
        /// </summary>
        public void set_waypoints(Vector2[] waypoints, Vector2 offset, int repeat, int waypoint_start)
        {
            this.waypoints = waypoints;
            waypoint_offset = offset;
            waypoint_repeats = repeat;
            waypoint_current = waypoint_start;
        }

        public void set_waypoints(Vector2[] waypoints, Vector2 offset, int repeat)
        {
            set_waypoints(waypoints, offset, repeat, 0);
        }

        // This is the basic turn and move action of most enemies. It works with the velocity
        // and manages the angle by itself.
        public void update_move_to_waypoint()
        {
            // Runs only while passes remain or repeats is -1, so an enemy left at the default zero
            // repeats ignores this behavior.
            if (waypoint_repeats > 0 || waypoint_repeats == -1)
            {
                // Distance to target
                Vector2 waypoint_difference = get_waypoint_offset();
                double distance = Math.Sqrt(waypoint_difference.X * waypoint_difference.X + waypoint_difference.Y * waypoint_difference.Y);

                // If close enough to the waypoint move to the next waypoint.
                if (distance < 20.0f)
                {
                    // Move to the next waypoint.
                    waypoint_current++;
                    // Coming within 20 units advances the index. Wrapping past the last point
                    // completes one pass, and completing the final pass returns before any thrust
                    // is applied this frame.
                    if (waypoint_current == waypoints.Length)
                    {
                        waypoint_current = 0;
                        if (waypoint_repeats != -1)
                        {
                            waypoint_repeats--;
                            if (waypoint_repeats == 0)
                            {
                                return;
                            }
                        }
                    }
                }

                // Find the angle to the waypoint.
                double waypoint_angle = Math.Atan2(waypoint_difference.Y, waypoint_difference.X);

                // Turn the target at a constant rate until the ship is facing the target.
                turn_speed = MathHelper.WrapAngle((float)waypoint_angle - angle);
                // The capped turn_speed does not rotate the ship, because the angle is re-derived
                // from velocity below. Its value feeds bank(), so the sprite banks by how far the
                // heading is from the waypoint: a 0.8 radian gap with turn_top_speed 0.05 reports
                // 0.05.
                if (turn_speed > turn_top_speed)
                {
                    turn_speed = turn_top_speed;
                }
                if (turn_speed < -turn_top_speed)
                {
                    turn_speed = -turn_top_speed;
                }

                // Change the velocity based on the turn speed.
                Vector2 accelvec = new Vector2(acceleration * (float)Math.Cos(waypoint_angle), acceleration * (float)Math.Sin(waypoint_angle));
                // Thrust points straight at the waypoint, and the heading then follows the
                // resulting velocity, so the path bends gradually as velocity swings round toward
                // the point.
                velocity += accelvec;
                angle = (float)Math.Atan2(velocity.Y, velocity.X);
            }
        }

        // This is a waypoint setup that constantly moves in one direction and
        // bounces off the walls.
        public void update_bounce_off_walls()
        {
            // Here waypoint_repeats counts wall bounces instead of path passes; every bounce on
            // either axis uses one, and -1 bounces forever.
            if (waypoint_repeats > 0 || waypoint_repeats == -1)
            {
                // Check the boundries.
                if ((thrust_vector.X > 0.0f && x > game.grid_width - bounce_distance) ||
                    (thrust_vector.X < 0.0f && x < bounce_distance))
                {
                    // Bounce off the left and right as well as change the direction a bit.
                    thrust_vector.X = -thrust_vector.X;
                    // The reflected axis flips, and the other axis gets a random nudge of
                    // acceleration times a value in [-0.5, 0.5); the vector is then rescaled to
                    // length acceleration. Thrust (0.02, 0) hitting the right side with a nudge of
                    // 0.004 becomes about (-0.0196, 0.0039).
                    thrust_vector.Y += acceleration * MathHelper.Lerp(-0.5f, 0.5f, (float)game.randNum.NextDouble());
                    thrust_vector.Normalize();
                    thrust_vector *= acceleration;

                    // Count towards down the boundries.
                    if (waypoint_repeats != -1)
                    {
                        waypoint_repeats--;
                    }
                    // Using up the last bounce on a side wall returns before this frame's thrust
                    // is added. A last bounce on the top or bottom still adds it, and the behavior
                    // stops from the next frame.
                    if (waypoint_repeats == 0)
                    {
                        return;
                    }
                }
                // Each wall test also requires the thrust to point toward that wall, so a ship
                // still inside the margin after flipping is not flipped back on the next frame.
                if ((thrust_vector.Y > 0.0f && y > game.grid_height - bounce_distance) ||
                    (thrust_vector.Y < 0.0f && y < bounce_distance))
                {
                    // Bounce the up and down as well as change the direction a bit.
                    thrust_vector.Y = -thrust_vector.Y;
                    thrust_vector.X += acceleration * MathHelper.Lerp(-0.5f, 0.5f, (float)game.randNum.NextDouble());
                    thrust_vector.Normalize();
                    thrust_vector *= acceleration;

                    // Count towards down the boundries.
                    if (waypoint_repeats != -1)
                    {
                        waypoint_repeats--;
                    }
                }

                // Apply the movement.
                velocity = velocity + thrust_vector;
            }
        }

        // This behavior makes the enemy constantly navigate wherve it wants without trying to waypoint
        // or face a target.
        public void update_wobble()
        {
            // Push the rotation towards the target angle.
            if (wobble_clockwise)
            {
                // The turn rate ramps by turn_accel toward the current direction and is capped at
                // ±turn_top_speed. The ship therefore keeps turning past a bound while the rate
                // reverses, and it swings in a smooth arc.
                turn_speed = MathHelper.Clamp(turn_speed - turn_accel, -turn_top_speed, turn_top_speed);
            }
            else
            {
                turn_speed = MathHelper.Clamp(turn_speed + turn_accel, -turn_top_speed, turn_top_speed);
            }

            // Apply the turn speed.
            angle += turn_speed;

            // Clamp the turn to a certain angle.
            float turn_diff = start_angle - angle;

            // Wobble control, when we reach the ends of the bounds we change the turn direction.
            if (wobble_clockwise && turn_diff > turn_lock)
            {
                // With start_angle 0 and turn_lock 0.3, a falling turn_speed lowers the angle
                // until it passes -0.3 (a difference above 0.3), then the direction flips; the
                // mirror image happens past +0.3.
                wobble_clockwise = false;
            }
            else if (!wobble_clockwise && turn_diff < -turn_lock)
            {
                wobble_clockwise = true;
            }

            // Use the angle to update the velocity.
            Vector2 accelvec = new Vector2(acceleration * (float)Math.Cos(angle), acceleration * (float)Math.Sin(angle));
            // Unlike the waypoint behavior there is no target, so the ship thrusts along whatever
            // heading the swing has reached, and update caps the speed.
            velocity = velocity + accelvec;
        }

        /// <summary>
        /// No-op here; Boss1 and Turreter supply firing logic, reached through the shoot_target
        /// behavior.
        /// </summary>
        public virtual void update_shoot_target()
        {
        }

        // ##################
        // # Drawing/Health #
        // ##################

        public override void draw()
        {
            // Draws the whole texture scaled into a width by height rectangle at the draw
            // position, rotated by facing about center.
            Rectangle rectangle = new Rectangle(x_draw, y_draw, (int)width, (int)height);
            spriteBatch.Draw(sprite_texture, rectangle, null, Color.White, facing, center, SpriteEffects.None, 1f);
        }

        /// <summary>
        /// No-op for ordinary enemies; Boss1 draws its meter here.
        /// </summary>
        public virtual void draw_health_meter()
        {

        }
    }

    // ######################
    // # Standard Class #1: #
    // ######################

    // This is the "crab" object which is essentially the base object class that
    // appears to be some kind of ships with legs. The Drone object is sort of like
    // a smaller crab ship.
    public class Crab : Enemy
    {
        /// <summary>
        /// Sprite sheet driven by bank(); frame 15 is the one shown at zero turn rate, and lower
        /// and higher frames bank to either side.
        /// </summary>
        protected AnimatedTexture animation;
        protected int animation_frame;

        public Crab(GameplayScreen parent, float start_x, float start_y, float start_angle, string texture_file) : base(parent, start_x, start_y, start_angle)
        {
            center = new Vector2(128.0f, 128.0f);

            // Setup the animation.
            animation_frame = 15;
            animation = new AnimatedTexture(center, 0f);
            animation.load(game.Content, texture_file, 31, 4, 4, true);

            // Crab explosion: 4 big and 22 small particles.
            explode_particles_big = 4;
            explode_particles_small = 22;
        }

        protected override void bank()
        {
            if (bank_counter < bank_speed)
            {
                bank_counter++;
            }
            else
            {
                // Figure out what animation frame we need to be in.
                int target_frame = animation_frame;
                // Maps the turn rate to frames 0 to 30: turn_speed / turn_top_speed spans -1 to 1,
                // Lerp scales it to ±15, and 15 is added. Half the top rate gives 22.5, truncated
                // to 22. With turn_top_speed zero, the target stays at the current frame.
                if (turn_top_speed > 0.0f)
                {
                    target_frame = (int)(MathHelper.Lerp(0, 15, (turn_speed / turn_top_speed)) + 15);
                }

                // Go towards the target frame.
                if (animation_frame < target_frame)
                {
                    // One frame step per bank cycle, so the sprite eases into a bank instead of
                    // jumping to it.
                    animation_frame++;
                }
                else if (animation_frame > target_frame)
                {
                    animation_frame--;
                }

                bank_counter = 0;
            }
        }

        /// <summary>
        /// bank runs after base.update so the frame follows the turn rate the behaviors just set.
        /// </summary>
        public override void update()
        {
            base.update();

            // Update the animation.
            bank();
        }

        /// <summary>
        /// Draws the current animation frame in the destination rectangle, rotated by facing.
        /// </summary>
        public override void draw()
        {
            Rectangle rectangle = new Rectangle(x_draw, y_draw, (int)width, (int)height);
            animation.rotation = facing;
            animation.draw_frame(spriteBatch, animation_frame, rectangle, Color.White);
        }
    }

    // This is the first boss of the game. It will spawn pairs of linked beamers and then fire two beams
    // off itself as it looks for the player. The boss is also handling the beam objects
    // manually because the boss has unique behavior when firing.
    public class Boss1 : Crab
    {
        /// <summary>
        /// Shots within a burst are shoot_burst_speed frames apart; after shoot_burst_max shots,
        /// shoot_timer waits shoot_speed frames.
        /// </summary>
        private int shoot_burst_speed;
        private int shoot_burst_timer;
        private int shoot_burst_counter;
        private int shoot_burst_max;

        /// <summary>
        /// Beamer pairs spawn spawn_burst_speed frames apart, spawn_burst_max pairs per round, with
        /// spawn_speed frames between rounds.
        /// </summary>
        private int spawn_burst_speed;
        private int spawn_burst_timer;
        private int spawn_burst_max;
        private int spawn_burst_counter;
        private int spawn_speed;
        private int spawn_timer;

        /// <summary>
        /// Beams stay on for beam_speed frames and off for about half as long, since the off
        /// countdown drops by two per frame.
        /// </summary>
        private int beam_speed;
        private int beam_timer;

        private BeamAngle beam1;
        private BeamAngle beam2;
        /// <summary>
        /// Beam offsets from the boss heading, each sweeping between -0.5 and 0.5 radians; beam_out
        /// tells whether the offset is currently rising.
        /// </summary>
        private float beam_angle1;
        private float beam_angle2;
        private bool beam_out1;
        private bool beam_out2;

        /// <summary>
        /// Turn-rate caps with beams on and off; adding or removing beams swaps turn_top_speed, so
        /// the boss turns slower while beaming.
        /// </summary>
        private float beam_on_turn_speed;
        private float beam_off_turn_speed;

        private BossMeter health_meter;

        public Boss1(GameplayScreen parent, float start_x, float start_y, float start_angle) : base(parent, start_x, start_y, start_angle, "ray_blue")
        {
            // Set the size of the enemy.
            width = 256;
            height = 256;

            // Setup the collision points.
            collision_points = new int[8, 3] { { -60, 10, 60 }, { 60, 10, 60 }, { 0, 15, 60 }, { 0, -30, 35 }, { -75, -50, 30 }, { 75, -50, 30 }, { -65, -80, 25 }, { 65, -80, 25 } };
            // All 24 values of the eight-by-three table are copied into collision_points_orig.
            collision_points_orig = new int[8, 3];
            Array.Copy(collision_points, collision_points_orig, 8*3);

            // Determine the enemy stats based on the difficult.
            if (game.difficulty == Difficulty.standard)
            {
                // Difficulty sets hitpoints, the pause between slug bursts and the pause between
                // spawn rounds. Any setting other than standard or advanced takes the last branch,
                // which has no pause between bursts.
                max_hitpoints = 9000;

                shoot_speed = 90;

                spawn_speed = 960;
            }
            else if (game.difficulty == Difficulty.advanced)
            {
                max_hitpoints = 12000;

                shoot_speed = 50;

                spawn_speed = 560;
            }
            else
            {
                max_hitpoints = 14000;

                shoot_speed = 0;

                spawn_speed = 260;
            }
            hitpoints = max_hitpoints;

            damage_value = 200;

            // Setup the boss behavior.
            behaviors = new EnemyBehavior[3] { EnemyBehavior.face_angle, EnemyBehavior.ram_target, EnemyBehavior.shoot_target};
            beam_speed = 480;
            // With no beams yet, the off countdown starts from 480, so the first beams appear
            // after about 240 frames.
            beam_timer = beam_speed;

            shoot_burst_counter = 0;
            shoot_burst_speed = 10;
            shoot_burst_max = 5;

            spawn_timer = spawn_speed;
            spawn_burst_timer = 0;
            spawn_burst_speed = 60;
            spawn_burst_max = 3;

            bank_speed = 2;

            // -1 keeps ram_target active but skips its clamp to start_angle, so the boss can turn
            // all the way round toward the player.
            turn_lock = -1.0f;

            beam_on_turn_speed = 0.01f;
            beam_off_turn_speed = 0.015f;

            turn_top_speed = beam_off_turn_speed;
            turn_accel = 0.0001f;
            acceleration = 0.02f;

            top_speed = 1f;
            // The boss starts moving at full speed along its start angle.
            velocity = new Vector2(top_speed * (float)Math.Cos(start_angle), top_speed * (float)Math.Sin(start_angle));

            point_value = 2000;

            explode_particles_big = 24;
            explode_particles_small = 200;
            explode_particles_color = ParticleColor.blue;

            // Setup the boss health meter.
            health_meter = new BossMeter(game, 0);
        }

        /// <summary>
        /// The base handles subtraction and death; the meter then shows the remaining fraction, so
        /// 4500 of 9000 gives 0.5.
        /// </summary>
        public override bool take_damage(int damage)
        {
            base.take_damage(damage);

            health_meter.percentage = (float)hitpoints / (float)max_hitpoints;
            return true;
        }

        /// <summary>
        /// Banks from frame 15 by at most seven frames either way, scaled against
        /// beam_off_turn_speed even while beams lower the cap. At the beam-on limit of 0.01 the
        /// target is 15 + 4.67, truncated to 19, so beaming banks more shallowly.
        /// </summary>
        protected override void bank()
        {
            if(bank_counter < bank_speed)
            {
                bank_counter++;
            }
            else
            {
                // Figure out what animation frame we need to be in.
                int target_frame = (int)(MathHelper.Lerp(0, 7, turn_speed / beam_off_turn_speed) + 15);

                // Go towards the target frame.
                if(animation_frame < target_frame)
                {
                    animation_frame++;
                }
                else if(animation_frame > target_frame)
                {
                    animation_frame--;
                }

                bank_counter = 0;
            }
        }

        // Beams handling.
        public void add_beams()
        {
            // beam1 starts rising and beam2 falling from the same zero offset, so their offsets
            // stay mirror images of each other as they swing.
            beam_out1 = true;
            beam_out2 = false;
            beam_angle1 = 0.0f;
            beam_angle2 = 0.0f;
            // Both beams start at -90° and are mounted at mirrored offsets (-40, -40) and (40,
            // -40); update_beam re-aims them every frame.
            beam1 = new BeamBlueAngle(game, this, -MathHelper.ToRadians(90), new Vector2(-40.0f, -40.0f));
            beam2 = new BeamBlueAngle(game, this, -MathHelper.ToRadians(90), new Vector2(40.0f, -40.0f));
            game.add_beam(beam1);
            game.add_beam(beam2);
            beam1.turn_on();
            beam2.turn_on();

            turn_top_speed = beam_on_turn_speed;
        }

        public void remove_beams()
        {
            // Expects both beams to exist. Setting is_dead marks them finished, and the null
            // fields tell update_shoot_target that the beams are off.
            beam1.is_dead = true;
            beam1 = null;
            beam2.is_dead = true;
            beam2 = null;

            turn_top_speed = beam_off_turn_speed;
        }

        /// <summary>
        /// Moves one beam's offset 0.005 radians per frame and reverses at ±0.5, so a full sweep
        /// takes 200 frames. The ref arguments write the offset and direction back into the boss
        /// fields. The beam aims at the boss heading plus the offset, and a null beam is left
        /// alone.
        /// </summary>
        public void update_beam(BeamAngle beam, ref bool beam_out, ref float beam_angle)
        {
            if (beam != null)
            {
                if (beam_out)
                {
                    beam_angle += 0.005f;
                    if (beam_angle > 0.5f)
                    {
                        beam_angle = 0.5f;
                        beam_out = false;
                    }
                }
                else
                {
                    beam_angle -= 0.005f;
                    if (beam_angle < -0.5f)
                    {
                        beam_angle = -0.5f;
                        beam_out = true;
                    }
                }

                beam.update_angle(MathHelper.WrapAngle(angle + beam_angle));
            }
        }

        public override void update_shoot_target()
        {
            // Update the lasers.
            if(beam1 != null)
            {
                // Control the laser animation.
                if(beam_timer > 0)
                {
                    // Only beam1 is checked, because the pair is always created and removed
                    // together.
                    update_beam(beam1, ref beam_out1, ref beam_angle1);
                    update_beam(beam2, ref beam_out2, ref beam_angle2);
                    beam_timer--;
                }
                else
                {
                    remove_beams();
                    beam_timer = beam_speed;
                }
            }
            else
            {
                // The off countdown drops by two, so from 480 it reaches zero after 240 frames; it
                // is reset to the full on-time once beams are added.
                if(beam_timer > 0)
                {
                    beam_timer -= 2;
                }
                else
                {
                    add_beams();
                    beam_timer = beam_speed;
                }
            }

            // Update the spawning
            if (spawn_timer > 0)
            {
                // spawn_timer counts down the gap between rounds, then spawn_burst_timer spaces
                // the pairs. On standard, 960 frames pass, then three pairs appear about 60 frames
                // apart. The 60-frame burst timer left by the last pair also delays the first pair
                // of the next round.
                spawn_timer--;
            }
            else if (spawn_burst_timer > 0)
            {
                spawn_burst_timer--;
            }
            else
            {
                // Each pair spawns 50 units either side of the boss, heading opposite to it, and
                // each beamer follows its own path for one pass. The second beamer is linked to
                // the first.
                EnemyBeamer enemy1 = new EnemyBeamer(game, x_pos - 50, y_pos, MathHelper.WrapAngle(angle + (float)Math.PI));
                enemy1.set_waypoints(Waypoint.topbottom_left, Vector2.Zero, 1);

                EnemyBeamer enemy2 = new EnemyBeamer(game, x_pos + 50, y_pos, MathHelper.WrapAngle(angle + (float)Math.PI));
                enemy2.set_waypoints(Waypoint.topbottom_right, Vector2.Zero, 1);
                enemy2.add_link(enemy1);

                game.add_enemy(enemy1);
                game.add_enemy(enemy2);

                spawn_burst_counter++;
                spawn_burst_timer = spawn_burst_speed;
                if(spawn_burst_counter == spawn_burst_max)
                {
                    spawn_burst_counter = 0;
                    spawn_timer = spawn_speed;
                }
            }

            // Update the shooting.
            if (shoot_target == null || shoot_target.is_dead)
            {
                return;
            }

            // Beams and spawns above run even without a live target; only slugs need one.
            // shoot_timer is the pause between bursts and shoot_burst_timer the gap between shots,
            // and each returns early while counting down.
            if (shoot_timer > 0)
            {
                shoot_timer--;
                return;
            }

            if (shoot_burst_timer > 0)
            {
                shoot_burst_timer--;
                return;
            }
            
            // Angle to target
            double bullet_angle = Math.Atan2(shoot_target.y_pos - y_pos, shoot_target.x_pos - x_pos);
            // Fires one slug from the boss position straight at the target's current position.
            game.add_bullet(new BigSlug(game, x, y, (float)bullet_angle));

            shoot_burst_counter++;
            shoot_burst_timer = shoot_burst_speed;
            // The fifth shot ends the burst and starts the shoot_speed pause; with the hardest
            // setting's zero pause, bursts run back to back at the 10-frame shot spacing.
            if(shoot_burst_counter == shoot_burst_max)
            {
                shoot_burst_counter = 0;
                shoot_timer = shoot_speed;
            }
        }

        // ##################
        // # Drawing/Health #
        // ##################

        protected override bool explode()
        {
            // Adds the blue explosion effect only when the base particle burst happened, that is,
            // within 200 units of the grid.
            if (base.explode())
            {
                game.add_explosion(x, y, velocity, ExplosionType.ExplosionBlue);
                return true;
            }

            return false;
        }

        public override void draw_health_meter()
        {
            base.draw_health_meter();

            health_meter.draw();
        }

        public override void update()
        {
            // Crab.update runs the behaviors and bank before the meter updates.
            base.update();

            health_meter.update();
        }
    }

    // ######################
    // # Standard Class #2: #
    // ######################

    // This is the squid object which is essentially the base object class that
    // appears to be some kind of ships with tentacles. The Beamer object is sort of like
    // a smaller squid ship.
    public class Turreter : Enemy
    {
        /// <summary>
        /// Same banking scheme as Crab, with frames 0 to 14 around frame 7 at zero turn.
        /// </summary>
        protected AnimatedTexture animation;
        protected int animation_frame;

        public Turreter(GameplayScreen parent, float start_x, float start_y, float start_angle) : base(parent, start_x, start_y, start_angle)
        {
            // Rotation pivot at (128, 256), unlike Crab's (128, 128).
            center = new Vector2(128.0f, 256.0f);

            // Setup the animation.
            animation_frame = 7;
            animation = new AnimatedTexture(center, 0f);
            animation.load(game.Content, "squid_purple", 15, 4, 4, true);

            // Setup the collision detection type.
            collide_with_bullet = true;
            collide_with_ship = true;

            // Setup the drone shooting.
            shoot_timer = 60;

            // ram_target runs first, so face_angle shows the heading set this frame. ram_target
            // only steers with a nonzero turn_lock, which this constructor leaves at zero.
            behaviors = new EnemyBehavior[3] { EnemyBehavior.ram_target, EnemyBehavior.face_angle, EnemyBehavior.shoot_target };

            // The animation frame moves once every third bank call.
            bank_speed = 2;

            explode_particles_big = 16;
            explode_particles_small = 52;
            explode_particles_color = ParticleColor.purple;
        }

        /// <summary>
        /// Red explosion effect, only when the base burst happened near the grid.
        /// </summary>
        protected override bool explode()
        {
            if (base.explode())
            {
                game.add_explosion(x, y, velocity, ExplosionType.ExplosionRed);
                return true;
            }

            return false;
        }

        // Shoot at the target if it exists.
        public override void update_shoot_target()
        {
            // Dont shoot thinks that I cant shoot.
            if (shoot_target == null || shoot_target.is_dead)
            {
                return;
            }

            // Only fire if the enemy is on the screen (not off bounds).
            if(x < -50 || x > game.grid_width + 50 || y < -50 || y > game.grid_height + 50)
            {
                return;
            }

            // Only spawn if the shoot timer has it enabled.
            if (shoot_timer > 0)
            {
                // The timer counts down only while a live target exists and the turreter is within
                // 50 units of the grid.
                shoot_timer--;
                return;
            }

            // Launches two drones 45° either side of the direction to the target: a target at 0
            // radians gives drones at -π/4 and +π/4. The timer is reset to shoot_speed first.
            float target_angle = (float)Math.Atan2(shoot_target.y_pos - y_pos, shoot_target.x_pos - x_pos);

            shoot_timer = shoot_speed;
            game.enemy_add_enemy(new EnemyDrone(game, x_pos, y_pos, MathHelper.WrapAngle(target_angle - (float)Math.PI / 4.0f)));
            game.enemy_add_enemy(new EnemyDrone(game, x_pos, y_pos, MathHelper.WrapAngle(target_angle + (float)Math.PI / 4.0f)));
        }

        protected override void bank()
        {
            if (bank_counter < bank_speed)
            {
                bank_counter++;
            }
            else
            {
                // Figure out what animation frame we need to be in.
                int target_frame = animation_frame;
                if (turn_top_speed > 0.0f)
                {
                    // A turn ratio of -1 to 1 maps to frames 0 to 14, with 7 at zero turn; for
                    // example, half the top rate gives 10.5, truncated to 10.
                    target_frame = (int)(MathHelper.Lerp(0, 7, (turn_speed / turn_top_speed)) + 7);
                }

                // Go towards the target frame.
                if (animation_frame < target_frame)
                {
                    animation_frame++;
                }
                else if (animation_frame > target_frame)
                {
                    animation_frame--;
                }

                bank_counter = 0;
            }
        }

        /// <summary>
        /// bank runs after the behaviors so the frame tracks this frame's turn rate.
        /// </summary>
        public override void update()
        {
            base.update();

            // Update the animation.
            bank();
        }

        public override void draw()
        {
            Rectangle rectangle = new Rectangle(x_draw, y_draw, (int)width, (int)height);
            animation.rotation = facing;
            animation.draw_frame(spriteBatch, animation_frame, rectangle, Color.White);
        }
    }
}
