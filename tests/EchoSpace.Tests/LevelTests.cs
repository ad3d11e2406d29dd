/*
 * Plays the real game through its levels by jumping game_time to fixed boss frames, then checks
 * bosses, music, level changes, the win screen, difficulty spawns and the trial cut-off. Tests
 * that need the levels past the trial run inside Purchased, which switches Guide.IsTrialMode off
 * for one run. Private fields are read by name through GameRunner.Get, which walks base types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static EchoSpace.Tests.GameRunner;

namespace EchoSpace.Tests
{
    public class LevelTests
    {
        // Runs a test with the trial check passed, as a bought game; the game itself never does this.
        static void Purchased(Action<GameRunner> test)
        {
            Guide.IsTrialMode = false;
            try
            {
                GameThread.Run(test);
            }
            finally
            {
                // Restored in finally, even when the run fails, because later tests share Guide
                // and expect trial mode, as TrialEndsInThePurchaseScreen asserts.
                Guide.IsTrialMode = true;
            }
        }

        static string Music(GameplayScreen game)
        {
            // FileName of the private music_player shows which track the screen plays.
            return Get<string>(Get<object>(game, "music_player"), "FileName");
        }

        // Skips the level to just before its boss and returns the bosses once they come.
        static List<Ship> Boss(GameRunner run, GameplayScreen game, int boss_time)
        {
            // The game's own list object, not a copy, so it fills as the bosses spawn.
            List<Ship> bosses = Get<List<Ship>>(game, "boss_ships");
            // For 11000: game_time 10998 steps to 10999 with no boss, then to 11000 when the
            // bosses must be there, so each active frame adds one.
            game.game_time = boss_time - 2;
            run.Frame();
            Assert.Empty(bosses);
            run.Frame();
            Assert.Equal(boss_time, game.game_time);
            Assert.NotEmpty(bosses);
            Assert.Equal("boss", Music(game));
            return bosses;
        }

        [Fact]
        public void EachBossComesAtItsTimeAndItsDeathStartsTheNextLevel()
        {
            Purchased(run =>
            {
                GameplayScreen game = run.Play();
                Assert.Equal(1, game.level);
                Assert.Equal("level1", Music(game));

                Boss1 boss1 = (Boss1)Boss(run, game, 11000).Single();
                Assert.Equal(9000, Get<int>(boss1, "max_hitpoints"));
                boss1.take_damage(1000000);
                // Pins the delay exactly: still level 1 after 240 frames, level 2 on the 241st.
                run.Hold(240);
                Assert.Equal(1, game.level);
                run.Frame();
                Assert.Equal(2, game.level);
                Assert.Equal("level2", Music(game));

                List<Ship> pair = Boss(run, game, 12200);
                Assert.Equal(2, pair.OfType<Boss2>().Count());
                // pair is the game's live list, so pair[0] is read again at the second kill and
                // names whatever boss the game holds first by then.
                pair[0].take_damage(1000000);
                run.Hold(250);
                Assert.Equal(2, game.level);
                pair[0].take_damage(1000000);
                run.Until(() => game.level == 3, 260);
                Assert.Equal("level3", Music(game));

                Boss3 boss3 = (Boss3)Boss(run, game, 13700).Single();
                Assert.Equal(5, boss3.get_children().OfType<Boss3Leg>().Count());
            });
        }

        [Fact]
        public void KillingTheLastBossWinsAndAnyKeyGoesBackToTheMenu()
        {
            Purchased(run =>
            {
                GameplayScreen game = run.Play();
                // Jumps straight to level 3, so Boss finds the level 3 boss at 13700.
                game.start_level(3);
                Ship boss3 = Boss(run, game, 13700).Single();
                boss3.take_damage(1000000);
                Assert.All(boss3.get_children(), leg => Assert.True(leg.is_dead));

                WinScreen win = run.Active<WinScreen>();
                // After the win, the level object has been replaced by a LevelWin.
                Assert.IsType<LevelWin>(Get<Level>(game, "game_level"));
                Assert.Equal("you_win", Get<string>(Get<object>(win, "music_player"), "FileName"));

                // Pad B serves as the any key here.
                run.Press(button: Buttons.B);
                run.Active<Menu>();
                Assert.Null(run.Find<GameplayScreen>());
                Assert.Null(run.Find<WinScreen>());
            });
        }

        [Fact]
        public void DifficultyChoosesWhatSpawns()
        {
            // level 1 sends five duds from below at frame 400 on expert only
            foreach (Difficulty difficulty in new[] { Difficulty.easy, Difficulty.expert })
            {
                GameThread.Run(run =>
                {
                    GameplayScreen game = run.Play(difficulty);
                    List<Ship> enemies = Get<List<Ship>>(game, "enemy_ships");
                    // Each difficulty gets a fresh game from its own GameThread.Run; frame 401 is
                    // one step after the spawn.
                    run.Until(() => game.game_time == 401, 500);
                    Assert.Equal(difficulty == Difficulty.expert ? 5 : 0, enemies.Count(enemy => enemy.y_pos < 0));
                });
            }

            // Formation is checked without a game: advanced gives three spawns, expert six.
            Assert.Equal(3, Formation.beam_streak_up(0, Difficulty.advanced, 400).spawns.Length);
            Assert.Equal(6, Formation.beam_streak_up(0, Difficulty.expert, 400).spawns.Length);
        }

        [Fact]
        public void TrialEndsInThePurchaseScreen()
        {
            Assert.True(Guide.IsTrialMode);
            GameThread.Run(run =>
            {
                GameplayScreen game = run.Play();
                game.game_time = 11290;
                PurchaseScreen purchase = run.Active<PurchaseScreen>();
                // The trial cut-off leaves game_time at 11301 once the purchase screen covers the
                // game, and 120 more frames keep it there.
                Assert.Equal(11301, game.game_time);
                run.Hold(120);
                Assert.Equal(11301, game.game_time);

                // nobody is signed in: the purchase fails with an error, OK returns
                run.Press(Keys.Enter);
                run.Active<PurchaseErrorScreen>();
                run.Press(Keys.Enter);
                // The error popup closes back onto the same purchase screen instance.
                Assert.Same(purchase, run.Active<PurchaseScreen>());
                Assert.True(Guide.IsTrialMode);

                // Esc does nothing here; Quit to Main Menu asks, then goes back
                run.Press(Keys.Escape);
                run.Frame();
                Assert.Same(purchase, run.Top<PurchaseScreen>());
                // Down moves to the second option, Quit to Main Menu.
                run.Press(Keys.Down);
                run.Press(Keys.Enter);
                run.Active<ConfirmQuit>();
                run.Press(Keys.Enter);
                run.Active<Menu>();
                Assert.Null(run.Find<GameplayScreen>());
            });
        }
    }
}
