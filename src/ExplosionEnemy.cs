/*
 * Reusable enemy explosion. The constructor loads red, green and blue animations once and leaves
 * the object dead. setup revives it at a position and velocity, with colour and size taken from an
 * ExplosionType. update plays the chosen animation through one loop and marks it dead again, so
 * the same object can be set up again later. setup must run before update or draw, since animation
 * is only assigned there.
 */
using Microsoft.Xna.Framework;

namespace EchoSpace
{
    public class ExplosionEnemy : Actor
    {
        protected AnimatedTexture animation;
        protected AnimatedTexture red, green, blue;
        protected Color animation_color;

        public ExplosionEnemy(GameplayScreen parent)
            : base(parent)
        {
            center = new Vector2(128, 128);

            red = new AnimatedTexture(center, facing);
            red.load(parent.Content, "explode_red", 8, 2, 2, true);

            green = new AnimatedTexture(center, facing);
            green.load(parent.Content, "explode_green", 8, 2, 2, true);

            blue = new AnimatedTexture(center, facing);
            blue.load(parent.Content, "explode_blue", 8, 2, 2, true);

            animation_color = new Color(255, 255, 255, 0);

            // Starts dead, so it sits idle until setup is called.
            is_dead = true;
        }

        public void setup(float start_x, float start_y, Vector2 start_velocity, ExplosionType explosion_type)
        {
            is_dead = false;
            x = start_x;
            y = start_y;
            velocity = start_velocity;

            // Each colour and its Small variant share one animation; any other value falls back to
            // blue.
            switch (explosion_type)
            {
                case ExplosionType.ExplosionRed:
                case ExplosionType.ExplosionRedSmall:
                    animation = red;
                    break;
                case ExplosionType.ExplosionGreen:
                case ExplosionType.ExplosionGreenSmall:
                    animation = green;
                    break;
                case ExplosionType.ExplosionBlue:
                case ExplosionType.ExplosionBlueSmall:
                default:
                    animation = blue;
                    break;
            }

			// The three animations are reused on every setup, so the chosen one is rewound before
			// this explosion plays it.
			animation.reset();

            // Small types differ only in size: 256 by 256 against 180 by 180, and unknown values
            // get the small size.
            switch (explosion_type)
            {
                case ExplosionType.ExplosionRed:
                case ExplosionType.ExplosionGreen:
                case ExplosionType.ExplosionBlue:
                    width = 256f;
                    height = 256f;
                    break;
                case ExplosionType.ExplosionRedSmall:
                case ExplosionType.ExplosionGreenSmall:
                case ExplosionType.ExplosionBlueSmall:
                default:
                    width = 180f;
                    height = 180f;
                    break;
            }
        }

        public override void update()
        {
            base.update();

            animation.update();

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
