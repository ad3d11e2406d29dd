/*
 * Explosion actor whose size and damage scale with a 0 to 1 fraction, and whose single circular
 * collision region grows while its animation plays. The constructor derives all sizes from that
 * fraction, update widens the radius each frame and marks the actor dead on the last frame, and
 * draw renders the frame twice.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class Bomb: Actor
    {
        protected GameplayScreen game;
        private AnimatedTexture animation;
        private int _damage;
        public int damage { get { return _damage; } }

        private int min_collision_radius;
        private int max_collision_radius;

        private Color color;

        public Bomb(GameplayScreen parent, float x_start, float y_start, float percent_damage)
            :base(parent)
        {
            game = parent;

            x = x_start;
            y = y_start;
            _position = new Vector2(x, y);

            // For example, percent_damage 0.5 gives width 350, damage 350, and collision radii 70
            // and 140.
            width = MathHelper.Lerp(200, 500, percent_damage);
            height = width;
            center = new Vector2(128, 128);

            animation = new AnimatedTexture(center, facing);
            animation.load(game.Content, "explode_red", 8, 2, 2, false);

            _damage = (int) MathHelper.Lerp(200, 500, percent_damage);

            min_collision_radius = (int)(width / 4 * 0.8f);
            max_collision_radius = (int)(width / 2 * 0.8f);

            collision_points = new int[,] { { 0, 0, min_collision_radius } };
            collision_points_orig = new int[1, 3];
            // Three elements cover the whole 1×3 array, so the copy keeps the starting radius.
            Array.Copy(collision_points, collision_points_orig, 3);

            color = new Color(255, 255, 255, 0);
        }

        public override void update()
        {
            base.update();

            animation.update();

            if (animation.frame == animation.frame_count - 1)
            {
                is_dead = true;
            }

            // The frame never reaches frame_count, so the radius stays below max_collision_radius.
            float percent_done = (float)animation.frame / (float)animation.frame_count;

            int radius = (int)MathHelper.Lerp(min_collision_radius, max_collision_radius, percent_done);
            collision_points[0, 2] = radius;
        }

        public override void draw()
        {
            Rectangle rect = new Rectangle(x_draw,
                y_draw,
                (int)(width),
                (int)(height));
            animation.draw_frame(spriteBatch, rect, color);
            // The second draw keeps the same top-left corner and is a 60% square.
            rect.Width = (int) (rect.Width * 0.6f);
            rect.Height = rect.Width;
            animation.draw_frame(spriteBatch, rect, color);
        }
    }
}
