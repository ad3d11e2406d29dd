/*
 * Builds an enemy that projects a beam. With a live linked ship it tethers a blue beam to that
 * ship; unlinked, it counts down and then fires one fixed-angle beam along its facing. Each update
 * drops a link whose ship has died. update_shoot_target turns the beam on inside a 100-unit band
 * around the grid and fades it outside. Reaching zero hitpoints turns its beam off, and exploding
 * adds a small blue explosion.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class EnemyBeamer : Crab
    {
        protected bool beam_source;
        protected Beam tether_beam;
        protected int beam_reactivate_timer;
        protected Vector2 beam_offset;

        /// <summary>
        /// This is true within 100 units beyond every grid edge, and it gates switching the beam on
        /// or off.
        /// </summary>
        protected bool in_tether_bounds
        {
            get
            {
                return x > -100F && x < game.grid_width + 100 && y > -100F && y < game.grid_height + 100;
            }
        }
        protected virtual Beam new_tether_beam
        {
            get
            {
                // Returns null when there is no live link, so callers check the result before
                // adding it to the game.
                if (linked_ship != null && !linked_ship.is_dead)
                        return new BeamBlue(game, this, linked_ship, beam_offset);
                return null;
            }
        }
        protected virtual Beam new_angle_beam
        {
            get
            {
                // The beam angle is the negated, wrapped facing plus a quarter turn; for a facing
                // of 0 this gives −π/2.
                return new BeamBlueAngle(game, this, -MathHelper.WrapAngle(facing + (float)(Math.PI / 2)), beam_offset);
            }
        }

        public EnemyBeamer(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle, "ray_blue")
        {
            width = 64;
            height = 64;

            collision_points = new int[,] { { 0, 0, 28 } };
            collision_points_orig = new int[1, 3];
            Array.Copy(collision_points, collision_points_orig, 3);

            hitpoints = 300;
            damage_value = 100;

            behaviors = new EnemyBehavior[] { EnemyBehavior.face_link, EnemyBehavior.waypoints, EnemyBehavior.shoot_target };

            acceleration = 0.05F;
            set_speed(2);
            turn_top_speed = 0;

            point_value = 20;

            beam_source = false;
            tether_beam = null;

            // Sets how many update calls without a link must pass before the angle beam is
            // created.
            beam_reactivate_timer = 40;

            beam_offset = new Vector2(0, -17);

            explode_particles_big = 5;
            explode_particles_small = 26;
            explode_particles_color = ParticleColor.blue;
        }
        /// <summary>
        /// After the base call, if hitpoints read 0 and this ship sources a beam, the beam is
        /// turned off. The method returns true whatever the base returned.
        /// </summary>
        public override bool take_damage(int damage)
        {
            base.take_damage(damage);
            if (hitpoints == 0)
            {
                if (beam_source)
                {
                    tether_beam.turn_off();
                }
            }
            return true;
        }
        protected override bool explode()
        {
            // The blue explosion is added only when the base reports that it exploded, and that
            // result is passed on.
            if (base.explode())
            {
                game.add_explosion(x, y, velocity, ExplosionType.ExplosionBlueSmall);
                return true;
            }
            return false;
        }

        public override void add_link(Ship ship)
        {
            // After the base records the link, a live linked ship gets a tether beam. beam_source
            // is set before the beam is created.
            base.add_link(ship);
            if (linked_ship != null && !linked_ship.is_dead)
            {
                beam_source = true;
                tether_beam = new_tether_beam;
                if (tether_beam != null)
                    game.add_beam(tether_beam);
            }
        }
        public override void linked_by(Ship ship)
        {
            base.linked_by(ship);
            // Only live ships are recorded, so a dead caller leaves any earlier link in place.
            if (ship.is_dead == false)
                linked_ship = ship;
        }
        public override void update()
        {
            base.update();
            // While unlinked, this counts the timer down to 0 and then creates one angle beam.
            // beam_source then stays true, so no second beam is made while unlinked.
            if (linked_ship == null)
            {
                if (beam_source == false)
                {
                    if (beam_reactivate_timer > 0)
                        beam_reactivate_timer--;
                    else
                    {
                        beam_source = true;
                        tether_beam = new_angle_beam;
                        if (tether_beam != null)
                            game.add_beam(tether_beam);
                    }
                }
            }
            else if(linked_ship.is_dead == true)
            {
                linked_ship = null;
                beam_source = false;
            }
        }
        public override void update_shoot_target()
        {
            // An active beam fades when the ship leaves the band, and an inactive one turns back
            // on when the ship re-enters it.
            if (beam_source == true && !tether_beam.is_dead)
            {
                if (tether_beam.active == true)
                {
                    if (!in_tether_bounds)
                        tether_beam.fade_off();
                }
                else
                {
                    if (in_tether_bounds)
                        tether_beam.turn_on();
                }
            }
        }
    }
}
