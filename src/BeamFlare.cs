/*
 * Short-lived sprite effects for lightning beams. BeamFlare and its color subclasses play a
 * shrinking, fading flash where a beam hits something, then mark themselves dead. BeamCap and its
 * subclasses sit at a beam's start, and their owner repositions, rotates and tints them each
 * frame. Both base classes create an AnimatedTexture in their constructor. The subclass
 * constructors run afterwards, load its sheet and set the size. Each draw stretches one frame of
 * the sheet to width by height.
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
    //Beam Flare used where lightning beams hit a collision point
    public class BeamFlare : Actor
    {
        /// <summary>
        /// max_time and timer together give the fade fraction, with timer counting down from
        /// max_time to zero.
        /// </summary>
        protected int max_time;
        protected int timer;

        //Nicer than doing two animations
        protected int animation_frame;

        /// <summary>
        /// color is the tint actually drawn, and base_color is the full-strength tint it is scaled
        /// from.
        /// </summary>
        protected Color color;
        protected Color base_color;

        protected AnimatedTexture animation;

        /// <summary>
        /// The texture's rotation is the beam facing plus a quarter turn (π/2). Color starts
        /// transparent, so a draw before the first update shows nothing.
        /// </summary>
        public BeamFlare(GameplayScreen parent, Vector2 start_position, float beam_facing)
            : base(parent)
        {
            _position = start_position;
            x = _position.X;
            y = _position.Y;

            max_time = 10;
            timer = max_time;
            color = Color.Transparent;
            base_color = new Color(255, 255, 255, 0);

            center = new Vector2(64, 64);

            animation = new AnimatedTexture(center, beam_facing + MathHelper.PiOver2);

            // Next(4) gives 0 to 3, so each flare shows one randomly chosen frame for its whole
            // life instead of animating.
            animation_frame = parent.randNum.Next(4);
        }

        /// <summary>
        /// With max_time 10, the first update draws at full strength (10/10) and counts down to 9.
        /// The tenth draws at 1/10, counts to 0 and sets is_dead in the same call, so a flare lasts
        /// ten updates.
        /// </summary>
        public override void update()
        {
            base.update();

            if (timer > 0)
            {
                color = base_color * ((float)timer / (float)max_time);
                timer--;
            }

            if (timer == 0)
                is_dead = true;

            // Shrinks 2 pixels per side each update while at least 4 wide. Over ten updates a
            // 90-pixel yellow flare ends at 70, a 110 big one at 90 and a 70 red one at 50.
            if (width >= 4.0f)
            {
                width -= 2;
                height -= 2;
            }
        }

        public override void draw()
        {
            Rectangle draw_rect = new Rectangle(x_draw, y_draw, (int)width, (int)height);

            animation.draw_frame(spriteBatch, animation_frame, draw_rect, color);
        }
    }

    public class BeamFlareYellow : BeamFlare
    {
        public BeamFlareYellow(GameplayScreen parent, Vector2 start_position, float beam_facing)
            : base(parent, start_position, beam_facing)
        {
            // Size is set after the base constructor has run, and the sheet is loaded into the
            // animation the base created.
            width = 90;
            height = 90;

            animation.load(parent.Content, "lightning_yellow_flare", 4, 2, 2, true);
        }
    }

    public class BeamFlareYellowBig : BeamFlareYellow
    {
        public BeamFlareYellowBig(GameplayScreen parent, Vector2 start_position, float beam_facing)
            : base(parent, start_position, beam_facing)
        {
            // Overrides the 90 set by BeamFlareYellow's constructor, which runs first, so the
            // yellow sheet is kept at a larger size.
            width = 110;
            height = 110;
        }
    }

    public class BeamFlareRed : BeamFlare
    {
        public BeamFlareRed(GameplayScreen parent, Vector2 start_position, float beam_facing)
            : base(parent, start_position, beam_facing)
        {
            width = 70;
            height = 70;

            animation.load(parent.Content, "lightning_red_flare", 4, 2, 2, true);
        }
    }

    public class BeamFlareBlue : BeamFlare
    {
        public BeamFlareBlue(GameplayScreen parent, Vector2 start_position, float beam_facing)
            : base(parent, start_position, beam_facing)
        {
            width = 90;
            height = 90;

            animation.load(parent.Content, "lightning_blue_flare", 4, 2, 2, true);
        }
    }

    //Beam Cap used at start of lightning beams that are attached to an actor
    public class BeamCap : Actor
    {
        //Nicer than doing two animations
        protected int animation_frame;

        protected Color color;

        protected AnimatedTexture animation;

        /// <summary>
        /// The frame starts at 0 and advances only through the three-argument update.
        /// </summary>
        public BeamCap(GameplayScreen parent, Vector2 start_position, float beam_facing)
            : base(parent)
        {
            _position = start_position;
            x = _position.X;
            y = _position.Y;

            color = Color.Transparent;

            center = new Vector2(64, 64);

            animation = new AnimatedTexture(center, beam_facing + MathHelper.PiOver2);

            animation_frame = 0;
        }

        /// <summary>
        /// An overload, not an override of update(). The owner must call it each frame with the
        /// beam's current start, facing and color, and it does not call base.update. The frame
        /// advances on even game_time values, cycling 0, 1, 2, 3, 0, so each frame stays for two
        /// ticks.
        /// </summary>
        public void update(Vector2 new_position, float new_facing, Color new_color)
        {
            _position = new_position;
            x = _position.X;
            y = _position.Y;
            animation.rotation = new_facing + MathHelper.PiOver2;
            color = new_color;

            if (parent.game_time % 2 == 0)
            {
                animation_frame++;

                if (animation_frame > 3)
                    animation_frame = 0;
            }
        }

        public override void draw()
        {
            Rectangle draw_rect = new Rectangle(x_draw, y_draw, (int)width, (int)height);

            animation.draw_frame(spriteBatch, animation_frame, draw_rect, color);
        }
    }

    public class BeamCapYellow : BeamCap
    {
        public BeamCapYellow(GameplayScreen parent, Vector2 start_position, float beam_facing)
            : base(parent, start_position, beam_facing)
        {
            // All three cap colors share the 50-pixel size and reuse the flare sheets of the same
            // color.
            width = 50;
            height = 50;

            animation.load(parent.Content, "lightning_yellow_flare", 4, 2, 2, true);
        }
    }

    public class BeamCapRed : BeamCap
    {
        public BeamCapRed(GameplayScreen parent, Vector2 start_position, float beam_facing)
            : base(parent, start_position, beam_facing)
        {
            width = 50;
            height = 50;

            animation.load(parent.Content, "lightning_red_flare", 4, 2, 2, true);
        }
    }

    public class BeamCapBlue : BeamCap
    {
        public BeamCapBlue(GameplayScreen parent, Vector2 start_position, float beam_facing)
            : base(parent, start_position, beam_facing)
        {
            width = 50;
            height = 50;

            animation.load(parent.Content, "lightning_blue_flare", 4, 2, 2, true);
        }
    }
}
