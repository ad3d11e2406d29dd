/*
 * Scripts one stage of the shooter by filling fields inherited from Level: a time for the boss,
 * the number of the following stage, and a fixed table of timed enemy spawns. The constructor
 * builds the whole table once, mixing hand-written Event entries with ready-made groups returned
 * by Formation helpers. When add_boss is called, it first runs the base version and then creates
 * two Boss2 enemies. It links each boss to the other and registers both with the GameplayScreen
 * passed to the constructor. No state is kept here beyond what the base class holds.
 */
using System;
using Microsoft.Xna.Framework;

namespace EchoSpace
{
    /// <summary>
    /// Only the constructor and the boss override are defined here, so all spawning behaviour comes
    /// from the inherited fields set below and from whatever Level does with them.
    /// </summary>
    public class Level2 : Level
    {
        /// <summary>
        /// The screen is passed to the base constructor before any field here is set, and it is
        /// also used directly below. Each entry built with game.difficulty takes the value read
        /// while this constructor runs, so a later change to that setting does not rebuild those
        /// entries.
        /// </summary>
        public Level2(GameplayScreen game) : base(game)
        {
            // Evaluates to 200 * 61 = 12200. That is above 11262, the largest first number of any
            // entry in the events table below, so the boss time sits after every scripted entry.
            // Lowering it below 11262 would put the last weave groups after that point.
            boss_time = 200 * 61;
            // Stored for the base class, which holds the field; this class never reads it.
            next_level = 3;

            // Down the list, the first argument of each entry never decreases, running from 200 to
            // 11262, and several entries share a time. Events take either no trailing numbers, one
            // (the two dud lines at 7700 pass 50), or two, such as 10, 50. Many spawn points come
            // in mirrored pairs: x = 50 and 750, or 200 and 600, are each 350 or 200 away from
            // 400. Likewise y = 700 and -100 are each 400 away from 300. The four tilted shooters
            // pair offsets of plus or minus 0.5 around plus or minus pi/2, which gives about
            // -2.071, -1.071, 2.071 and 1.071. The follower spawns reuse the labels atrain, btrain
            // and ctrain across many times. Each weave index from 0 to 7 appears once at 10700 and
            // again at 11262, which is 562 later.
            events = new Event[]{
                    new Event(Difficulty.expert,  200,   new Spawn[]{   
                        new Spawn("EnemyBrawler", new int[]{50,750}, new int[] {700, 700}),
                    }, 
						10,50),
                    new Event(Difficulty.easy,    300,                   new Spawn[]{    
                        new Spawn("EnemySpinMine", 50, 700),
                        new Spawn("EnemySpinMineRev", 200, 700),
                        new Spawn("EnemySpinMine", 600, 700),
                        new Spawn("EnemySpinMineRev", 750, 700)}),
                    new Event(Difficulty.easy,    450,                   new Spawn[]{   
                        new Spawn("EnemySpinMine", 50, 700),
                        new Spawn("EnemySpinMineRev", 200, 700),
                        new Spawn("EnemySpinMine", 600, 700),
                        new Spawn("EnemySpinMineRev", 750, 700)}),

                    new Event(Difficulty.advanced,    800,                   new Spawn[]{   
                        new Spawn("EnemyPeonShooter", 750, 700)
                    }, 
						2, 200),

                    new Event(Difficulty.advanced,    800,                   new Spawn[]{   
                        new Spawn("EnemyPeonShooter", 50, 700)
                    }, 
						2, 200),

                    new Event(Difficulty.expert,    800,                   new Spawn[]{   
                        new Spawn("EnemyPeonShooter", 750, 700, -(float)Math.PI/2-0.5f),
                    }, 
						2, 200),

                    new Event(Difficulty.expert,    800,                   new Spawn[]{   
                        new Spawn("EnemyPeonShooter", 50,700, -(float)Math.PI/2+0.5f)
                    }, 
						2, 200),


                     new Event(Difficulty.expert,    800,                   new Spawn[]{   
                        new Spawn("EnemyPeonShooter", 750, -100, (float)Math.PI/2+0.5f)
                    }, 
						2, 200),

                      new Event(Difficulty.expert,    800,                   new Spawn[]{   
                        new Spawn("EnemyPeonShooter", 50,-100, (float)Math.PI/2-0.5f)
                    }, 
						2, 200),

                    Formation.circle_beam(800, Difficulty.easy),
                    Formation.circle_beam(880, Difficulty.easy),
                    Formation.circle_beam(920, Difficulty.advanced),
                    Formation.circle_beam(960, Difficulty.easy),
                    Formation.circle_beam(1000, Difficulty.advanced),

                    new Event(Difficulty.expert,   1600, new Spawn[]{
                        new Spawn("EnemyPeonShooter",  -100, 300, 0f),
                    }, 
						3, 300),

                    Formation.dud_chomp(1600, game.difficulty),
                    Formation.dud_chomp(1700, Difficulty.expert),
                    Formation.dud_chomp_bottom(1700, Difficulty.advanced),

                    new Event(Difficulty.expert,   1750, new Spawn[]{
                        new Spawn("EnemyPeonShooter", 900, 300, (float)Math.PI)
                    }, 
						2, 300),

                    Formation.dud_chomp(1800, game.difficulty),
                    Formation.dud_chomp(1900, Difficulty.expert),
                    Formation.dud_chomp_bottom(1900, Difficulty.advanced),
                    Formation.dud_chomp(2000, game.difficulty),
                    Formation.dud_chomp(2100, Difficulty.expert),
                    Formation.dud_chomp_bottom(2100, Difficulty.advanced),
                    Formation.dud_chomp(2200, game.difficulty),
                    Formation.dud_chomp(2300, Difficulty.expert),
                    Formation.dud_chomp_bottom(2300, Difficulty.advanced),
                    Formation.dud_chomp(2400, game.difficulty),
                    Formation.dud_chomp_bottom(2400, Difficulty.expert),

                     new Event (Difficulty.easy,   2400, new Spawn[]{ 
                        new Spawn("EnemyMage", 400, 900, -(float)Math.PI/2),
                    }),
                     new Event (Difficulty.expert,   2400, new Spawn[]{ 
                        new Spawn("EnemyPeonFollower", 600, 700, -(float)Math.PI / 2, "ctrain", "ctrain"),
                    }, 
						8, 15),
                     new Event (Difficulty.advanced,   2500, new Spawn[]{ 
                        new Spawn("EnemyPeon", -100, -200, (float) Math.PI/4),
                    }, 
						3, 25),
                     new Event (Difficulty.easy,   2520, new Spawn[]{ 
                        new Spawn("EnemyMage", -100, -200, (float) Math.PI/4),
                    }),


                     new Event (Difficulty.advanced,   2620, new Spawn[]{ 
                        new Spawn("EnemyPeon", 400, 900, -(float)Math.PI/2),
                    }, 
						3, 25),
                     new Event (Difficulty.expert,   2630, new Spawn[]{ 
                        new Spawn("EnemyPeonFollower", 400, -100, (float)Math.PI / 2 , "btrain", "btrain"),
                    }, 
						8, 15),
                     new Event (Difficulty.easy,   2640, new Spawn[]{ 
                        new Spawn("EnemyMage", 900, -200, Formation.three_quarter_pi),
                    }),
                     new Event (Difficulty.advanced,   2740, new Spawn[]{ 
                        new Spawn("EnemyPeon", 900, -200, Formation.three_quarter_pi),
                    }, 
						3, 25),
                     new Event (Difficulty.expert,   2760, new Spawn[]{ 
                        new Spawn("EnemyPeonFollower", 200, 700, -(float)Math.PI / 2, "atrain", "atrain"),
                    }, 
						8, 15),
                     new Event (Difficulty.easy,   2780, new Spawn[]{ 
                        new Spawn("EnemyMage", 400, 900, -(float)Math.PI/2),
                    }),
                     new Event (Difficulty.advanced,   2880, new Spawn[]{ 
                       new Spawn("EnemyPeon", -100, -200, (float) Math.PI/4),
                    }, 
						3, 25),
                     new Event (Difficulty.expert,   2890, new Spawn[]{ 
                        new Spawn("EnemyPeonFollower", 600, 700, -(float)Math.PI / 2, "ctrain", "ctrain"),
                    }, 
						8, 15),
                      new Event (Difficulty.easy,   2900, new Spawn[]{ 
                        new Spawn("EnemyMage", -100, -200, (float) Math.PI/4),
                    }),
                     new Event (Difficulty.expert,   2900, new Spawn[]{ 
                        new Spawn("EnemyPeonFollower", 200, 700, -(float)Math.PI / 2, "atrain", "atrain"),
                    }, 
						8, 15),
                      new Event (Difficulty.advanced,   2900, new Spawn[]{ 
                       new Spawn("EnemyGunship", 200, -100, (float)Math.PI/4),
                    }, 
						2, 800),
                       new Event (Difficulty.expert,   2900, new Spawn[]{ 
                       new Spawn("EnemyGunship", 200, 700, -(float)Math.PI/4),
                    }, 
						2, 800),
                     new Event (Difficulty.advanced,   3000, new Spawn[]{ 
                        new Spawn("EnemyPeon", 400, 900, -(float)Math.PI/2),
                    }, 
						3, 25),
                     Formation.double_arrow_swipe_horizontal(3200, game.difficulty),
                     new Event (Difficulty.advanced,   3200, new Spawn[]{ 
                       new Spawn("EnemyDud", -250, 350, 0f),
                       new Spawn("EnemyDud", -200, 300, 0f),
                       new Spawn("EnemyDud", -250, 250, 0f),
                        
                    }),
                    new Event (Difficulty.expert,   3200, new Spawn[]{ 
                        new Spawn("EnemyBerserker", -300, 400, 0f),
                        new Spawn("EnemyBerserker", -300, 200, 0f),
                    }),
                     new Event (Difficulty.easy,   3300, new Spawn[]{ 
                       new Spawn("EnemyGunship", 200, -100, (float)Math.PI/4),
                    }, 
						2, 800),
                     new Event (Difficulty.expert,   3300, new Spawn[]{ 
                       new Spawn("EnemyGunship", 200, 700, -(float)Math.PI/4),
                    }, 
						2, 800),
                     new Event (Difficulty.easy,   3400, new Spawn[]{ 
                       new Spawn("EnemyDud", -250, 350, 0f),
                       new Spawn("EnemyDud", -200, 300, 0f),
                       new Spawn("EnemyDud", -250, 250, 0f),
                        
                    }),
                     new Event (Difficulty.expert,   3400, new Spawn[]{ 
                        new Spawn("EnemyBerserker", -300, 400, 0f),
                        new Spawn("EnemyBerserker", -300, 200, 0f),
                    }),
                     new Event (Difficulty.easy,   3600, new Spawn[]{ 
                     new Spawn("EnemyDud", -250, 350, 0f),
                       new Spawn("EnemyDud", -200, 300, 0f),
                       new Spawn("EnemyDud", -250, 250, 0f),
                    }),
                    new Event (Difficulty.expert,   3600, new Spawn[]{ 
                        new Spawn("EnemyBerserker", -300, 400, 0f),
                        new Spawn("EnemyBerserker", -300, 200, 0f),
                    }),
                   
                    Formation.wobble_wave(3700, game.difficulty),
                    Formation.wobble_wave(4100, game.difficulty),
                    Formation.wobble_wave(4500, game.difficulty),
                    
                    Formation.angle_stripe_rev(4900, Difficulty.easy),
                   new Event (Difficulty.expert, 5100,   new Spawn[]{   
                        new Spawn("EnemyBrawler", new int[]{1000,1000}, new int[] {50, 550}, (float)Math.PI),
                    }, 
						12,50),
                   new Event (Difficulty.expert, 5200, new Spawn[]{ 
                       new Spawn("EnemyBerserker", 1050, 150, (float)Math.PI),
                       new Spawn("EnemyBerserker", 950, 300, (float)Math.PI),
                       new Spawn("EnemyBerserker", 1050, 450, (float)Math.PI),
                    }),
                    new Event (Difficulty.advanced,   5400, new Spawn[]{ 
                        new Spawn("EnemyBerserker", 1050, 150, (float)Math.PI),
                       new Spawn("EnemyBerserker", 950, 300, (float)Math.PI),
                       new Spawn("EnemyBerserker", 1050, 450, (float)Math.PI),
                    }),
                    new Event (Difficulty.expert, 5600, new Spawn[]{
                       new Spawn("EnemyBerserker", 1050, 150, (float)Math.PI),
                       new Spawn("EnemyBerserker", 950, 300, (float)Math.PI),
                       new Spawn("EnemyBerserker", 1050, 450, (float)Math.PI),
                    }),
                    
                    Formation.angle_stripe(5600, Difficulty.easy),
                     new Event (Difficulty.expert, 5800,   new Spawn[]{   
                        new Spawn("EnemyBrawler", new int[]{-100,-100}, new int[] {50, 550}),
                    }, 
						12,50),
                        
                     new Event (Difficulty.expert, 5900,new Spawn[]{ 
                       new Spawn("EnemyBerserker", -250, 150, 0f),
                       new Spawn("EnemyBerserker", -150, 300, 0f),
                       new Spawn("EnemyBerserker", -250, 450, 0f),
                    }),
                    new Event (Difficulty.advanced,   6100, new Spawn[]{ 
                        new Spawn("EnemyBerserker", -250, 150, 0f),
                       new Spawn("EnemyBerserker", -150, 300, 0f),
                       new Spawn("EnemyBerserker", -250, 450, 0f),
                    }),
                    new Event (Difficulty.expert, 6300, new Spawn[]{
                       new Spawn("EnemyBerserker", -250, 150, 0f),
                       new Spawn("EnemyBerserker", -150, 300, 0f),
                       new Spawn("EnemyBerserker", -250, 450, 0f),
                    }),
                    
                    Formation.circle_stream(6500, game.difficulty),
                    
                    new Event (Difficulty.expert, 6500, new Spawn[]{
                       new Spawn("EnemyBrawler", new int[]{-100,-100}, new int[]{50, 550}),  
                    }, 
						5, 200),
                    
                    Formation.h_beam(6500, Difficulty.easy),
                    Formation.h_beam_hard(6700, game.difficulty),
                    Formation.h_beam(6900, Difficulty.easy),
                    Formation.h_beam_hard(7100, game.difficulty),
                    Formation.h_beam(7300, Difficulty.easy),

                    new Event (Difficulty.easy, 7700, new Spawn[]{   
                        new Spawn("EnemyGunship", -200, 500, 0f),
                        new Spawn("EnemyGunship", 1000, 100, (float)Math.PI),
                    }),
                    
                    new Event(Difficulty.easy, 7700,  new Spawn[]{   
                        new Spawn("EnemyDud", 50, 700, -(float)Math.PI / 2),
                        new Spawn("EnemyDud", 150, 700, -(float)Math.PI / 2),
                        new Spawn("EnemyDud", 250, 700, -(float)Math.PI / 2),
                        new Spawn("EnemyDud", 350, 700, -(float)Math.PI / 2),
                        new Spawn("EnemyDud", 450, 700, -(float)Math.PI / 2),
                        new Spawn("EnemyDud", 550, 700, -(float)Math.PI / 2),
                        new Spawn("EnemyDud", 650, 700, -(float)Math.PI / 2),
                        new Spawn("EnemyDud", 750, 700, -(float)Math.PI /2),
                    }, 
						50),
                    
                    new Event(Difficulty.easy, 7700,  new Spawn[]{   
                       new Spawn("EnemyDud", 700, -100, (float)Math.PI / 2),
                        new Spawn("EnemyDud", 600, -100, (float)Math.PI/ 2),
                        new Spawn("EnemyDud", 500, -100, (float)Math.PI/ 2),
                        new Spawn("EnemyDud", 400, -100, (float)Math.PI/ 2),
                        new Spawn("EnemyDud", 300, -100, (float)Math.PI/ 2),
                        new Spawn("EnemyDud", 200, -100, (float)Math.PI /2),
                        new Spawn("EnemyDud", 100, -100, (float)Math.PI/ 2),
                    }, 
						50), 

                     new Event (Difficulty.expert, 7800,   new Spawn[]{   
                        new Spawn("EnemyGunship", -200, 400, 0f),
                        new Spawn("EnemyGunship", 1000, 200, (float)Math.PI),
                    }),

                    new Event (Difficulty.advanced, 8000,   new Spawn[]{   
                        new Spawn("EnemySpinMine", new int[]{0,400}, new int[] {700, 700}),
                    }, 
						9, 150),
                    new Event (Difficulty.advanced, 8000,  new Spawn[]{   
                        new Spawn("EnemySpinMine", new int[]{400,800}, new int[] {700, 700}),
                    }, 
						9, 150),
                    
                    new Event (Difficulty.easy, 8300, new Spawn[]{ 
                       new Spawn("EnemyPeonFollower", 200, 700, -(float)Math.PI / 2, "atrain", "atrain"),
                    }, 
						8, 15),
                    
                    new Event (Difficulty.expert, 8400, new Spawn[]{ 
                       new Spawn("EnemyPeonFollower", 900, 300, (float)Math.PI, "ctrain", "ctrain"),
                    }, 
						8, 15),
                    new Event (Difficulty.easy, 8500, new Spawn[]{ 
                       new Spawn("EnemyPeonFollower", 300, -100, (float)Math.PI / 2, "btrain", "btrain"),
                    }, 
						8, 15),
                    new Event (Difficulty.expert, 8600, new Spawn[]{ 
                       new Spawn("EnemyPeonFollower", 200, 700, -(float)Math.PI / 2, "atrain", "atrain"),
                    }, 
						8, 15),
                    new Event (Difficulty.easy, 8700, new Spawn[]{ 
                       new Spawn("EnemyPeonFollower", 900, 300, (float)Math.PI, "ctrain", "ctrain"),
                    }, 
						8, 15),
                    new Event (Difficulty.easy, 9000, new Spawn[]{ 
                        new Spawn("EnemyBerserker", 300, 800, -(float)Math.PI/2),
                       new Spawn("EnemyBerserker", 400, 700, -(float)Math.PI/2),
                       new Spawn("EnemyBerserker", 500, 800, -(float)Math.PI/2),
                    }),
                    new Event (Difficulty.expert, 9100, new Spawn[]{ 
                        new Spawn("EnemyBerserker", -200, 200, 0f),
                       new Spawn("EnemyBerserker", -100, 300, 0f),
                       new Spawn("EnemyBerserker", -200, 400, 0f),
                    }),
                    new Event (Difficulty.easy, 9200, new Spawn[]{ 
                        new Spawn("EnemyBerserker", 500, -200, (float)Math.PI/2),
                       new Spawn("EnemyBerserker", 600, -100, (float)Math.PI/2),
                       new Spawn("EnemyBerserker", 700, -200, (float)Math.PI/2),
                    }),
                    new Event (Difficulty.expert, 9300, new Spawn[]{ 
                        new Spawn("EnemyBerserker", 300, 800, -(float)Math.PI/2),
                       new Spawn("EnemyBerserker", 400, 700, -(float)Math.PI/2),
                       new Spawn("EnemyBerserker", 500, 800, -(float)Math.PI/2),
                    }),
                    new Event (Difficulty.easy, 9400, new Spawn[]{ 
                        new Spawn("EnemyBerserker", -200, 200, 0f),
                       new Spawn("EnemyBerserker", -100, 300, 0f),
                       new Spawn("EnemyBerserker", -200, 400, 0f),
                    }),
                    Formation.square_wave(9600, Difficulty.easy),
                    new Event(Difficulty.expert, 9800, new Spawn[]{ 
                       new Spawn("EnemyPeonFollower", 200, -100, (float)Math.PI / 2, "btrain", "btrain"),
                    }, 
						8, 15),
                    Formation.square_wave(9800,Difficulty.advanced),
                    new Event(Difficulty.expert, 10000, new Spawn[]{ 
                        new Spawn("EnemyPeonFollower", 600, -100, (float)Math.PI / 2, "btrain", "btrain"),
                    }, 
						8, 15),
                    Formation.square_wave(10000, Difficulty.easy),
                    new Event(Difficulty.expert, 10200, new Spawn[]{ 
                       new Spawn("EnemyPeonFollower", 300, 700, -(float)Math.PI / 2, "atrain", "atrain"),
                    }, 
						8, 15),
                   Formation.square_wave(10200,Difficulty.advanced),
                    new Event(Difficulty.expert, 10400, new Spawn[]{ 
                        new Spawn("EnemyPeonFollower", 200, -100, (float)Math.PI / 2, "btrain", "btrain"),
                    }, 
						8, 15),
                    Formation.square_wave(10400, Difficulty.easy),
                    Formation.weave(10700, game.difficulty, 0),
                    Formation.weave(10700, game.difficulty, 1),
                    Formation.weave(10700, game.difficulty, 2),
                    Formation.weave(10700, game.difficulty, 3),
                    Formation.weave(10700, game.difficulty, 4),
                    Formation.weave(10700, game.difficulty, 5),
                    Formation.weave(10700, game.difficulty, 6),
                    Formation.weave(10700, game.difficulty, 7),
                    Formation.weave(11262, game.difficulty, 0),
                    Formation.weave(11262, game.difficulty, 1),
                    Formation.weave(11262, game.difficulty, 2),
                    Formation.weave(11262, game.difficulty, 3),
                    Formation.weave(11262, game.difficulty, 4),
                    Formation.weave(11262, game.difficulty, 5),
                    Formation.weave(11262, game.difficulty, 6),
                    Formation.weave(11262, game.difficulty, 7)
                };
        }
        /// <summary>
        /// The base version runs first. The two bosses are then built, given waypoints and linked.
        /// Only after that are they handed to the screen, so each boss already holds its partner
        /// when it is registered.
        /// </summary>
        public override void add_boss()
        {
            // Whatever the base version does happens before either Boss2 exists.
            base.add_boss();
            // Spawns at (650, 900) with an angle of -pi/2, about -1.571, and false as the last
            // argument. Together with the second boss, the two starting points sit at the same
            // distance on opposite sides of (400, 300): 650 - 400 = 250 = 400 - 150, and 900 - 300
            // = 600 = 300 - (-300).
            Enemy a = new Boss2(game, 650, 900, (float)-Math.PI / 2, false);
            // This is the mirror of the first boss: its angle is +pi/2 instead of -pi/2, its
            // starting y lies above where the other's lies below, and its last argument is true
            // instead of false.
            Enemy b = new Boss2(game, 150, -300, (float)Math.PI / 2, true);
            // Both bosses use the same waypoint set, origin Vector2.Zero and -1. The only
            // difference is the last argument, 2 here against 6 for the partner.
            a.set_waypoints(Waypoint.circle_clockwise, Vector2.Zero, -1, 2);
            // Everything matches the call above except the final 6, so any difference in how the
            // two bosses follow the circle comes from that argument alone.
            b.set_waypoints(Waypoint.circle_clockwise, Vector2.Zero, -1, 6);
            // The links are made in both directions, so each boss refers to the other. Dropping
            // either call would leave a link that goes one way only.
            a.add_link(b);
            // This is the reverse of the link just added, which completes the pair.
            b.add_link(a);
            // Both bosses are registered through the screen, not directly through the Level, and
            // this happens after both links are set.
            game.add_boss(a);
            // The second boss is added right after the first within the same call, so neither boss
            // is registered without its partner.
            game.add_boss(b);
        }
    }
}
