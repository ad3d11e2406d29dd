/*
 * Steps through the frames of a sprite sheet laid out in a grid and draws the current cell, or its
 * left or right half, through a SpriteBatch. A texture-loading load sets the frame count, ticks
 * per frame, column count and looping, then works out the cell size from the texture. After that,
 * update is called once per tick to advance the frame, and the draw methods cut the chosen cell
 * out of the sheet. Rotation, origin and depth are public and are applied to every draw.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;


namespace EchoSpace {
    public class AnimatedTexture {
        int _frame;
        int _frame_count;

        int time;
        int frame_time;
        bool repeat;
        /// <summary>
        /// Counts completed wraps when repeating. A non-repeating animation sets it to 1 once it is
        /// sitting on its last frame, so callers can poll loop_count to see that it has finished.
        /// </summary>
        int loop_counter;

        public int loop_count {
            get {
                return loop_counter;
            }
        }

        public int frame {
            get {
                return _frame;
            }
        }

        public int frame_count {
            get {
                return _frame_count;
            }
        }

        Texture2D texture;

        public float rotation;
        public float depth;
        public Vector2 origin;

        int frame_width;
        int frame_height;

        int col_count;
        int row_count;

        /// <summary>
        /// Defaults to depth 0.5, no rotation and a zero origin.
        /// </summary>
        public AnimatedTexture()
            : this(Vector2.Zero, 0.0f, 0.5f) {
        }

        public AnimatedTexture(float depth)
            : this(Vector2.Zero, 0.0f, depth) {
        }

        public AnimatedTexture(Vector2 origin, float rotation)
            : this(origin, rotation, 0.5f) {
        }

        public AnimatedTexture(Vector2 origin, float rotation, float depth) {
            this.origin = origin;
            this.rotation = rotation;
            this.depth = depth;
        }

        /// <summary>
        /// Sets timing and layout only and loads no texture, so frame_width and frame_height stay
        /// unset unless a texture-loading overload follows. Rows round up: 32 frames in 4 columns
        /// give 8 rows, and 10 frames in 4 columns give 3 rows with a partly empty last row.
        /// </summary>
        public void load(int frameCount, int frameTime, int columns, bool repeat) {
            _frame = 0;
            _frame_count = frameCount;
            time = 0;
            frame_time = frameTime;
            this.repeat = repeat;
            loop_counter = 0;
            col_count = columns;
            row_count = (int)Math.Ceiling((double)frame_count / (double)col_count);
        }

        public void load(ContentManager content, string asset, int frameCount, int frameTime, int columns, bool repeat) {
            load(frameCount, frameTime, columns, repeat);
            texture = content.Load<Texture2D>("sprites\\" + asset);
            // Cell size comes from integer division of the sheet size. For example, a
            // 256-pixel-wide sheet with 4 columns gives 64-pixel cells, and any leftover pixels
            // are never sampled.
            frame_width = texture.Width / col_count;
            frame_height = texture.Height / row_count;
        }

        /// <summary>
        /// Treats the sheet as a single row by using the frame count as the column count.
        /// </summary>
        public void load(ContentManager content, string asset, int frameCount, int frameTime, bool repeat) {
            load(content, asset, frameCount, frameTime, frameCount, repeat);
        }

        /// <summary>
        /// Leaves time as it is, so the first frame after a reset may last less than frame_time.
        /// </summary>
        public void reset() {
            _frame = 0;
            loop_counter = 0;
        }

        /// <summary>
        /// Call once per tick. time counts up and, on reaching frame_time exactly, the frame moves
        /// on and time restarts at 0. With frame_time 4 and 3 frames, frames 0, 1 and 2 each last 4
        /// ticks. A repeating animation then wraps to 0 and increments loop_counter; otherwise the
        /// last frame stays shown.
        /// </summary>
        public void update() {
            time += 1;
            if (time == frame_time) {
                if (frame < frame_count - 1) {
                    _frame += 1;
                }
                else if (repeat) {
                    _frame = 0;
                    loop_counter += 1;
                }
                else {
                    loop_counter = 1;
                }
                time = 0;
            }
        }

        public void draw_frame(SpriteBatch batch, Rectangle screen_rect) {
            draw_frame(batch, frame, screen_rect, Color.White);
        }

        public void draw_frame(SpriteBatch batch, Rectangle screen_rect, Color color) {
            draw_frame(batch, frame, screen_rect, color);
        }

        /// <summary>
        /// The cell index maps to column frame % col_count and row frame / col_count. Frame 5 with
        /// 4 columns is column 1, row 1, so the source rectangle starts at (frame_width,
        /// frame_height). The frame parameter lets callers draw any cell, not only the animated
        /// one.
        /// </summary>
        public void draw_frame(SpriteBatch batch, int frame, Rectangle screen_rect, Color color) {
            // Draw the current frame
            Rectangle frame_rect = new Rectangle(frame_width * (frame % col_count),
                                                 frame_height * (frame / col_count),
                                                 frame_width,
                                                 frame_height);

            batch.Draw(texture, screen_rect, frame_rect, color, rotation, origin, SpriteEffects.None, depth);
        }

        public void draw_left_frame(SpriteBatch batch, int frame, Rectangle screen_rect, Color color)
        {
            // Halves the on-screen width and samples only the left half of the cell, so the drawn
            // piece keeps the cell's proportions.
            screen_rect.Width = screen_rect.Width / 2;
            Rectangle frame_rect = new Rectangle(frame_width * (frame % col_count),
                                                 frame_height * (frame / col_count),
                                                 frame_width / 2,
                                                 frame_height);

            batch.Draw(texture, screen_rect, frame_rect, color, rotation, origin, SpriteEffects.None, depth);
        }

        public void draw_right_frame(SpriteBatch batch, int frame, Rectangle screen_rect, Color color)
        {
            screen_rect.Width = screen_rect.Width / 2;
            // After halving, moving X by the new width places this half beside where
            // draw_left_frame puts the left half. The source starts frame_width / 2 into the cell.
            screen_rect.X += screen_rect.Width;
            Rectangle frame_rect = new Rectangle(frame_width * (frame % col_count) + frame_width / 2,
                                                 frame_height * (frame / col_count),
                                                 frame_width / 2,
                                                 frame_height);

            batch.Draw(texture, screen_rect, frame_rect, color, rotation, origin, SpriteEffects.None, depth);
        }
    }
}
