/*
 * Shared base for one-shot explosion effects. A subclass supplies the animation, size and center,
 * and this class plays that animation once from a fixed start point, optionally drifting with a
 * start velocity, then marks itself dead.
 */
using Microsoft.Xna.Framework;

namespace EchoSpace
{
    public abstract class Explosion : Actor
    {
        protected AnimatedTexture animation;
        protected int width_jitter, height_jitter;
        protected Color animation_color;

        public Explosion(GameplayScreen parent, float x_start, float y_start)
            : base(parent)
        {
            x = x_start;
            y = y_start;
            _position = new Vector2(x, y);
			facing = 0;
            width_jitter = 0;
            height_jitter = 0;
            animation_color = new Color(255, 255, 255, 0);
        }

		public Explosion(GameplayScreen parent, float x_start, float y_start, Vector2 velocity_start) 
			: this(parent, x_start, y_start)
		{
			velocity = velocity_start;
		}


        public override void update()
        {
            base.update();

            animation.update();

            // loop_count rises above 0 once the animation has played through, so each explosion
            // shows a single cycle.
            if (animation.loop_count > 0)
                is_dead = true;
        }

        public override void draw()
        {
            Rectangle dest_rect = new Rectangle(x_draw, y_draw, (int)width, (int)height);
            animation.draw_frame(spriteBatch, dest_rect, animation_color);
        }

    }

}
