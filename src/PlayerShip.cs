/*
 * Moves the player's ship each update from stored input, and runs a scripted end-game fall in
 * place of normal movement once that is switched on. set_thrust and set_follow_target store input
 * that update reads later. If a follow target is set, follow_target steers; otherwise thrust eases
 * velocity toward the stored direction. After either one, update clamps the ship inside the game
 * grid. Once set_end_game is called, update only runs update_end_game.
 */
using System.Linq;
using Microsoft.Xna.Framework;

namespace EchoSpace {
    public class PlayerShip : Ship {

        public int energy;
        public int energy_max = 2 * 400;
        protected Vector2 current_thrust;
        protected Vector2 current_target;
        protected bool end_game_sequence;

        public bool heal_player { get { return false; } }
        public virtual bool decoy_active { get { return false; } }

        /// <summary>
        /// Not clamped; with energy_max 800, an energy of 200 gives 0.25.
        /// </summary>
        public float energy_percentage { get { return (float)energy / (float)energy_max; } }


        public PlayerShip(GameplayScreen parent, float x_pos, float y_pos)
            : base(parent, x_pos, y_pos) {

            top_speed = 9f;
            acceleration = 18f;
            neutral_acceleration = 9f;
        }

        /// <summary>
        /// Components are scaled by top_speed in thrust, so an input of 1 aims for a speed of 9.
        /// </summary>
        public void set_thrust(float x_speed, float y_speed) {
            current_thrust = new Vector2(x_speed, y_speed);
        }

        protected virtual void thrust() {

            // The Y and X axes are handled the same way. Speeding up toward a target uses
            // acceleration (18), and slowing down uses neutral_acceleration (9). For example, with
            // thrust.Y 1 and velocity.Y 0, Min(0+18, 9) reaches 9 in one update. Releasing to 0
            // then gives Max(9-9, 0) = 0.
            float target_x_speed = current_thrust.X * this.top_speed;
            float target_y_speed = current_thrust.Y * this.top_speed;

            if (target_y_speed >= 0) {
                if (this.velocity.Y < target_y_speed) {
                    float new_accel = acceleration;
                    // A zero target means coasting to a stop from a negative velocity, so the
                    // gentler neutral rate is used.
                    if (target_y_speed == 0) {
                        new_accel = neutral_acceleration;
                    }

                    this.velocity.Y = Microsoft.Xna.Framework.MathHelper.Min(this.velocity.Y + new_accel, target_y_speed);
                }
                else if (this.velocity.Y > target_y_speed) {
                    // Already faster than the target in this direction, so brake at the neutral
                    // rate without going past the target.
                    this.velocity.Y = Microsoft.Xna.Framework.MathHelper.Max(this.velocity.Y - (neutral_acceleration), target_y_speed);
                }
            } else if (target_y_speed < 0) {
                if (this.velocity.Y > target_y_speed) {
                    this.velocity.Y = Microsoft.Xna.Framework.MathHelper.Max(this.velocity.Y - acceleration, target_y_speed);
                } else if (this.velocity.Y < target_y_speed) {
                    this.velocity.Y = Microsoft.Xna.Framework.MathHelper.Min(this.velocity.Y + (neutral_acceleration), target_y_speed);
                }
            }
            

            if (target_x_speed >= 0) {
                if (this.velocity.X < target_x_speed) {
                    float new_accel = acceleration;
                    if (target_x_speed == 0) {
                        new_accel = neutral_acceleration;
                    }

                    this.velocity.X = Microsoft.Xna.Framework.MathHelper.Min(this.velocity.X + new_accel, target_x_speed);
                } else if (this.velocity.X > target_x_speed) {
                    this.velocity.X = Microsoft.Xna.Framework.MathHelper.Max(this.velocity.X - (neutral_acceleration), target_x_speed);
                }
            } else if (target_x_speed < 0) {
                if (this.velocity.X > target_x_speed) {
                    this.velocity.X = Microsoft.Xna.Framework.MathHelper.Max(this.velocity.X - acceleration, target_x_speed);
                } else if (this.velocity.X < target_x_speed) {
                    this.velocity.X = Microsoft.Xna.Framework.MathHelper.Min(this.velocity.X + (neutral_acceleration), target_x_speed);
                }
            }
        }

        public void set_follow_target(Vector2 target) {
            current_target = target;
        }
        public void set_follow_target() {
            set_follow_target(Vector2.Zero);
        }
        /// <summary>
        /// Does nothing here. Because update treats Vector2.Zero as 'no target', a target at the
        /// exact origin falls back to thrust.
        /// </summary>
        protected virtual void follow_target() {;}



        public override void update() {

            // Returning early skips base.update and the grid clamping for the rest of the game.
            if (end_game_sequence) {
                update_end_game();
                return;
            }

            base.update();

            if (current_target != Vector2.Zero) {
                follow_target();
            } else {
                this.thrust();
            }


            // Only the velocity component pushing outward is zeroed, so the ship can still slide
            // along an edge.
            if (x < 0) {
                x = 0;
                if (velocity.X < 0) {
                    velocity.X = 0;
                }
            } else if (x > game.grid_width) {
                x = game.grid_width;
                if (velocity.X > 0) {
                    velocity.X = 0;
                }
            }
            if (y < 0) {
                y = 0;
                if (velocity.Y < 0) {
                    velocity.Y = 0;
                }
            } else if (y > game.grid_height) {
                y = game.grid_height;
                if (velocity.Y > 0) {
                    velocity.Y = 0;
                }
            }
        }

        /// <summary>
        /// Nothing shown clears this flag.
        /// </summary>
        public void set_end_game() {
            end_game_sequence = true;
        }

        protected void update_end_game() {
            // The fall stops changing x and y once y reaches 2000. Each update adds 0.15 downward,
            // and X speed decays by 0.1 toward zero without crossing it. For example, 0.25 goes to
            // 0.15, then 0.05, then Clamp(-0.05, 0, 0.05) gives 0.
            if (y < 2000) {
                velocity.Y += 0.15f;
                if (velocity.X > 0) {
                    velocity.X = MathHelper.Clamp(velocity.X - 0.1f, 0, velocity.X);
                } else if (velocity.X < 0) {
                    velocity.X = MathHelper.Clamp(velocity.X + 0.1f, velocity.X, 0);
                }
                x += velocity.X;
                y += velocity.Y;
                // This path moves the ship itself, so x and y are copied into _position here.
                _position.X = x;
                _position.Y = y;
            }
        }
    }
}
