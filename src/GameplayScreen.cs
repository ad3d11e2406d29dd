/*
 * Runs one play session of a shooter as a screen. LoadContent builds every list, pool, sound and
 * render target, spawns the player ship with its decoy and starts level 1, so it must run before
 * any update or draw. Each UpdateFrame merges staged additions, updates all actors, resolves hits
 * between the ship, decoy, tether, bombs, enemy bullets and beams, prunes dead actors, then
 * handles death, respawn, level change and winning. HandleInput turns keyboard, gamepad and mouse
 * into thrust, aim and bomb, teleport or respawn requests. Draw leaves fading trails of beams and
 * the decoy by feeding a render target back into itself, then layers the world and HUD on top.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EchoSpace
{
    /// <summary>
    /// Every actor, meter and level is constructed with this screen passed in, and the public add_
    /// methods, play_sound and get_player_ members are how they hand new objects and sounds back to
    /// it.
    /// </summary>
    public class GameplayScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Frames left before an end screen is pushed; it starts at 120 and is counted down both
        /// after the last life is lost and after the final boss falls, and the screen is added on
        /// the one frame it reaches exactly zero.
        /// </summary>
        private int game_over_timer = 120;
        private SpriteFont font;
        /// <summary>
        /// Sound effects keyed by the short names added in LoadContent; play_sound indexes it
        /// directly, so a name that was never added throws KeyNotFoundException.
        /// </summary>
        public Dictionary<string, SoundEffect> sounds;
        /// <summary>
        /// Three instances of the hit sound let up to three hits overlap; play_sound starts the
        /// first idle one and drops the request when all three are playing.
        /// </summary>
        public List<SoundEffectInstance> hit_sound_instances;
        private MusicPlayer music_player;

        private CurorAim cursor_aim;
        /// <summary>
        /// Frames left before the aim cursor hides; HandleInput refills it to cursor_timeout (240)
        /// on any mouse movement and hides the cursor on the frame it reaches zero.
        /// </summary>
        private int cursor_show_timer;
        private int cursor_timeout;

        public Difficulty difficulty;

        /// <summary>
        /// Frames since the decoy last earned energy. Rewards only pay out when it is above 10 and
        /// a payout resets it to 0, so the next payout comes at least 12 frames later: the stored
        /// value is 0 after the payout frame, the check reads 10 on frame 11 and 11 on frame 12.
        /// </summary>
        private int energy_core_timer;
        /// <summary>
        /// Counts updates toward the survival bonus; it is incremented before the &gt; 60 test, so
        /// one point is added every 61 updates.
        /// </summary>
        private int score_timer;
        /// <summary>
        /// Frames to wait before respawning; set to 300 on death and counted down in UpdateFrame,
        /// and HandleInput may cut it to 0 once it has fallen to 240 or below.
        /// </summary>
        private int spawn_timer;
        /// <summary>
        /// Delay between the last boss leaving boss_ships and the next level starting;
        /// boss_done_timer counts down from it and is refilled to it when the level changes.
        /// </summary>
        private int boss_done_time;
        private int boss_done_timer;
        /// <summary>
        /// True while a ship is in play; false between losing a life and respawning, which empties
        /// the HUD meters, hides the drawn aim cursor and silences the error sounds for failed
        /// bombs and teleports.
        /// </summary>
        private bool player_spawned;
        /// <summary>
        /// Set once the last life is gone; it keeps later death frames from subtracting lives
        /// again.
        /// </summary>
        private bool game_over;
        /// <summary>
        /// Set when the final boss is beaten; from then on the simulation keeps running while the
        /// screen is inactive and the master volume is no longer adjusted.
        /// </summary>
        private bool game_win;

        /// <summary>
        /// Movement vector for the player ship: left-stick values first, then overwritten per axis
        /// by the D-pad or keys.
        /// </summary>
        private float x_thrust;
        private float y_thrust;
        /// <summary>
        /// Right-stick vector for the decoy, used when the mouse is not steering it.
        /// </summary>
        private float x_shoot;
        private float y_shoot;
        /// <summary>
        /// Whether the mouse steers the decoy; copied from the game at load and cleared once the
        /// right stick moves, and nothing in this screen sets it back to true.
        /// </summary>
        private bool mouse_active;

        public bool godmode;

        private Level game_level;
        public int level;
        private Starfield star_field;
        private List<Ship> player_ships;
        /// <summary>
        /// Ships waiting to join player_ships; they are moved over at the start of each update,
        /// before any list is enumerated.
        /// </summary>
        private List<Ship> added_ships;
        private List<Ship> enemy_ships;
        /// <summary>
        /// Enemies spawned during an update are staged here and merged on the next one, so the
        /// foreach over enemy_ships that runs their updates never sees its list change, which would
        /// make the enumerator throw.
        /// </summary>
        private List<Ship> added_enemies;
        private List<Ship> boss_ships;
        private List<Bomb> player_bombs;
        private List<Bomb> removed_bombs;
        private PlayerShipSolid player_ship;
        private HealthMeter health_meter;
        private EnergyMeter energy_meter;
        /// <summary>
        /// Enemy bullets; add_bullet appends straight here, unlike beams, which are staged in
        /// added_beams.
        /// </summary>
        private List<Bullet> bad_bullets;
        private List<Bullet> removed_bullets;
        private List<Beam> bad_beams;
        /// <summary>
        /// Beams wait here until the next update merges them into bad_beams.
        /// </summary>
        private List<Beam> added_beams;
        /// <summary>
        /// Short-lived visual actors, updated and drawn every frame and pruned by
        /// remove_dead_from_list once dead.
        /// </summary>
        public List<Actor> effects;
        /// <summary>
        /// Fixed particle pool; particles_available holds the idle entries, and an entry goes back
        /// on the queue during the update in which it dies.
        /// </summary>
        public EnemyParticle[] particles;
        public Queue<EnemyParticle> particles_available;
        /// <summary>
        /// Same pooling scheme for enemy explosions, with its own idle queue.
        /// </summary>
        public ExplosionEnemy[] explosions_enemy;
        public Queue<ExplosionEnemy> explosions_enemy_available;
        public Score player_score;
        public TeleportCharge teleport_charge;
        public Lives player_lives;

        /// <summary>
        /// Trail buffers: each Draw renders beams and the decoy into renderTargetCurrent on top of
        /// a faded copy of renderTargetPrevious, then copies the result back into
        /// renderTargetPrevious for the next frame.
        /// </summary>
        private RenderTarget2D renderTargetCurrent;
        private RenderTarget2D renderTargetPrevious;
        private Rectangle fullScreenRect;
        /// <summary>
        /// Tint for the fed-back previous frame; with alpha blending every channel is scaled by
        /// 200/255, so a full-bright trail pixel goes 255, 200, 157, 123 over successive frames,
        /// roughly halving every three frames.
        /// </summary>
        private Color color_blur_add;
        /// <summary>
        /// When true, Draw also outlines the collision shapes of enemies, bosses, player ships,
        /// bullets and bombs.
        /// </summary>
        private bool show_collisions;

        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public GameplayScreen(Difficulty difficulty)
        {
            // Screen transitions take 1.5 s in and 0.5 s out; the cursor and boss timers start
            // full.
            this.difficulty = difficulty;
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            this.cursor_timeout = 240;
            this.cursor_show_timer = cursor_timeout;
            this.boss_done_time = 240;
            this.boss_done_timer = boss_done_time;
        }

        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // The content manager is created only if none exists yet, rooted at the Content
            // folder.
            if (content == null) content = new ContentManager((this.ScreenManager.Game.Services), "Content");  
            // Both trail targets match the viewport size and the back-buffer formats, without
            // mipmaps, so they map one-to-one onto fullScreenRect.
            this.renderTargetCurrent = new RenderTarget2D(GraphicsDevice, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height, false, GraphicsDevice.PresentationParameters.BackBufferFormat, GraphicsDevice.PresentationParameters.DepthStencilFormat);
            this.renderTargetPrevious = new RenderTarget2D(GraphicsDevice, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height, false, GraphicsDevice.PresentationParameters.BackBufferFormat, GraphicsDevice.PresentationParameters.DepthStencilFormat);
            this.fullScreenRect = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            this.color_blur_add = new Color(200, 200, 200, 200);
            font = content.Load<SpriteFont>("fonts\\game_font");

            this.player_score = new Score(this);
            // The aim cursor starts far off-screen and hidden; it appears only once the mouse
            // moves.
            cursor_aim = new CurorAim(this, -1000f, -1000f);
            cursor_aim.hide();
            mouse_active = ((EchoSpaceGame)ScreenManager.Game).mouse_active;
            
            star_field = new Starfield(this);
            // The same start position is used when a new ship replaces a dead one in UpdateFrame.
            this.player_ship = new PlayerShipSolid(this, 400f, 100f);
            player_ships = new List<Ship>();
            player_bombs = new List<Bomb>();
            removed_bombs = new List<Bomb>();
            added_ships = new List<Ship>();
            enemy_ships = new List<Ship>();
            added_enemies = new List<Ship>();
            boss_ships = new List<Ship>();
            bad_bullets = new List<Bullet>();
            bad_beams = new List<Beam>();
            added_beams = new List<Beam>();
            removed_bullets = new List<Bullet>();
            effects = new List<Actor>();
            // 700 particles are built up front and all queued as idle; add_particle quietly drops
            // requests once every one of them is alive.
            particles = new EnemyParticle[700];
            particles_available = new Queue<EnemyParticle>();
            for( int i = 0; i < this.particles.Length; i++ ) {
                particles[i] = new EnemyParticle(this);
                particles_available.Enqueue(particles[i]);
            }
            // At most 20 enemy explosions can be alive at once; further requests are dropped by
            // add_explosion.
            explosions_enemy = new ExplosionEnemy[ 20 ];
            explosions_enemy_available = new Queue<ExplosionEnemy>();
            for (int i = 0; i < this.explosions_enemy.Length; i++) {
                explosions_enemy[i] = new ExplosionEnemy(this);
                explosions_enemy_available.Enqueue(explosions_enemy[i]);
            }
            
            // Texture names for play, each passed to get_texture below.
            string[] images = {"big_slug",
                             "blank",
                             "blueside1",
                             "blueside2",
                             "boss_health_black",
                             "boss_health_lines",
                             "boss_health_orange",
                             "coreglow1",
                             "cursor_aim",
                             "drone",
                             "enemy_particles",
                             "energy_ripple",
                             "energy_spike",
                             "exp",
                             "explode_blue",
                             "explode_green",
                             "explode_red",
                             "greenside1",
                             "greenside2",
                             "hud_bar_black",
                             "hud_bar_blackl",
                             "hud_bar_blue1",
                             "hud_bar_orange1",
                             "hud_bomb_flash",
                             "hud_health_flash",
                             "hud_lines_blue",
                             "hud_lines_orange",
                             "hud_lives_flash",
                             "hud_ring_black",
                             "hud_warp_flash",
                             "jelly_blue",
                             "lightning_blue",
                             "lightning_blue2",
                             "lightning_blue_flare",
                             "lightning_red",
                             "lightning_red2",
                             "lightning_red_flare",
                             "lightning_yellow",
                             "lightning_yellow_flare",
                             "lives",
                             "player_gimbal",
                             "player_gimbal_glow",
                             "player_ship",
                             "pop",
                             "ray_blue",
                             "ray_green",
                             "ray_red",
                             "redside1",
                             "redside2",
                             "slug",
                             "squid_purple",
                             "star",
                             "starfield2",
                             "starfield3",
                             "starfish_body",
                             "starfish_leg",
                             "starfish_stubs",
                             "transferlightning",
                             "you_win"};

            // The return values are discarded; only the effect of the calls during loading is
            // wanted.
            foreach( string image in images )
                get_texture(image);

            string[] menu_images = {"cancel",
                                    "cancel_highlight",
                                    "confirm_exit",
                                    "confirm_quit",
                                    "exit_game",
                                    "exit_game_highlight",
                                    "ok",
                                    "ok_highlight",
                                    "orange_glow",
                                    "quit",
                                    "quit_highlight"};

            // Textures for the menu overlays are loaded and discarded; ContentManager caches each
            // asset by name, so later loads of these names through the same manager return the
            // cached copy.
            foreach (String image in menu_images)
                content.Load<Texture2D>("menu\\" + image);

            //any loading errors of music will cause it to take ages...
            try
            {
                // Any exception from stopping the media player is swallowed so loading goes on to
                // the song loads.
                MediaPlayer.Stop();
            }
            catch { }
            // Every song is loaded here, and MusicPlayer is built on the same content manager,
            // whose cache then holds these songs.
            content.Load<Song>("music\\level1");
            content.Load<Song>("music\\level2");
            content.Load<Song>("music\\level3");
            content.Load<Song>("music\\boss");
            content.Load<Song>("music\\you_win");
            content.Load<Song>("music\\game_over");
            music_player = new MusicPlayer(content);

            //Load Sounds
            sounds = new Dictionary<string, SoundEffect>();
            // These eleven names are the only keys; play_sound also maps the names explosion and
            // bomb onto explosion3 and pop_low.
            sounds.Add("charge", content.Load<SoundEffect>("sounds\\charge"));
            sounds.Add("hit", content.Load<SoundEffect>("sounds\\hit"));
            sounds.Add("warp", content.Load<SoundEffect>("sounds\\warp"));
            sounds.Add("warp_recharge", content.Load<SoundEffect>("sounds\\warp_recharge"));
            sounds.Add("explosion3", content.Load<SoundEffect>("sounds\\explosion3"));
            sounds.Add("pop_low", content.Load<SoundEffect>("sounds\\pop_low"));
            sounds.Add("bip4", content.Load<SoundEffect>("sounds\\bip4"));
            sounds.Add("error", content.Load<SoundEffect>("sounds\\error"));
            sounds.Add("electric_loop", content.Load<SoundEffect>("sounds\\electric_loop"));
            sounds.Add("low_hum_loop", content.Load<SoundEffect>("sounds\\low_hum_loop"));
            sounds.Add("heal_loop", content.Load<SoundEffect>("sounds\\heal_loop"));
            hit_sound_instances = new List<SoundEffectInstance>();
            hit_sound_instances.Add(sounds["hit"].CreateInstance());
            hit_sound_instances.Add(sounds["hit"].CreateInstance());
            hit_sound_instances.Add(sounds["hit"].CreateInstance());

            this.health_meter = new HealthMeter(this);
            // The health meter is seeded from the value add_hitpoints returns.
            health_meter.percentage = player_ship.add_hitpoints(1);

            this.energy_meter = new EnergyMeter(this);
            // The float casts make this a fractional ratio even if both fields are integers; e.g.
            // 30 of 120 gives 0.25 rather than 0.
            energy_meter.percentage = (float)(player_ship.energy) / (float)(player_ship.energy_max);

            this.player_score.Reset();
            this.teleport_charge = new TeleportCharge(this);
            this.player_lives = new Lives(this);

            // The countdown is not read while player_spawned is true, which spawn_player sets
            // next.
            this.spawn_timer = 300;
            spawn_player();


            // Starting level 1 zeroes game_time, builds the level object and starts its music.
            start_level(1);

            //reset the update time to remove spurious lag
            this.ScreenManager.Game.ResetElapsedTime();
        }

        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            // Releases the loaded sound effects, the starfield's content and both trail targets.
            foreach (SoundEffect effect in this.sounds.Values)
                effect.Dispose();
            star_field.UnloadContent();
            renderTargetCurrent.Dispose();
            renderTargetPrevious.Dispose();
        }

        /// <summary>
        /// Exposes the controlled ship typed as the base PlayerShip.
        /// </summary>
        public PlayerShip get_player_ship() {
            return this.player_ship;
        }

        /// <summary>
        /// Returns the live list itself, so callers see both the ship and its decoy, and any change
        /// they make affects the game.
        /// </summary>
        public List<Ship> get_player_ships() {
            return this.player_ships;
        }

        /// <summary>
        /// Adds the ship and a decoy built by create_decoy with the vector (0, 1), so player_ships
        /// holds two entries that HandleInput tells apart through is_player. It expects an empty
        /// list, as after LoadContent or a death; otherwise the ship would be listed, and updated,
        /// twice.
        /// </summary>
        public void spawn_player() {
            this.player_ships.Add(this.player_ship);
            this.player_ships.Add(this.player_ship.create_decoy(new Vector2(0, 1f)));
            this.health_meter.percentage = this.player_ship.percent_hitpoints;
            this.player_spawned = true;
            this.player_ship.spawn();
        }

        public void add_effect(Actor effect) {
            this.effects.Add(effect);
        }

        /// <summary>
        /// Takes an idle particle from the pool and sets it up; if the pool is empty the request is
        /// dropped without error. The particle returns to the queue when UpdateFrame sees it die.
        /// </summary>
        public void add_particle(float start_x, float start_y, Vector2 start_velocity, ParticleColor particle_color, ParticleSize particle_size, int particle_number) {
            if(this.particles_available.Count > 0) {
                EnemyParticle new_particle = particles_available.Dequeue();
                new_particle.setup(start_x, start_y, start_velocity, particle_color, particle_size, particle_number);
            }
        }

        /// <summary>
        /// Same pooling as add_particle, over the 20 explosion slots.
        /// </summary>
        public void add_explosion(float start_x, float start_y, Vector2 start_velocity, ExplosionType explosion_type) {
            if (this.explosions_enemy_available.Count > 0) {
                ExplosionEnemy new_explosion = explosions_enemy_available.Dequeue();
                new_explosion.setup(start_x, start_y, start_velocity, explosion_type);
            }
        }

        /// <summary>
        /// Bullets go straight into bad_bullets, the list the bullet update loop enumerates.
        /// </summary>
        public void add_bullet(Bullet a_bullet)
        {
            this.bad_bullets.Add(a_bullet);
        }

        /// <summary>
        /// Staged, so a beam created while bad_beams is being enumerated does not change that list;
        /// it joins on the next update.
        /// </summary>
        public void add_beam(Beam a_beam) {
            this.added_beams.Add(a_beam);
        }

        /// <summary>
        /// Goes straight into enemy_ships, so it must not be called while that list is being
        /// enumerated; enemy_add_enemy is the staged variant.
        /// </summary>
        public void add_enemy(Ship enemy_ship)
        {
            this.enemy_ships.Add(enemy_ship);
        }

        public void enemy_add_enemy(Ship enemy_ship)
        {
            this.added_enemies.Add(enemy_ship);
        }

        /// <summary>
        /// Bosses keep their own list; their children are reached through get_children in the
        /// collision checks rather than being listed anywhere.
        /// </summary>
        public void add_boss(Ship boss_ship)
        {
            this.boss_ships.Add(boss_ship);
        }

        /// <summary>
        /// Zeroes game_time, which restarts the count passed to the level's add_enemies and the
        /// trial-mode count in UpdateFrame. Levels 1 to 3 get their own class and music; any other
        /// number, such as the 6 passed on winning, builds LevelWin and leaves the music as it is.
        /// </summary>
        public void start_level(int level_num) {
            this.game_time = 0;
            switch (level_num) {
                case 1:
                    this.game_level = new Level1(this);
                    this.play_music("level1");
                    this.level = 1;
                    break;
                case 2:
                    this.game_level = new Level2(this);
                    this.play_music("level2");
                    this.level = 2;
                    break;
                case 3:
                    this.game_level = new Level3(this);
                    this.play_music("level3");
                    this.level = 3;
                    break;
                default:
                    this.game_level = new LevelWin(this);
                    this.level = level_num;
                    break;
            }
        }

        /// <summary>
        /// Plays a named effect with its own volume and a random pitch offset from Lerp over
        /// randNum; e.g. for explosion a draw of 0.25 gives -0.5 + 0.25 * 1.0 = -0.25. Names
        /// without a branch play at volume 0.5 with no pitch shift and must be keys in sounds.
        /// </summary>
        public override void play_sound(string name)
        {
            if (name == "explosion")
            {
                this.sounds["explosion3"].Play(0.7f, MathHelper.Lerp(-0.5f, 0.5f, (float)this.randNum.NextDouble()), 0);
            }
            else if (name == "pop_low") {
                this.sounds[name].Play(0.15f, MathHelper.Lerp(-0.3f, 0.3f, (float)this.randNum.NextDouble()), 0);
            }
            else if (name == "hit")
            {
                // Uses the first idle hit instance; if all three are already playing, this hit is
                // silent.
                foreach (SoundEffectInstance sound in this.hit_sound_instances)
                {
                    if (sound.State != SoundState.Playing)
                    {
                        sound.Pitch = MathHelper.Lerp(-0.03f, 0.03f, (float)this.randNum.NextDouble());
                        sound.Play();
                        break;
                    }
                }
            }
            else if (name == "charge") {
                this.sounds["charge"].Play(0.1f, MathHelper.Lerp(-0.2f, 0.2f, (float)this.randNum.NextDouble()), 0);
            }
            else if (name == "bip1" || name == "bip2" || name == "bip3" || name == "bip4") {
                // Beeps play at a fixed volume of 0.45 with no pitch shift.
                this.sounds[name].Play(0.45f, 0, 0);
            }
            else if (name == "warp_recharge") {
                this.sounds[name].Play(0.25f, MathHelper.Lerp(-0.05f, 0.05f, (float)this.randNum.NextDouble()), 0f);
            }
            else if (name == "bomb") {
                // A bomb layers a lowered explosion (pitch offset from -0.6 to 0.2) with a quiet
                // pop.
                this.sounds["explosion3"].Play(0.75f, MathHelper.Lerp(-0.6f, 0.2f, (float)this.randNum.NextDouble()), 0);
                this.sounds["pop_low"].Play(0.15f, MathHelper.Lerp(-0.5f, 0.1f, (float)this.randNum.NextDouble()), 0);
            }
            else
                this.sounds[name].Play(0.5f, 0, 0);
        }

        public void play_music(string file_name)
        {
            this.music_player.Play(file_name);
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Advances the game one frame. The order matters: staged lists merge before any list is
        /// enumerated, actors update before collisions, collisions read energy_core_timer as it
        /// stood at the start of the frame, dead actors go only after all checks, and death,
        /// respawn and level changes come last.
        /// </summary>
        protected override void UpdateFrame()
        {
            base.UpdateFrame();

            // In trial mode the purchase screen is pushed when game_time is exactly 11300, and
            // once it passes 11360 the menu screens are loaded. Because start_level zeroes
            // game_time, this count runs within the current level.
            if (Guide.IsTrialMode) {
                if (this.game_time == 11300) {
                    SignedInGamer gamer = Gamer.SignedInGamers[this.ControllingPlayer.Value];
                    this.ScreenManager.AddScreen(new PurchaseScreen(Content), ControllingPlayer);
                }
                if (this.game_time > 11360) {
                    LoadingScreen.Load(this.ScreenManager, false, null,
                        new MenuStars(),
                        new MenuTitle(),
                        new Menu());
                        
                }
            }

            // Full effect volume while this screen is active and a quarter while it is not; once
            // the game is won neither rule applies. Each write happens only when the value
            // differs.
            if (IsActive && !this.game_win && SoundEffect.MasterVolume != 1f)
                SoundEffect.MasterVolume = 1f;

            if (!IsActive && !this.game_win && SoundEffect.MasterVolume != 0.25f)
                SoundEffect.MasterVolume = 0.25f;

            // The simulation advances only while the screen is active, or at any time after a win,
            // including under the win screen it pushes.
            if (IsActive || this.game_win) {
                game_time++;

                //Operate on a temp variable to prevent writing multiple times to this.energy_core_timer while updating possibly multiple enemies...
                int temp_energy_core_timer = this.energy_core_timer + 1;

                // Staged ships, then the level's spawns, then staged enemies and beams are merged
                // here, before any list below is enumerated.
                foreach (Ship x in added_ships) {
                    player_ships.Add(x);
                }
                added_ships.Clear();

                // The level gets the frame count since start_level.
                this.game_level.add_enemies(this.game_time);

                foreach (Ship x in added_enemies) {
                    enemy_ships.Add(x);
                }
                added_enemies.Clear();

                foreach (Beam x in added_beams) {
                    bad_beams.Add(x);
                }
                added_beams.Clear();

                cursor_aim.update();
                star_field.update();

                // Updates both the ship and its decoy, since both live in player_ships.
                foreach (Ship x in player_ships)
                {
                    x.update();
                }

                // While dead or awaiting respawn, both meters read empty.
                if (this.player_ship.is_dead || !this.player_spawned) {
                    this.health_meter.percentage = 0;
                    this.energy_meter.percentage = 0;
                }
                else {
                    this.health_meter.percentage = this.player_ship.percent_hitpoints;
                    this.energy_meter.percentage = (float)this.player_ship.energy / (float)this.player_ship.energy_max;
                }

                this.energy_meter.update();
                this.teleport_charge.update();
                this.health_meter.update();
                this.player_lives.update();

                // This loop casts each Ship to Enemy, so every entry in enemy_ships and boss_ships
                // must be an Enemy or the cast throws.
                foreach (Enemy x in enemy_ships)
                {
                    x.update();
                }

                foreach (Enemy x in boss_ships)
                {
                    x.update();
                }

                foreach (Bomb x in player_bombs)
                {
                    x.update();
                }

                foreach (Bullet x in bad_bullets)
                {
                    x.update();
                }

                foreach (Beam x in bad_beams) {
                    x.update();
                }

                foreach (Actor x in effects) {
                    x.update();
                }

                // Only living pool entries update; one that dies during this update goes back on
                // the idle queue exactly once, because a dead entry is skipped from then on.
                foreach (EnemyParticle particle in this.particles) {
                    if (!particle.is_dead) {
                        particle.update();
                        if (particle.is_dead)
                            this.particles_available.Enqueue(particle);
                    }
                }

                foreach( ExplosionEnemy explosion in this.explosions_enemy ) {
                    if(!explosion.is_dead){
                        explosion.update();
                        if (explosion.is_dead)
                            this.explosions_enemy_available.Enqueue(explosion);
                    }
                }

                // These flags gather results so that each sound plays at most once per frame,
                // however many hits occur.
                bool has_collided = false;
                bool decoy_energy_gained = false;

                // Ramming: on contact both sides take damage. Effects spawn only when take_damage
                // returns true, and only an accepted hit on the enemy counts toward the hit sound.
                foreach (Enemy enemy in enemy_ships) {
                    if (enemy.collide_with_ship && player_ship.active && player_ship.collide(enemy))
                    {
                        if (enemy.take_damage(player_ship.damage, player_ship)) {
                            has_collided = true;
                            enemy.spawn_damage_effects(player_ship.x_pos, player_ship.y_pos, player_ship.collision_radius);
                        }

                        if (player_ship.take_damage(enemy.damage, enemy, 30))
                            player_ship.spawn_damage_effects(enemy.x_pos, enemy.y_pos, -player_ship.collision_radius);
                    }
                    
                }

                // Boss children are not in any list, so dead ones are skipped here by is_dead,
                // while dead bosses leave boss_ships. Damage from a child is credited to the boss
                // as its source.
                foreach (Enemy boss_ship in boss_ships) {
                    Ship[] children = boss_ship.get_children();
                    if (children != null) {
                        foreach (Enemy child in children) {
                            if (!child.is_dead && child.collide_with_ship && player_ship.active && player_ship.collide(child)) {
                                if (child.take_damage(player_ship.damage, player_ship)) {
                                    has_collided = true;
                                    child.spawn_damage_effects(player_ship.x_pos, player_ship.y_pos, player_ship.collision_radius);
                                }

                                if (player_ship.take_damage(child.damage, boss_ship, 30))
                                    player_ship.spawn_damage_effects(child.x_pos, child.y_pos, -player_ship.collision_radius);
                            }
                        }
                    }
                    if (boss_ship.collide_with_ship && player_ship.active && player_ship.collide(boss_ship)) {
                        if (boss_ship.take_damage(player_ship.damage, player_ship)) {
                            has_collided = true;
                            boss_ship.spawn_damage_effects(player_ship.x_pos, player_ship.y_pos, player_ship.collision_radius);
                        }

                        if (player_ship.take_damage(boss_ship.damage, boss_ship, 30))
                            player_ship.spawn_damage_effects(boss_ship.x_pos, boss_ship.y_pos, -player_ship.collision_radius);
                    }
                }

                // Decoy checks: body contact wins over the tether for the same enemy because of
                // the else-if, and only body contact can pay energy and score.
                bool decoy_hit_enemy = false;
                if (player_ship.decoy_active)
                {
                    PlayerShipDecoy player_decoy = player_ship.decoy;
                    foreach (Enemy enemy in enemy_ships)
                    {
                        if (enemy.collide_with_ship && player_ship.decoy.collide(enemy))
                        {
                            if (enemy.take_damage(player_decoy.damage, player_decoy, 5))
                                enemy.spawn_damage_effects(player_decoy.x_pos, player_decoy.y_pos, player_decoy.collision_radius);
                            // Pays 10 energy and 10 score when the timer read at frame start is
                            // above 10, then zeroes the temporary copy, which becomes the stored
                            // timer at frame end; other hits this frame still see the old value
                            // and can pay too.
                            if (this.energy_core_timer > 10)
                            {
                                player_ship.add_energy(10);
                                player_score.Add(10);
                                temp_energy_core_timer = 0;
                                player_ship.decoy.spawn_attack_effects(enemy.x_pos, enemy.y_pos);
                            }
                            // A kill by decoy contact awards the enemy's point value; tether kills
                            // add nothing here.
                            if (enemy.is_dead) {
                                this.player_score.Add(enemy.point_value);
                            }
                            decoy_hit_enemy = true;
                        }
                        else if (enemy.collide_with_ship && player_ship.decoy.tether_collide(enemy))
                        {
                            // Tether hits deal tether_damage; an accepted hit adds a beam flare
                            // when spawn_flare returns one.
                            if (enemy.take_damage(player_ship.decoy.tether_damage, player_ship.decoy, 5))
                            {
                                BeamFlare flare = player_ship.decoy.spawn_flare(enemy);
                                if (flare != null)
                                    this.add_effect(flare);
                            }

                            decoy_hit_enemy = true;
                        }
                    }
                    // Bosses and their living children follow the same contact-then-tether rules
                    // as ordinary enemies.
                    foreach (Enemy boss_ship in boss_ships) {
                        Ship[] children = boss_ship.get_children();
                        if (children!=null) {
                            foreach (Enemy child in children) {
                                if (!child.is_dead && child.collide_with_ship && player_ship.decoy.collide(child)) {
                                    if (child.take_damage(player_decoy.damage, player_decoy, 5))
                                        child.spawn_damage_effects(player_decoy.x_pos, player_decoy.y_pos, player_decoy.collision_radius);
                                    if (this.energy_core_timer > 10) {
                                        player_ship.add_energy(10);
                                        player_score.Add(10);
                                        temp_energy_core_timer = 0;
                                        player_ship.decoy.spawn_attack_effects(child.x_pos, child.y_pos);
                                    }
                                    if (child.is_dead) {
                                        this.player_score.Add(child.point_value);
                                    }
                                    decoy_hit_enemy = true;
                                }
                                else if (!child.is_dead && child.collide_with_ship && player_ship.decoy.tether_collide(child)) {
                                    if (child.take_damage(player_ship.decoy.tether_damage, player_ship.decoy, 5)) {
                                        BeamFlare flare = player_ship.decoy.spawn_flare(child);
                                        if (flare != null)
                                            this.add_effect(flare);
                                    }

                                    decoy_hit_enemy = true;
                                }
                            }
                        }
                        if (boss_ship.collide_with_ship && player_ship.decoy.collide(boss_ship)) {
                            if (boss_ship.take_damage(player_decoy.damage, player_decoy, 5))
                                boss_ship.spawn_damage_effects(player_decoy.x_pos, player_decoy.y_pos, player_decoy.collision_radius);
                            if (this.energy_core_timer > 10) {
                                player_ship.add_energy(10);
                                player_score.Add(10);
                                temp_energy_core_timer = 0;
                                player_ship.decoy.spawn_attack_effects(boss_ship.x_pos, boss_ship.y_pos);
                            }
                            if (boss_ship.is_dead) {
                                this.player_score.Add(boss_ship.point_value);
                            }
                            decoy_hit_enemy = true;
                        }
                        else if (boss_ship.collide_with_ship && player_ship.decoy.tether_collide(boss_ship)) {
                            if (boss_ship.take_damage(player_ship.decoy.tether_damage, player_ship.decoy, 5)) {
                                BeamFlare flare = player_ship.decoy.spawn_flare(boss_ship);
                                if (flare != null)
                                    this.add_effect(flare);
                            }

                            decoy_hit_enemy = true;
                        }
                    }
                }

                // Bombs damage every overlapping enemy, living boss child and boss on each frame
                // they overlap, checked with the collide_with_bullet flag; no score or hit sound
                // comes from this.
                foreach (Bomb bomb in player_bombs)
                {
                    foreach (Enemy enemy in enemy_ships)
                    {
                        if (enemy.collide_with_bullet && bomb.collide(enemy))
                        {
                            enemy.take_damage(bomb.damage, bomb, 120);
                        }
                    }
                    foreach (Enemy boss_ship in boss_ships) {
                        Ship[] children = boss_ship.get_children();
                        if (children != null) {
                            foreach (Enemy child in children) {
                                if (!child.is_dead && child.collide_with_bullet && bomb.collide(child)) {
                                    child.take_damage(bomb.damage, bomb, 120);
                                }
                            }
                        }
                        if (boss_ship.collide_with_bullet && bomb.collide(boss_ship)) {
                            boss_ship.take_damage(bomb.damage, bomb, 120);
                        }
                    }
                }

                // A bullet touching the decoy feeds it 20 energy and 5 score under the same timer
                // gate, without being marked dead here; only a hit on the ship itself destroys the
                // bullet.
                foreach (Bullet bullet in bad_bullets)
                {
                    if (player_ship.decoy_active)
                    {
                        if (bullet.collide(player_ship.decoy))
                        {
                            if (this.energy_core_timer > 10)
                            {
                                player_ship.add_energy(20);
                                player_score.Add(5);

                                // The temporary timer is still nonzero only for the first payout
                                // of the frame, so the absorb effects and the charge-sound flag
                                // fire once per frame, and not at all if a decoy contact already
                                // paid this frame.
                                if (temp_energy_core_timer != 0)
                                {
                                    decoy_energy_gained = true;

                                    //Spawn bubble particles at the decoy...
                                    player_ship.decoy.spawn_bullet_absorb_effects();
                                }

                                temp_energy_core_timer = 0;
                            }
                        }
                    }

                    // A bullet hit on the ship counts toward the hit sound and leaves a pop effect
                    // where the bullet was.
                    if (player_ship.active) {
                        if (bullet.collide(player_ship)) {
                            player_ship.take_damage(bullet.damage);
                            bullet.is_dead = true;
                            this.effects.Add(new ExplosionPop(this, bullet.x_pos, bullet.y_pos));
                            has_collided = true;
                        }
                    }
                }

                // Beams feed the decoy 10 energy and 5 score under the same gate, with absorb
                // effects and a flare only on the frame's first payout.
                foreach (Beam beam in this.bad_beams) {
                    if (player_ship.decoy_active) {
                        if (beam.collide(player_ship.decoy)) {
                            if (this.energy_core_timer > 10) {
                                player_ship.add_energy(10);
                                player_score.Add(5);

                                if (temp_energy_core_timer != 0) {
                                    decoy_energy_gained = true;

                                    //Spawn bubble particles at the decoy...
                                    player_ship.decoy.spawn_beam_absorb_effects();
                                    BeamFlare flare = beam.spawn_flare(player_ship.decoy);
                                    if (flare != null)
                                        this.add_effect(flare);
                                }
                                temp_energy_core_timer = 0;
                            }
                        }
                    }
                    // A beam's electric loop plays while it touches the ship and pauses otherwise,
                    // rechecked every frame.
                    if (player_ship.active && beam.collide(player_ship)) {
                        if (player_ship.take_damage(beam.damage, beam, 5)) {
                            BeamFlare flare = beam.spawn_flare(player_ship);
                            if (flare != null)
                                this.add_effect(flare);
                        }
                        beam.play_electric_loop();
                    }
                    else {
                        beam.pause_electric_loop();
                    }
                }

                if (has_collided)
                    play_sound("hit");

                if (decoy_energy_gained)
                    play_sound("charge");


                // The teleport HUD mirrors the ship's percent_teleport each frame.
                this.teleport_charge.set((float)player_ship.percent_teleport);

                //keep temp variable synchronized with the real variable.
                this.energy_core_timer = temp_energy_core_timer;

                this.score_timer++;
                if (this.score_timer > 60)
                {
                    this.player_score.Add(1);
                    this.score_timer = 0;
                }


                // The decoy's loop plays in any frame where it touched or tethered something and
                // pauses in the others.
                if (decoy_hit_enemy && player_ship.decoy_active) {
                    player_ship.decoy.play_electric_loop();
                }
                else if (player_ship.decoy_active) {
                    player_ship.decoy.pause_electric_loop();
                }

                // Pruning runs after every collision check so that nothing leaves a list while it
                // is being enumerated; each removed actor has UnloadContent called.
                this.remove_dead_from_list<Bomb>(this.player_bombs);
                this.remove_dead_from_list<Bullet>(this.bad_bullets);
                this.remove_dead_from_list<Beam>(this.bad_beams);

                this.remove_dead_from_list<Ship>(this.player_ships);
                this.remove_dead_from_list<Ship>(this.enemy_ships);
                this.remove_dead_from_list<Ship>(this.boss_ships);

                this.remove_dead_from_list<Actor>(this.effects);


                // On death a fresh ship replaces the old one at once and player_ships is emptied;
                // spawn_player adds the ship back with a new decoy when the countdown ends.
                if (this.player_ship.is_dead)
                {
                    if( this.player_ship.decoy != null ) this.player_ship.decoy.UnloadContent();
                    this.player_ship = new PlayerShipSolid(this, 400f, 100f);
                    this.player_ships.Clear();

                    // subtract returns the lives left; with any left, the respawn waits 300
                    // frames. The game_over test short-circuits the call, so no more lives are
                    // taken once the game is over.
                    if (!this.game_over && this.player_lives.subtract() > 0)
                    {
                        this.player_spawned = false;
                        this.spawn_timer = 300;
                    }
                    else
                    {
                        // The fresh ship is marked dead, so this branch runs every frame and
                        // game_over_timer counts down from 120; the GameOver screen is added once,
                        // on the frame the timer hits 0, since later frames take it negative.
                        this.player_ship.is_dead = true;
                        this.game_over = true;
                        this.game_over_timer -= 1;
                        if (this.game_over_timer == 0)
                        {
                            this.ScreenManager.AddScreen(new GameOver(Content), ControllingPlayer);
                        }
                    }
                }

                if (!this.player_spawned)
                {
                    // The spawn happens only when the timer is already 0, so a full 300 countdown
                    // spawns on the 301st update after the death; HandleInput can zero it early.
                    if (this.spawn_timer == 0)
                    {
                        this.spawn_player();
                    }
                    else
                    {
                        this.spawn_timer -= 1;
                    }
                }


                // A level is complete once it reports its boss spawned and every boss has left
                // boss_ships.
                if (this.game_level.boss_spawned && this.boss_ships.Count == 0)
                {
                    // For a next level up to 3, boss_done_timer counts 240 frames down to 0 and
                    // the level starts on the following frame with the timer refilled; otherwise
                    // the game is won.
                    if (!this.game_win && this.game_level.next_level <= 3)
                    {
                        if (this.boss_done_timer > 0)
                        {
                            this.boss_done_timer--;
                        }
                        else
                        {
                            this.boss_done_timer = this.boss_done_time;
                            this.start_level(this.game_level.next_level);
                        }
                    }
                    else
                    {
                        // Winning: the first frame stops the music while game_win is still false,
                        // and when game_over_timer reaches 0 (120 frames from its start value)
                        // LevelWin starts, the win screen is pushed and the HUD and player ships
                        // switch to their end-game state.
                        if (this.game_over_timer > 0)
                        {
                            if (!this.game_win)
                                this.music_player.Stop();

                            this.game_win = true;
                            this.game_over_timer -= 1;
                            if (this.game_over_timer == 0)
                            {
                                this.start_level(6);
                                this.ScreenManager.AddScreen(new WinScreen(Content), ControllingPlayer);

                                this.energy_meter.set_end_game();
                                this.teleport_charge.set_end_game();
                                this.health_meter.set_end_game();
                                this.player_lives.set_end_game();
                                // The cast requires player_ships to hold only PlayerShip
                                // instances.
                                foreach (PlayerShip x in this.player_ships)
                                {
                                    x.set_end_game();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes dead actors in place, calling UnloadContent on each first. The index steps back
        /// after RemoveAt so the element that slides into the freed slot is checked too; e.g. for
        /// [dead A, dead B, C] both A and B are removed at index 0 and C stays.
        /// </summary>
        protected void remove_dead_from_list<T>( List<T> list ) where T : Actor {
            for (int i = 0; i < list.Count; ++i) {
                if (list[i].is_dead) {
                    T x = list[i];
                    x.UnloadContent();
                    list.RemoveAt(i--);
                }
            }
        }


        /// <summary>
        /// Maps the mouse into world space, shows or hides the aim cursor, then either opens the
        /// pause menu or drives the ships and the bomb, teleport and respawn actions.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            // Look up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer.Value;

            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamepadState = input.CurrentGamePadStates[playerIndex];
            MouseState mouseState = input.CurrentMouseState;

            // Screen to world: x is divided by screen_ratio, then shifted by sprite_translate; y
            // is flipped so it grows upward, e.g. with a 720-pixel-high viewport a mouse at Y 720
            // maps to world y 0.
            Vector2 world_mouse_pos = new Vector2(mouseState.X / screen_ratio - this.ScreenManager.sprite_translate, ( (this.ScreenManager.Game.GraphicsDevice.Viewport.Height - mouseState.Y ) ) / screen_ratio );
            cursor_aim.update_position(world_mouse_pos);
            // The system pointer stays hidden while this screen takes input; the drawn aim cursor
            // is shown instead.
            this.ScreenManager.Game.IsMouseVisible = false;

            //the aim cursor shows while the mouse moves, and hides after cursor_timeout frames without movement
            if (mouseState.Position != input.LastMouseState.Position)
            {
                cursor_aim.unhide();
                cursor_show_timer = cursor_timeout;
            }
            else if (cursor_show_timer > 0 && --cursor_show_timer == 0)
            {
                // The pre-decrement hides the cursor once, on the frame the count reaches 0; after
                // that the > 0 guard stops further decrements.
                cursor_aim.hide();
            }

            // The cursor faces away from the decoy when it is out, otherwise away from the spawned
            // ship, and keeps its last facing when neither applies.
            if (player_ship.decoy_active)
            {
                cursor_aim.face_away_from(player_ship.decoy);
            }
            else if (player_spawned)
            {
                cursor_aim.face_away_from(player_ship);
            }

            // True only when a pad that was connected is no longer connected, so play with no pad
            // never pauses from this.
            bool gamePadDisconnected = !gamepadState.IsConnected &&
                                        input.GamePadWasConnected[playerIndex];

            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad. This requires us to keep track of
            // whether a gamepad was ever plugged in, because we don't want to pause
            // on PC if they are playing with a keyboard and have no gamepad at all.
            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                this.ScreenManager.AddScreen(new PauseMenuScreen(Content), ControllingPlayer);
            }
            else
            {
                // Entries with is_player set are steered by the left stick, D-pad, arrows or WASD;
                // the other entries, the decoy, by the right stick or the mouse.
                foreach (PlayerShip player in this.player_ships)
                {
                    if (player.is_player)
                    {
                        this.x_thrust = gamepadState.ThumbSticks.Left.X;
                        this.y_thrust = gamepadState.ThumbSticks.Left.Y;
                        // A D-pad press wins outright; a key counts only while its opposite key is
                        // up, so holding Up and Down together leaves the stick value, which is 0
                        // with the stick at rest.
                        if (gamepadState.DPad.Up == ButtonState.Pressed || ((keyboardState.IsKeyDown(Keys.Up) || keyboardState.IsKeyDown(Keys.W)) && (keyboardState.IsKeyUp(Keys.Down) && keyboardState.IsKeyUp(Keys.S))))
                        {
                            this.y_thrust = 1;
                        }
                        else if (gamepadState.DPad.Down == ButtonState.Pressed || ((keyboardState.IsKeyDown(Keys.Down) || keyboardState.IsKeyDown(Keys.S)) && (keyboardState.IsKeyUp(Keys.Up) && keyboardState.IsKeyUp(Keys.W))))
                        {
                            this.y_thrust = -1;
                        }

                        if (gamepadState.DPad.Left == ButtonState.Pressed || ((keyboardState.IsKeyDown(Keys.Left) || keyboardState.IsKeyDown(Keys.A)) && (keyboardState.IsKeyUp(Keys.Right) && keyboardState.IsKeyUp(Keys.D))))
                        {
                            this.x_thrust = -1;
                        }
                        else if (gamepadState.DPad.Right == ButtonState.Pressed || ((keyboardState.IsKeyDown(Keys.Right) || keyboardState.IsKeyDown(Keys.D)) && (keyboardState.IsKeyUp(Keys.Left) && keyboardState.IsKeyUp(Keys.A))))
                        {
                            this.x_thrust = 1;
                        }
                        
                        player.set_thrust(this.x_thrust, this.y_thrust);
                    }
                    else
                    {
                        // Any right-stick input hands decoy control from the mouse to the pad for
                        // the rest of this screen.
                        this.x_shoot = gamepadState.ThumbSticks.Right.X;
                        this.y_shoot = gamepadState.ThumbSticks.Right.Y;

                        //If there's input besides the mouse, then we want to stop the mouse from being a controller.
                        if (this.mouse_active)
                        {
                            if (this.x_shoot != 0 || this.y_shoot != 0)
                                this.mouse_active = false;
                        }

                        //If the mouse is active, then we want to update its position.
                        if (this.mouse_active)
                        {
                            // With the mouse in control, the decoy follows the cursor's world
                            // position instead of taking thrust.
                            player.set_follow_target(world_mouse_pos);
                        }
                        else
                        {
                            player.set_thrust(this.x_shoot, this.y_shoot);
                            player.set_follow_target(); //needed to clear follow if we switch back to keyboard/gamepad
                        }
                            
                    }
                }

                {
                    //No input bombing...
                    {
                        if (input.IsBomb(ControllingPlayer) || input.IsBombMouse())
                        {
                            if (this.player_ship != null)
                            {
                                // A returned bomb joins player_bombs and collides from the next
                                // update on; null means none could be dropped.
                                Bomb bomb = player_ship.bomb();
                                if (bomb != null)
                                {
                                    this.player_bombs.Add(bomb);
                                    this.play_sound("bomb");
                                }
                                else if (this.player_spawned && !this.player_ship.is_dead) //make sure the player ship is actually alive, otherwise when the player dies we constantly play the error sound
                                {
                                    this.play_sound("error");
                                }
                            }
                        }
                    }

                    //Keyboard teleport...
                    {
                        if (input.IsDecoyTeleport(ControllingPlayer) || input.IsDecoyTeleportMouse())
                        {
                            // A teleport is attempted even while dead or awaiting respawn; only a
                            // failed attempt by a live, spawned ship beeps.
                            bool teleported = this.player_ship.teleport();
                            //We play the error sound if we attempted to teleport but we didn't.
                            if (this.player_spawned && !this.player_ship.is_dead && !teleported)
                            {
                                this.play_sound("error");
                            }
                        }

                        if (input.IsRespawnWeapon(ControllingPlayer))
                        {
                            // Teleports the decoy and plays warp whenever a decoy exists, with no
                            // success check.
                            if (this.player_ship.decoy != null)
                            {
                                this.player_ship.decoy.teleport();
                                this.play_sound("warp");
                            }
                        }

                        if (!this.player_spawned)
                        {
                            // Skipping the wait is allowed only once the countdown is at or below
                            // 240, at least 60 frames after death; setting 0 makes the next
                            // UpdateFrame spawn the ship.
                            if (input.IsRespawnPlayer(ControllingPlayer) && this.spawn_timer <= 240)
                            {
                                this.spawn_timer = 0;
                            }
                        }
                    }
                }
            }
        }

        

        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Builds the frame in passes: beams and the decoy into the trail target over a faded
            // copy of the last frame, that result saved for the next frame, then the starfield and
            // enemies, the trail layer, and finally the player, shots, effects, pooled entries,
            // HUD and cursor.
            SpriteBatch spriteBatch = this.ScreenManager.SpriteBatch;
            
            this.ScreenManager.GraphicsDevice.Clear(Color.Black);

            //Begin rendering bullets and beams to screen
            this.GraphicsDevice.SetRenderTarget(this.renderTargetCurrent);

            this.GraphicsDevice.Clear(Color.Transparent);

            //ADD PREVIOUS FRAME FIRST

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            // The previous trail goes in first, tinted by color_blur_add, so older beam and decoy
            // images fade beneath the new ones.
            spriteBatch.Draw(this.renderTargetPrevious, this.fullScreenRect, this.color_blur_add);
            spriteBatch.End();

            // Immediate mode applies the batch's states at Begin, so the LinearWrap sampler set
            // just after it stays in effect for the beams; a deferred batch sets its own sampler
            // when it flushes.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, null, sprite_scale);

            //Using a custom sampler state allows us to do texture wrapping on beams
            this.ScreenManager.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            // The decoy is drawn here, in the trail pass, not with the player ship further down.
            foreach (Beam beam in this.bad_beams) {
                beam.draw();
            }

            if (player_ship != null) {
                if (player_ship.decoy_active) {
                    player_ship.decoy.draw();
                }
            }

            spriteBatch.End();

            //Stop Rendering bullets and beams to screen

            this.GraphicsDevice.SetRenderTarget(null);
            
            // Copies this frame's trail image into renderTargetPrevious so the next Draw can fade
            // it again.
            this.GraphicsDevice.SetRenderTarget(this.renderTargetPrevious);

            this.GraphicsDevice.Clear(Color.Transparent);
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            spriteBatch.Draw(this.renderTargetCurrent, this.fullScreenRect, Color.White);
            spriteBatch.End();
            

            this.GraphicsDevice.SetRenderTarget(null);


            //Begin rendering enemies to screen
            this.GraphicsDevice.Clear(Color.Transparent);

            // Back on the back buffer, the starfield and the enemies are drawn under the
            // sprite_scale transform.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, sprite_scale);

            star_field.draw();

            foreach (Enemy enemy in enemy_ships)
            {
                enemy.draw();

                if (this.show_collisions)
                    enemy.draw_collision();
            }

            foreach (Enemy enemy in boss_ships) {
                enemy.draw();

                if (this.show_collisions)
                    enemy.draw_collision();
            }


            spriteBatch.End();

            // The trail target already holds scaled output, so it is laid over the enemies
            // untinted and without sprite_scale.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

            spriteBatch.Draw(this.renderTargetCurrent, this.fullScreenRect, Color.White);

            spriteBatch.End();

            //Stop Rendering Beams...

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, sprite_scale);


            //Set the drawing order
            if (player_ship != null) {
                // Only the ship itself is drawn here, and only while active; its decoy was drawn
                // in the trail pass.
                if (player_ship.active) {
                    player_ship.draw();
                }
            }

            foreach (PlayerShip x in this.player_ships) {
                if (this.show_collisions)
                    x.draw_collision();
            }

            foreach (Bullet bullet in bad_bullets)
            {
                bullet.draw();

                if (this.show_collisions)
                    bullet.draw_collision();
            }

            foreach (Bomb bomb in player_bombs)
            {
                bomb.draw();

                if (this.show_collisions)
                    bomb.draw_collision();
            }

            foreach (Actor effect in effects) {
                effect.draw();
            }

            // Pool entries are drawn only while alive.
            foreach (Actor particle in particles) {
                if(!particle.is_dead)
                    particle.draw();
            }

            foreach (Actor explosion in explosions_enemy) {
                if(!explosion.is_dead)
                    explosion.draw();
            }

            // The HUD comes last in this batch so it sits above play, and the flash layers follow
            // their meters so they draw over them.
            this.player_score.draw();
            this.teleport_charge.draw();
            this.player_lives.draw();
            this.health_meter.draw();
            this.energy_meter.draw();
            this.teleport_charge.draw_flash();
            this.player_lives.draw_flash();

            foreach (Enemy boss_ship in boss_ships) {
                boss_ship.draw_health_meter();
            }

            spriteBatch.End();

            // The aim cursor is drawn only while a ship is spawned, after the batch above has
            // ended.
            if (this.player_spawned)
                cursor_aim.draw();

            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0)
                this.ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
        }

        #endregion

    }
}
