/*
 * Makes a large Jelly that, when it first comes within 100 units of the grid, spawns three yellow
 * angle beams from points on its body. The beams spread 0.75 radians either side of its heading.
 * From then on it updates them itself each time update_shoot_target runs. Creation is guarded by
 * beams_active, so it happens once. Exploding adds a large blue explosion.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace
{
    public class EnemyWizard : Jelly
    {
        private BeamAngle beam1;
        private BeamAngle beam2;
        private BeamAngle beam3;
        private bool beams_active;

        protected bool in_tether_bounds
        {
            get
            {
                // This is the same 100-unit margin test that EnemyBeamer uses.
                return x > -100F && x < game.grid_width + 100 && y > -100F && y < game.grid_height + 100;
            }
        }
        public EnemyWizard(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle, 2)
        {
            width = 256;
            height = 256;
            collision_points = new int[,] { { 0, -50, 95 } };
            collision_points_orig = new int[1, 3];
            Array.Copy(collision_points, collision_points_orig, 3);

            turn_lock = 0;
            turn_accel = 0.002F;

            acceleration = 0.003F;
            top_speed = 0.8F;
            // The ship starts moving at its top speed along the start angle.
            velocity = new Vector2(top_speed * (float)Math.Cos(start_angle), top_speed * (float)Math.Sin(start_angle));

            hitpoints = 1600;
            damage_value = 200;

            shoot_speed = 60;

            point_value = 350;

            beams_active = false;

            explode_particles_big = 28;
            explode_particles_small = 90;
            explode_particles_color = ParticleColor.blue;
        }
        protected override bool explode()
        {
            if (base.explode())
            {
                game.add_explosion(x, y, velocity, ExplosionType.ExplosionBlue);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The beam angles are fixed from the heading at creation: at angle 0 they are −0.75, 0 and
        /// 0.75 radians. The offsets put the outer beams left and right of the center one, which
        /// sits farther out at −110.
        /// </summary>
        private void add_beams()
        {
            //initialize beams
            beam1 = new BeamYellowAngle(game, this, angle - 0.75F, new Vector2(-70, -85));
            beam2 = new BeamYellowAngle(game, this, angle, new Vector2(0, -110));
            beam3 = new BeamYellowAngle(game, this, angle + 0.75F, new Vector2(75, -85));
            // Each beam is switched on and then registered with the game. beams_active is set last
            // so later calls take the update branch.
            beam1.turn_on();
            beam2.turn_on();
            beam3.turn_on();
            game.add_beam(beam1);
            game.add_beam(beam2);
            game.add_beam(beam3);
            beams_active = true;
        }
        public override void update_shoot_target()
        {
            // Once created, the beams are updated from this call every time it runs.
            if (beams_active)
            {
                beam1.update();
                beam2.update();
                beam3.update();
            }
            else
            {
                if (in_tether_bounds)
                {
                    add_beams();
                }
            }
        }
    }
}
