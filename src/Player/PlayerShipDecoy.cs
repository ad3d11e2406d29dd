/*
 * Runs a decoy ship tethered to the player's PlayerShipSolid. The decoy launches with a starting
 * velocity, steers toward current_target, and on each update re-aims a lightning beam back to the
 * player. The tether's length sets the decoy's draw size, collision radius and contact damage, so
 * a longer tether gives a smaller, weaker decoy. The decoy ignores damage, dies when the player
 * dies, and runs three looping sounds: a hum it controls itself, plus electric and heal loops that
 * other code starts and fades through the play_ and pause_ methods. The tether rectangles used by
 * draw are computed in update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class PlayerShipDecoy: PlayerShip
    {
        /// <summary>
        /// Glowing core drawn at the decoy's current size and tinted with tether_color.
        /// </summary>
        protected AnimatedTexture decoy_core_animation;
        private Texture2D tether_texture1;
        private Texture2D tether_texture2;
        /// <summary>
        /// Destination rectangle for both tether layers; its Height holds the tether length in
        /// pixels, which also drives size, damage and hum volume.
        /// </summary>
        private Rectangle tether_rect;
        protected Color tether_color;
        /// <summary>
        /// Velocity from the previous update, compared against the current one to tell whether the
        /// decoy is speeding up.
        /// </summary>
        private Vector2 previous_velocity;

        /// <summary>
        /// Source windows into the two lightning textures; each update their Y offsets move in
        /// opposite directions so the two layers slide past each other.
        /// </summary>
        private Rectangle tether_source1;
        private Rectangle tether_source2;
        private BeamRect tether_beam;
        private SpriteEffects sprite_effect;
        private Vector2 tether_center;
        private float scroll_speed;
        private float scroll_value;
        public int tether_damage { get { return _tether_damage; } }

        //sounds
        private SoundEffectInstance low_hum_loop;
        private SoundEffectInstance electric_loop;
        private SoundEffectInstance heal_loop;
        /// <summary>
        /// Ramp that climbs by 0.05 per update while the decoy speeds up and falls by 0.13
        /// otherwise, floored at 0; it scales speed in the hum's volume and pitch.
        /// </summary>
        float hum_acceleration;

        private PlayerShipSolid player;

        /// <summary>
        /// Contact damage range: the longest tether gives min_damage and the shortest gives
        /// max_damage.
        /// </summary>
        private int min_damage;
        private int max_damage;
        private int _tether_damage;
        private float min_size;
        private float max_size;
        private float actual_size;

        /// <summary>
        /// One fifth of the draw size, so size 90 gives radius 18 and size 140 gives radius 28;
        /// update writes it into collision_points.
        /// </summary>
        public float collision_radius { get { return actual_size / 5f; } }
        /***MAIN FUNCS***/

        public PlayerShipDecoy(GameplayScreen parent, float start_x, float start_y, 
            Vector2 start_vel, PlayerShipSolid player)
            :base(parent, start_x, start_y)
        {
            this.player = player;

            // One collision circle at the origin with radius 32 until the first update replaces
            // the radius; Array.Copy of 3 elements copies that whole 1x3 row.
            collision_points = new int[,] { { 0, 0, 32 } };
            collision_points_orig = new int[1, 3];
            Array.Copy(collision_points, collision_points_orig, 3);
            // The decoy passes through ships but absorbs bullets that hit it.
            collide_with_ship = false;
            eat_bullets = true;
            collide_with_bullet = true;

            is_player = false;

            //set initial size
            min_size = 90;
            max_size = 140;
            actual_size = min_size;
            width = min_size;
            height = min_size;

            center = new Vector2(64, 64);

            // Launch speed is fixed at 12 in the given direction, e.g. (0.3, 0.3) has length about
            // 0.42 and becomes about (8.49, 8.49); shorter inputs leave the decoy at rest.
            if (start_vel.Length() > 0.4f)
            {
                start_vel.Normalize();
                velocity = start_vel * 12;
            }
            else
            {
                velocity = new Vector2(0, 0);
            }

            min_damage = 20;
            max_damage = 35;
            damage_value = min_damage;
            _tether_damage = 10;

            decoy_core_animation = new AnimatedTexture(center, 0f);
            decoy_core_animation.load(game.Content, "coreglow1", 32, 4, 4, true);

            //effects
            tether_texture1 = game.get_texture("lightning_red");
            tether_texture2 = game.get_texture("lightning_red2");
            float val = .3f;
            tether_color = new Color(val, val, val, 0f);
            // Y is measured from the bottom of the grid; the height stays 0 until update sets the
            // tether length.
            tether_rect = new Rectangle((int)x, game.grid_height - (int)y, 60, 0);

            // Two 256x512 regions of the lightning textures, one at the top and one starting 512
            // pixels down.
            tether_source1 = new Rectangle(0, 0, 256, 512);
            tether_source2 = new Rectangle(0, 512, 256, 512);
            scroll_speed = 15;
            scroll_value = 0;

            // Rotation origin at the middle of the top edge of the 256-wide source, so the tether
            // pivots around the decoy's end.
            tether_center = new Vector2(128, 0);
            sprite_effect = new SpriteEffects(); //for flipping the texture if needed
            // The beam ends 21 units past the player, e.g. a player 100 units away gives an end
            // point 121 units out; the zero check skips normalizing when both share a position,
            // which leaves the beam as a single point.
            Vector2 tether_vector = player.position - position;
            float tether_length = tether_vector.Length() + 21; //+21 so the collision area overlaps just a bit with the player's
            if (tether_vector != Vector2.Zero)
                tether_vector.Normalize();
            Vector2 start_target = position + (tether_vector * tether_length);

            tether_beam = new BeamRect(new Vector2(x, y), start_target, 10);


            //lets set up the sounds
            low_hum_loop = game.sounds["low_hum_loop"].CreateInstance();
            low_hum_loop.IsLooped = true;
            low_hum_loop.Volume = get_hum_volume();
            low_hum_loop.Pan = get_sound_pan();
            hum_acceleration = 0;
            // The electric and heal loops are created but not started; the play_ and pause_
            // methods below control them.
            electric_loop = game.sounds["electric_loop"].CreateInstance();
            electric_loop.IsLooped = true;
            heal_loop = game.sounds["heal_loop"].CreateInstance();
            heal_loop.IsLooped = true;
        }

        public float get_size()
        {
            // update keeps width equal to actual_size.
            return width;
        }

        /// <summary>
        /// Pan is 0 at the screen centre and 0.75 at the right edge; x at three quarters of the
        /// width gives (0.25 / 0.5) = 0.5, which lerps to 0.375, and positions left of centre give
        /// negative pan.
        /// </summary>
        public float get_sound_pan()
        {
            int screen_middle = game.grid_width / 2;
            return MathHelper.Lerp(0f, 0.75f, (x - screen_middle) / screen_middle);
        }
        /// <summary>
        /// Volume is a base of 0.05 + 0.25 * (1 - height / 1000), times a speed factor from 0.3 to
        /// 1; e.g. a 500-pixel tether gives a base of 0.175, so 0.0525 at rest and 0.175 at full
        /// speed with full hum_acceleration.
        /// </summary>
        public float get_hum_volume()
        {
            //get height of beam in relativity to its max size
            float pitch_base = 1 - (tether_rect.Height / 1000f);
            pitch_base = MathHelper.Lerp(0.05f, 0.3f, pitch_base);
            float pitch_velocity = MathHelper.Lerp(0.3f, 1f, (velocity.Length() * hum_acceleration) / top_speed);
            float final_pitch = pitch_base * pitch_velocity;
            // The unclamped Lerp makes the base negative for tethers longer than 1200, which this
            // clamp turns into silence.
            final_pitch = MathHelper.Clamp(final_pitch, 0, 1);
            return final_pitch;
        }

        public float get_hum_pitch()
        {
            // Pitch goes from 0.1 at rest to 0.2 at top speed once hum_acceleration has reached 1.
            return MathHelper.Lerp (0.1f, 0.2f, (velocity.Length() * hum_acceleration) / top_speed);
        }

        /// <summary>
        /// Each call snaps the volume back to 0.55; pause_electric_loop then fades it by 0.03 per
        /// call and pauses it after roughly 19 calls.
        /// </summary>
        public void play_electric_loop()
        {
            if (electric_loop.State != SoundState.Playing)
                electric_loop.Play();
            if (electric_loop.Volume != 0.55f)
                electric_loop.Volume = 0.55f;
        }

        public void pause_electric_loop()
        {
            if (electric_loop.State == SoundState.Playing)
            {
                if (electric_loop.Volume >= 0.03f)
                {
                    electric_loop.Volume -= 0.03f;
                }
                else
                {
                    electric_loop.Pause();
                }
            }
        }

        /// <summary>
        /// Same pattern as the electric loop at volume 0.5, pausing after roughly 17 fade calls.
        /// </summary>
        public void play_heal_loop()
        {
            if (heal_loop.State != SoundState.Playing)
                heal_loop.Play();
            if (heal_loop.Volume != 0.5f)
                heal_loop.Volume = 0.5f;
        }

        public void pause_heal_loop()
        {
            if (heal_loop.State == SoundState.Playing)
            {
                if (heal_loop.Volume >= 0.03f)
                {
                    heal_loop.Volume -= 0.03f;
                }
                else
                {
                    heal_loop.Pause();
                }
            }
        }

        /// <summary>
        /// Steers by comparing the angle to the target with the current heading; far from the
        /// target the thrust angle is pushed past the target direction by the heading difference
        /// times speed/10, capped at 1 radian, to cancel sideways drift. For example, speed 5 and a
        /// difference of 0.4 aim the thrust 0.2 radians beyond the target direction.
        /// </summary>
        protected override void follow_target()
        {
            //update direction
            Vector2 target_vector = new Vector2(current_target.X - x, current_target.Y - y);

            // Already on the target and at rest, so no steering is needed.
            if (target_vector == Vector2.Zero && velocity == Vector2.Zero)
            {
                return;
            }

            float target = (float)Math.Atan2(target_vector.Y, target_vector.X);
            float velocity_vector = (float)Math.Atan2(velocity.Y, velocity.X);

            float diff = MathHelper.WrapAngle(target - velocity_vector);

            //so we have differences between the direction of our current velocity and the target
            //we want to make the difference smaller when we are farther away
            //and bigger when we are near
            //so turntargetvector_distance lerps our difference by how close the target is
            float diff_distance = target_vector.Length();
            float brake_thresh = brake_distance();
            if (diff_distance > brake_thresh)
            {
                //if we are stopped be adjust now, as the target may have moved
                //far from its original position
                float turntargetvector_distance = MathHelper.Lerp(0, 1, velocity.Length() / 10f);
                target = MathHelper.WrapAngle(target + MathHelper.Clamp(turntargetvector_distance * diff, -1, 1));
            }

            //calculate the resultant acceleration
            float acceleration_from_gas = (acceleration < diff_distance) ? acceleration : diff_distance;

            Vector2 resultant_acceleration = new Vector2(acceleration_from_gas * (float)Math.Cos(target),
                acceleration_from_gas * (float)Math.Sin(target));

            //if target distance gets too close, we will alter accel so
            //decelerate to not fly past our target
            if (diff_distance <= brake_thresh && Math.Abs(diff) < MathHelper.PiOver2) //make sure we're moving towards our target
            {
                if (velocity.Length() <= acceleration_from_gas)
                {
                    resultant_acceleration = -velocity;
                }
                else
                {
                    //reflect the direction of our thrust so we dont overshoot our
                    //target.
                    Vector2 temp = velocity;
                    temp.Normalize();

                    resultant_acceleration =
                        Vector2.Reflect(resultant_acceleration, temp);
                }
            }

            //apply thrust
            velocity += resultant_acceleration;
            float velocity_magnitude = velocity.Length();

            //clamp after thrust
            if (velocity_magnitude > top_speed)
            {
                velocity.Normalize();
                velocity *= top_speed;
                velocity_magnitude = top_speed;
            }

            //if target is behind move in that direction
            if (velocity_magnitude > diff_distance)
            {
                velocity.Normalize();
                velocity *= diff_distance;
                velocity_magnitude = diff_distance;
            }

        }

        /// <summary>
        /// Stops all three loops so none keeps playing once the decoy's content is unloaded.
        /// </summary>
        public override void UnloadContent()
        {
            base.UnloadContent();
            low_hum_loop.Stop();
            electric_loop.Stop();
            heal_loop.Stop();
        }
        /***ABILITY METHODS***/

        public override Ship create_decoy(Vector2 direction) { return null; }

        /// <summary>
        /// Moves the decoy onto the player and always reports success.
        /// </summary>
        public override bool teleport()
        {
            x = player.x_pos;
            y = player.y_pos;
            return true;
        }

        /// <summary>
        /// The decoy never loses hitpoints.
        /// </summary>
        public override bool take_damage(int damage)
        {
            return false;
        }

        /***DRAW FUNCS***/

        public bool tether_collide(Actor target)
        {
            return Physics.collide_beam_radius(tether_beam, target);
        }

        public void spawn_attack_effects(float x_target, float y_target)
        {
            game.add_effect(new EnergyGlow(game, this));
            // Angle from the decoy toward the target point, e.g. a target straight to the right
            // gives Atan2(0, negative) = Pi, and -Pi + Pi = 0.
            float tether_facing = MathHelper.WrapAngle(-(float)Math.Atan2((y - y_target), (x - x_target)) + MathHelper.Pi);
            game.add_effect(new EnergySpike(game,
                this, tether_facing));
        }

        public void spawn_bullet_absorb_effects()
        {
            game.add_effect(new EnergyGlow(game, this));
        }

        public void spawn_beam_absorb_effects()
        {
            game.add_effect(new EnergyGlow(game, this));
        }

        public virtual BeamFlare spawn_flare(Actor target)
        {
            // The flare appears at the point on the tether nearest the target's position.
            Vector2 hit_point = Physics.closest_point_line_segment(tether_beam.start,
                tether_beam.end, target.position);
            return new BeamFlareRed(game, hit_point, facing);
        }

        /***UPDATE FUNCS***/
        public override void update()
        {
            // When the player is dead the decoy dies too and skips the rest of the update, so the
            // tether and sounds are not updated.
            base.update();
            if (player.is_dead)
            {
                is_dead = true;
                return;
            }
            decoy_core_animation.update();

            Vector2 tether_vector = player.position - position;
            float tether_length = tether_vector.Length() + 21; //+21 so the collision area overlaps just a bit with the player's
            if (tether_vector != Vector2.Zero)
                tether_vector.Normalize();
            Vector2 end_target = position + (tether_vector * tether_length);

            tether_rect.X = x_draw;
            tether_rect.Y = y_draw;
            tether_rect.Height = (int)tether_length;
            // Angle toward the player with y negated, turned back a quarter turn because the
            // tether sprite extends along its height from tether_center.
            facing = (float)Math.Atan2((-(player.y_pos - y)), (player.x_pos - x));
            facing -= MathHelper.PiOver2;

            tether_beam.start = position;
            tether_beam.end = end_target;

            // Layer 1 scrolls forward and layer 2 backward by 15 per update, both offset by half
            // the tether length; each source height is twice the tether length, e.g. 300 gives
            // 600.
            scroll_value += scroll_speed;
            tether_source1.Y = (int)scroll_value + (int)(tether_rect.Height / 2f);
            tether_source1.Height = (int)(tether_rect.Height / 256f * 512f);
            tether_source2.Y = -(int)scroll_value - (int)(tether_rect.Height / 2f);
            tether_source2.Height = tether_source1.Height; //just to be sure

            //update the size and damage accordingly
            if (tether_rect.Height > min_size)
                actual_size = MathHelper.Clamp(
                    MathHelper.Lerp(max_size, min_size, (tether_rect.Height - min_size) / 600f),
                    min_size, max_size);
            else
                actual_size = MathHelper.Clamp(
                    MathHelper.Lerp(min_size, max_size, tether_rect.Height / min_size),
                    min_size, max_size);

            width = actual_size;
            height = actual_size;
            collision_points[0, 2] = (int)collision_radius;
            // Damage falls from 35 with no tether to 20 at 600 or more, e.g. 300 lerps to 27.5 and
            // truncates to 27.
            damage_value = (int)MathHelper.Clamp(MathHelper.Lerp((float)max_damage, (float)min_damage, 
                tether_rect.Height / 600f),
                (float)min_damage, (float)max_damage);

            //sounds
            if (low_hum_loop.State != SoundState.Playing)
                low_hum_loop.Play();
            low_hum_loop.Volume = get_hum_volume();
            low_hum_loop.Pan = get_sound_pan();
            low_hum_loop.Pitch = get_hum_pitch();
            // The hum ramp counts reaching top speed or gaining speed as accelerating; any other
            // update decays it faster than it grows.
            float current_velocity = velocity.Length();
            if (current_velocity == top_speed || current_velocity > previous_velocity.Length())
            {
                if (hum_acceleration < 1.0f)
                {
                    hum_acceleration += 0.05f;
                }
            }
            else
            {
                if (hum_acceleration > 0.0f)
                {
                    hum_acceleration -= 0.13f;
                }
                if (hum_acceleration < 0.0f)
                {
                    hum_acceleration = 0.0f;
                }
            }

            previous_velocity = velocity;
        }

        public override void draw()
        {
            Rectangle rect = new Rectangle(x_draw,
                y_draw,
                (int)(width),
                (int)(height));
            decoy_core_animation.draw_frame(spriteBatch, rect, tether_color);

            // Tethers of 5 pixels or less are not drawn; both layers share the rectangle, rotation
            // and origin and differ only in texture and source.
            if (tether_rect.Height > 5)
            {
                spriteBatch.Draw(tether_texture1, tether_rect, tether_source1, tether_color, facing, tether_center,
                    sprite_effect, 0);
                spriteBatch.Draw(tether_texture2, tether_rect, tether_source2, tether_color, facing, tether_center,
                    sprite_effect, 0);
            }
        }
    }
}
