using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EchoSpace
{
    /// <summary>
    /// turn_on starts a power_on-frame warm-up during which the color brightens and collide reports
    /// nothing; fade_off runs the ramp backward; turn_off also sets is_dead.
    /// </summary>
    public class Beam : Actor
    {
        // a beam, displayed with scrolling textures, which generally connects two points
        // but can actually connect anything in a straight line. only allows one segment
        // at a time, so angled laser sources will have to use more than one beam.

        // references to the screen and beam origin ship
        protected GameplayScreen game;
        protected Ship beam_origin;

        // beam textures
        protected Texture2D texture1;
        protected Texture2D texture2;

        // beam rectangles
        protected Rectangle display_rect;
        protected Rectangle source1;
        protected Rectangle source2;

        // sprite effect
        protected SpriteEffects sprite_effect;

        // scroll speed
        protected float scroll_speed;
        protected float scroll_value;

        // beam caps
        private BeamCap[] beam_caps;

        // beam collision rectangle
        protected BeamRect beam_rect;

        // beam strength
        protected int damage_value;

        // powering on/off
        protected int power_on_time;   // drawing color changes during this time
        protected int power_on;        // counts down to zero before damage happens

        // keeps track of when beam is on or off
        protected bool _active;
        public bool active 
        {
            get 
            { 
                return _active; 
            }
        }

        // color changes when turning on
        protected Color color;

        // sound effects
        private SoundEffectInstance electric_loop;

        ///////////////
        // beam damage
        public int damage 
        {
            get
            {
                return damage_value;
            }
        }

        public Beam(GameplayScreen parent, Ship origin)
            : base(parent)
        {
            // save references to locally accessible objects
            game = parent;
            beam_origin = origin;

            // initial display rectangle, when the beam is short
            display_rect = new Rectangle(x_draw,y_draw, 50, 0);

            // initial source rectangles
            source1 = new Rectangle(0, 0, 256, 512);
            // source1 starts at row 0 and source2 at row 512, each 256 by 512; the tether and
            // angled beams replace Y and Height every update.
            source2 = new Rectangle(0, 512, 256, 512);

            // default scroll speed
            scroll_speed = 15f;
            scroll_value = 0.0f;

            // beam textures are centered on the beam
            center = new Vector2(128, 0);

            // default sprite effect
            sprite_effect = SpriteEffects.None;

            // initial beam color
            color = Color.Transparent;

            // beam caps
            beam_caps = new BeamCap[2] { create_cap(get_point(0)), create_cap(get_point(1)) };

            // electric loop instance
            electric_loop = game.sounds["electric_loop"].CreateInstance();
            electric_loop.IsLooped = true;
        }

        public void turn_on()
        {
            // turn the beam on
            is_dead = false;
            _active = true;
            // Restarts the full warm-up, even if the beam had only partly faded out.
            power_on_time = power_on;
        }

        public void turn_off()
        {
            // turn the beam off
            is_dead = true;
            _active = false;
        }

        /// <summary>
        /// Unlike turn_off this leaves is_dead alone; update then counts power_on_time back up to
        /// power_on, dimming the beam, while collide stops at once because _active is false.
        /// </summary>
        public void fade_off()
        {
            // fade the beam off
            _active = false;
        }

        public void play_electric_loop()
        {
            if (electric_loop.State != SoundState.Playing)
            {
                electric_loop.Play();
            }
            // Restores the volume that pause_electric_loop ramps down.
            if (electric_loop.Volume != 0.4f)
            {
                electric_loop.Volume = 0.4f;
            }
        }

        public void pause_electric_loop()
        {
            if (electric_loop.State == SoundState.Playing)
            {
                // Fades 0.03 per call instead of cutting off: from 0.4 it takes 13 calls to reach
                // about 0.01, and the next call pauses.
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

        public override void UnloadContent()
        {
            base.UnloadContent();
            // The instance loops, so it is stopped explicitly on unload.
            electric_loop.Stop();
        }

        public Vector2 get_point(int point)
        {
            // gets point 0 (start) or 1 (end) and returns a vector with its coordinates
            if (point == 0)
            {
                return beam_rect.start;
            }
            else
            {
                // Any point value other than 0 returns the end.
                return beam_rect.end;
            }
        }

        /// <summary>
        /// Returning null means no cap; update and draw skip null entries.
        /// </summary>
        protected virtual BeamCap create_cap(Vector2 start_position)
        {
            // override this in child classes to create beam caps
            return null;
        }

        protected Vector2 get_flare_point(Actor target)
        {
            // gets a point to spawn a flare at when colliding with this beam
            return Physics.closest_point_line_segment(beam_rect.start, beam_rect.end, target.position);
        }

        public virtual BeamFlare spawn_flare(Actor target)
        {
            // returns a beam flare to be added to the game, colliding with target
            return spawn_flare(get_flare_point(target));
        }

        /// <summary>
        /// The base beam returns null, meaning no flare.
        /// </summary>
        public virtual BeamFlare spawn_flare(Vector2 position)
        {
            // returns a beam flare to be added to the game
            return null;
        }

        public override bool collide(Actor target)
        {
            // tell's if beam intersects with target's collision radius
            if (_active && power_on_time == 0)
            {
                // Checked here as well as in update, so the beam stops hitting as soon as its
                // origin is dead, whichever runs first.
                if (beam_origin.is_dead == true)
                {
                    turn_off();
                    return false;
                }
                return Physics.collide_beam_radius(beam_rect, target);
            }
            return false;
        }

        public override void update()
        {
            // if the beam's origin is dead, turn the beam off
            if (beam_origin.is_dead == true)
            {
                turn_off();
            }

            // update power-on time and color
            if (active && power_on_time > 0)
            {
                // c rises from 0 to 1 as power_on_time counts down, then is scaled to 40%; with
                // power_on 60, after 30 frames c = 0.5 and each channel is about 0.2. Alpha stays
                // 0. With power_on 0 neither ramp runs, so there is no division by zero.
                power_on_time--;
                float c = 1f - ((float)power_on_time / (float)power_on);
                color = new Color(c, c, c, 0);
                color *= 0.4f;
            }

            // update power-off time and color
            if (active == false && power_on_time < power_on)
            {
                // Mirrors the warm-up, counting back up to power_on so c returns to 0.
                power_on_time++;
                float c = 1f - ((float)power_on_time / (float)power_on);
                color = new Color(c, c, c, 0);
                color *= 0.4f;
            }

            // update beam caps
            if (beam_caps[0] != null)
            {
                beam_caps[0].update(get_point(0), facing, color);
            }
            if (beam_caps[1] != null)
            {
                beam_caps[1].update(get_point(1), facing, color);
            }
        }

        public override void draw()
        {
            // Beams 5 pixels long or less draw only their caps. This uses the caller's open sprite
            // batch rather than its own Begin.
            if (display_rect.Height > 5)
            {
                // draw the two parts of the beam
                spriteBatch.Draw(texture1, display_rect, source1, color, facing, center, sprite_effect, 0);
                spriteBatch.Draw(texture2, display_rect, source2, color, facing, center, sprite_effect, 0);
            }

            // draw the beam caps
            foreach (BeamCap b in beam_caps)
            {
                if (b != null)
                {
                    b.draw();
                }
            }
        }
    }

    public class BeamTether : Beam
    {
        // a beam bound to specific points on two different ships

        // beam targets
        protected Ship beam_target;

        // offsets from ship's center, for origin and target
        protected Vector2 beam_offset;

        /// <summary>
        /// The first rectangle joins the two ship centres; the rotated offset is applied from the
        /// first update on.
        /// </summary>
        public BeamTether(GameplayScreen parent, Ship origin, Ship target, Vector2 offset)
            : base(parent, origin)
        {
            // save beam target
            beam_target = target;

            // save beam offset
            beam_offset = offset;

            // initial beam rectangle
            beam_rect = new BeamRect(new Vector2(origin.x_pos, origin.y_pos), new Vector2(target.x_pos, target.y_pos), 10);
        }

        public override void update()
        {
            base.update();

            // if origin or target are dead, beam turns off
            if (beam_origin.is_dead == true || beam_target.is_dead == true)
            {
                turn_off();
            }
            else
            {
                // The two quarter turns cancel, so cosine1 = cos(facing_angle) and sine1 =
                // -sin(facing_angle): the offset is rotated by -facing_angle, and at facing 0 it
                // is used unchanged.
                float origin_angle = MathHelper.WrapAngle(-beam_origin.facing_angle - (MathHelper.TwoPi / 4));
                float target_angle = MathHelper.WrapAngle(-beam_target.facing_angle - (MathHelper.TwoPi / 4));
                float cosine1 = (float)Math.Cos(MathHelper.WrapAngle(origin_angle + (MathHelper.TwoPi / 4)));
                float sine1 = (float)Math.Sin(MathHelper.WrapAngle(origin_angle + (MathHelper.TwoPi / 4)));
                float cosine2 = (float)Math.Cos(MathHelper.WrapAngle(target_angle + (MathHelper.TwoPi / 4)));
                float sine2 = (float)Math.Sin(MathHelper.WrapAngle(target_angle + (MathHelper.TwoPi / 4)));

                // update beam rectangle
                beam_rect.start.X = beam_origin.x_pos + ((cosine1 * beam_offset.X) - (sine1 * beam_offset.Y));
                beam_rect.start.Y = beam_origin.y_pos + ((sine1 * beam_offset.X) + (cosine1 * beam_offset.Y));
                // The end uses the same beam_offset, rotated by the target's facing.
                beam_rect.end.X = beam_target.x_pos + ((cosine2 * beam_offset.X) - (sine2 * beam_offset.Y));
                beam_rect.end.Y = beam_target.y_pos + ((sine2 * beam_offset.X) + (cosine2 * beam_offset.Y));

                // update display rectangle
                display_rect.X = beam_origin.x_draw + (int)((cosine1 * beam_offset.X) - (sine1 * beam_offset.Y));
                // Draw y subtracts the offset that world y adds, so drawing space runs y the
                // opposite way.
                display_rect.Y = beam_origin.y_draw - (int)((sine1 * beam_offset.X) + (cosine1 * beam_offset.Y));
                // Height is the world-space length: ends 300 and 400 apart give 500.
                display_rect.Height = (int)Math.Sqrt(Math.Pow(beam_rect.end.X - beam_rect.start.X, 2) + Math.Pow(beam_rect.end.Y - beam_rect.start.Y, 2));
                facing = beam_origin.facing_angle;

                // The texture scrolls 15 rows per frame; source height is twice the beam length
                // (512 rows per 256), so a 500-long beam samples 1000 rows. source2 scrolls the
                // opposite way, moving the two layers against each other.
                scroll_value += scroll_speed;
                source1.Y = (int)scroll_value + (int)(display_rect.Height / 2f);
                source1.Height = (int)(display_rect.Height / 256f * 512);
                source2.Y = -(int)scroll_value - (int)(display_rect.Height / 2f);
                source2.Height = source1.Height;
            }
        }
    }

    public class BeamBlue : BeamTether
    {
        // blue beam between two ships

        public BeamBlue(GameplayScreen parent, Ship origin, Ship target, Vector2 offset)
            : base(parent, origin, target, offset)
        {
            // beam damage
            damage_value = 35;

            // beam textures
            texture1 = game.get_texture("lightning_blue");
            texture2 = game.get_texture("lightning_blue2");

            // beam power on time in frames
            power_on = 60;
            // 60 frames of warm-up before collide reports hits.
            power_on_time = power_on;
        }

        public override BeamFlare spawn_flare(Vector2 position)
        {
            return new BeamFlareBlue(game, position, facing);
        }

        protected override BeamCap create_cap(Vector2 start_position)
        {
            return new BeamCapBlue(game, start_position, facing);
        }
    }

    public class BeamAngle : Beam
    {
        protected float beam_length;
        protected Vector2 beam_offset;

        /// <summary>
        /// Fixed 1800-long beam from an offset point on the origin ship; angle sets its direction
        /// and the offset is rotated by the origin's facing as in BeamTether.
        /// </summary>
        public BeamAngle(GameplayScreen parent, Ship origin, float angle, Vector2 offset)
            : base(parent, origin)
        {
            this.angle = angle;

            beam_length = 1800f;

            beam_offset = offset;

            // calculate position
            float origin_angle = MathHelper.WrapAngle(-beam_origin.facing_angle - (MathHelper.TwoPi / 4));
            float cosine = (float)Math.Cos(MathHelper.WrapAngle(origin_angle + (MathHelper.TwoPi / 4)));
            float sine = (float)Math.Sin(MathHelper.WrapAngle(origin_angle + (MathHelper.TwoPi / 4)));
            x = beam_origin.x_pos + ((cosine * beam_offset.X) - (sine * beam_offset.Y));
            y = beam_origin.y_pos + ((sine * beam_offset.X) + (cosine * beam_offset.Y));

            // initial beam rectangle
            beam_rect = new BeamRect(new Vector2(x, y), angle, beam_length, 10);

            // initial display rectangle
            display_rect.Height = (int)beam_length;
        }

        public BeamAngle(GameplayScreen parent, Ship origin, float angle)
            : this(parent, origin, angle, Vector2.Zero) { }

        /// <summary>
        /// Only the collision end is recomputed here; the drawn rotation follows on the next update
        /// through facing.
        /// </summary>
        public void update_angle(float angle)
        {
            // update angle
            this.angle = angle;

            // update beam collision rect
            beam_rect.calc_end(angle, beam_length);
        }

        public override void update()
        {
            base.update();

            // update position
            float origin_angle = MathHelper.WrapAngle(-beam_origin.facing_angle - (MathHelper.TwoPi / 4));
            float cosine = (float)Math.Cos(MathHelper.WrapAngle(origin_angle + (MathHelper.TwoPi / 4)));
            float sine = (float)Math.Sin(MathHelper.WrapAngle(origin_angle + (MathHelper.TwoPi / 4)));
            float x_offset = (cosine * beam_offset.X) - (sine * beam_offset.Y);
            float y_offset = (sine * beam_offset.X) + (cosine * beam_offset.Y);
            x = beam_origin.x_pos + x_offset;
            y = beam_origin.y_pos + y_offset;
            beam_rect.move(new Vector2(x, y));
            display_rect.X = beam_origin.x_draw + (int)x_offset;
            display_rect.Y = beam_origin.y_draw - (int)y_offset;
            // Drawn rotation comes from the beam angle: angle 0 gives facing -pi/2.
            facing = -angle - (MathHelper.TwoPi / 4);

            scroll_value += scroll_speed;
            source1.Y = (int)scroll_value + (int)(display_rect.Height / 2f);
            source1.Height = (int)(display_rect.Height / 256f * 512);
            source2.Y = -(int)scroll_value - (int)(display_rect.Height / 2f);
            source2.Height = source1.Height;
        }
    }

    public class BeamBlueAngle : BeamAngle
    {
        // blue beam at an arbitrary angle

        public BeamBlueAngle(GameplayScreen parent, Ship origin, float angle, Vector2 offset)
            : base(parent, origin, angle, offset)
        {
            // beam damage
            damage_value = 35;

            // beam textures
            texture1 = game.get_texture("lightning_blue");
            texture2 = game.get_texture("lightning_blue2");

            // beam power on time in frames
            power_on = 60;
            power_on_time = power_on;
        }

        public BeamBlueAngle(GameplayScreen parent, Ship origin, float angle)
            : this(parent, origin, angle, Vector2.Zero) { }

        public override BeamFlare spawn_flare(Vector2 position)
        {
            return new BeamFlareBlue(game, position, facing);
        }

        protected override BeamCap create_cap(Vector2 start_position)
        {
            return new BeamCapBlue(game, start_position, facing);
        }
    }

    public class BeamYellowAngle : BeamAngle
    {
        // yellow beam at an arbitrary angle

        public BeamYellowAngle(GameplayScreen parent, Ship origin, float angle, Vector2 offset)
            : base(parent, origin, angle, offset)
        {
            // beam damage
            damage_value = 35;

            // source and display rect width
            display_rect.Width = 40;

            // beam textures
            texture1 = game.get_texture("lightning_yellow");
            // Both layers use the same texture, scrolling it against itself.
            texture2 = game.get_texture("lightning_yellow");

            // beam power on time in frames
            power_on = 60;
            power_on_time = power_on;
        }

        public BeamYellowAngle(GameplayScreen parent, Ship origin, float angle)
            : this(parent, origin, angle, Vector2.Zero) { }

        public override BeamFlare spawn_flare(Vector2 position)
        {
            return new BeamFlareYellow(game, position, facing);
        }

        protected override BeamCap create_cap(Vector2 start_position)
        {
            return new BeamCapYellow(game, start_position, facing);
        }
    }

    public class BeamYellowShortAngle : BeamYellowAngle
    {
        // yellow beam at an arbitrary angle

        public BeamYellowShortAngle(GameplayScreen parent, Ship origin, float angle, Vector2 offset)
            : base(parent, origin, angle, offset)
        {
            // beam length
            beam_length = 80f;
            // The base constructor already built an 1800-long rectangle; this recomputes its end
            // for 80, so it must come after.
            beam_rect.calc_end(angle, beam_length);

            // initial display rectangle
            display_rect.Height = (int)beam_length;
        }

        public BeamYellowShortAngle(GameplayScreen parent, Ship origin, float angle)
            : this(parent, origin, angle, Vector2.Zero) { }
    }

    public class BeamYellowFatAngle : BeamYellowAngle
    {
        /// <summary>
        /// Twice as wide as the plain yellow beam (80 against 40), 40 damage and a 180-frame
        /// warm-up, three times the others; keeps the yellow cap from BeamYellowAngle.
        /// </summary>
        public BeamYellowFatAngle(GameplayScreen parent, Ship origin, float angle, Vector2 offset)
            : base(parent, origin, angle, offset)
        {
            // beam damage
            damage_value = 40;

            // source and display rect width
            display_rect.Width = 80;

            // beam power on time in frames
            power_on = 180;
            power_on_time = power_on;
        }

        public BeamYellowFatAngle(GameplayScreen parent, Ship origin, float angle)
            : this(parent, origin, angle, Vector2.Zero) { }

        public override BeamFlare spawn_flare(Vector2 position)
        {
            return new BeamFlareYellowBig(game, position, facing);
        }
    }
}
