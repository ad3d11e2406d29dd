/*
 * Lightning trail left by a teleport. It keeps the ship's position at creation, and each update
 * sets the sprite's length and angle from the gap between the ship's current position and that
 * point. It marks itself dead after one play of the animation.
 */
using Microsoft.Xna.Framework;
using System;

namespace EchoSpace
{
    public class WarpTrail : Actor
    {
        protected AnimatedTexture animation;
        private Ship player;
        private Color color;

        public WarpTrail(GameplayScreen parent, Ship player)
            : base(parent)
        {
            this.player = player;
            x = player.x_pos;
            y = player.y_pos;
            width = 128f;
            center = new Vector2(64f, 0f);
            animation = new AnimatedTexture(center, facing, 0.5f);
            animation.load(parent.Content, "transferlightning", 16, 1, 4, false);
            color = new Color(255, 255, 255, 0);
        }

        public override void update()
        {
            animation.update();
            if (animation.loop_count > 0)
                is_dead = true;

            // Length is the ship-to-start distance plus 32; for example, start (0, 0) and ship at
            // (30, 40) give 50 + 32 = 82.
            height = (float)Math.Sqrt(Math.Pow(player.x_pos - x, 2f) + Math.Pow(player.y_pos - y, 2)) + 32;
            facing = (float)Math.Atan2(-(y - player.y_pos), x - player.x_pos);
            facing -= (float)(Math.PI / 2);
            animation.rotation = facing;
        }

        public override void draw()
        {
            // Drawn at the ship with origin (64, 0) on the texture's top edge, so the trail
            // reaches out from the ship.
            Rectangle dest_rect = new Rectangle(player.x_draw, player.y_draw, (int)width, (int)height);
            animation.draw_frame(spriteBatch, dest_rect, color);
        }
    }
}
