/*
 * Serves as the base for jelly enemies drawn from an animated texture. Frame 15 is the level pose.
 * bank moves the current frame one step at a time toward 15 plus 8 times the ratio of turn_speed
 * to turn_top_speed. Each update runs the base logic and then bank, and draw renders the chosen
 * frame rotated by facing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class Jelly : Enemy
    {
        //Color Options
        //1 = blue

        protected AnimatedTexture animation;
        protected int animation_frame;

        public Jelly(GameplayScreen parent, float start_x, float start_y, float start_angle, int color_option)
            :base(parent, start_x, start_y, start_angle)
        {
            shoot_timer = 60;

            switch(color_option)
            {
                case 1:
                    texture_file = "jelly_blue";
                    break;
                default:
                    texture_file = "jelly_blue";
                    break;
            }

            texture_file = "jelly_blue";

            // center is (128, 128) whatever width and height a subclass sets.
            center = new Vector2(128, 128);
            animation_frame = 15;
            animation = new AnimatedTexture(center, 0);
            animation.load(game.Content, texture_file, 31, 4, 4, true);

            behaviors = new EnemyBehavior[] { EnemyBehavior.straight, EnemyBehavior.ram_target, EnemyBehavior.shoot_target };

            bank_speed = 2;
        }

        protected override void bank()
        {
            // Only every bank_speed+1 calls changes the frame: with bank_speed 2, two calls just
            // count and the third moves one frame.
            if (bank_counter < bank_speed)
            {
                bank_counter += 1;
                return;
            }
            int frame = animation_frame;
            // When turn_top_speed is 0 the division is skipped, frame keeps its current value, and
            // the pose does not move.
            if (turn_top_speed > 0)
                frame = (int)(MathHelper.Lerp(0, 8, turn_speed / turn_top_speed) + 15);
            if (animation_frame < frame)
            {
                animation_frame += 1;
            }
            else if (animation_frame > frame)
            {
                animation_frame -= 1;
            }
            bank_counter = 0;

        }

        public override void update()
        {
            base.update();
            bank();
        }
        public override void draw()
        {
            Rectangle source = new Rectangle(x_draw, y_draw, (int)width, (int)height);
            animation.rotation = facing;
            animation.draw_frame(spriteBatch, animation_frame, source, Color.White);
        }
    }
}
