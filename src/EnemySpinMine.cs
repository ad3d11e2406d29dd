/*
 * A mine enemy that drifts forward while spinning a short yellow beam around itself, and bursts
 * into eight slugs when destroyed. The constructor creates the beam and registers it with the
 * game, and from then on the mine drives it. Each update turns the mine's angle by spin_speed,
 * passes that angle to the beam and updates the beam. It fades the beam off or turns it on as the
 * mine leaves or re-enters bounds. EnemySpinMineRev only flips the spin direction.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EchoSpace
{
    //Enemy with a rotating beam and bullet burst on death
    public class EnemySpinMine : Enemy
    {
        protected int seek_time;

        /// <summary>
        /// The game also holds this beam through add_beam, but the mine sets its angle and calls
        /// its update.
        /// </summary>
        BeamAngle[] beams;

        protected float spin_speed;

        public EnemySpinMine(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle)
        {
            sprite_texture = game.get_texture("drone");
            center = new Vector2(64, 64);

            width = 80;
            height = 80;

            collision_points = new int[,] { { 0, 0, 35 } };

            collision_points_orig = new int[1, 3];

            System.Array.Copy(collision_points, collision_points_orig, 0 + 3);

            damage_value = 100;

            hitpoints = 50;

            behaviors = new EnemyBehavior[] { EnemyBehavior.move_forward };

            acceleration = 0.15f;
            top_speed = 5;
            // Starts at a quarter of top speed: 5 / 4 = 1.25 along the start angle.
            velocity = new Vector2(top_speed / 4.0f * (float)Math.Cos(start_angle), top_speed / 4.0f * (float)Math.Sin(start_angle));

            point_value = 5;

            // One beam, at angle 0 with offset (0, -40) relative to the mine.
            beams = new BeamAngle[]
            {
                new BeamYellowShortAngle(game, this, 0.0f, new Vector2(0, -40))
            };
            game.add_beam(beams[0]);

            // At 0.02 radians per update, a full turn takes about 314 updates (2π / 0.02).
            spin_speed = 0.02f;

            explode_particles_big = 3;
            explode_particles_small = 18;
            explode_particles_color = ParticleColor.purple;
        }

        protected override bool explode()
        {
            if (base.explode())
            {
                game.add_explosion(x, y, velocity, ExplosionType.ExplosionRedSmall);

                // In the last slug, π + 3π/4 = 7π/4, which points up and to the right to match its
                // (+25, -25) offset.
                float diagonal_angle = (float)Math.PI * 3.0f / 4.0f;

                // Eight slugs ring the mine, each aimed away from its center. Four sit on the axes
                // at 40 pixels, and four sit on the diagonals at (±25, ±25), about 35 pixels out.
                // Since y grows downward, π/2 points down.
                Bullet[] bullets =
                {
                    new BigSlug(game, x, y - 40, (float)Math.PI * 3.0f / 2.0f),
                    new BigSlug(game, x - 25, y - 25, (float)Math.PI * 5.0f / 4.0f),
                    new BigSlug(game, x - 40, y, (float)Math.PI * 1.0f),
                    new BigSlug(game, x - 25, y + 25, (float)Math.PI * 3.0f / 4.0f),
                    new BigSlug(game, x, y + 40, (float)Math.PI * 1.0f / 2.0f),
                    new BigSlug(game, x + 25, y + 25, (float)Math.PI * 1.0f / 4.0f),
                    new BigSlug(game, x + 40, y, (float)Math.PI * 0.0f),
                    new BigSlug(game, x + 25, y - 25, (float)Math.PI * 1.0f + diagonal_angle) 
                };

                foreach (Bullet b in bullets)
                    game.add_bullet(b);

                return true;
            }
            return false;
        }
        

        public override void update()
        {
            base.update();

            // WrapAngle keeps angle within -π..π so that it doesn't grow without bound.
            angle = MathHelper.WrapAngle(spin_speed + angle);

            // The beam is driven only while it exists and is alive; after that the mine leaves it
            // alone.
            if (beams[0] != null && !beams[0].is_dead)
            {
                beams[0].update_angle(angle);
                beams[0].update();

                // Acts only on a change: it fades the beam when it is active and the mine is out
                // of bounds, and turns it on when it is inactive and the mine is back in bounds.
                if (beams[0].active && !in_bounds)
                    beams[0].fade_off();

                else if (!beams[0].active && in_bounds)
                    beams[0].turn_on();
            }
        }
    }

    //Same as normal non-reverse, but spins clockwise
    public class EnemySpinMineRev : EnemySpinMine
    {
        public EnemySpinMineRev(GameplayScreen parent, float start_x, float start_y, float start_angle)
            : base(parent, start_x, start_y, start_angle)
        {
            spin_speed = -0.02f;
        }
    }
}
