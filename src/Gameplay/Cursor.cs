/*
 * Draws a cursor sprite whose position and facing are pushed in from outside rather than computed
 * here. Callers move it with update_position, which also rebuilds the drawing rectangle. hide
 * starts a fade that each update advances until alpha reaches zero, after which draw does nothing,
 * and unhide restores full white. CurorAim supplies the aim texture, rotation origin and size.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EchoSpace
{
    public class Cursor : Actor
    {
        // a special class of Actor that's only drawn and whose position is externally influenced

        Rectangle cursor_rect;

        protected bool show;
        protected Color color;
        protected byte alpha;

        public Cursor(GameScreen parent, float start_x, float start_y)
            : base(parent)
        {
            // assign position
            x = start_x;
            y = start_y;
            _position = new Vector2(x, y);

            show = true;

            alpha = 255;
            color = Color.White;

        }

        public void hide()
        {
            show = false;
        }

        public void unhide()
        {
            show = true;
            alpha = 255;
            color = Color.White;
        }

        public void update_position(Vector2 new_position)
        {
            _position = new_position;
            x = _position.X;
            y = _position.Y;
            // cursor_rect is only rebuilt here, so until the first call it is empty and draw
            // covers no area.
            cursor_rect = new Rectangle(x_draw, y_draw, (int)width, (int)height);
        }

        public void update_facing(float new_facing)
        {
            this.facing = new_facing;
        }

        public void face_away_from(Actor actor)
        {
            // Angle of the offset from the actor to this cursor with y negated, plus a quarter
            // turn.
            update_facing((float)Math.Atan2(-(y - actor.y_pos), x - actor.x_pos) + (MathHelper.TwoPi / 4));
        }

        public override void update()
        {
            base.update();
            
            if (show == false && alpha > 0)
            {
                // 255 is a multiple of 3, so the fade reaches exactly 0 after 85 updates and the
                // byte never wraps.
                alpha -= 3;
                // All four channels scale together, which fades the additively blended sprite.
                color = new Color(alpha, alpha, alpha, alpha);
            }
        }

        public override void draw()
        {
            if (alpha > 0)
            {
                // Additive blending under the parent screen's sprite_scale transform.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive, null, null, null, null, parent.sprite_scale);
                spriteBatch.Draw(sprite_texture, cursor_rect, null, color, facing, center, SpriteEffects.None, 1);
                spriteBatch.End();
            }
        }
    }

    public class CurorAim : Cursor
    {
        public CurorAim(GameScreen parent, float start_x, float start_y)
            : base(parent, start_x, start_y)
        {
            sprite_texture = parent.Content.Load<Texture2D>("sprites\\cursor_aim");
            center = new Vector2(32, 32);
            width = 35;
            height = 35;
        }

        /// <summary>
        /// Starts at (-1000, -1000) until update_position moves it.
        /// </summary>
        public CurorAim(GameScreen parent)
            : this(parent, -1000, -1000) { }
    }
}
