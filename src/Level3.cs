/*
 * Describes one stage as data: a list of timed enemy spawns followed by a boss. The constructor
 * passes the GameplayScreen to Level, then sets boss_time, next_level and the events array. Some
 * Event objects are built inline from Spawn arrays and others come ready-made from Formation
 * helpers. Each Event carries a Difficulty and a second argument that rises through the list
 * toward boss_time. add_boss places a Boss3 after the base behaviour has run. Nothing shown here
 * advances that count or spawns anything itself; the code only describes what to spawn, when and
 * for which Difficulty.
 */
using System;
using Microsoft.Xna.Framework;

namespace EchoSpace
{
    /// <summary>
    /// Level3 declares no fields of its own; it writes the inherited members boss_time, next_level
    /// and events, and reads the inherited game in add_boss.
    /// </summary>
    public class Level3 : Level
    {
        /// <summary>
        /// Inside this body, game is the constructor parameter, not the inherited member. Each
        /// Formation call that takes game.difficulty receives the value it holds while this
        /// constructor runs. Entries written with a fixed Difficulty.easy, advanced or expert
        /// ignore game.difficulty; for example, square_wave alternates easy and expert, and the
        /// first two wipe calls use easy while later ones use game.difficulty.
        /// </summary>
        public Level3(GameplayScreen game)
            : base(game)
        {
            // 13700 is above every second argument in the events array. The last entries sit at
            // 13070, so 13700 - 13070 = 630 units separate them from boss_time. An entry placed
            // above 13700 would fall after the boss time.
            boss_time = 13700;
            // A plain integer naming the following level; a change to the level order has to be
            // made here by hand.
            next_level = 4;
            // Entries are in non-decreasing order of their second argument, from 200 to 13070, and
            // many share a value, such as the four at 200; insert new ones in place to keep that
            // order. Layouts mirror about x = 400: 90 with 710, 30/90/150 with 650/710/770, 370
            // with 430, and -400 with 1200 each sum to 800. Most angles follow the entry edge:
            // +π/2 at y -100, -π/2 at y 700 or 800, 0 from negative x, and π from x 900 or 1000.
            // Paired EnemyBeamer spawns share a tag such as "beam1", placed in the first string
            // slot of one and the second slot of the other.
            events = new Event[]
            {
                //First Round: 0 - 1300
                new Event(Difficulty.easy, 200, new Spawn[] 
                { 
                    new Spawn("EnemySpinMine", 400, 700),
                }, 5, 110),

                Formation.beam_streak_up(200, game.difficulty, 90),
                new Event(Difficulty.expert, 200, new Spawn[] 
                { 
                    new Spawn("EnemyShooter", 30, -100, (float)Math.PI / 2f, 2.5f),
                    new Spawn("EnemyShooter", 90, -100, (float)Math.PI / 2f, 2.5f),
                    new Spawn("EnemyShooter", 150, -100, (float)Math.PI / 2f, 2.5f),
                }),
                
                Formation.beam_streak_up_shoot(200, game.difficulty, 710),
                Formation.beam_streak_up_shoot(400, game.difficulty, 90),
                Formation.beam_streak_up(400, game.difficulty, 710),

                new Event(Difficulty.expert, 400, new Spawn[] 
                { 
                    new Spawn("EnemyShooter", 650, -100, (float)Math.PI / 2f, 2.5f),
                    new Spawn("EnemyShooter", 710, -100, (float)Math.PI / 2f, 2.5f),
                    new Spawn("EnemyShooter", 770, -100, (float)Math.PI / 2f, 2.5f),
                }),
                
                Formation.beam_streak_up(600, game.difficulty, 90),

                new Event(Difficulty.expert, 600, new Spawn[] 
                { 
                    new Spawn("EnemyShooter", 30, -100, (float)Math.PI / 2f, 2.5f),
                    new Spawn("EnemyShooter", 90, -100, (float)Math.PI / 2f, 2.5f),
                    new Spawn("EnemyShooter", 150, -100, (float)Math.PI / 2f, 2.5f),
                }),

                Formation.beam_streak_up_shoot(600, game.difficulty, 710),
                Formation.beam_streak_up_shoot(800, game.difficulty, 90),
                Formation.beam_streak_up(800, game.difficulty, 710),

                new Event(Difficulty.expert, 800, new Spawn[] 
                { 
                    new Spawn("EnemyShooter", 650, -100, (float)Math.PI / 2f, 2.5f),
                    new Spawn("EnemyShooter", 710, -100, (float)Math.PI / 2f, 2.5f),
                    new Spawn("EnemyShooter", 770, -100, (float)Math.PI / 2f, 2.5f),
                }),

                //DOUBLE TROUBLE TIME!!
                Formation.square_wave(1200, Difficulty.easy),
                new Event(Difficulty.advanced, 1350, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", 300, 700, -(float)Math.PI / 2f, "atrain", "atrain"),
                }, 8, 15),
                Formation.square_wave(1350, Difficulty.expert),
                new Event(Difficulty.advanced, 1500, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", 200, -100, (float)Math.PI / 2f, "btrain", "btrain"),
                }, 8, 15),
                Formation.square_wave(1500, Difficulty.easy),
                new Event(Difficulty.advanced, 1650, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", 600, -100, (float)Math.PI / 2f, "btrain", "btrain"),
                }, 8, 15),
                Formation.square_wave(1650, Difficulty.expert),
                new Event(Difficulty.advanced, 1800, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", 300, 700, -(float)Math.PI / 2f, "atrain", "atrain"),
                }, 8, 15),
                Formation.square_wave(1800, Difficulty.easy),

                new Event(Difficulty.easy, 2300, new Spawn[]
                {
                    new Spawn("EnemyMage", 600, 700, -(float)Math.PI / 2f),
                    new Spawn("EnemyBerserker", 400, 700, -(float)Math.PI / 2f),
                }),
                new Event(Difficulty.expert, 2300, new Spawn[]
                {
                    new Spawn("EnemyGunship", 600, -100, (float)Math.PI / 2f),
                }),
                new Event(Difficulty.advanced, 2400, new Spawn[]
                {
                    new Spawn("EnemyMage", 400, -100, (float)Math.PI / 2f),
                    new Spawn("EnemyBerserker", 300, -100, (float)Math.PI / 2f),
                }),
                new Event(Difficulty.easy, 2500, new Spawn[]
                {
                    new Spawn("EnemyGunship", 100, 700, -(float)Math.PI / 2f),
                }),
                new Event(Difficulty.expert, 2500, new Spawn[]
                {
                    new Spawn("EnemyBerserkerShooter", 500, 700, -(float)Math.PI / 2f),
                }, 2, 50),
                new Event(Difficulty.advanced, 2600, new Spawn[]
                {
                    new Spawn("EnemyMage", -200, 300, 0),
                    new Spawn("EnemyMage", 1000, 300, (float)Math.PI),
                }),
                new Event(Difficulty.easy, 2700, new Spawn[]
                {
                    new Spawn("EnemyMage", 600, 700, -(float)Math.PI / 2f),
                    new Spawn("EnemyBerserker", 400, 700, -(float)Math.PI / 2f),
                }),
                new Event(Difficulty.expert, 2700, new Spawn[]
                {
                    new Spawn("EnemyGunship", 400, -100, (float)Math.PI / 2f),
                }),
                new Event(Difficulty.advanced, 2850, new Spawn[]
                {
                    new Spawn("EnemyBerserker", 400, 700, -(float)Math.PI / 2f),
                }),

                new Event(Difficulty.easy, 2900, new Spawn[]
                {
                    new Spawn("EnemyBeamer", -400, 800, -(float)Math.PI / 2f, "beam1", "", Waypoint.dodge_middle_left, new Vector2(-770, 0), 1, 0, 3.0f, 0.15f),
                }, 10, 50),
                new Event(Difficulty.easy, 2900, new Spawn[]
                {
                    new Spawn("EnemyBeamer", 370, 800, -(float)Math.PI / 2f, "", "beam1", Waypoint.dodge_middle_left, new Vector2(0, 0), 1, 0, 3.0f, 0.15f),
                }, 10, 50),
                new Event(Difficulty.easy, 2900, new Spawn[]
                {
                    new Spawn("EnemyBeamer", 1200, 800, -(float)Math.PI / 2f, "beam2", "", Waypoint.dodge_middle_right, new Vector2(770, 0), 1, 0, 3.0f, 0.15f),
                }, 10, 50),
                new Event(Difficulty.easy, 2900, new Spawn[]
                {
                    new Spawn("EnemyBeamer", 430, 800, -(float)Math.PI / 2f, "", "beam2", Waypoint.dodge_middle_right, new Vector2(0, 0), 1, 0, 3.0f, 0.15f),
                }, 10, 50),
                new Event(Difficulty.advanced, 2900, new Spawn[]
                {
                    new Spawn("EnemyBeamer", 370, 800, -(float)Math.PI / 2f, "beam3", "", Waypoint.dodge_middle_left, new Vector2(0, 0), 1, 0, 3.0f, 0.15f),
                }, 3, 148),
                new Event(Difficulty.advanced, 2900, new Spawn[]
                {
                    new Spawn("EnemyBeamer", 430, 800, -(float)Math.PI / 2f, "", "beam3", Waypoint.dodge_middle_right, new Vector2(0, 0), 1, 0, 3.0f, 0.15f),
                }, 3, 148),

                new Event(Difficulty.advanced, 2900, new Spawn[]
                {
                    new Spawn("EnemyPeon", 400, -100, (float)Math.PI / 2f),
                }),
                new Event(Difficulty.expert, 2974, new Spawn[]
                {
                    new Spawn("EnemyPeon", 400, -100, (float)Math.PI / 2f),
                }, 3, 148),
                new Event(Difficulty.easy, 3048, new Spawn[]
                {
                    new Spawn("EnemyPeon", 400, -100, (float)Math.PI / 2f),
                }, 2, 148),

                new Event(Difficulty.easy, 3600, new Spawn[]
                {
                    new Spawn("EnemyWizard", 200, 800, -(float)Math.PI / 2f),
                    new Spawn("EnemyWizard", 600, -200, (float)Math.PI / 2f),
                }),
                new Event(Difficulty.advanced, 3600, new Spawn[]
                {
                    new Spawn("EnemyBerserkerShooter", 100, -100, (float)Math.PI / 2f),
                    new Spawn("EnemyBerserkerShooter", 700, 700, -(float)Math.PI / 2f),
                    new Spawn("EnemyBerserkerShooter", 100, -100, (float)Math.PI / 2f),
                    new Spawn("EnemyBerserkerShooter", 700, 700, -(float)Math.PI / 2f),
                }, 150),
                new Event(Difficulty.expert, 3600, new Spawn[]
                {
                    new Spawn("EnemyGunship", 400, 750, -(float)Math.PI / 2f),
                    new Spawn("EnemyGunship", 400, -150, (float)Math.PI / 2f),
                }, 300),

                Formation.h_beam(4375, game.difficulty),

                new Event(Difficulty.easy, 4400, new Spawn[]
                {
                    new Spawn("EnemyMage", 200, -220, ((float)Math.PI / 2f) + 0.2f, 1.5f),
                    new Spawn("EnemyMage", 600, -220, ((float)Math.PI / 2f) - 0.2f, 1.5f),
                }),
                new Event(Difficulty.advanced, 4400, new Spawn[]
                {
                    new Spawn("EnemyMage", 300, -210, ((float)Math.PI / 2f) + 0.1f, 1.5f),
                    new Spawn("EnemyMage", 400, -200, ((float)Math.PI / 2f), 1.5f),
                }),
                new Event(Difficulty.expert, 4400, new Spawn[]
                {
                    new Spawn("EnemyMage", 500, -210, ((float)Math.PI / 2f) - 0.1f, 1.5f),
                }),

                Formation.h_beam(4650, game.difficulty),

                new Event(Difficulty.easy, 4800, new Spawn[]
                {
                    new Spawn("EnemyMage", 300, -210, ((float)Math.PI / 2f) + 0.1f, 1.5f),
                    new Spawn("EnemyMage", 400, -200, ((float)Math.PI / 2f), 1.5f),
                    new Spawn("EnemyMage", 600, -220, ((float)Math.PI / 2f) - 0.2f, 1.5f),
                }),
                new Event(Difficulty.advanced, 4800, new Spawn[]
                {
                    new Spawn("EnemyMage", 500, -210, ((float)Math.PI / 2f) - 0.1f, 1.5f),
                }),
                new Event(Difficulty.expert, 4800, new Spawn[]
                {
                    new Spawn("EnemyMage", 200, -220, ((float)Math.PI / 2f) + 0.2f, 1.5f),
                }),

                Formation.h_beam(4925, game.difficulty),

                new Event(Difficulty.easy, 5100, new Spawn[]
                {
                    new Spawn("EnemyMage", 200, -220, ((float)Math.PI / 2f) + 0.2f, 1.5f),
                    new Spawn("EnemyMage", 600, -220, ((float)Math.PI / 2f) - 0.2f, 1.5f),
                }),
                new Event(Difficulty.advanced, 5100, new Spawn[]
                {
                    new Spawn("EnemyMage", 300, -210, ((float)Math.PI / 2f) + 0.1f, 1.5f),
                    new Spawn("EnemyMage", 500, -210, ((float)Math.PI / 2f) - 0.1f, 1.5f),
                }),
                new Event(Difficulty.expert, 5100, new Spawn[]
                {
                    new Spawn("EnemyMage", 400, -200, ((float)Math.PI / 2f), 1.5f),
                }),

                Formation.h_beam(5200, Difficulty.advanced),

                new Event(Difficulty.easy, 5600, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", 300, 700, -(float)Math.PI / 2f, "atrain", "atrain"),
                }, 8, 15),
                new Event(Difficulty.advanced, 5600, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", -100, 100, (0), "dtrain", "dtrain"),
                }, 8, 15),
                new Event(Difficulty.expert, 5675, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", 550, -100, (0), "dtrain", "dtrain"),
                }, 8, 15),
                new Event(Difficulty.easy, 5750, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", 200, -100, (float)Math.PI / 2f, "btrain", "btrain"),
                }, 8, 15),
                new Event(Difficulty.advanced, 5750, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", 900, 400, (float)Math.PI, "etrain", "etrain"),
                }, 8, 15),
                new Event(Difficulty.expert, 5825, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", 400, 700, -(float)Math.PI / 2f, "atrain", "atrain"),
                }, 8, 15),
                new Event(Difficulty.easy, 5900, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", -100, 300, (0), "ctrain", "ctrain"),
                }, 8, 15),
                new Event(Difficulty.advanced, 5900, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", 600, 700, -(float)Math.PI / 2f, "ftrain", "ftrain"),
                }, 8, 15),
                new Event(Difficulty.expert, 5975, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", 400, -100, -(float)Math.PI / 2f, "atrain", "atrain"),
                }, 8, 15),
                new Event(Difficulty.easy, 6050, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", 900, 300, (float)Math.PI, "gtrain", "gtrain"),
                }, 8, 15),
                new Event(Difficulty.advanced, 6050, new Spawn[]
                {
                    new Spawn("EnemyPeonFollower", 200, -100, (float)Math.PI / 2f, "htrain", "htrain"),
                }, 8, 15),

                new Event(Difficulty.advanced, 6100, new Spawn[]
                {
                    new Spawn("EnemyShooter", 300, 700, -(float)Math.PI / 2f),
                }, 3, 200),
                new Event(Difficulty.expert, 6100, new Spawn[]
                {
                    new Spawn("EnemyBerserkerShooter", 400, 700, -(float)Math.PI / 2f),
                }, 3, 200),
                new Event(Difficulty.advanced, 6200, new Spawn[]
                {
                    new Spawn("EnemyShooter", 500, 700, -(float)Math.PI / 2f),
                }, 3, 200),
                new Event(Difficulty.easy, 6200, new Spawn[]
                {
                    new Spawn("EnemyBeamer", 50, -100, (float)Math.PI / 2f, "beam", "", new Vector2[0]{ }, Vector2.Zero, 0, 0, 3.5f),
                }, 10, 50),
                new Event(Difficulty.easy, 6200, new Spawn[]
                {
                    new Spawn("EnemyBeamer", 750, 700, -(float)Math.PI / 2f, "", "beam", new Vector2[0]{ }, Vector2.Zero, 0, 0, 3.5f),
                }, 10, 50),
                new Event(Difficulty.easy, 6200, new Spawn[]
                {
                    new Spawn("EnemyShooter", 300, 700, -(float)Math.PI / 2f),
                }),
                new Event(Difficulty.easy, 6500, new Spawn[]
                {
                    new Spawn("EnemyShooter", 500, 700, -(float)Math.PI / 2f),
                }),
                new Event(Difficulty.advanced, 6800, new Spawn[]
                {
                    new Spawn("EnemyGunship", 400, 800, -(float)Math.PI / 2f),
                }),

                Formation.beam_vert_half(6900, Difficulty.easy, 570, "right"),
                Formation.beam_vert_half(6900, Difficulty.easy, 435, "left"),
                Formation.beam_vert_half(7000, Difficulty.advanced, 435, "right"),
                Formation.beam_vert_half(7000, Difficulty.expert, 300, "left"),
                new Event(Difficulty.easy, 7000, new Spawn[]
                {
                    new Spawn("EnemyGunship", 400, 800, -(float)Math.PI / 2f),
                }),
                Formation.beam_vert_half(7100, Difficulty.easy, 300, "right"),
                Formation.beam_vert_half(7100, Difficulty.easy, 570, "left"),
                Formation.beam_vert_half(7200, Difficulty.expert, 570, "right"),
                Formation.beam_vert_half(7200, Difficulty.advanced, 300, "left"),
                new Event(Difficulty.advanced, 7200, new Spawn[]
                {
                    new Spawn("EnemyGunship", 400, 800, -(float)Math.PI / 2f),
                }),
                Formation.beam_vert_half(7300, Difficulty.easy, 570, "right"),
                Formation.beam_vert_half(7300, Difficulty.easy, 300, "left"),
                Formation.beam_vert_half(7400, Difficulty.advanced, 435, "right"),
                Formation.beam_vert_half(7400, Difficulty.expert, 570, "left"),
                new Event(Difficulty.easy, 7400, new Spawn[]
                {
                    new Spawn("EnemyGunship", 400, 800, -(float)Math.PI / 2f),
                }),
                Formation.beam_vert_half(7500, Difficulty.easy, 300, "right"),
                Formation.beam_vert_half(7500, Difficulty.easy, 435, "left"),

                new Event(Difficulty.advanced, 7800, new Spawn[]
                {
                    new Spawn("EnemyBerserkerShooter", -100, 200, (0)),
                }, 6, 200),
                new Event(Difficulty.easy, 7800, new Spawn[]
                {
                    new Spawn("EnemySpinMine", 50, 700),
                    new Spawn("EnemySpinMine", 200, 800),
                    new Spawn("EnemySpinMine", 350, 700),
                    new Spawn("EnemySpinMineRev", 700, 700),
                }),
                new Event(Difficulty.expert, 7800, new Spawn[]
                {
                    new Spawn("EnemySpinMine", 500, 800),
                }),
                new Event(Difficulty.advanced, 7900, new Spawn[]
                {
                    new Spawn("EnemyBerserkerShooter", 900, 200, (float)Math.PI),
                }, 5, 200),
                new Event(Difficulty.easy, 8000, new Spawn[]
                {
                    new Spawn("EnemySpinMine", 1, 700),
                    new Spawn("EnemySpinMine", 150, 800),
                    new Spawn("EnemySpinMine", 300, 700),
                    new Spawn("EnemySpinMineRev", 650, 700),
                    new Spawn("EnemySpinMineRev", 799, 800),
                }),
                new Event(Difficulty.expert, 8000, new Spawn[]
                {
                    new Spawn("EnemySpinMine", 450, 800),
                }),
                new Event(Difficulty.easy, 8200, new Spawn[]
                {
                    new Spawn("EnemySpinMine", 50, 700),
                    new Spawn("EnemySpinMineRev", 400, 700),
                    new Spawn("EnemySpinMineRev", 550, 800),
                    new Spawn("EnemySpinMineRev", 700, 700),
                }),
                new Event(Difficulty.expert, 8200, new Spawn[]
                {
                    new Spawn("EnemySpinMine", 200, 800),
                }),
                new Event(Difficulty.easy, 8400, new Spawn[]
                {
                    new Spawn("EnemySpinMine", 1, 700),
                    new Spawn("EnemySpinMineRev", 350, 700),
                    new Spawn("EnemySpinMineRev", 500, 800),
                    new Spawn("EnemySpinMineRev", 650, 700),
                    new Spawn("EnemySpinMineRev", 799, 800),
                }),
                new Event(Difficulty.expert, 8400, new Spawn[]
                {
                    new Spawn("EnemySpinMine", 150, 800),
                }),
                new Event(Difficulty.easy, 8600, new Spawn[]
                {
                    new Spawn("EnemySpinMine", 1, 700),
                    new Spawn("EnemySpinMine", 150, 800),
                    new Spawn("EnemySpinMine", 300, 700),
                    new Spawn("EnemySpinMine", 450, 800),
                    new Spawn("EnemySpinMineRev", 650, 700),
                }),
                new Event(Difficulty.expert, 8600, new Spawn[]
                {
                    new Spawn("EnemySpinMineRev", 799, 800),
                }),
                //TURRET ASSAULT!!!
                new Event(Difficulty.easy, 9060, new Spawn[]
                {
                    new Spawn("EnemyStraightShooter", 100, 764),
                    new Spawn("EnemyStraightShooter", 200, 764),
                    new Spawn("EnemyStraightShooter", 300, 764),
                    new Spawn("EnemyStraightShooter", 400, 764),
                    new Spawn("EnemyStraightShooter", 500, 764),
                    new Spawn("EnemyStraightShooter", 600, 764),
                    new Spawn("EnemyStraightShooter", 700, 764),
                }),
                Formation.beam_horiz(9100, Difficulty.easy),
                Formation.beam_horiz(9140, Difficulty.easy),
                new Event(Difficulty.advanced, 9140, new Spawn[]
                {
                    new Spawn("EnemyShooter", 470, 764),
                }, 3, 40),
                new Event(Difficulty.expert, 9140, new Spawn[]
                {
                    new Spawn("EnemyBerserkerShooter", 400, 700, -(float)Math.PI / 2f),

                }, 6, 200),

                Formation.beam_horiz_half(9180, Difficulty.easy, 30),
                Formation.beam_horiz_half(9220, Difficulty.easy, 30),
                Formation.beam_horiz_half(9260, Difficulty.easy, 30),
                Formation.beam_horiz(9300, Difficulty.easy),
                Formation.beam_horiz(9340, Difficulty.easy),
                new Event(Difficulty.advanced, 9340, new Spawn[]
                {
                    new Spawn("EnemyShooter", 145, 764),
                }, 3, 40),
                Formation.beam_horiz_half(9380, Difficulty.easy, 215),
                Formation.beam_horiz_half(9420, Difficulty.easy, 215),
                Formation.beam_horiz_half(9460, Difficulty.easy, 215),
                Formation.beam_horiz(9500, Difficulty.easy),
                Formation.beam_horiz(9540, Difficulty.easy),
                new Event(Difficulty.advanced, 9540, new Spawn[]
                {
                    new Spawn("EnemyShooter", 330, 764),
                }, 3, 40),
                Formation.beam_horiz_half(9580, Difficulty.easy, 400),
                Formation.beam_horiz_half(9620, Difficulty.easy, 400),
                Formation.beam_horiz_half(9660, Difficulty.easy, 400),
                Formation.beam_horiz(9700, Difficulty.easy),
                Formation.beam_horiz(9740, Difficulty.easy),
                new Event(Difficulty.advanced, 9740, new Spawn[]
                {
                    new Spawn("EnemyShooter", 655, 764),
                }, 3, 40),
                Formation.beam_horiz_half(9780, Difficulty.easy, 215),
                Formation.beam_horiz_half(9820, Difficulty.easy, 215),
                Formation.beam_horiz_half(9860, Difficulty.easy, 215),
                Formation.beam_horiz(9900, Difficulty.easy),
                Formation.beam_horiz(9940, Difficulty.easy),
                new Event(Difficulty.advanced, 9940, new Spawn[]
                {
                    new Spawn("EnemyShooter", 470, 764),
                }, 3, 40),
                Formation.beam_horiz_half(9980, Difficulty.easy, 30),
                Formation.beam_horiz_half(10020, Difficulty.easy, 30),
                Formation.beam_horiz_half(10060, Difficulty.easy, 30),
                Formation.beam_horiz(10100, Difficulty.easy),
                Formation.beam_horiz(10140, Difficulty.easy),
                new Event(Difficulty.advanced, 10300, new Spawn[]
                {
                    new Spawn("EnemyWizard", 300, 800, -(float)Math.PI / 2f),
                }),
                new Event(Difficulty.expert, 10400, new Spawn[]
                {
                    new Spawn("EnemyBerserkerShooter", 400, -100, (float)Math.PI / 2f),
                }, 6, 200),

                Formation.wipe(10400, Difficulty.easy),
                Formation.wipe_reverse(10600, Difficulty.easy),
                Formation.wipe(10800, game.difficulty),
                new Event(Difficulty.easy, 10800, new Spawn[]
                {
                    new Spawn("EnemyWizard", 500, 800, -(float)Math.PI / 2f),
                }),
                Formation.wipe_reverse(11000, game.difficulty),
                Formation.wipe(11200, game.difficulty),
                Formation.wipe_reverse(11400, game.difficulty),

                Formation.wobble_wave(11500, game.difficulty),
                Formation.wobble_wave_bottom(11570, game.difficulty),
                new Event(Difficulty.advanced, 11570, new Spawn[]
                {
                    new Spawn("EnemyGunship", 700, 700, -(float)Math.PI / 2f),
                }),
                new Event(Difficulty.easy, 11670, new Spawn[]
                {
                    new Spawn("EnemyMage", -200, 300, 0),
                }),
                new Event(Difficulty.advanced, 11670, new Spawn[]
                {
                    new Spawn("EnemyMage", 1000, 300, (float)Math.PI),
                }),
                new Event(Difficulty.advanced, 11870, new Spawn[]
                {
                    new Spawn("EnemyBerserker", 400, -100, (float)Math.PI / 2f),
                }),
                Formation.wobble_wave(11900, game.difficulty),
                Formation.wobble_wave_bottom(11970, game.difficulty),
                new Event(Difficulty.advanced, 11970, new Spawn[]
                {
                    new Spawn("EnemyMage", 200, 700, -(float)Math.PI / 2f),
                }),
                new Event(Difficulty.advanced, 12070, new Spawn[]
                {
                    new Spawn("EnemyBerserker", 400, 700, -(float)Math.PI / 2f),
                    new Spawn("EnemyBerserker", 400, -100, (float)Math.PI / 2f),
                }, 150),
               
                Formation.wobble_wave(12300, game.difficulty),
                Formation.wobble_wave_bottom(12370, game.difficulty),
                new Event(Difficulty.easy, 12370, new Spawn[]
                {
                    new Spawn("EnemyMage", 600, 700, -(float)Math.PI / 2f),
                }),
                new Event(Difficulty.advanced, 12470, new Spawn[]
                {
                    new Spawn("EnemyMage", 400, -100, (float)Math.PI / 2f),
                    new Spawn("EnemyBerserker", 300, -100, (float)Math.PI / 2f),
                }),
                new Event(Difficulty.easy, 12670, new Spawn[]
                {
                    new Spawn("EnemyGunship", 700, 700, -(float)Math.PI / 2f),
                }),

                Formation.wobble_wave(12700, game.difficulty),
                Formation.wobble_wave_bottom(12770, game.difficulty),
                new Event(Difficulty.advanced, 12770, new Spawn[]
                {
                    new Spawn("EnemyMage", -200, 300, 0),
                    new Spawn("EnemyMage", 1000, 300, (float)Math.PI),
                }),
                new Event(Difficulty.advanced, 12870, new Spawn[]
                {
                    new Spawn("EnemyBerserker", 400, -100, (float)Math.PI / 2f),
                }),
                new Event(Difficulty.easy, 12970, new Spawn[]
                {
                    new Spawn("EnemyMage", 200, 700, -(float)Math.PI / 2f),
                }),
                new Event(Difficulty.advanced, 13070, new Spawn[]
                {
                    new Spawn("EnemyBerserker", 400, 700, -(float)Math.PI / 2f),
                    new Spawn("EnemyBerserker", 400, -100, (float)Math.PI / 2f),
                }, 150),
            };
        }
        /// <summary>
        /// Adds this level's boss on top of whatever Level.add_boss does, calling the base version
        /// first and then handing a new Boss3 to game.add_boss.
        /// </summary>
        public override void add_boss()
        {
            // The base step runs before Boss3 is created, so anything Level does when a boss is
            // due has already happened. Removing this call would skip that step for this level
            // only.
            base.add_boss();
            // game here is the inherited member, since the constructor parameter is out of scope.
            // Boss3 starts at half of grid_width, at y = 900 and with angle -π/2, the same angle
            // used above for spawns entering at y 700 or 800. With a grid_width of 800, x would be
            // 400, the line the spawns above mirror about.
            game.add_boss(new Boss3(game, game.grid_width / 2, 900, -(float)Math.PI / 2f));
        }
    }
}
