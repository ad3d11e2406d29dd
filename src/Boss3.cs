/*
 * Runs a five-legged spinning boss whose legs each carry a beam and can be destroyed and regrown.
 * Boss3 owns the legs and beams: its update spins the body back and forth, moves each leg, and
 * switches each beam on or off to match its leg's can_shoot_beam. Boss3Leg follows the body at a
 * fixed radius, loses its beam when killed, and respawns after a delay, fading in before its beam
 * returns. update_shoot_target fires bullets from the stubs of dead legs and fan volleys between
 * pairs of live legs, and the body's death kills every leg.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EchoSpace {
    /// <summary>
    /// legs[i], beams[i] and beam_angles[i] all describe the same leg position.
    /// </summary>
    public class Boss3 : Enemy {
        float scale;
        Boss3Leg[] legs;
        /// <summary>
        /// Signed spin rate added to angle each update, held within ±spin_max_velocity.
        /// </summary>
        float spin_velocity;
        float spin_max_velocity;
        bool spin_clockwise;
        /// <summary>
        /// Updates left before the spin direction flips; it restarts at spin_max_time, which is
        /// 600.
        /// </summary>
        int spin_timer;
        int spin_max_time;
        BeamAngle[] beams;
        float[] beam_angles;
        Texture2D stubs_texture;
        /// <summary>
        /// Calls between shots fired from the stubs of dead legs.
        /// </summary>
        int stub_shoot_speed;
        int stub_shoot_timer;
        /// <summary>
        /// Which gap between neighbouring legs the next fan volley aims at; it cycles 0 to 4.
        /// </summary>
        int shoot_angle_index;

        BossMeter health_meter;

        public Boss3(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle) {

            sprite_texture = game.get_texture("starfish_body");
            stubs_texture = game.get_texture("starfish_stubs");
            // Rotation origin for drawing, (256, 256).
            center = new Vector2(512 / 2, 512 / 2);

            scale = 0.35f;

            collision_points = new int[11, 3] { { 0, 0, 40 }, { 0, 80, 10 }, { 0, 52, 20 }, 
                                                { -75, 24, 10 }, { -50, 17, 20 }, { 75, 24, 10 }, { 50, 17, 20 }, 
                                                { -47, -62, 10 }, { -30, -40, 20 }, { 47, -62, 10 }, { 30, -40, 20 } };
            collision_points_orig = new int[11, 3];
            // Array.Copy treats both rectangular arrays as flat, so 3 * 11 copies all 33 values.
            Array.Copy(collision_points, collision_points_orig, 3 * 11);

            damage_value = 2 * 100;

            // Any difficulty other than normal or advanced takes the last branch: the most
            // hitpoints, the fastest spin and the shortest shot intervals.
            if (game.difficulty == Difficulty.normal) {
                max_hitpoints = 16000;
                spin_max_velocity = 0.008f;
                shoot_speed = 100;
                stub_shoot_speed = 20;
            } else if (game.difficulty == Difficulty.advanced) {
                max_hitpoints = 22000;
                spin_max_velocity = 0.01f;
                shoot_speed = 60;
                stub_shoot_speed = 15;
            } else {
                max_hitpoints = 24000;
                spin_max_velocity = 0.012f;
                shoot_speed = 40;
                stub_shoot_speed = 10;
            } 
            

            hitpoints = max_hitpoints;


            behaviors = new EnemyBehavior[] { EnemyBehavior.straight, EnemyBehavior.bounce_off_walls, EnemyBehavior.shoot_target };
            turn_lock = -1f;
            turn_top_speed = .005f * 3;
            turn_accel = 0.0001f;
            acceleration = .01f * 2;
            top_speed = 1f;
            // Starts at a quarter of top_speed along start_angle; thrust points the same way, with
            // length acceleration.
            velocity = new Vector2(this.top_speed / 4f * (float)Math.Cos(start_angle), this.top_speed / 4f * (float)Math.Sin(start_angle));
            thrust_vector = velocity;
            thrust_vector.Normalize();
            thrust_vector *= this.acceleration;
            bounce_distance = 150;
            waypoint_repeats = -1;
            spin_velocity = 0f;
            spin_clockwise = true;
            spin_max_time = 2 * 300;
            spin_timer = spin_max_time;
            stub_shoot_timer = stub_shoot_speed;
            shoot_timer = shoot_speed;
            shoot_angle_index = 0;

            point_value = 5000;

            // Legs sit 2π/5 (72 degrees) apart. Beam i uses leg i's base angle, so the body's
            // update keeps each beam lined up with its leg.
            float leg_angle_mod = MathHelper.TwoPi / 5f;

            legs = new Boss3Leg[5] { 
                new Boss3Leg(parent, this, x, y, 0 ), 
                new Boss3Leg(parent, this, x, y, leg_angle_mod), 
                new Boss3Leg(parent, this, x, y, leg_angle_mod * 2), 
                new Boss3Leg(parent, this, x, y, leg_angle_mod * 3), 
                new Boss3Leg(parent, this, x, y, leg_angle_mod * 4)};

            beam_angles = new float[5] { 0, MathHelper.WrapAngle(leg_angle_mod), MathHelper.WrapAngle(leg_angle_mod * 2), MathHelper.WrapAngle(leg_angle_mod * 3), MathHelper.WrapAngle(leg_angle_mod * 4) };
            beams = new BeamAngle[5] { new BeamYellowFatAngle(game, this, beam_angles[0]), new BeamYellowFatAngle(game, this, beam_angles[1]), new BeamYellowFatAngle(game, this, beam_angles[2]), new BeamYellowFatAngle(game, this, beam_angles[3]), new BeamYellowFatAngle(game, this, beam_angles[4])};
            
            // Beams start off; update adds each one to the game only once its leg can shoot.
            foreach (BeamAngle b in beams) {
                b.turn_off();
            }

            explode_particles_big = 50;
            explode_particles_small = 500;
            explode_particles_color = ParticleColor.purple;

            health_meter = new BossMeter(game, 0);

        }

        /// <summary>
        /// The Boss3Leg array is returned as Ship[] through array covariance.
        /// </summary>
        public override Ship[] get_children() {
            return legs;
        }

        /// <summary>
        /// At zero or fewer hitpoints, each living leg takes 100000 damage and every beam is
        /// switched off, so nothing outlives the body.
        /// </summary>
        public override bool take_damage(int damage) {
            base.take_damage(damage);

            health_meter.percentage = (float)hitpoints / (float)max_hitpoints;
            if (hitpoints <= 0) {
                foreach (Boss3Leg leg in legs) {
                    if (!leg.is_dead) {
                        leg.take_damage(100000);
                    }
                }
                foreach (BeamAngle beam in beams) {
                    beam.turn_off();
                }
            }
            return true;
        }

        /// <summary>
        /// Adds a red explosion only when the base explode succeeds, and passes that result on.
        /// </summary>
        protected override bool explode() {
            if (base.explode()) {
                game.add_explosion(x, y, velocity, ExplosionType.ExplosionRed);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Spin speed ramps by 0.0002 per update toward ±spin_max_velocity, and the direction flips
        /// every 600 updates. On normal it reaches 0.008 after 40 updates, and after a flip it
        /// takes 80 updates to swing to -0.008.
        /// </summary>
        public override void update() {
            base.update();
            spin_timer--;
            if (spin_clockwise) {
                spin_velocity += 0.0002f;
                if (spin_velocity > spin_max_velocity) {
                    spin_velocity = spin_max_velocity;
                }
                if (spin_timer == 0) {
                    spin_clockwise = false;
                    spin_timer = spin_max_time;
                }
            } else {
                spin_velocity -= 0.0002f;
                if (spin_velocity < -spin_max_velocity) {
                    spin_velocity = -spin_max_velocity;
                }
                if (spin_timer == 0) {
                    spin_clockwise = true;
                    spin_timer = spin_max_time;
                }
            }
            angle = MathHelper.WrapAngle(angle + spin_velocity);

            // Legs update first so that can_shoot_beam is current. A beam goes off when its leg
            // loses can_shoot_beam. It comes back, re-added to the game, only when the leg can
            // shoot again and the body's y is less than grid_height.
            for (int i = 0; i < legs.Length; i++) {
                legs[i].update();

                if (!legs[i].can_shoot_beam && !beams[i].is_dead) {
                    beams[i].turn_off();
                } else if (legs[i].can_shoot_beam && beams[i].is_dead && y < game.grid_height) {
                    beams[i].turn_on();
                    game.add_beam(beams[i]);
                }
            }

            for (int i = 0; i < beams.Length; i++) {
                if (!beams[i].is_dead) {
                    // Live beams turn with the body, so beam i stays on leg i's angle.
                    beams[i].update_angle(MathHelper.WrapAngle(beam_angles[i] + angle));
                    beams[i].update();
                }
            }


            health_meter.update();
        }

        public override void update_shoot_target() {
            base.update_shoot_target();

            // Every stub_shoot_speed calls, the stub of each dead leg fires one BigSlug. The shot
            // starts 50 units out along that leg's direction and is turned by a random amount
            // between -1 and 1 radians.
            stub_shoot_timer--;
            if (stub_shoot_timer == 0) {
                stub_shoot_timer = stub_shoot_speed;
                for (int i = 0; i < legs.Length; i++) {
                    if (legs[i].is_dead) {
                        float b_angle = MathHelper.WrapAngle(beam_angles[i] + angle);
                        game.add_bullet(new BigSlug(game, x + (float)(Math.Cos(b_angle) * 50), y + (float)(Math.Sin(b_angle) * 50), b_angle + MathHelper.Lerp(-1f, 1f, (float)game.randNum.NextDouble())));
                    }
                }
            }

            // Every shoot_speed calls, a nine-bullet fan, 0.1 apart and spanning ±0.4, is fired at
            // the gap between leg shoot_angle_index and the next leg (index 4 pairs with 0). It
            // fires only if both legs are alive, but the index moves on either way.
            shoot_timer--;
            if (shoot_timer == 0) {
                if (!(legs[shoot_angle_index % 5].is_dead) && !(legs[(shoot_angle_index + 1) % 5].is_dead)) {
                    // π/5 is half the leg spacing, so the fan aims midway between the two legs.
                    // The Lerp adds up to 0.5 radians in the spin direction: half of top spin adds
                    // 0.25, and full reverse spin subtracts 0.5.
                    float new_angle = MathHelper.WrapAngle(beam_angles[shoot_angle_index] + (float)(Math.PI / 5.0) + MathHelper.Lerp(0, 0.5f, spin_velocity / spin_max_velocity) + angle);
                    game.add_bullet(new BigSlug(game, x, y, new_angle + -0.4f));
                    game.add_bullet(new BigSlug(game, x, y, new_angle + -0.3f));
                    game.add_bullet(new BigSlug(game, x, y, new_angle + -0.2f));
                    game.add_bullet(new BigSlug(game, x, y, new_angle + -0.1f));
                    game.add_bullet(new BigSlug(game, x, y, new_angle + 0f));
                    game.add_bullet(new BigSlug(game, x, y, new_angle + 0.1f));
                    game.add_bullet(new BigSlug(game, x, y, new_angle + 0.2f));
                    game.add_bullet(new BigSlug(game, x, y, new_angle + 0.3f));
                    game.add_bullet(new BigSlug(game, x, y, new_angle + 0.4f));
                }
                shoot_timer = shoot_speed;
                shoot_angle_index++;
                if (shoot_angle_index >= beam_angles.Length) {
                    shoot_angle_index = 0;
                }
            }
        }

        public override void draw_health_meter() {
            base.draw_health_meter();
            health_meter.draw();
        }

        public override void draw() {
            Vector2 position = new Vector2(x_draw_f, y_draw_f);
            // Draws the stubs first, then the living legs, then the body on top; all use the same
            // scale and are rotated by facing.
            spriteBatch.Draw(stubs_texture, position, null, Color.White, facing, center, scale, SpriteEffects.None, 1f);
            foreach (Boss3Leg leg in legs) {
                if (!leg.is_dead) {
                    leg.draw();
                }
            }
            spriteBatch.Draw(sprite_texture, position, null, Color.White, facing, center, scale, SpriteEffects.None, 1f);
        }
        public override void draw_collision() {
            // Adds the collision shapes of living legs to the body's own.
            base.draw_collision();
            foreach (Boss3Leg leg in legs) {
                if (!leg.is_dead) {
                    leg.draw_collision();
                }
            }
        }
    }




    /// <summary>
    /// One leg of Boss3; it keeps a fixed base_angle and sits 130 units from the body along
    /// base_angle plus the body angle.
    /// </summary>
    public class Boss3Leg : Enemy {
        float scale;
        Boss3 body;
        float base_angle;
        Color color;
        /// <summary>
        /// Fade level from 0 to 1. It starts at 0, so a new leg also fades in over its first
        /// updates.
        /// </summary>
        float alpha;
        /// <summary>
        /// Updates left before a dead leg respawns.
        /// </summary>
        int respawn_timer;
        /// <summary>
        /// Read by Boss3 to switch this leg's beam; it stays false from death until the respawn
        /// fade finishes.
        /// </summary>
        public bool can_shoot_beam;

        public Boss3Leg(GameplayScreen parent, Boss3 body, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle) {
            this.body = body;
            base_angle = start_angle;
            angle = base_angle + body.angle;
            sprite_texture = game.get_texture("starfish_leg");
            center = new Vector2(256 / 2, 512 / 2);
            color = Color.White;

            scale = 0.45f;

            collision_points = new int[4, 3] { { 0, 50, 40 }, { 0, -15, 40 }, { 0, -65, 20 }, { 0, -90, 20 } };
            collision_points_orig = new int[4, 3];
            Array.Copy(collision_points, collision_points_orig, 3 * 4);

            damage_value = 200;
            max_hitpoints = 2 * 2000;
            hitpoints = max_hitpoints;
            point_value = 1 * 5;

            can_shoot_beam = true;

            explode_particles_big = 24;
            explode_particles_small = 100;
            explode_particles_color = ParticleColor.purple;
        }
        protected override bool explode() {
            if (base.explode()) {
                game.add_explosion(x, y, velocity, ExplosionType.ExplosionRed);
                return true;
            }
            return false;
        }

        public override bool take_damage(int damage) {
            base.take_damage(damage);
            if (hitpoints <= 0) {
                // A killed leg waits 900 updates before it respawns.
                respawn_timer = 3 * 300;
                can_shoot_beam = false;
            }
            return true;
        }
        /// <summary>
        /// Revives the leg invisible and at full hitpoints; update then fades it in, and the beam
        /// waits for the fade to finish.
        /// </summary>
        public void respawn() {
            
            alpha = 0;
            color = Color.Transparent;
            is_dead = false;
            hitpoints = max_hitpoints;
        }

        /// <summary>
        /// A live leg updates, moves onto the body, and raises alpha by 0.01 per update, so a fade
        /// takes about 100 updates before can_shoot_beam is set again. A dead leg only counts down
        /// toward respawn.
        /// </summary>
        public override void update() {
            if (!is_dead) {
                base.update();
                angle = MathHelper.WrapAngle(base_angle + body.angle);
                x = body.x_pos + (float)(Math.Cos(angle) * 130);
                y = body.y_pos + (float)(Math.Sin(angle) * 130);

                if (alpha < 1f) {
                    alpha += .01f;
                    color = Color.White * alpha;
                    if (alpha >= 1f) {
                        alpha = 1f;
                        can_shoot_beam = true;
                    }
                }
            } else {
                respawn_timer--;
                if (respawn_timer == 0) {
                    respawn();
                }
            }
        }

        public override void draw() {
            Vector2 position = new Vector2(x_draw_f, y_draw_f);

            // Drawn in color, which carries the fade.
            spriteBatch.Draw(sprite_texture, position, null, color, facing, center, scale, SpriteEffects.None, 1f);
        }
    }
}
