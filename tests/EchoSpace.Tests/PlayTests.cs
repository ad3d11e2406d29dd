/*
 * Plays real games through GameRunner and checks flying, the movable weapon (the ship's decoy),
 * bombs, teleports, enemies, beams, lives and the pause menu. Positions are grid units in which y
 * grows upward, and private fields such as mouse_active, player_bombs and invulnerable_timer are
 * read or set by name with Get and Set. Each Hold step runs a frame and then hands that step's
 * input to the top active screen.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static EchoSpace.Tests.GameRunner;

namespace EchoSpace.Tests
{
    public class PlayTests
    {
        /// <summary>
        /// Position as a vector, so ship and weapon can be compared with Equal and Distance.
        /// </summary>
        static Vector2 At(Actor actor)
        {
            return new Vector2(actor.x_pos, actor.y_pos);
        }

        [Fact]
        public void ShipFliesByKeysAndWeaponFollowsMouseOrStick()
        {
            GameThread.Run(run =>
            {
                GameplayScreen game = run.Play(mouse: true);
                // Starting the game by mouse carries mouse_active into the gameplay screen.
                Assert.True(Get<bool>(game, "mouse_active"));
                PlayerShipSolid ship = (PlayerShipSolid)game.get_player_ship();
                CurorAim cursor = Get<CurorAim>(game, "cursor_aim");
                Assert.False(Get<bool>(cursor, "show"));

                // the weapon follows the mouse, and the aim cursor shows while it moves
                run.Hold(60, move: new Point(700, 300));
                // Each Hold step's Press sets the last mouse X to -1, so the pointer reads as
                // moving at (700, 300) on all 60 frames.
                Assert.True(ship.decoy.x_pos > 600);
                Assert.True(Get<bool>(cursor, "show"));
                // The system cursor is hidden during play.
                Assert.False(run.game.IsMouseVisible);

                // it hides again once the mouse rests, and the weapon rests on it
                run.Hold(240);
                Assert.False(Get<bool>(cursor, "show"));
                // With no move the mouse rests at window (0, 0), which puts the weapon at grid (0,
                // 600): window y runs down, grid y up.
                Assert.InRange(Vector2.Distance(new Vector2(0, 600), At(ship.decoy)), 0, 1);

                // the right stick takes the weapon over from the mouse
                run.Hold(1, right_stick: new Vector2(1, 0));
                // One frame of right stick is enough to clear mouse_active.
                Assert.False(Get<bool>(game, "mouse_active"));
                float decoy_x = ship.decoy.x_pos;
                run.Hold(20, right_stick: new Vector2(1, 0));
                Assert.True(ship.decoy.x_pos > decoy_x + 50);

                float ship_x = ship.x_pos;
                float ship_y = ship.y_pos;
                run.Hold(20, Keys.D);
                // D moves the ship right and the Up arrow raises y_pos.
                Assert.True(ship.x_pos > ship_x + 50);
                run.Hold(20, Keys.Up);
                Assert.True(ship.y_pos > ship_y + 50);
            });
        }

        [Fact]
        public void BombNeedsEnergyAndTeleportNeedsRecharge()
        {
            GameThread.Run(run =>
            {
                GameplayScreen game = run.Play();
                PlayerShipSolid ship = (PlayerShipSolid)game.get_player_ship();
                List<Bomb> bombs = Get<List<Bomb>>(game, "player_bombs");

                // A click before the energy is filled drops no bomb.
                run.Press(click: new Point(400, 300));
                Assert.Empty(bombs);
                // Filled by hand; the trigger then drops one bomb and spends the whole bar.
                ship.energy = ship.energy_max;
                run.Press(button: Buttons.RightTrigger);
                Assert.Single(bombs);
                Assert.Equal(0, ship.energy);

                // the weapon flies off, the ship teleports to it once recharged
                run.Hold(30, right_stick: new Vector2(1, 0));
                // percent_teleport reaching 1 marks the recharge; a right click then moves the
                // ship onto the weapon.
                run.Until(() => ship.percent_teleport >= 1);
                run.Press(right_click: true);
                Assert.Equal(At(ship.decoy), At(ship));

                run.Hold(30, right_stick: new Vector2(-1, 0));
                Vector2 before = At(ship);
                run.Press(button: Buttons.LeftShoulder);
                // The teleport was just spent, so LeftShoulder before recharging leaves the ship
                // where it was.
                Assert.Equal(before, At(ship));
                run.Until(() => ship.percent_teleport >= 1);
                // LeftTrigger teleports once recharged.
                run.Press(button: Buttons.LeftTrigger);
                Assert.Equal(At(ship.decoy), At(ship));

                // Space brings the weapon back to the ship
                run.Hold(30, right_stick: new Vector2(0, 1));
                // Holding the stick up first parts weapon and ship, so the recall can be seen.
                Assert.NotEqual(At(ship), At(ship.decoy));
                run.Press(Keys.Space);
                Assert.Equal(At(ship), At(ship.decoy));
            });
        }

        [Fact]
        public void EnemiesTurnToRamAndBeamsHurtWhereTheyAreDrawn()
        {
            GameThread.Run(run =>
            {
                GameplayScreen game = run.Play();
                Ship ship = game.get_player_ship();

                // a peon shooter heading past the ship turns towards it
                EnemyPeonShooter shooter = new EnemyPeonShooter(game, ship.x_pos, ship.y_pos + 300, 0);
                game.add_enemy(shooter);
                run.Hold(30);
                // Starting 300 above the ship at angle 0, the shooter's angle has dropped below
                // -0.2 after 30 frames.
                Assert.True(shooter.angle < -0.2f);

                // a short beam hurts along its own short length only
                Enemy near = new EnemyPeon(game, 160, 300, 0);
                Enemy far = new EnemyPeon(game, 600, 300, 0);
                // Owner at x 100 with angle 0: near at 160 is on the short beam, far at 600 is
                // past its end.
                Beam beam = new BeamYellowShortAngle(game, new EnemyPeon(game, 100, 300, 0), 0);
                beam.turn_on();
                // Updated directly and never added to the game, so only the beam's own logic runs
                // for 60 steps.
                for (int frame = 0; frame < 60; frame++)
                    beam.update();
                Assert.True(beam.collide(near));
                Assert.False(beam.collide(far));

                // its cap is turned as its flares are
                BeamCap cap = Get<BeamCap[]>(beam, "beam_caps")[0];
                // A flare spawned at near is compared with the beam's first cap.
                float flare_rotation = Get<AnimatedTexture>(beam.spawn_flare(near.position), "animation").rotation;
                Assert.Equal(flare_rotation, Get<AnimatedTexture>(cap, "animation").rotation);
            });
        }

        [Fact]
        public void LevelScriptSpawnsEnemiesThatTakeAndDealDamage()
        {
            GameThread.Run(run =>
            {
                GameplayScreen game = run.Play();
                PlayerShipSolid ship = (PlayerShipSolid)game.get_player_ship();
                List<Ship> enemies = Get<List<Ship>>(game, "enemy_ships");

                // Level 1's first two enemies are duds that come no sooner than frame 300.
                run.Until(() => enemies.Count >= 2, 400);
                Assert.True(game.game_time >= 300);
                Assert.All(enemies, enemy => Assert.IsType<EnemyDud>(enemy));

                // the weapon kills the enemy it touches, with particles and points
                Enemy target = (Enemy)enemies[0];
                int score = game.player_score.score;
                for (int frame = 0; frame < 120 && !target.is_dead; frame++)
                {
                    // Moved each frame onto the weapon through its private x and y, for up to 120
                    // frames, until the weapon kills it.
                    Set(target, "x", ship.decoy.x_pos);
                    Set(target, "y", ship.decoy.y_pos);
                    run.Frame();
                }
                Assert.True(target.is_dead);
                Assert.DoesNotContain(target, enemies);
                Assert.True(game.player_score.score >= score + target.point_value);
                // Fewer particles available than the pool's length means the kill took some from
                // the pool.
                Assert.True(game.particles_available.Count < game.particles.Length);

                // an enemy that rams the ship hurts it
                Enemy rammer = (Enemy)enemies[0];
                Set(rammer, "x", ship.x_pos);
                Set(rammer, "y", ship.y_pos);
                run.Frame();
                // One frame of overlap with the ship is enough for a hit.
                Assert.True(ship.percent_hitpoints < 1);
            });
        }

        [Fact]
        public void DeathCostsALifeAndTheLastOneEndsTheGame()
        {
            GameThread.Run(run =>
            {
                GameplayScreen game = run.Play();
                for (int life = 3; life > 0; life--)
                {
                    PlayerShipSolid ship = (PlayerShipSolid)game.get_player_ship();
                    // Zeroing invulnerable_timer lets the damage land even on a freshly spawned
                    // ship.
                    Set(ship, "invulnerable_timer", 0);
                    ship.take_damage(100000);
                    run.Frame();
                    Assert.Equal(life - 1, game.player_lives.get_lives());
                    // Death replaces the player ship with a new object.
                    Assert.NotSame(ship, game.get_player_ship());
                    if (life > 1)
                    {
                        // Space respawns sooner than the timer
                        Assert.False(Get<bool>(game, "player_spawned"));
                        // Sixty frames in, Space respawns the ship one frame later.
                        run.Hold(60);
                        run.Press(Keys.Space);
                        run.Frame();
                        Assert.True(Get<bool>(game, "player_spawned"));
                    }
                }

                GameOver over = run.Active<GameOver>();
                Assert.StartsWith("Tip:", Get<string>(over, "tip_text"));
                // GameOver takes the focus, so the gameplay screen no longer counts as active.
                Assert.False(game.IsActive);
                run.Press(Keys.Enter);
                run.Active<Menu>();
                Assert.Null(run.Find<GameplayScreen>());
            });
        }

        [Fact]
        public void PauseStopsTheGameAndOffersResumeQuitAndExit()
        {
            GameThread.Run(run =>
            {
                GameplayScreen game = run.Play();
                run.Press(Keys.Escape);
                run.Active<PauseMenuScreen>();
                int paused_at = game.game_time;
                run.Hold(30);
                Assert.Equal(paused_at, game.game_time);

                // Enter on the first option, Resume, closes the pause menu; two frames after it is
                // gone, game_time has moved on.
                run.Press(Keys.Enter);
                run.Until(() => run.Find<PauseMenuScreen>() == null);
                run.Hold(2);
                Assert.True(game.game_time > paused_at);

                // Quit asks first; Cancel goes back to the pause menu
                run.Press(button: Buttons.Start);
                // Start on the pad pauses as Esc does.
                PauseMenuScreen pause = run.Active<PauseMenuScreen>();
                // Down moves to the second option, Quit.
                run.Press(Keys.Down);
                run.Press(Keys.Enter);
                run.Active<ConfirmQuit>();
                run.Press(Keys.Escape);
                Assert.Same(pause, run.Active<PauseMenuScreen>());

                // Exit Game asks too
                run.Press(Keys.Down);
                // The pause menu kept Quit selected, so the Down before this reaches Exit Game.
                run.Press(Keys.Enter);
                run.Active<ConfirmExit>();
                // Down picks Cancel in the confirm screen.
                run.Press(Keys.Down);
                run.Press(Keys.Enter);
                Assert.Same(pause, run.Active<PauseMenuScreen>());

                // OK on Quit goes back to the main menu
                run.Press(Keys.Up);
                // The Up before this goes from Exit Game back to Quit.
                run.Press(Keys.Enter);
                run.Active<ConfirmQuit>();
                run.Press(Keys.Enter);
                run.Active<Menu>();
                Assert.Null(run.Find<GameplayScreen>());
                // The star background screen stays under the menu after quitting.
                Assert.NotNull(run.Find<MenuStars>());
            });
        }
    }
}
