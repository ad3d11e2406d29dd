/*
 * Runs a boss enemy that alternates a turning yellow beam with bursts of spawned enemies, both
 * driven by countdowns in update_shoot_target. add_beam creates the beam and fixes a target point,
 * update_beam fades the beam by the boss's position and turns it toward that point at a capped
 * rate, and remove_beam ends each on phase. The number_two flag delays the first beam and the
 * first spawn burst, which puts a second boss out of step with the first. Once linked_ship dies,
 * update makes the boss angry, which drops the rest between spawn bursts and the off phase between
 * beams.
 */
using System;
using Microsoft.Xna.Framework;

namespace EchoSpace {
    public class Boss2 : Turreter {
        /// <summary>
        /// True while the boss lies inside the grid widened by 100 units on every side; update_beam
        /// fades the beam out when the boss leaves this area and turns it back on when it returns.
        /// </summary>
        protected bool in_tether_bounds { get { return x > -100f && x < game.grid_width + 100 && y > -100f && y < game.grid_height + 100; } }

        /// <summary>
        /// Length of each beam phase in update_shoot_target calls: the beam stays on for about this
        /// many calls and then off for as many, with beam_timer counting down the current phase.
        /// </summary>
        int beam_speed;
        int beam_timer;
        BeamAngle beam1;
        float beam_angle;
        /// <summary>
        /// Largest change in beam angle per update_beam call, in radians; the constructor sets it
        /// to 0.01.
        /// </summary>
        float beam_max_angle_speed;
        /// <summary>
        /// Point the beam sweeps toward. It is set only in add_beam, so it stays put while the beam
        /// is on, even if the target moves.
        /// </summary>
        Vector2 beam_target;


        /// <summary>
        /// Set once by update when linked_ship dies and never cleared.
        /// </summary>
        bool angry;

        /// <summary>
        /// Calls between waves inside a burst; spawn_burst_timer counts them down and
        /// spawn_burst_counter counts the waves.
        /// </summary>
        int spawn_burst_speed;
        int spawn_burst_timer;
        int spawn_burst_max;
        int spawn_burst_counter;
        /// <summary>
        /// Rest in calls after a burst before the next one; spawn_timer counts it down.
        /// </summary>
        int spawn_speed;
        int spawn_timer;
        /// <summary>
        /// Heading offset for spawned enemies. The foward_back pattern widens it each wave, and it
        /// is reset to zero when a burst ends.
        /// </summary>
        float spawn_angle;
        enum spawn_pattern {
            foward_back,
            windmill
        }
        /// <summary>
        /// Pattern for the current burst, drawn at random here and again after each burst.
        /// </summary>
        spawn_pattern spawn_type;

        BossMeter health_meter;

        public Boss2(GameplayScreen parent, float start_x, float start_y, float start_angle, bool number_two)
            : base(parent, start_x, start_y, start_angle)
        {
            width = 200f;
            height = 400f;

            collision_points = new int[7, 3] { { 0, 120, 40 }, { -70, 40, 20 }, { 70, 40, 20 }, { 0, 40, 55 }, { 0, -40, 40 }, { 0, -80, 30 }, {0, -145, 30}  };
            collision_points_orig = new int[7, 3];
            // Array.Copy treats both rectangular arrays as flat, so a length of 3 * 7 copies all
            // 21 values into the unchanged reference copy.
            Array.Copy(collision_points, collision_points_orig, 3 * 7);

            behaviors = new EnemyBehavior[] {EnemyBehavior.waypoints, EnemyBehavior.straight, EnemyBehavior.shoot_target};

            acceleration = 0.03f;
            top_speed = 1.6f;
            // Starts at full speed along start_angle; for example, an angle of 0 gives (1.6, 0).
            velocity = new Vector2(this.top_speed * (float)Math.Cos(start_angle), this.top_speed * (float)Math.Sin(start_angle));
            turn_top_speed = 0.03f;

            // Any difficulty other than normal or advanced takes the last branch. That branch
            // gives the most hitpoints and the shortest beam phases, but fewer and slower spawn
            // waves.
            if (game.difficulty == Difficulty.normal) {
                max_hitpoints = 7000;
                beam_speed = 180;
                spawn_speed = 720;
                spawn_burst_speed = 90;
                spawn_burst_max = 6;
            } else if (game.difficulty == Difficulty.advanced) {
                max_hitpoints = 9000;
                beam_speed = 120;
                spawn_speed = 720;
                spawn_burst_speed = 90;
                spawn_burst_max = 7;
            } else {
                max_hitpoints = 10000;
                beam_speed = 100;
                spawn_speed = 720;
                spawn_burst_speed = 180;
                spawn_burst_max = 3;
            }
            
            hitpoints = max_hitpoints;
            damage_value= 200;
            point_value = 2 * 700;
            
            // Both first phases begin with 120 calls of waiting. A number_two boss waits one extra
            // beam phase, so if both bosses start together, its beam is on while the other boss's
            // beam is off.
            beam_timer = 120;
            if (number_two) {
                beam_timer += beam_speed;
            }
            beam_max_angle_speed = .005f * 2;

            // A number_two boss likewise waits one extra spawn rest before its first burst.
            spawn_timer = 120;
            if (number_two) {
                spawn_timer += spawn_speed;
            }
            spawn_burst_timer = 0;
            spawn_angle = 0;
            // Next(2) returns 0 or 1, which maps to one of the two pattern values.
            spawn_type = (spawn_pattern)game.randNum.Next(2);

            explode_particles_big = 30;
            explode_particles_small = 300;
            explode_particles_color = ParticleColor.purple;

            if (number_two) {
                health_meter = new BossMeter(game, -130);
            } else {
                health_meter = new BossMeter(game, 130);
            }
        }

        /// <summary>
        /// Refreshes the meter fraction after each hit; for example, 3500 of 7000 hitpoints gives
        /// 0.5. It returns true whatever the base call returns.
        /// </summary>
        public override bool take_damage(int damage) {
            base.take_damage(damage);
            health_meter.percentage = (float)hitpoints / (float)max_hitpoints;
            return true;
        }

        /// <summary>
        /// Starts an on phase: creates a beam at offset (0, -130) with a -π/2 starting angle and
        /// hands it to the game. With no live shoot_target, the target is a random point in the
        /// grid and the beam starts from its own angle. Otherwise the target is shoot_target's
        /// position, pushed out to 200 units from the beam if it is closer (a target 50 units to
        /// the right becomes 200 units to the right), and the beam is pointed straight at it.
        /// </summary>
        public void add_beam() {
            beam1 = new BeamYellowAngle(game, this, (float)(-Math.PI / 2.0), new Vector2(0, -130));
            game.add_beam(beam1);

            if (shoot_target == null || shoot_target.is_dead) {
                beam_target = new Vector2((float)(game.randNum.NextDouble() * game.grid_width), (float)(game.randNum.NextDouble() * game.grid_height));
            } else {
                beam_target = new Vector2(shoot_target.x_pos, shoot_target.y_pos);
                Vector2 dist_scaled = new Vector2(beam_target.X - beam1.x_pos, beam_target.Y - beam1.y_pos);
                if (dist_scaled.Length() < 200f) {
                    dist_scaled.Normalize();
                    beam_target = dist_scaled * 200f;
                    beam_target.X += beam1.x_pos;
                    beam_target.Y += beam1.y_pos;
                }
                beam_angle = MathHelper.WrapAngle((float)Math.Atan2(beam_target.Y - beam1.y_pos, beam_target.X - beam1.x_pos));
                beam1.update_angle(beam_angle);
            }

            // One immediate update sets the beam's on/off state and turn before the next
            // update_shoot_target call.
            update_beam();
        }

        /// <summary>
        /// Ends an on phase; clearing beam1 is what makes update_shoot_target count the off phase
        /// next.
        /// </summary>
        public void remove_beam() {
            beam1.is_dead = true;
            beam1 = null;
        }

        public override void draw_health_meter() {
            base.draw_health_meter();
            health_meter.draw();
        }

        /// <summary>
        /// The first time linked_ship is found dead, a zero spawn_speed makes every finished burst
        /// restart at once, the zeroed spawn_timer cuts short any current rest, and the wave gap
        /// shrinks by 20 calls (90 becomes 70 on normal).
        /// </summary>
        public override void update() {
            base.update();
            if (linked_ship.is_dead && !angry) {
                angry = true;
                spawn_speed = 0;
                spawn_timer = 0;
                spawn_burst_speed -= 20;
            }
            health_meter.update();
        }

        public void update_beam() {
            if (beam1 != null) {

                if (beam1.active && !in_tether_bounds) {
                    beam1.fade_off();
                } else if (!beam1.active && in_tether_bounds) {
                    beam1.turn_on();
                }

                float last_angle = beam1.angle;
                beam_angle = MathHelper.WrapAngle((float)Math.Atan2(beam_target.Y - beam1.y_pos, beam_target.X - beam1.x_pos));
                // The difference is wrapped so the beam turns the shorter way. For example, going
                // from 3.1 toward -3.1 gives a raw gap of -6.2, which wraps to about +0.08, so the
                // beam crosses ±π. The turn is then capped: a beam at 0 aiming at 0.5 moves only
                // to 0.01 this call.
                float turn_amount = MathHelper.WrapAngle(beam_angle - last_angle);
                if (turn_amount > beam_max_angle_speed) {
                    beam_angle = MathHelper.WrapAngle(last_angle + beam_max_angle_speed);
                }
                if (turn_amount < -beam_max_angle_speed) {
                    beam_angle = MathHelper.WrapAngle(last_angle - beam_max_angle_speed);
                }
                beam1.update_angle(beam_angle);
                beam1.update();
            }
        }

        /// <summary>
        /// Spawns one enemy, chosen by difficulty, at the boss position plus the given offset,
        /// heading along the boss angle plus angle_mod.
        /// </summary>
        protected void add_enemy(float x_mod, float y_mod, float angle_mod) {
            Enemy enemy_spawn;
            if (game.difficulty == Difficulty.normal) {
                enemy_spawn = new EnemyPeon(game, this.x_pos + x_mod, this.y_pos + y_mod, MathHelper.WrapAngle(this.angle + angle_mod));
            } else if (game.difficulty == Difficulty.advanced) {
                enemy_spawn = new EnemyBrawler(game, this.x_pos + x_mod, this.y_pos + y_mod, MathHelper.WrapAngle(this.angle + angle_mod));
            } else {
                enemy_spawn = new EnemyBerserker(game, this.x_pos + x_mod, this.y_pos + y_mod, MathHelper.WrapAngle(this.angle + angle_mod));
            }
            game.add_enemy(enemy_spawn);
        }
        
        /// <summary>
        /// Drives both attacks. For spawning, the boss rests while spawn_timer runs, then
        /// spawn_burst_timer spaces the waves; after spawn_burst_max waves the rest restarts and a
        /// new pattern is drawn. On normal that means 6 waves 90 calls apart, then 720 calls of
        /// rest. For the beam, beam_timer counts the on phase while beam1 exists and the off phase
        /// otherwise.
        /// </summary>
        public override void update_shoot_target() {
            if (spawn_timer > 0) {
                spawn_timer--;
            } else if (spawn_burst_timer > 0) {
                spawn_burst_timer--;
            } else {
                // Unit vector at the boss angle plus π/2, i.e. across the heading; its
                // quarter-turn (rotated_y, -rotated_x) points along the heading.
                double rotated_x = Math.Cos(angle + (Math.PI / 2.0));
                double rotated_y = Math.Sin(angle + (Math.PI / 2.0));
                float x_mod;
                float y_mod;
                float x_mod2;
                float y_mod2;

                switch (spawn_type) {
                    // Two enemies 50 units to either side of the heading. Their headings fan apart
                    // as angle ± spawn_angle, with spawn_angle growing by 0.2 per wave: 0, 0.2 …
                    // 1.0 over six waves.
                    case spawn_pattern.foward_back:
                        x_mod = (float)(rotated_x * 50 - rotated_y * 0);
                        y_mod = (float)(rotated_y * 50 - rotated_x * 0);
                        x_mod2 = (float)(rotated_x * -50 - rotated_y * 0);
                        y_mod2 = (float)(rotated_y * -50 - rotated_x * 0);
                        add_enemy(x_mod, y_mod, spawn_angle);
                        add_enemy(x_mod2, y_mod2, -spawn_angle);
                        spawn_angle += 0.2f;
                        break;
                    // Four enemies: 150 units ahead, 50 to one side, 100 behind and 50 to the
                    // other side, with headings a quarter turn apart. This pattern leaves
                    // spawn_angle at the zero it holds at the start of every burst, so each wave
                    // repeats the same layout.
                    case spawn_pattern.windmill:
                        x_mod = (float)(rotated_x * 0 - rotated_y * -150);
                        y_mod = (float)(rotated_y * 0 + rotated_x * -150);
                        x_mod2 = (float)(rotated_x * -50 - rotated_y * 0);
                        y_mod2 = (float)(rotated_y * -50 + rotated_x * 0);
                        float x_mod3 = (float)(rotated_x * 0 - rotated_y * 100);
                        float y_mod3 = (float)(rotated_y * 0 + rotated_x * 100);
                        float x_mod4 = (float)(rotated_x * 50 - rotated_y * 0);
                        float y_mod4 = (float)(rotated_y * 50 + rotated_x * 0);
                        add_enemy(x_mod, y_mod, spawn_angle);
                        add_enemy(x_mod2, y_mod2, spawn_angle - (float)(Math.PI / 2.0));
                        add_enemy(x_mod3, y_mod3, spawn_angle - (float)Math.PI); 
                        add_enemy(x_mod4, y_mod4, spawn_angle + (float)(Math.PI / 2.0)); 
                        break;
                }
                spawn_burst_counter++;
                spawn_burst_timer = spawn_burst_speed;
                if (spawn_burst_counter == spawn_burst_max) {
                    spawn_burst_counter = 0;
                    spawn_timer = spawn_speed;
                    spawn_angle = 0f;
                    spawn_type = (spawn_pattern)game.randNum.Next(2);
                }
            }


            if (beam1 != null) {
                if (beam_timer > 0) {
                    update_beam();
                    beam_timer--;
                } else {
                    remove_beam();
                    beam_timer = beam_speed;
                }
            } else if (beam_timer > 0 && !angry) {
                beam_timer--;
            } else {
                add_beam();
                beam_timer = beam_speed;
            }
        }
    }
}
