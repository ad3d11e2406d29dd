/*
 * Defines the projectiles that enemies fire. Bullet sets the start position, the travel angle and
 * a mirrored draw angle, marks itself dead once it leaves the grid by a margin, and draws its
 * sprite with a color tint. The subclasses only supply size, a velocity of length 5 along the
 * angle, a single collision entry, damage and texture. SlugInheritVelocity adds the shooter's
 * velocity on top of the Slug velocity.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class Bullet : Actor
    {
        public int damage;
        protected float draw_angle;
        protected Color bullet_color;


        public Bullet(GameplayScreen parent, float start_x, float start_y, float shoot_angle)
            : base(parent)
        {
            x = start_x;
            y = start_y;
            _position = new Vector2(x, y);

            angle = shoot_angle;
            // The draw angle is the travel angle turned back a quarter turn, then mirrored. A
            // shoot angle of π/2 gives 0. A shoot angle of 2π first gives 1.5π, which is above π
            // and so folds to 2π − 1.5π = 0.5π.
            draw_angle = angle - (float)(Math.PI/2);

            if (draw_angle <= Math.PI)
                draw_angle = -draw_angle;
            else
                draw_angle = (float)(2 * Math.PI) - draw_angle;

            bullet_color = new Color(255, 255, 255, 0);
        }
        public override void update()
        {
            // The base update runs first, so the bounds test below sees the position after this
            // update.
            base.update();

            // The margin is 10 units past the top and bottom but 200 past the sides, so shots live
            // much longer while off the left or right edge.
            if (y < -10 || y > parent.grid_height + 10 || x < -200 || x > parent.grid_width + 200)
                is_dead = true;
        }
        public override void draw()
        {
            // The destination rectangle uses the draw coordinates and the subclass width and
            // height, and the sprite is rotated by facing around center.
            Rectangle source = new Rectangle(x_draw, y_draw, (int)width, (int)height);
            spriteBatch.Draw(sprite_texture, source, null, bullet_color, facing, center, SpriteEffects.None, 0F);
        }
    }
    public class Slug : Bullet
    {
        public Slug(GameplayScreen parent, float start_x, float start_y, float shoot_angle)
            : base(parent, start_x, start_y, shoot_angle)
        {
            width = 120;
            height = 120;

            // The velocity has length 5 along the shoot angle: angle 0 gives (5, 0), and angle π/2
            // gives (0, 5).
            velocity = new Vector2(5 * (float)Math.Cos(angle), 5 * (float)Math.Sin(angle));

            collision_points = new int[,] { { 0, 0, 1 } };
            collision_points_orig = new int[1, 3];
            // The copy count 3 equals the element count of the one-row array, so
            // collision_points_orig ends up identical to collision_points.
            Array.Copy(collision_points, collision_points_orig, 3);

            damage = 100;

            sprite_texture = parent.get_texture("slug");
            center = new Vector2(sprite_texture.Width / 2, sprite_texture.Height / 2);
        }
    }
    public class SlugInheritVelocity : Slug
    {
        public SlugInheritVelocity(GameplayScreen parent, float start_x, float start_y, Vector2 inherit_velocity, float shoot_angle)
            : base(parent, start_x, start_y, shoot_angle)
        {
            // The shooter's velocity is added after the base constructor set the shot's own
            // velocity, so a ship moving at (0, 7) that fires along angle 0 yields (5, 7).
            velocity += inherit_velocity;
        }
    }
    public class BigSlug : Bullet
    {
        public BigSlug(GameplayScreen parent, float start_x, float start_y, float shoot_angle)
            : base(parent, start_x, start_y, shoot_angle)
        {
            width = 120;
            height = 120;

            center = new Vector2(width / 2, height / 2);

            velocity = new Vector2(5 * (float)Math.Cos(angle), 5 * (float)Math.Sin(angle));

            // BigSlug uses a larger collision entry than Slug and does double its damage.
            collision_points = new int[,] { { 0, 0, 3 } };
            collision_points_orig = new int[1, 3];
            Array.Copy(collision_points, collision_points_orig, 3);

            damage = 200;
            sprite_texture = parent.get_texture("big_slug");
            center = new Vector2(sprite_texture.Width / 2, sprite_texture.Height / 2);
        }
    }
}
