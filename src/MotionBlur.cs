/*
 * Renders a scrolling, layered background, plus the Actor base for game objects. Starfield owns
 * ten MotionBlur layers and forwards update, draw and unload to each in order, passing the game
 * level on update. When constructed, each layer pre-renders four motion-blurred copies of its
 * texture into render targets, with the blur growing by index. Each update then eases a fractional
 * level_mod toward the level and moves the scroll offset, and draw cross-fades the two textures on
 * either side of level_mod. BlueSide swaps textures per level and waits before easing. Star is a
 * separate particle that streaks outward from the centre.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace EchoSpace
{
    public class Starfield
    {
        GameplayScreen game;
        SpriteBatch spriteBatch;
        MotionBlur[] starfield_array;

        public Starfield(GameplayScreen game)
        {
            this.game = game;
            spriteBatch = game.ScreenManager.SpriteBatch;

            // A slightly dimmed tint for the outer blueside2 layers; the other layers use the
            // default white with zero alpha.
            Color white_transp = new Color(0.9f, 0.9f, 0.9f, 0f);

            // Each pair uses the same texture at two x positions. Speed and scale rise through the
            // list, and entries are updated and drawn in this order.
            starfield_array = new MotionBlur[]
            {
                new StarfieldMotionBlur(
                    game, "starfield2", 2.5f,
                    new Vector2(-112, 0f),
                    1f, false),
                new StarfieldMotionBlur(
                    game, "starfield2", 2.5f,
                    new Vector2(400, 0f),
                    1f, false),

                new StarfieldMotionBlur(
                    game, "starfield3",
                    4f, new Vector2(-112, 0f),
                    1f, true),
                new StarfieldMotionBlur(
                    game, "starfield3",
                    4f, new Vector2(400, 0f),
                    1f, true),

                new StarfieldMotionBlur(
                    game, "starfield3",
                    7f, new Vector2(-240f, 0f),
                    1.25f, false),
                new StarfieldMotionBlur(
                    game, "starfield3",
                    7f, new Vector2(400, 0f),
                    1.25f, false),

                new BlueSide(
                    game, "blueside1", 12.5f,
                    new Vector2(-300f, 0f),
                    2f, false),
                new BlueSide(
                    game, "blueside1", 12f,
                    new Vector2(588, 0f),
                    2f, true),
                new BlueSide(
                    game, "blueside2",
                    18.5f, new Vector2(-400f, 0f),
                    2f, false, white_transp),
                new BlueSide(
                    game, "blueside2",
                    19, new Vector2(688, 0f),
                    2f, true, white_transp)
            };
        }

        public void update()
        {
            for (int i = 0; i < starfield_array.Length; i++)
            {
                starfield_array[i].update(game.level);
            }
        }

        public void draw()
        {
            for (int i = 0; i < starfield_array.Length; i++)
            {
                starfield_array[i].draw();
            }
        }

        public void UnloadContent()
        {
            for (int i = 0; i < starfield_array.Length; i++)
            {
                starfield_array[i].UnloadContent();
            }
        }
    }

    /// <summary>
    /// Base for game objects: a world position with y pointing up, movement by velocity, death once
    /// far outside the grid, and collision circles that follow the angle.
    /// </summary>
    public class Actor
    {
        protected GameScreen parent;
        protected ScreenManager screen_manager;
        protected SpriteBatch spriteBatch;
        protected Texture2D sprite_texture;
        protected Texture2D collision_texture;

        //is this a player?
        public bool is_player;

        //position and movement vars
        protected float x;
        protected float y;
        protected float width;
        protected float height;
        protected Vector2 velocity;
        protected float facing;
        public float angle;
        public float last_angle;
        protected Vector2 _position;
        protected Vector2 center;
        protected float top_speed;

        //the 2d array which contains collision points
        public int[,] collision_points;
        /// <summary>
        /// Rows are (x offset, y offset, radius), so Length / 3 is the row count. collision_points
        /// holds the rotated copy of collision_points_orig, and draw_collision reads column 2 as
        /// the radius.
        /// </summary>
        public int[,] collision_points_orig;

        //x and y position values
        public float x_pos { get { return x; } }
        public float y_pos { get { return y; } }

        //Position values
        public Vector2 position { get { return _position; } }
        /// <summary>
        /// Strictly inside the grid: a position exactly on 0, or on the width or height, counts as
        /// out.
        /// </summary>
        public bool in_bounds
        {
            get {
                return x > 0 && x < parent.grid_width &&
                    y > 0 && y < parent.grid_height;
            }
        }

        //x and y center values
        public float x_center { get { return center.X; } }
        public float y_center { get { return center.Y; } }

        //x draw position, offset by the sprite translation
        public float x_draw_f
        {
            get {
                return x + screen_manager.sprite_translate;
            }
        }
        
        //y draw position
        public float y_draw_f
        {
            // Screen y grows downward, so world y is flipped: with grid_height 600, y 100 is drawn
            // at 500.
            get {
                return parent.grid_height - y;
            }
        }

        //integer versions
        public int x_draw
        {
            get {
                return (int)x_draw_f;
            }
        }
        public int y_draw
        {
            get {
                return (int)y_draw_f;
            }
        }

        //value of the facing angle
        public float facing_angle { get { return facing; } }

        //this is dead?
        public bool is_dead = false;

        //collision control
        public bool collide_with_ship = false;
        public bool collide_with_bullet = false;
        public bool eat_bullets = false;


        //constructor
        public Actor(GameScreen parent)
        {
            this.parent = parent;
            screen_manager = parent.ScreenManager;
            spriteBatch = screen_manager.SpriteBatch;

            // Every actor loads the circle texture that draw_collision uses.
            collision_texture = parent.get_texture("collision_radius");
        }

        public virtual void UnloadContent()
        {

        }

        public virtual bool collide(Actor target)
        {
            return Physics.collide_radius(this, target);
        }

        public virtual void update()
        {
            x += velocity.X;
            y += velocity.Y;

            _position.X = x;
            _position.Y = y;

            // Only far-off actors die: with grid_width 800, x must fall below -800 or rise above
            // 1600.
            if (x < -parent.grid_width ||
                x > parent.grid_width * 2 ||
                y < -parent.grid_height ||
                y > parent.grid_height * 2)
            {
                is_dead = true;
            }

            //trasnform the collision points
            if((parent.game_time % 4) == 0 &&
                angle != last_angle)
            {
                //loop through the collision points
                for (int point = 0; point < collision_points_orig.Length / 3;point++ )
                {
                    //if there's nothing here, skip it
                    if (collision_points_orig[point, 0] == 0 &&
                        collision_points_orig[point, 1] == 0)
                    {
                        // A row at (0, 0) rotates to itself, so it is skipped and left as it is.
                        continue;
                    }

                    //convert the angle
                    //by a 90 degree shift
                    double conv_angle = System.Math.Cos(angle + (Math.PI / 2));
                    double conv_angle2 = System.Math.Sin(angle + (Math.PI / 2));

                    // A standard 2D rotation by angle + pi/2. At angle 0 the point (10, 0), with
                    // cos 0 and sin 1, gives (0*10 - 1*0, 1*10 + 0) = (0, 10). The (int) casts
                    // truncate toward zero, and the radius column is not touched.
                    double rotated_x = (conv_angle * collision_points_orig[point, 0] -
                        conv_angle2 * collision_points_orig[point, 1]);

                    double rotated_y = (conv_angle2 * collision_points_orig[point, 0] +
                        conv_angle * collision_points_orig[point, 1]);

                    collision_points[point, 0] = (int)rotated_x;
                    collision_points[point, 1] = (int)rotated_y;
                }

                // Rotation runs only on game_time ticks divisible by 4, and only when angle moved
                // since the last rotation. last_angle is updated only here, so a change made
                // between ticks is applied on the next multiple of 4.
                last_angle = angle;
            }
        }

        public virtual void draw()
        {

        }

        public virtual void draw_collision()
        {
            // Texture pixel (64, 64) is placed on each point's screen position.
            Vector2 origin = new Vector2(
                64,
                64);

            for (int i = 0; i < collision_points.Length/3;i++)
            {
                // Rotated offsets are added to the draw position, with y subtracted because screen
                // y is flipped. The square's side is the circle's diameter, twice the radius.
                Rectangle rect = new Rectangle(
                    x_draw + collision_points[i, 0],
                    y_draw - collision_points[i, 1],
                    collision_points[i, 2] * 2,
                    collision_points[i, 2] * 2);
                
                spriteBatch.Draw(
                    collision_texture,
                    rect,
                    null,
                    Color.White,
                    0,
                    origin,
                    SpriteEffects.None,
                    1);
            }
        }
    }

    /// <summary>
    /// A scrolling background layer drawn from pre-blurred textures indexed by level 0 to 6.
    /// </summary>
    public class MotionBlur : Actor
    {
        protected Vector2 origin;
        protected float scroll_speed;
        protected float scroll_value;
        protected float scale;
        protected SpriteEffects sprite_effect;

        protected Color base_color;
        protected Color render_color;

        protected Texture2D[] textures;

        //two level variables for control
        public int level;
        /// <summary>
        /// level_mod trails level, moving toward it by 0.01 per update, and its fraction drives the
        /// cross-fade in draw.
        /// </summary>
        protected float level_mod;

        //the number of iterations in the
        //drawn motion blur,
        //overridden by subclasses
        protected virtual int max_iterations
        {
            // The cap on stacked copies per blurred texture; BlueSide lowers it to 3.
            get {
                return 50;
            }
        }

        public MotionBlur(
            GameplayScreen parent,
            string texture,
            float speed,
            Vector2 start_position,
            float scale,
            bool flip,
            Color color)
            : base(parent)
        {
            x = start_position.X;
            y = start_position.Y;
            // Starts at the draw coordinates of start_position (x plus sprite_translate,
            // grid_height minus y). The subclasses' updates then replace Y with the scroll offset.
            _position = new Vector2(
                x_draw, y_draw);

            origin = Vector2.Zero;
            this.scale = scale;

            scroll_speed = speed;
            scroll_value = 0;
            
            sprite_texture = parent.Content.Load<Texture2D>(
                @"sprites\" + texture);

            // The scaled size: it sizes the render targets and is the wrap length for scrolling.
            width = sprite_texture.Width * scale;
            height = sprite_texture.Height * scale;

            if (flip) sprite_effect = SpriteEffects.FlipHorizontally; else sprite_effect = SpriteEffects.None;

            // base_color builds the blurred textures, and render_color is the tint applied when
            // they are drawn; the seven slots below cover levels 0 to 6.
            base_color = new Color(255, 255, 255, 0);
            render_color = color;

            //storage container for levels
            textures = new Texture2D[7];
        }

        public MotionBlur(
            GameplayScreen parent,
            string texture,
            float speed,
            Vector2 start_position,
            float scale,
            bool flip)
            : this(parent, texture, speed,
                start_position, scale, flip,
                new Color(255, 255, 255, 0)) { }

        /// <summary>
        /// Base layers use one texture for every level; BlueSide overrides this to pick one per
        /// level.
        /// </summary>
        protected virtual Texture2D get_texture(int level)
        {
            return sprite_texture;
        }

        /// <summary>
        /// Builds one render target per index 0 to 3. Each stacks copies of get_texture(index)
        /// along a vertical streak of scroll_speed * 1.2 * index pixels, one copy per half pixel up
        /// to max_iterations, each copy at 1/iterations + 0.1 opacity. For scroll_speed 2.5 at
        /// index 2, that gives length 6, 12 copies, opacity about 0.183 and a step of 0.5. Index 0
        /// gives one copy at full opacity.
        /// </summary>
        public virtual Texture2D[] create_textures()
        {
            for (int index = 0; index <= 3; index++)
            {
                Vector2 position = new Vector2(
                    0, 0);
                Vector2 bottom_position = position;
                // A second copy one height above follows the first down the streak, filling the
                // top of the target so the strip tiles vertically without a gap.
                bottom_position.Y = bottom_position.Y - height;

                Vector2 v = new Vector2(
                    0,
                    scroll_speed * 1.2f * index);

                // As an example of the cap, speed 12.5 at index 3 gives 45 / 0.5 = 90 copies, cut
                // to BlueSide's 3 with a 15-pixel step.
                int iterations = (int)MathHelper.Max(
                    v.Length() / 0.5f, 1);
                if (iterations > max_iterations)
                {
                    iterations = max_iterations;
                }

                float transparency = 1f;
                if (iterations > 1)
                {
                    transparency = transparency / iterations + 0.1f;
                }

                Color color = base_color * transparency;
                Vector2 offset = v / iterations;

                // The size is the scaled texture size truncated to whole pixels, and the target is
                // cleared to black before drawing.
                RenderTarget2D target = new RenderTarget2D(
                    parent.GraphicsDevice, (int)width, (int)height,
                    false, parent.GraphicsDevice.PresentationParameters.BackBufferFormat,
                    parent.GraphicsDevice.PresentationParameters.DepthStencilFormat);
                parent.GraphicsDevice.SetRenderTarget(target);
                parent.GraphicsDevice.Clear(Color.Black);

                // This opens its own batch, so textures must not be built while the same
                // SpriteBatch is between Begin and End.
                spriteBatch.Begin();
                for (int it = 0; it < iterations; it++)
                {
                    // Drawn unflipped; the horizontal flip is applied later, when the finished
                    // texture is drawn.
                    spriteBatch.Draw(
                        get_texture(index),
                        position,
                        null,
                        color,
                        0,
                        origin,
                        scale,
                        SpriteEffects.None, 0);

                    spriteBatch.Draw(
                        get_texture(index),
                        bottom_position,
                        null,
                        color,
                        0,
                        origin,
                        scale,
                        SpriteEffects.None, 0);
                    
                    position += offset;
                    bottom_position += offset;
                }
                spriteBatch.End();

                // Switches back to the back buffer before the target is stored and later used as a
                // texture.
                parent.GraphicsDevice.SetRenderTarget(null);

                textures[index] = target;
            }

            // Levels 4 to 6 reuse 2, 1 and 0, so the blur falls again past level 3, matching the
            // speed fold in the subclasses' updates.
            textures[4] = textures[2];
            textures[5] = textures[1];
            textures[6] = textures[0];

            return textures;
        }

        public void set_textures(Texture2D[] textures)
        {
            this.textures = textures;
        }

        /// <summary>
        /// Slots 4 to 6 point at the same targets as 2, 1 and 0, so disposing 0 to 3 frees each
        /// target once.
        /// </summary>
        public override void UnloadContent()
        {
            //the render targets made by create_textures
            for (int index = 0; index <= 3; index++)
            {
                textures[index].Dispose();
            }
        }

        public virtual void update(int level)
        {
            this.level = level;
            // Steps 0.01 per call and clamps on arrival, so level_mod ends exactly equal to level,
            // which draw needs in order to use a single texture. Going from 1 to 2 takes 100
            // calls.
            if (level_mod < level)
            {
                level_mod += 0.01f;
                if (level_mod > level) level_mod = level;
            }
            if (level_mod > level)
            {
                level_mod -= 0.01f;
                if (level_mod < level) level_mod = level;
            }
        }

        public override void draw()
        {
            Vector2 top_position = _position;
            Vector2 bottom_position = top_position;
            bottom_position.Y -= height;

            Color start, stop;

            // The textures on either side of level_mod are weighted by distance: at 1.3, texture 1
            // is drawn at 0.7 of render_color and texture 2 at 0.3. Whole values draw only their
            // own texture.
            int start_index = (int)Math.Floor(level_mod);
            int stop_index = (int)Math.Ceiling(level_mod);

            if (start_index == stop_index)
            {
                start = render_color;
                stop = Color.Transparent;
            }
            else
            {
                //handle level by drawing start, stop, and surrounding textures
                start = render_color * (stop_index - level_mod);
                stop = render_color * (level_mod - start_index);
            }

            // A weight that scales the colour to all zero would draw nothing, so that pass is
            // skipped.
            if (start != Color.Transparent)
            {
                // Each texture is drawn at the scroll position and one height above to cover the
                // strip. Scale is 1 because the textures are already scaled, and sprite_effect
                // supplies the flip.
                spriteBatch.Draw(
                    textures[start_index],
                    top_position,
                    null,
                    start,
                    0,
                    origin,
                    1,
                    sprite_effect, 0);

                spriteBatch.Draw(
                    textures[start_index],
                    bottom_position,
                    null,
                    start,
                    0,
                    origin,
                    1,
                    sprite_effect, 0);
            }

            if (stop != Color.Transparent)
            {
                spriteBatch.Draw(
                    textures[stop_index],
                    top_position,
                    null,
                    stop,
                    0,
                    origin,
                    1,
                    sprite_effect, 0);

                spriteBatch.Draw(
                    textures[stop_index],
                    bottom_position,
                    null,
                    stop,
                    0,
                    origin,
                    1,
                    sprite_effect, 0);
            }
        }
    }

    /// <summary>
    /// A starfield layer whose scroll speed follows level_mod, folded back above 3.
    /// </summary>
    public class StarfieldMotionBlur : MotionBlur
    {
        public StarfieldMotionBlur(GameplayScreen parent, string texture, float speed, Vector2 start_position, float scale, bool flip, Color color)
            : base(parent, texture, speed, start_position, scale, flip, color)
        {
            // Built here, after the base constructor has set width, height and scroll_speed, which
            // create_textures reads.
            set_textures(create_textures());
        }

        public StarfieldMotionBlur(GameplayScreen parent, string texture, float speed, Vector2 start_position, float scale, bool flip)
            : this(parent, texture, speed, start_position, scale, flip, new Color(255, 255, 255, 0)) { }

        public override void update(int level)
        {
            base.update(level);

            float speed_mod = level_mod;
            // Levels above 3 mirror downward: 4 gives 6 - 4 + 0.1 = 2.1, 5 gives 1.1 and 6 gives
            // 0.1. At level 0 the factor is 0 and the layer stands still.
            if (speed_mod > 3)
            {
                speed_mod = 6 - speed_mod + 0.1f;
            }

            scroll_value += scroll_speed * speed_mod;
            // Wraps into the range 0 to height, so drawing at Y and Y - height covers the strip:
            // with height 600, 598 + 5 = 603 becomes 3.
            scroll_value = scroll_value % height;
            _position.Y = scroll_value;
        }
    }

    /// <summary>
    /// A side layer with a different texture per level and at most 3 copies in each blur.
    /// </summary>
    public class BlueSide : MotionBlur
    {
        private Texture2D sprite_texture0;
        private Texture2D sprite_texture2;
        private Texture2D sprite_texture3;

        //wait some amount of time before changing levels
        private int level_change_wait;

        //iterations
        protected override int max_iterations
        {
            get { return 3; }
        }

        public BlueSide(
            GameplayScreen parent,
            string texture,
            float speed,
            Vector2 start_position,
            float scale,
            bool flip,
            Color color)
            : base(parent, texture, speed,
                start_position, scale, flip, color)
        {
            // Level 0 draws blank, level 1 the given texture, level 2 a green one and level 3 a
            // red one. Any name other than "blueside1" gets the second green and red set.
            sprite_texture0 = parent.Content.Load<Texture2D>(@"sprites\blank");

            if (texture == "blueside1")
            {
                sprite_texture2 = parent.Content.Load<Texture2D>(@"sprites\greenside1");
                sprite_texture3 = parent.Content.Load<Texture2D>(@"sprites\redside1");
            }
            else
            {
                sprite_texture2 = parent.Content.Load<Texture2D>(@"sprites\greenside2");
                sprite_texture3 = parent.Content.Load<Texture2D>(@"sprites\redside2");
            }

            // The level textures must be loaded before this point, because create_textures calls
            // get_texture for indices 0 to 3.
            set_textures(create_textures());

            // The number of updates to wait before easing toward a new level.
            level_change_wait = 110;
        }

        public BlueSide(
            GameplayScreen parent,
            string texture,
            float speed,
            Vector2 start_position,
            float scale,
            bool flip)
            : this(parent, texture, speed,
                start_position, scale, flip,
                new Color(255, 255, 255, 0)) { }

        protected override Texture2D get_texture(int level)
        {
            switch (level)
            {
                case 2:
                    return sprite_texture2;
                case 3:
                    return sprite_texture3;
                case 1:
                    return sprite_texture;
                default:
                    return sprite_texture0;
            }
        }

        /// <summary>
        /// Does not call the base update. It counts down 110 updates first, then steps 0.01 per
        /// update, and refills the wait once level_mod arrives, so going from 1 to 2 takes 110 +
        /// 100 updates.
        /// </summary>
        public override void update(int level)
        {
            //wait before changing the level
            if (level_mod != level && level_change_wait > 0)
            {
                level_change_wait--;
            }
            else if (level_mod != level)
            {
                //otherwise change the level_mod
                if (level_mod < level)
                {
                    level_mod += 0.01f;
                    if (level_mod > level)
                        level_mod = level;
                }
                if (level_mod > level)
                {
                    level_mod -= 0.01f;
                    if (level_mod < level)
                        level_mod = level;
                }

                //on finish, adjsut the clock
                if (level_mod == level)
                {
                    level_change_wait = 110;
                }
            }

            float speed_mod = level_mod;
            if (speed_mod > 3)
            {
                speed_mod = 6 - speed_mod + 0.1f;
            }

            // The speed factor runs from 1 at level 0 to 2 at level 3, so side layers keep moving
            // even at level 0; speed_mod 1.5 gives 1.5 times scroll_speed.
            scroll_value += scroll_speed * MathHelper.Lerp(
                1f, 2f, speed_mod / 3);

            scroll_value = scroll_value % height;
            _position.Y = scroll_value;
        }
    }

    /// <summary>
    /// A particle that starts near the grid centre and flies outward, speeding up and growing,
    /// drawn as a streak between its last two positions.
    /// </summary>
    public class Star
    {
        GameScreen game;

        private float scale;
        private float previous_scale;
        private float start_speed;
        private float base_transparency;
        Texture2D texture;

        Vector2 center;
        Vector2 start_position;
        Vector2 position;
        Vector2 previous_position;

        Vector2 start_velocity;
        Vector2 velocity;

        private float scale_speed;

        public bool is_dead = false;

        SpriteBatch spriteBatch;
        private Color base_color;

        public Star(GameScreen game)
        {
            this.game = game;
            spriteBatch = game.ScreenManager.SpriteBatch;
            
            float random_x = 0;
            float random_y = 0;
            // Rerolls only while both offsets are 0, so the direction below can be normalised.
            while (random_x == 0 && random_y == 0)
            {
                random_x = MathHelper.Lerp(
                    -500f, 500f, (float)game.randNum.NextDouble());
                random_y = MathHelper.Lerp(
                    -300f, 300f, (float)game.randNum.NextDouble());
            }

            // The random offset is both the start point around the grid centre and the direction,
            // so stars move away from the centre.
            start_position = new Vector2(
                random_x + game.ScreenManager.grid_width / 2,
                random_y + game.ScreenManager.grid_height / 2);
            
            start_velocity = new Vector2(
                random_x,
                random_y);

            // The largest offset, sqrt(500^2 + 300^2), about 583.1, stays under 584, so
            // zoom_factor stays positive. Nearer stars get a larger factor and start faster: an
            // offset of length 500 gives 1 - 500/584, about 0.144, and a start speed of about
            // 0.00072.
            float zoom_factor = 1f - start_velocity.Length() / 584f;
            start_speed = MathHelper.Lerp(0.0005f, 0.002f,
                zoom_factor);
            start_velocity.Normalize();
            start_velocity *= start_speed;

            //set the scale speed by length, short = quicker
            scale_speed = MathHelper.Lerp(1.001f, 1.004f,
                zoom_factor);
            
            texture = game.Content.Load<Texture2D>(
                @"sprites\star");
            center = new Vector2(
                texture.Width / 2,
                texture.Height / 2);
            
            //random coloring
            float a = MathHelper.Lerp(0.6f, 1f, (float)game.randNum.NextDouble());
            float b = MathHelper.Lerp(0.6f, 1f, (float)game.randNum.NextDouble());
            float c = MathHelper.Lerp(0.6f, 1f, (float)game.randNum.NextDouble());

            // Each channel gets a random value between 0.6 and 1 for a slight tint, with alpha 0.
            base_color = new Color(a, b, c, 0f);
        }

        /// <summary>
        /// The constructor leaves position, velocity and scale unset, so restart must run before
        /// the first update; it can also bring a dead star back from its start.
        /// </summary>
        public void restart()
        {
            is_dead = false;
            position = start_position;
            velocity = start_velocity;
            scale = 0.01f;
            base_transparency = 0f;
        }

        public void update()
        {
            previous_position = position;
            position += velocity;
            // Velocity grows 1% per update, so it is about 2.7 times larger after 100 updates.
            velocity *= 1.01f;

            previous_scale = scale;
            scale *= scale_speed;

            // The star is dead once it is 50 beyond the top or bottom, or 200 beyond either side.
            if (position.Y < -50 ||
                position.Y > game.grid_height + 50 ||
                position.X < -200 ||
                position.X > game.grid_width + 200)
            {
                is_dead = true;
            }

            // Fades in by 0.01 per update and is fully visible after 100.
            base_transparency = MathHelper.Clamp(
                base_transparency + 0.01f,
                0f,
                1f);
        }

        public void draw()
        {
            // The streak from previous_position toward position uses one copy per whole pixel
            // moved, at least one. A 3.7-pixel move gives 3 copies 1.23 apart at base_transparency
            // / 3 + 0.1 opacity, with scale stepping from previous_scale toward scale.
            Vector2 difference = position - previous_position;
            Vector2 adjusted_position = previous_position;
            // Only X is shifted by sprite_translate; unlike Actor, the star's y is not flipped.
            adjusted_position.X += game.ScreenManager.sprite_translate;

            int iterations = (int)MathHelper.Max(difference.Length() / 1f, 1);

            float transparency0 = base_transparency;
            if (iterations > 1)
            {
                transparency0 = base_transparency / iterations + 0.1f;
            }
            if (transparency0 < 0)
            {
                transparency0 = 0;
            }

            Color color0 = base_color * transparency0;


            Vector2 offset = difference / iterations;

            //now produce a line from adjusted_position to position
            float scale_overall = scale - previous_scale;
            float scale0 = previous_scale;
            float scale_offset = scale_overall / iterations;
            for (int i = 0; i < iterations; i++)
            {
                spriteBatch.Draw(
                    texture,
                    adjusted_position,
                    null,
                    color0,
                    0f,
                    center,
                    scale0,
                    SpriteEffects.None,
                    1f);

                adjusted_position += offset;
                scale0 += scale_offset;
            }
        }
    }
}
