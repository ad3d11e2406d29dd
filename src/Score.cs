/*
 * Draws the running score as a centred caption near the top of the grid. Every change, whether
 * from Add, Set or Reset, goes through the score setter, which rebuilds the text and its centring.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EchoSpace {
    public class Score : Actor {
        int _score;

        string score_str;
        SpriteFont font;

        Vector2 font_pos;
        Vector2 font_origin;

        public int score {
            get {
                return _score;
			}
            // Formats with n0, giving digit grouping with no decimals (1234567 shows as 1,234,567
            // under an English culture). It then sets the origin to half the text width so the
            // caption stays centred on x. The font must be loaded first.
            set {
                _score = value;
                score_str = "SCORE: " + _score.ToString("n0");
                font_origin.X = font.MeasureString(score_str).X / 2;
			}
		}
        public Score(GameplayScreen parent) : base(parent) {
            x = parent.grid_width / 2;
			y = 70;

			Viewport viewport = parent.GraphicsDevice.Viewport;
            // Hack to make the score appear in the middle of the divider
            if (viewport.Height == 480 || parent.GraphicsDevice.Viewport.Height == 576) {
                y += 50;
            }

			font = parent.Content.Load<SpriteFont>("fonts\\score_font");
            font_pos = new Vector2(x_draw, y_draw);
			font_origin = new Vector2(0, 0);

			// Comes after the font load because the setter measures the text.
			score = 0;
		}

		public void Add(int score_get) {
			score += score_get;
		}

		public void Set(int score_get) {
			score = score_get;
		}

		public void Reset() {
			score = 0;
		}

		public override void draw() {
            spriteBatch.DrawString(font, score_str, font_pos, Color.White, 
                                   0.0f, font_origin, 1.0f, 
                                   SpriteEffects.None, 0.5f);
		}
	}
}
