/*
 * Runs the player's own ship: hitpoints, energy, an invulnerability countdown and a teleport
 * cooldown, ticked in update. It launches a PlayerShipDecoy through create_decoy and keeps a
 * reference to it; while the two overlap, after a short build-up it regains 1 hitpoint and 1
 * energy per update and drives the decoy's heal loop. teleport jumps the ship to the decoy once
 * the cooldown has run out, and bomb spends all energy on a Bomb at the decoy's position. Drawing
 * uses a banking frame that follows horizontal thrust.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class PlayerShipSolid: PlayerShip
    {
        protected AnimatedTexture ship_animation;
        protected AnimatedTexture ship_gimbal_animation;
        /// <summary>
        /// Current banking frame: 15 is level and 0 or 30 is a full bank; bank moves it toward the
        /// thrust.
        /// </summary>
        protected int ship_animation_frame;
        protected int ship_animation_center;
        protected AnimatedTexture glowanimation; //gimbal glow

        private Color ship_color;
        private Color glow_color;

        private PlayerShipDecoy decoyref;

        private bool decoy_deployed = false;
        private bool spawned = false;
        /// <summary>
        /// Updates left during which take_damage is ignored: 180 after creation and 30 after a
        /// teleport.
        /// </summary>
        private int invulnerable_timer = 0;
        /// <summary>
        /// Counts down to 0 each update; teleport works only at 0 and resets it to teleport_time.
        /// </summary>
        private int teleport_timer;
        private int teleport_time;

        /// <summary>
        /// A ripple appears when this is 0, after which it is set to 3 and counted down, so healing
        /// shows a ripple every fourth update.
        /// </summary>
        private int heal_effect_timer = 0;
        /// <summary>
        /// heal_start is the number of overlapping updates needed before healing starts;
        /// heal_start_timer counts overlap up and drains by one per update apart.
        /// </summary>
        private int heal_start;
        private int heal_start_timer;

        /// <summary>
        /// 0 until the full-energy sound has played; bomb resets it so the sound can play again.
        /// </summary>
        private int energy_recharge_level = 0;

        public override bool decoy_active { get { return decoy_deployed; } }

        public PlayerShipDecoy decoy { get { return decoyref; } }

        public bool active { get { return spawned; } }

        public float percent_teleport
        {
            get
            {
                // 0 right after a teleport and 1 when ready again, e.g. a timer of 60 out of 120
                // gives 0.5.
                return 1.0f - (float) teleport_timer / (float) teleport_time;
            }
        }

        public float collision_radius { get { return 20f; } }

        /***MAIN FUNCS***/
        public PlayerShipSolid(GameplayScreen parent, float start_x, float start_y)
            :base(parent, start_x, start_y)
        {
            max_hitpoints = 1000;
            hitpoints = max_hitpoints;
            damage_value = 200;
            heal_start = 5;
            heal_start_timer = 0;
            energy = 0;
            teleport_time = 120;
            teleport_timer = teleport_time;
            collision_points = new int[,] {{0, 0, (int)collision_radius}};
            collision_points_orig = new int[1, 3];
            Array.Copy(collision_points, collision_points_orig, 3);
            collide_with_bullet = true;
            collide_with_ship = true;
            width = 90;
            height = 90;
            center = new Vector2(128, 128);
            // Multiplying by 0.5 also halves alpha; the invulnerability fade in update raises it
            // again.
            ship_color = Color.White * 0.5f;
            glow_color = new Color(205, 105, 105, 0);

            ship_animation = new AnimatedTexture(center, 0f);
            ship_animation.load(game.Content, "player_ship", 31, 4, 4, true);
            ship_animation_center = 15;
            ship_animation_frame = ship_animation_center;

            ship_gimbal_animation = new AnimatedTexture(center, 0f);
            ship_gimbal_animation.load(game.Content, "player_gimbal", 32, 4, 4, true);
            glowanimation = new AnimatedTexture(center, 0f);
            glowanimation.load(game.Content, "player_gimbal_glow", 32, 4, 4, true);

            is_player = true;
            invulnerable_timer = 180;
        }

        public void spawn()
        {
            spawned = true;
        }

        public override void spawn_damage_effects(float effect_x, float effect_y)
        {
            game.add_effect(new ExplosionPop(game, effect_x, effect_y));
        }

        public override void update()
        {
            base.update();

            if (teleport_timer > 0)
                teleport_timer--;

            // Over the last 50 updates of invulnerability the colour multiplier rises from 0.5
            // toward 1.5, e.g. a timer of 25 gives 1.0; white saturates at full, so the ship ends
            // up fully opaque.
            if (invulnerable_timer > 0)
            {
                invulnerable_timer--;
                if (invulnerable_timer < 50)
                {
                    ship_color = Color.White * (0.5f + (1f - (float) invulnerable_timer / 50f));
                }
            }

            if (decoy != null)
            {
                // Healing only begins once heal_start_timer has counted up to heal_start; after
                // that every overlapping update heals.
                if (collide(decoy))
                {
                    if (heal_start_timer == heal_start)
                    {
                        add_hitpoints(1);
                        add_energy(1);
                        if (heal_effect_timer == 0)
                        {
                            game.add_effect(new EnergyRipple(game, decoy.x_pos, decoy.y_pos));
                            heal_effect_timer = 3;
                        }
                        else
                        {
                            heal_effect_timer--;
                        }
                        decoy.play_heal_loop();
                    }
                    else
                    {
                        heal_start_timer++;
                    }
                }
                else if (heal_start_timer > 0)
                {
                    heal_start_timer--;
                    heal_effect_timer = 0;
                    decoy.pause_heal_loop();
                }
                else
                {
                    decoy.pause_heal_loop();
                }

            }

            bank();
            ship_gimbal_animation.update();
            glowanimation.update();
        }

        public override void draw()
        {
            Rectangle rect = new Rectangle(x_draw,
                y_draw,
                (int)(width),
                (int)(height));

            ship_animation.draw_frame(spriteBatch, ship_animation_frame, rect, ship_color);
            ship_gimbal_animation.draw_frame(spriteBatch, rect, ship_color);
            glowanimation.draw_frame(spriteBatch, rect, glow_color);

            // Frames above the centre add a left-banked layer and frames below add a right-banked
            // one.
            if (ship_animation_frame > ship_animation_center)
            {
                ship_animation.draw_left_frame(spriteBatch, ship_animation_frame, rect, ship_color);
            }
            else if (ship_animation_frame < ship_animation_center)
            {
                ship_animation.draw_right_frame(spriteBatch, ship_animation_frame, rect, ship_color);
            }
        }
        /**DECOY/TELEPORT METHODS**/

        public override Ship create_decoy(Vector2 direction)
        {
            // Each call replaces the stored decoy, and decoy_deployed stays true from then on.
            decoyref = new PlayerShipDecoy(game, x, y, direction, this);
            decoy_deployed = true;
            return decoyref;
        }

        public override bool teleport()
        {
            // Requires a decoy and a finished cooldown; the jump also grants 30 updates of
            // invulnerability and restarts the cooldown.
            if (decoy_deployed && teleport_timer == 0)
            {
                WarpTrail warp = new WarpTrail(game, this);
                game.effects.Add(warp);
                x = decoyref.x_pos;
                y = decoyref.y_pos;
                invulnerable_timer = 30;
                teleport_timer = teleport_time;
                game.play_sound("warp");
                return true;
            }
            return false;
        }

        public Bomb bomb()
        {
            // Bomb strength is the energy fraction at the moment of use; it needs at least 0.25,
            // e.g. 60% energy gives a Bomb with 0.6 and drains energy to 0, and anything lower
            // returns null without spending energy.
            float percent_damage = energy_percentage;
            if (decoy_deployed && percent_damage >= 0.25f)
            {
                energy = 0;
                energy_recharge_level = 0;
                return new Bomb(game, decoy.x_pos, decoy.y_pos, percent_damage);
            }
            return null;
        }

        /***UPDATE METHODS***/
        public float add_hitpoints(int power_get)
        {
            // Capped at max_hitpoints, and the return value is the resulting health fraction, e.g.
            // 999 + 1 gives 1.0.
            hitpoints += power_get;
            if (hitpoints > max_hitpoints)
            {
                hitpoints = max_hitpoints;
            }
            return (float) hitpoints / (float) max_hitpoints;
        }

        public override bool take_damage(int damage)
        {
            // In godmode or while invulnerable nothing happens, yet the method still returns true.
            if (!game.godmode && invulnerable_timer == 0)
            {
                base.take_damage(damage);
                // At 0 or below the ship dies, hitpoints are clamped to 0 and it explodes;
                // otherwise it sheds two small red particles.
                if (hitpoints <= 0)
                {
                    is_dead = true;
                    hitpoints = 0;
                    explode();
                }
                else
                {
                    // Next(2) gives 0 or 1 as the starting colour index, which then cycles through
                    // 0, 1 and 2.
                    int colorselect = game.randNum.Next(2) + 0;
                    for (int i = 0; i < 2; i++)
                    {
                        game.add_particle(x, y, velocity, ParticleColor.red, ParticleSize.small, colorselect);
                        colorselect++;
                        if (colorselect > 2)
                            colorselect = 0;
                    }
                }
            }
            return true;
        }

        public void add_energy(int power_get)
        {
            energy += power_get;
            if (energy > energy_max)
                energy = energy_max;
            // The full-energy sound plays once on reaching full and again only after bomb resets
            // the level.
            if (energy_recharge_level == 0 && energy_percentage == 1)
            {
                game.play_sound("bip4");
                energy_recharge_level = 1;
            }
        }

        public void remove_energy(int power_take)
        {
            energy -= power_take;
            if (energy < 0)
            {
                energy = 0;
            }
        }

        public void bank()
        {
            //update = 15 max, 0 center, -15 min
            int new_frame = (int)(MathHelper.Lerp(0f, 15f, current_thrust.X) + 15f);

            // The two identical steps move the frame at most two per update toward the target, so
            // banking eases in instead of snapping.
            if (ship_animation_frame < new_frame)
            {
                ship_animation_frame++;
            }
            else if (ship_animation_frame > new_frame)
            {
                ship_animation_frame--;
            }

            if (ship_animation_frame < new_frame)
            {
                ship_animation_frame++;
            }
            else if (ship_animation_frame > new_frame)
            {
                ship_animation_frame--;
            }
        }

        protected void explode()
        {
            game.play_sound("explosion");
            int color = 0;
            // 5 big and then 48 small particles; the colour index carries over between the loops,
            // cycling 0, 1, 2.
            for (int i = 0; i < 5; i++)
            {
                game.add_particle(x, y, velocity, ParticleColor.red, ParticleSize.big, color);
                color++;
                if (color > 2)
                    color = 0;
            }
            for (int i = 0; i < 48; i++)
            {
                game.add_particle(x, y, velocity, ParticleColor.red, ParticleSize.small, color);
                color++;
                if (color > 2)
                    color = 0;
            }
            game.add_explosion(x, y, velocity, ExplosionType.ExplosionRed);
        }
    }
}
