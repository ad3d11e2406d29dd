/*
 * Builds enemy waves as Event objects. Each public static method takes a time and a Difficulty,
 * fills an array of Spawn records and returns new Event(difficulty, time, spawns, ...). A Spawn
 * holds an enemy type name, a position and an angle, and some also carry two beam label strings, a
 * waypoint array, an offset vector and trailing numbers. Difficulty changes a wave in one of three
 * ways: it picks a different spawn list, it appends extra spawns to a base array with Array.Resize
 * and Array.Copy, or it changes the integers passed to Event. The only shared value is
 * three_quarter_pi, which the angle and wipe builders read, and no method keeps state between
 * calls.
 */
using System;
using Microsoft.Xna.Framework;

namespace EchoSpace
{
    public static class Formation
    {
        /// <summary>
        /// Holds 0.75π, about 2.356 rad. angle_stripe and both wipe builders use it negated (about
        /// -2.356) as a diagonal facing angle.
        /// </summary>
        public static float three_quarter_pi = (float) (0.75 * Math.PI);

        /// <summary>
        /// Returns one EnemyShooter that follows Waypoint.circle_clockwise, plus two integers r and
        /// s passed after the spawn array. The Event receives one spawn entry and uses these
        /// integers in a way this code does not show.
        /// </summary>
        public static Event circle_stream(int time, Difficulty difficulty) {
            int r = 12;
            int s = 70;
            // Easy halves r from 12 to 6 and doubles s from 70 to 140. The product r × s stays 840
            // on every difficulty.
            if (difficulty == Difficulty.easy) {
                r = 6;
                s = 140;
            }
            // 4.71 is written as a literal. The other builders instead compute their angles from
            // Math.PI.
            float start_angle = 4.71f;
            // The same dt value is passed as the last Spawn argument, after the 3.0f value.
            float dt = 0.15f;
            return new Event(difficulty, time, new Spawn[] {
                //name x                   y   angle       fire start
                new Spawn("EnemyShooter",   200, 700, start_angle,  "", "",    Waypoint.circle_clockwise, Vector2.Zero, 1, 0, 3.0f, dt)
            }, r, s);
        }

        /// <summary>
        /// Builds two EnemyBeamers that both follow Waypoint.circle_clockwise. They are paired by
        /// the label "beam1": the first spawn carries it in the first string slot (the fire column)
        /// and the second carries it in the second slot (the start column).
        /// </summary>
        public static Event circle_beam(int time, Difficulty difficulty) {
            float dt = 0.15f;
            // The two beamers start on opposite edges (y 700 facing -π/2 and y -100 facing +π/2).
            // They also differ in the integers after the offset (1, 2 versus 2, 6). No Event
            // integers follow the array here, unlike circle_stream.
            return new Event(difficulty, time, new Spawn[] {
                //name x                   y   angle       fire start
                new Spawn("EnemyBeamer",   650, 700, -(float) (0.5 * Math.PI), "beam1", "", Waypoint.circle_clockwise, Vector2.Zero, 1, 2, 3.3f, dt),
                new Spawn("EnemyBeamer",   150, -100, (float) (0.5 * Math.PI), "", "beam1", Waypoint.circle_clockwise, Vector2.Zero, 2, 6, 3.3f, dt)
            });
        }

        /// <summary>
        /// Builds a single EnemyDud at (200, 700) with the trailing integers 5 and 25. The four
        /// five_dud_* builders differ only in x (200, 600, 300 and 500). None of them reads
        /// difficulty except to pass it on.
        /// </summary>
        public static Event five_dud_left(int time, Difficulty difficulty) {
            return new Event(difficulty, time, new Spawn[] {
                //name x                   y   angle       fire start
                new Spawn("EnemyDud",   200, 700)
            }, 5, 25);
        }

        public static Event five_dud_right(int time, Difficulty difficulty) {
            return new Event(difficulty, time, new Spawn[] {
                //name x                   y   angle       fire start
                new Spawn("EnemyDud",   600, 700)
            }, 5, 25);
        }

        public static Event five_dud_mid_left(int time, Difficulty difficulty) {
            return new Event(difficulty, time, new Spawn[] {
                //name x                   y   angle       fire start
                new Spawn("EnemyDud",   300, 700)
            }, 5, 25);
        }

        public static Event five_dud_mid_right(int time, Difficulty difficulty) {
            return new Event(difficulty, time, new Spawn[] {
                //name x                   y   angle       fire start
                new Spawn("EnemyDud",   500, 700)
            }, 5, 25);
        }

        /// <summary>
        /// Builds a row of EnemyDuds 100 apart in x, from 25 to 725, all facing -π/2. Their y rises
        /// from 700 to 750 toward the middle and falls back to 700, so the row forms a shallow
        /// arch.
        /// </summary>
        public static Event dud_chomp(int time, Difficulty difficulty) {
            Spawn[] spawns = {
                new Spawn("EnemyDud",   25, 700, -(float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   125, 720, -(float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   225, 740, -(float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   325, 750, -(float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   425, 750, -(float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   525, 740, -(float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   625, 720, -(float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   725, 700, -(float) (0.5 * Math.PI))
            };
            // Every difficulty except easy gets a ninth dud at (775, 690), which continues the
            // downward slope of the arch.
            if (difficulty != Difficulty.easy) {
                Spawn[] extraSpawns =  { new Spawn("EnemyDud",   775, 690, -(float) (0.5 * Math.PI))};
                // The array grows by the extras' length, and the copy then writes at index 8.
                // Index 8 equals the base list's count of eight, so the extra dud lands at the
                // end. If spawns are added to or removed from the base list, that index has to
                // move with it.
                Array.Resize(ref spawns, spawns.Length + extraSpawns.Length);
                Array.Copy(extraSpawns, 0, spawns, 8, extraSpawns.Length);
            }
            return new Event(difficulty, time, spawns);
        }

        /// <summary>
        /// Mirrors dud_chomp below the top edge: negative y from -90 to -150 and angle +π/2. It
        /// always has nine duds whatever the difficulty, and its first two sit at x 25 and 75
        /// rather than 100 apart.
        /// </summary>
        public static Event dud_chomp_bottom(int time, Difficulty difficulty) {
            Spawn[] spawns = {
                new Spawn("EnemyDud",   25, -90, (float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   75, -100, (float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   175, -120, (float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   275, -140, (float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   375, -150, (float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   475, -150, (float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   575, -140, (float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   675, -120, (float) (0.5 * Math.PI)),
                new Spawn("EnemyDud",   775, -100, (float) (0.5 * Math.PI))
            };
            return new Event(difficulty, time, spawns);
        }

        /// <summary>
        /// Builds a full-width line of EnemyWobblers at y 650, all facing -π/2, spanning x 0 to
        /// 800. Easy spaces them 50 apart, giving 17 spawns. Every other difficulty spaces them 25
        /// apart, giving 33 spawns.
        /// </summary>
        public static Event wobble_wave(int time, Difficulty difficulty) {
            Spawn[] spawns;
            int bonus;
            // The denser line is paired with a smaller value in bonus (25 instead of 50). That
            // value goes to Event as the integer after the spawn array.
            if (difficulty == Difficulty.easy) {
                spawns = new Spawn[] {
                    new Spawn("EnemyWobbler",   0, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   50, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   100, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   150, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   200, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   250, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   300, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   350, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   400, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   450, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   500, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   550, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   600, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   650, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   700, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   750, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   800, 650, -(float) (0.5 * Math.PI))
                };
                bonus = 50;
            } else {
                spawns = new Spawn[] {
                    new Spawn("EnemyWobbler",   0, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   25, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   50, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   75, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   100, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   125, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   150, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   175, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   200, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   225, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   250, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   275, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   300, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   325, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   350, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   375, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   400, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   425, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   450, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   475, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   500, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   525, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   550, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   575, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   600, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   625, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   650, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   675, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   700, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   725, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   750, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   775, 650, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   800, 650, -(float) (0.5 * Math.PI))
                };
                bonus = 25;
            }
            // Both branches assign spawns and bonus before this line. The compiler's
            // definite-assignment check needs that, because both are declared without initial
            // values.
            return new Event(difficulty, time, spawns, bonus);
        }

        /// <summary>
        /// Same line as wobble_wave, placed at y -50 and facing +π/2. The counts (17 or 33) and
        /// bonus (50 or 25) follow the same easy/other split.
        /// </summary>
        public static Event wobble_wave_bottom(int time, Difficulty difficulty) {
            Spawn[] spawns;
            int bonus;
            if (difficulty == Difficulty.easy) {
                spawns = new Spawn[] {
                    new Spawn("EnemyWobbler",   0, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   50, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   100, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   150, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   200, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   250, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   300, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   350, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   400, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   450, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   500, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   550, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   600, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   650, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   700, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   750, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   800, -50, (float) (0.5 * Math.PI))
                };
                bonus = 50;
            } else {
                spawns = new Spawn[] {
                    new Spawn("EnemyWobbler",   0, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   25, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   50, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   75, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   100, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   125, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   150, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   175, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   200, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   225, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   250, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   275, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   300, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   325, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   350, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   375, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   400, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   425, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   450, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   475, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   500, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   525, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   550, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   575, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   600, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   625, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   650, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   675, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   700, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   725, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   750, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   775, -50, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyWobbler",   800, -50, (float) (0.5 * Math.PI))
                };
                bonus = 25;
            }
            return new Event(difficulty, time, spawns, bonus);
        }

        /// <summary>
        /// Returns one EnemyDud at (-64, 664) whose angle depends on sequence. The trailing
        /// integers are 5 and 165.
        /// </summary>
        public static Event repeat_sweep_left(int time, Difficulty difficulty, int sequence) {
            float angle;
            // Values 1 to 6 step the angle down by 0.196 each, from -0.196 to -1.176. Every other
            // value, including 0, negatives and 7 or more, falls to the default of -1.372, which
            // is the seventh step.
            switch (sequence) {
                case 1: angle = -0.196f; break;
                case 2: angle = -0.392f; break;
                case 3: angle = -0.588f; break;
                case 4: angle = -0.784f; break;
                case 5: angle = -0.980f; break;
                case 6: angle = -1.176f; break;
                // The default gives the out-of-range cases a defined angle, so no input to
                // sequence makes this method throw.
                default: angle = -1.372f; break;
            }
            return new Event(difficulty, time, new Spawn[] {
                //name x                   y   angle       fire start
                new Spawn("EnemyDud",   -64, 664, angle)
            }, 5, 165);
        }

        /// <summary>
        /// Mirrors repeat_sweep_left from x 864, using the same angle table and the same 5 and 165
        /// integers.
        /// </summary>
        public static Event repeat_sweep_right(int time, Difficulty difficulty, int sequence) {
            float angle;
            switch (sequence) {
                case 1: angle = -0.196f; break;
                case 2: angle = -0.392f; break;
                case 3: angle = -0.588f; break;
                case 4: angle = -0.784f; break;
                case 5: angle = -0.980f; break;
                case 6: angle = -1.176f; break;
                default: angle = -1.372f; break;
            }
            // 1.57 is subtracted after the table lookup, so every step is shifted by the same
            // amount. For example, sequence 1 gives -0.196 - 1.57 = -1.766, and the default gives
            // -1.372 - 1.57 = -2.942.
            angle -= 1.57f;
            return new Event(difficulty, time, new Spawn[] {
                //name x                   y   angle       fire start
                new Spawn("EnemyDud",   864, 664, angle)
            }, 5, 165);
        }

        /// <summary>
        /// Builds two EnemyBeamers at y 764, facing -π/2, 370 apart in x starting from left_x. They
        /// are linked by the label "beam1", have an empty waypoint array and a zero offset, and
        /// pass 0 as the following integer.
        /// </summary>
        public static Event beam_horiz_half(int time, Difficulty difficulty, int left_x) {
            return new Event(difficulty, time, new Spawn[] {
                //name x                   y   angle       fire start
                new Spawn("EnemyBeamer",   left_x, 764, -(float) (0.5 * Math.PI), "beam1", "", new Vector2[0], Vector2.Zero, 0),
                new Spawn("EnemyBeamer",   left_x + 370, 764, -(float) (0.5 * Math.PI), "", "beam1", new Vector2[0], Vector2.Zero, 0)
            });
        }

        /// <summary>
        /// Identical to beam_horiz_half except that it spawns the EnemyBigBeamer type.
        /// </summary>
        public static Event beam_horiz_half_big(int time, Difficulty difficulty, int left_x) {
            return new Event(difficulty, time, new Spawn[] {
                //name x                   y   angle       fire start
                new Spawn("EnemyBigBeamer",   left_x, 764, -(float) (0.5 * Math.PI), "beam1", "", new Vector2[0], Vector2.Zero, 0),
                new Spawn("EnemyBigBeamer",   left_x + 370, 764, -(float) (0.5 * Math.PI), "", "beam1", new Vector2[0], Vector2.Zero, 0)
            });
        }

        /// <summary>
        /// Places a "beam1" pair of EnemyBeamers at x 30 and 770 on y 764. It uses the shorter
        /// Spawn form that stops after the two label strings.
        /// </summary>
        public static Event beam_horiz(int time, Difficulty difficulty) {
            return new Event(difficulty, time, new Spawn[] {
                //name x                   y   angle       fire start
                new Spawn("EnemyBeamer",   30, 764, -(float) (0.5 * Math.PI), "beam1", ""),
                new Spawn("EnemyBeamer",  770, 764, -(float) (0.5 * Math.PI), "", "beam1")
            });
        }

        /// <summary>
        /// Places a "beam1" pair of EnemyBigBeamers at x 30 and 770. On any difficulty other than
        /// easy, each beamer is flanked by two EnemyShooters 64 above and below it in y (700 and
        /// 828 around 764).
        /// </summary>
        public static Event h_beam(int time, Difficulty difficulty) {
            Spawn[] spawns = {
                //name x                   y   angle       fire start
                new Spawn("EnemyBigBeamer",   30, 764, -(float) (0.5 * Math.PI), "beam1", "", new Vector2[0], Vector2.Zero, 0),
                new Spawn("EnemyBigBeamer",   770, 764, -(float) (0.5 * Math.PI), "", "beam1", new Vector2[0], Vector2.Zero, 0)
            };
            // The extra shooters go after the two beamers, so the beam pair stays at indices 0 and
            // 1.
            if (difficulty != Difficulty.easy) {
                Spawn[] extraSpawns =  {
                    new Spawn("EnemyShooter",   30, 828, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyShooter",   30, 700, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyShooter",   770, 828, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyShooter",   770, 700, -(float) (0.5 * Math.PI))
                };
                // 6 equals the two base spawns plus the four extras, and the copy starts at index
                // 2, just past the beamers. Changing either list means updating both numbers.
                Array.Resize(ref spawns, 6);
                Array.Copy(extraSpawns, 0, spawns, 2, extraSpawns.Length);
            }
            return new Event(difficulty, time, spawns);
        }

        /// <summary>
        /// Same layout as h_beam, but the four flanking shooters are added only on expert. Easy,
        /// hard and any other value get the bare beamer pair.
        /// </summary>
        public static Event h_beam_hard(int time, Difficulty difficulty) {
            Spawn[] spawns = {
                //name x                   y   angle       fire start
                new Spawn("EnemyBigBeamer",   30, 764, -(float) (0.5 * Math.PI), "beam1", "", new Vector2[0], Vector2.Zero, 0),
                new Spawn("EnemyBigBeamer",   770, 764, -(float) (0.5 * Math.PI), "", "beam1", new Vector2[0], Vector2.Zero, 0)
            };
            // Unlike the other builders, this one tests for equality with expert instead of "not
            // easy".
            if (difficulty == Difficulty.expert) {
                Spawn[] extraSpawns =  {
                    new Spawn("EnemyShooter",   30, 828, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyShooter",   30, 700, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyShooter",   770, 828, -(float) (0.5 * Math.PI)),
                    new Spawn("EnemyShooter",   770, 700, -(float) (0.5 * Math.PI))
                };
                // As in h_beam, the fixed size of 6 and the start index of 2 rely on two base
                // spawns and four extras.
                Array.Resize(ref spawns, 6);
                Array.Copy(extraSpawns, 0, spawns, 2, extraSpawns.Length);
            }
            return new Event(difficulty, time, spawns);
        }

        /// <summary>
        /// Mirror of h_beam on the top edge: the beamers sit at y -164 facing +π/2, and the extra
        /// shooters sit at -228 and -100 (±64 around -164). They are added on every difficulty
        /// except easy.
        /// </summary>
        public static Event h_beam_rev(int time, Difficulty difficulty) {
            Spawn[] spawns = {
                //name x                   y   angle       fire start
                new Spawn("EnemyBigBeamer",   30, -164, (float) (0.5 * Math.PI), "beam1", "", new Vector2[0], Vector2.Zero, 0),
                new Spawn("EnemyBigBeamer",   770, -164, (float) (0.5 * Math.PI), "", "beam1", new Vector2[0], Vector2.Zero, 0)
            };
            if (difficulty != Difficulty.easy) {
                Spawn[] extraSpawns =  {
                    new Spawn("EnemyShooter",   30, -228, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyShooter",   30, -100, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyShooter",   770, -228, (float) (0.5 * Math.PI)),
                    new Spawn("EnemyShooter",   770, -100, (float) (0.5 * Math.PI))
                };
                // Same 2 + 4 = 6 layout rule as h_beam.
                Array.Resize(ref spawns, 6);
                Array.Copy(extraSpawns, 0, spawns, 2, extraSpawns.Length);
            }
            return new Event(difficulty, time, spawns);
        }

        /// <summary>
        /// Builds a "beam1" pair of EnemyBeamers in one column, the second 270 below the first in y
        /// (top_y - 270). By default the column stands at x -164 with angle 0.
        /// </summary>
        public static Event beam_vert_half(int time, Difficulty difficulty, int top_y, string side) {
            int x = -164;
            float angle = 0;
            // The side check is an exact, case-sensitive string comparison. Only "right" moves the
            // pair to x 964 and turns it to angle π; any other string, or null, keeps the default
            // side.
            if (side == "right") {
                x = 964;
                angle = (float) Math.PI;
            }
            return new Event(difficulty, time, new Spawn[] {
                //name x                   y         angle       fire start
                new Spawn("EnemyBeamer",  x, top_y, angle, "beam1", ""),
                new Spawn("EnemyBeamer",  x, top_y - 270, angle, "", "beam1")
            });
        }

        /// <summary>
        /// Places a "beam1" pair of EnemyBigBeamers at x 964, facing π, with y 570 and 30, so they
        /// are 540 apart.
        /// </summary>
        public static Event i_beam(int time, Difficulty difficulty) {
            Spawn[] spawns = {
                //name x                   y   angle       fire start
                new Spawn("EnemyBigBeamer",   964, 570, (float) Math.PI, "beam1", "", new Vector2[0], Vector2.Zero, 0),
                new Spawn("EnemyBigBeamer",   964, 30, (float) Math.PI, "", "beam1", new Vector2[0], Vector2.Zero, 0)
            };
            // On any difficulty except easy, shooters are added at x 900 and 1028, 64 either side
            // of each beamer's x of 964, on both beamer rows.
            if (difficulty != Difficulty.easy) {
                Spawn[] extraSpawns =  {
                    new Spawn("EnemyShooter",  900, 570, (float) Math.PI),
                    new Spawn("EnemyShooter", 1028, 570, (float) Math.PI),
                    new Spawn("EnemyShooter",  900, 30, (float) Math.PI),
                    new Spawn("EnemyShooter", 1028, 30, (float) Math.PI)
                };
                // Same 2 + 4 = 6 resize and copy as the h_beam family.
                Array.Resize(ref spawns, 6);
                Array.Copy(extraSpawns, 0, spawns, 2, extraSpawns.Length);
            }
            return new Event(difficulty, time, spawns);
        }

        /// <summary>
        /// Mirror of i_beam from x -164 with angle 0. The extra shooters sit at -100 and -228,
        /// again ±64 around the beamer x, and are added on every difficulty except easy.
        /// </summary>
        public static Event i_beam_rev(int time, Difficulty difficulty) {
            Spawn[] spawns = {
                //name x                   y   angle       fire start
                new Spawn("EnemyBigBeamer",   -164, 570, 0, "beam1", "", new Vector2[0], Vector2.Zero, 0),
                new Spawn("EnemyBigBeamer",   -164, 30, 0, "", "beam1", new Vector2[0], Vector2.Zero, 0)
            };
            if (difficulty != Difficulty.easy) {
                Spawn[] extraSpawns =  {
                    new Spawn("EnemyShooter",  -100, 570, 0),
                    new Spawn("EnemyShooter",  -228, 570, 0),
                    new Spawn("EnemyShooter",  -100, 30, 0),
                    new Spawn("EnemyShooter",  -228, 30, 0)
                };
                Array.Resize(ref spawns, 6);
                Array.Copy(extraSpawns, 0, spawns, 2, extraSpawns.Length);
            }
            return new Event(difficulty, time, spawns);
        }

        /// <summary>
        /// Builds two V shapes of five EnemyBeamers each. The top V follows Waypoint.rightleft_top
        /// and the bottom V follows Waypoint.rightleft_bottom. Each top beamer is paired by label
        /// (beam1 to beam5) with the bottom beamer in the same x column.
        /// </summary>
        public static Event double_arrow_swipe_horizontal(int time, Difficulty difficulty) {
            // Each Vector2 equals the spawn's position minus the V's center point, (1128, 550) on
            // top and (1128, 50) below. For example, (1064, 486) gives (1064 - 1128, 486 - 550) =
            // (-64, -64).
            Spawn[] spawns = {
                //name         x     y   angle       fire start
                new Spawn("EnemyBeamer", 1000, 550, (float) Math.PI, "beam1", "", Waypoint.rightleft_top, new Vector2(-128, 0), 1),
                new Spawn("EnemyBeamer", 1064, 486, (float) Math.PI, "beam2", "", Waypoint.rightleft_top, new Vector2(-64, -64), 1),
                new Spawn("EnemyBeamer", 1128, 422, (float) Math.PI, "beam3", "", Waypoint.rightleft_top, new Vector2(0, -128), 1),
                new Spawn("EnemyBeamer", 1192, 486, (float) Math.PI, "beam4", "", Waypoint.rightleft_top, new Vector2(64, -64), 1),
                new Spawn("EnemyBeamer", 1256, 550, (float) Math.PI, "beam5", "", Waypoint.rightleft_top, new Vector2(128, 0), 1),
                new Spawn("EnemyBeamer", 1000, 50, (float) Math.PI, "", "beam1", Waypoint.rightleft_bottom, new Vector2(-128, 0), 1),
                new Spawn("EnemyBeamer", 1064, 114, (float) Math.PI, "", "beam2", Waypoint.rightleft_bottom, new Vector2(-64, 64), 1),
                new Spawn("EnemyBeamer", 1128, 178, (float) Math.PI, "", "beam3", Waypoint.rightleft_bottom, new Vector2(0, 128), 1),
                new Spawn("EnemyBeamer", 1192, 114, (float) Math.PI, "", "beam4", Waypoint.rightleft_bottom, new Vector2(64, 64), 1),
                new Spawn("EnemyBeamer", 1256, 50, (float) Math.PI, "", "beam5", Waypoint.rightleft_bottom, new Vector2(128, 0), 1)
            };
            // Every difficulty except easy adds eight EnemyShooters with empty labels, four per V.
            // Their Vector2 values follow the same rule; for example, the shooter at (1128, 486)
            // has offset (0, -64).
            if (difficulty != Difficulty.easy) {
                Spawn[] extraSpawns =  {
                    //name         x     y   angle       fire start
                    new Spawn("EnemyShooter", 1064, 550, (float) Math.PI, "", "", Waypoint.rightleft_top, new Vector2(-64, 0), 1),
                    new Spawn("EnemyShooter", 1128, 550, (float) Math.PI, "", "", Waypoint.rightleft_top, new Vector2(0, 0), 1),
                    new Spawn("EnemyShooter", 1192, 550, (float) Math.PI, "", "", Waypoint.rightleft_top, new Vector2(+64, 0), 1),
                    new Spawn("EnemyShooter", 1128, 486, (float) Math.PI, "", "", Waypoint.rightleft_top, new Vector2(0, -64), 1),
                    new Spawn("EnemyShooter", 1064, 50, (float) Math.PI, "", "", Waypoint.rightleft_bottom, new Vector2(-64, 0), 1),
                    new Spawn("EnemyShooter", 1128, 50, (float) Math.PI, "", "", Waypoint.rightleft_bottom, new Vector2(0, 0), 1),
                    new Spawn("EnemyShooter", 1192, 50, (float) Math.PI, "", "", Waypoint.rightleft_bottom, new Vector2(64, 0), 1),
                    new Spawn("EnemyShooter", 1128, 114, (float) Math.PI, "", "", Waypoint.rightleft_bottom, new Vector2(0, 64), 1)
                };
                // 18 is the ten base beamers plus the eight shooters, and index 10 puts the
                // shooters after every beamer. Both numbers depend on those two counts.
                Array.Resize(ref spawns, 18);
                Array.Copy(extraSpawns, 0, spawns, 10, extraSpawns.Length);
            }
            return new Event(difficulty, time, spawns);
        }

        /// <summary>
        /// Builds an EnemyBigDud at x 900 with three EnemyBackBeamers behind it at x 980. All face
        /// π. The backbeamers sit 60 apart in y around 300 + y, so the y argument shifts the whole
        /// group vertically.
        /// </summary>
        public static Event beam_streak_left(int time, Difficulty difficulty, int y) {
            return new Event(difficulty, time, new Spawn[] {
                //name                  x    y         angle
                new Spawn("EnemyBigDud",       900, 300 + y, (float) Math.PI),
                new Spawn("EnemyBackBeamer",   980, 240 + y, (float) Math.PI),
                new Spawn("EnemyBackBeamer",   980, 300 + y, (float) Math.PI),
                new Spawn("EnemyBackBeamer",   980, 360 + y, (float) Math.PI)
            });
        }

        /// <summary>
        /// Mirror of beam_streak_left: the big dud is at x -100, the backbeamers at x -180, and
        /// everything faces angle 0.
        /// </summary>
        public static Event beam_streak_right(int time, Difficulty difficulty, int y) {
            return new Event(difficulty, time, new Spawn[] {
                //name                  x    y         angle
                new Spawn("EnemyBigDud",      -100, 300 + y, 0),
                new Spawn("EnemyBackBeamer",  -180, 240 + y, 0),
                new Spawn("EnemyBackBeamer",  -180, 300 + y, 0),
                new Spawn("EnemyBackBeamer",  -180, 360 + y, 0)
            });
        }

        /// <summary>
        /// Spawns three EnemyBackBeamers 60 apart in x around the given x, at y -160 facing +π/2.
        /// Each uses the short Spawn form with 2.5f as its last value.
        /// </summary>
        public static Event beam_streak_up(int time, Difficulty difficulty, int x) {
            // This comparison relies on the Difficulty enum's ordering: every value below hard
            // gets only the backbeamers. Hard and above also get three EnemyShooters at y -100 in
            // the same columns, listed before the backbeamers.
            if (difficulty < Difficulty.hard) {
                Spawn[] spawns = {
                    //name x             y     angle               start
                    new Spawn("EnemyBackBeamer",  x - 60, -160, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyBackBeamer",  x,       -160, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyBackBeamer",  x + 60,  -160, (float) (0.5 * Math.PI), 2.5f)
                };
                return new Event(difficulty, time, spawns);
            } else {
                Spawn[] spawns = {
                    //name x             y     angle               start
                    new Spawn("EnemyShooter",  x - 60, -100, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyShooter",  x,      -100, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyShooter",  x + 60, -100, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyBackBeamer",  x - 60, -160, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyBackBeamer",  x,      -160, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyBackBeamer",  x + 60, -160, (float) (0.5 * Math.PI), 2.5f)
                };
                return new Event(difficulty, time, spawns);
            }
        }

        /// <summary>
        /// Same two layouts as beam_streak_up. Here, though, only easy gets the three backbeamers
        /// alone, so any difficulty other than easy already gets the shooters.
        /// </summary>
        public static Event beam_streak_up_shoot(int time, Difficulty difficulty, int x) {
            if (difficulty == Difficulty.easy) {
                Spawn[] spawns = {
                    //name x             y     angle               start
                    new Spawn("EnemyBackBeamer",  x - 60, -160, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyBackBeamer",  x,       -160, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyBackBeamer",  x + 60,  -160, (float) (0.5 * Math.PI), 2.5f)
                };
                return new Event(difficulty, time, spawns);
            } else {
                Spawn[] spawns = {
                    //name x             y     angle               start
                    new Spawn("EnemyShooter",  x - 60, -100, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyShooter",  x,      -100, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyShooter",  x + 60, -100, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyBackBeamer",  x - 60, -160, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyBackBeamer",  x,      -160, (float) (0.5 * Math.PI), 2.5f),
                    new Spawn("EnemyBackBeamer",  x + 60, -160, (float) (0.5 * Math.PI), 2.5f)
                };
                return new Event(difficulty, time, spawns);                
            }
        }

        /// <summary>
        /// Sends two "frontbar"-linked EnemyBigBeamers along Waypoint.topleft_bottomleft and
        /// Waypoint.bottomright_bottomleft. Eight EnemyBackBeamers lie on a diagonal, each 100 less
        /// in x and 100 more in y than the previous one, from (1300, 500) to (600, 1200). All eight
        /// face -three_quarter_pi with 1.4f as their last value.
        /// </summary>
        public static Event angle_stripe(int time, Difficulty difficulty) {
            return new Event(difficulty, time, new Spawn[] {
                //name                  x    y         angle                 start dt
                new Spawn("EnemyBigBeamer", 1100,  550, (float) Math.PI, "frontbar", "",
                          Waypoint.topleft_bottomleft, Vector2.Zero, 1),
                new Spawn("EnemyBigBeamer",  750,  950, -(float) (0.5 * Math.PI), "", "frontbar",
                          Waypoint.bottomright_bottomleft, Vector2.Zero, 1),
                new Spawn("EnemyBackBeamer", 1300,  500, -three_quarter_pi, 1.4f),
                new Spawn("EnemyBackBeamer", 1200,  600, -three_quarter_pi, 1.4f),
                new Spawn("EnemyBackBeamer", 1100,  700, -three_quarter_pi, 1.4f),
                new Spawn("EnemyBackBeamer", 1000,  800, -three_quarter_pi, 1.4f),
                new Spawn("EnemyBackBeamer",  900,  900, -three_quarter_pi, 1.4f),
                new Spawn("EnemyBackBeamer",  800, 1000, -three_quarter_pi, 1.4f),
                new Spawn("EnemyBackBeamer",  700, 1100, -three_quarter_pi, 1.4f),
                new Spawn("EnemyBackBeamer",  600, 1200, -three_quarter_pi, 1.4f),
            });
        }

        /// <summary>
        /// Mirror of angle_stripe. The big beamers follow the topright/bottomright and
        /// bottomleft/bottomright waypoint arrays. The eight backbeamers step +100 in x and +100 in
        /// y, from (-500, 500) to (200, 1200), and face -π/4.
        /// </summary>
        public static Event angle_stripe_rev(int time, Difficulty difficulty) {
            return new Event(difficulty, time, new Spawn[] {
                //name                  x    y         angle                 start dt
                new Spawn("EnemyBigBeamer", -200,  550, 0.0f, "frontbar", "",
                          Waypoint.topright_bottomright, Vector2.Zero, 1),
                new Spawn("EnemyBigBeamer",   50,  900, -(float) (0.5 * Math.PI), "", "frontbar",
                          Waypoint.bottomleft_bottomright, Vector2.Zero, 1),
                new Spawn("EnemyBackBeamer", -500,  500, -(float) (0.25 * Math.PI), 1.4f),
                new Spawn("EnemyBackBeamer", -400,  600, -(float) (0.25 * Math.PI), 1.4f),
                new Spawn("EnemyBackBeamer", -300,  700, -(float) (0.25 * Math.PI), 1.4f),
                new Spawn("EnemyBackBeamer", -200,  800, -(float) (0.25 * Math.PI), 1.4f),
                new Spawn("EnemyBackBeamer", -100,  900, -(float) (0.25 * Math.PI), 1.4f),
                new Spawn("EnemyBackBeamer",    0, 1000, -(float) (0.25 * Math.PI), 1.4f),
                new Spawn("EnemyBackBeamer",  100, 1100, -(float) (0.25 * Math.PI), 1.4f),
                new Spawn("EnemyBackBeamer",  200, 1200, -(float) (0.25 * Math.PI), 1.4f),
            });
        }

        /// <summary>
        /// Uses four corner positions, (-100, 700), (900, 700), (-100, -100) and (900, -100), each
        /// used twice. The first four spawns pair corners across the width by label; the last four
        /// pair them up and down each side. The labels beam1 and beam2 are used by both groups.
        /// </summary>
        public static Event square_wave(int time, Difficulty difficulty) {
            // Atan2(800, 1000) is about 0.675 rad and Atan2(800, -1000) is about 2.467 rad. The
            // top-row spawns use these negated and the bottom-row spawns use them as they are.
            float angle_left = (float) Math.Atan2(800, 1000);
            float angle_right = (float) Math.Atan2(800, -1000);
            return new Event(difficulty, time, new Spawn[] {
                //name x               y   angle            fire start
                new Spawn("EnemyBeamer",  -100, 700, -angle_left, "beam1", ""),
                new Spawn("EnemyBeamer",  900, 700, -angle_right, "", "beam1"),
                new Spawn("EnemyBeamer",  -100, -100, angle_left, "beam2", ""),
                new Spawn("EnemyBeamer",  900, -100, angle_right, "", "beam2"),
                new Spawn("EnemyBeamer",  -100, 700, -angle_left, "beam1", ""),
                new Spawn("EnemyBeamer",  -100, -100, angle_left, "", "beam1"),
                new Spawn("EnemyBeamer",  900, 700, -angle_right, "beam2", ""),
                new Spawn("EnemyBeamer",  900, -100, angle_right, "", "beam2")
            });
        }

        /// <summary>
        /// Builds one diagonal line of enemies for the given part. The part selects one of eight
        /// start positions and angles in paths, which must be 0 to 7; any other value throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static Event weave(int time, Difficulty difficulty, int part) {
            // These Spawn records have an empty name. Only their x, y and start_angle fields are
            // read, as a lookup table; the records themselves are never put into an Event.
            Spawn[] paths = {
                new Spawn("", -500,  500, -(float) (0.25 * Math.PI), 0f),
                new Spawn("", -300,  700, -(float) (0.25 * Math.PI), 0f),
                new Spawn("", -100,  900, -(float) (0.25 * Math.PI), 0f),
                new Spawn("",  100, 1100, -(float) (0.25 * Math.PI), 0f),
                new Spawn("", -500,  100, (float) (0.25 * Math.PI), 0f),
                new Spawn("", -300, -100, (float) (0.25 * Math.PI), 0f),
                new Spawn("", -100, -300, (float) (0.25 * Math.PI), 0f),
                new Spawn("",  100, -500, (float) (0.25 * Math.PI), 0f)
            };
            int dxy;
            int bonus;
            // Relies on enum ordering: difficulties below hard get a spacing of 40 and a bonus of
            // 50. Hard and above halve the spacing to 20 and pass 25.
            if (difficulty < Difficulty.hard) {
                dxy = 40;
                bonus = 50;
            } else {
                dxy = 20;
                bonus = 25;
            }
            // 400 / 40 gives 10 spawns and 400 / 20 gives 20, so every line covers the same
            // 400-unit stretch trailing behind the start point.
            int count = 400 / dxy;
            Spawn[] spawns = new Spawn[count];
            int x_diff = 0;
            for (int i = 0; i < count; i++) {
                string type = "EnemyDud";
                // Swaps a dud for an EnemyShooter whenever (i + part) is a multiple of 10, except
                // on easy. For example, part 3 at hard spacing (20 spawns) turns indices 7 and 17
                // into shooters, while part 0 with 10 spawns gets only index 0.
                if (difficulty != Difficulty.easy && (i + part) % 10 == 0) {
                    type = "EnemyShooter";
                }
                // Each enemy takes the path's y and angle unchanged, and its x moves by x_diff.
                // Its last value is fixed at 3.5f.
                spawns[i] = new Spawn(
                    type, paths[part].x + x_diff, paths[part].y, paths[part].start_angle, 3.5f
                );
                // Each following spawn sits dxy further left. For example, part 0 with spacing 40
                // gives x values of -500, -540 and so on, ending at -860.
                x_diff -= dxy;
            }
            return new Event(difficulty, time, spawns, bonus);
        }


        /// <summary>
        /// Easy returns only the beam2 pair. Its leader starts at (-50, 50) facing 0 and follows
        /// Waypoint.wipe_left_up. Its partner at (-50, 550) faces π/4, has an empty waypoint array,
        /// and uses different trailing values (0, 0, 0.5f, 0.5f instead of 1, 0, 5.0f, 0.25f).
        /// </summary>
        public static Event wipe(int time, Difficulty difficulty) {
            // Every other difficulty puts a beam1 pair first, from x 850 with
            // Waypoint.wipe_right_down, then the same beam2 pair as easy.
            if (difficulty == Difficulty.easy) {
                return new Event(difficulty, time, new Spawn[] {
                    //name x                   y   angle       fire start
                    new Spawn("EnemyBeamer",   -50,  50, 0, "beam2", "", Waypoint.wipe_left_up, Vector2.Zero, 1, 0, 5.0f, 0.25f),
                    new Spawn("EnemyBeamer",   -50, 550, (float) (0.25 * Math.PI), "", "beam2", new Vector2[0], Vector2.Zero, 0, 0, 0.5f, 0.5f)
                });
            } else {
                return new Event(difficulty, time, new Spawn[] {
                    //name x                   y   angle       fire start
                    new Spawn("EnemyBeamer",   850, 550, (float) Math.PI, "beam1", "", Waypoint.wipe_right_down, Vector2.Zero, 1, 0, 5.0f, 0.25f),
                    new Spawn("EnemyBeamer",   850,  50, -three_quarter_pi, "", "beam1", new Vector2[0], Vector2.Zero, 0, 0, 0.5f, 0.5f),
                    new Spawn("EnemyBeamer",   -50,  50, 0, "beam2", "", Waypoint.wipe_left_up, Vector2.Zero, 1, 0, 5.0f, 0.25f),
                    new Spawn("EnemyBeamer",   -50, 550, (float) (0.25 * Math.PI), "", "beam2", new Vector2[0], Vector2.Zero, 0, 0, 0.5f, 0.5f)
                });
            }
        }

        /// <summary>
        /// Easy returns a beam1 pair along the top edge. The leader at (250, -50) follows
        /// Waypoint.wipe_right_up; its partner at (750, -50) faces π/4 with no waypoints.
        /// </summary>
        public static Event wipe_reverse(int time, Difficulty difficulty) {
            // Other difficulties keep that beam1 pair and add a beam2 pair along the bottom edge.
            // Its leader at (550, 650) follows Waypoint.wipe_left_down, and its partner at (50,
            // 650) faces -three_quarter_pi.
            if (difficulty == Difficulty.easy) {
                return new Event(difficulty, time, new Spawn[] {
                    //name x                   y   angle       fire start
                    new Spawn("EnemyBeamer",   250,  -50, (float) (0.5 * Math.PI), "beam1", "", Waypoint.wipe_right_up, Vector2.Zero, 1, 0, 5.0f, 0.25f),
                    new Spawn("EnemyBeamer",   750,  -50, (float) (0.25 * Math.PI), "", "beam1", new Vector2[0], Vector2.Zero, 0, 0, 0.5f, 0.5f)
                });
            } else {
                return new Event(difficulty, time, new Spawn[] {
                    //name x                   y   angle       fire start
                    new Spawn("EnemyBeamer",   250,  -50, (float) (0.5 * Math.PI), "beam1", "", Waypoint.wipe_right_up, Vector2.Zero, 1, 0, 5.0f, 0.25f),
                    new Spawn("EnemyBeamer",   750,  -50, (float) (0.25 * Math.PI), "", "beam1", new Vector2[0], Vector2.Zero, 0, 0, 0.5f, 0.5f),
                    new Spawn("EnemyBeamer",   550,  650, -(float) (0.5 * Math.PI), "beam2", "", Waypoint.wipe_left_down, Vector2.Zero, 1, 0, 5.0f, 0.25f),
                    new Spawn("EnemyBeamer",    50,  650, -three_quarter_pi, "", "beam2", new Vector2[0], Vector2.Zero, 0, 0, 0.5f, 0.5f)
                });
            }

        }
    }
}
