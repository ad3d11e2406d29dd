/*
 * Turns a timed list of level events into enemies on the gameplay screen. Each call to add_enemies
 * with the current frame activates events whose start frame has been reached and drops those that
 * have ended. It then collects their spawns, places and configures one enemy per spawn, and hands
 * each enemy to the game. The events array is scanned through the current cursor, so it must be
 * sorted by start_frame.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EchoSpace {
    public class Level {
	protected Event[] events;
	protected List<Event> active_events;
	protected List<Event> remove_events;
	protected Dictionary<string, Ship> link_targets;
	/// <summary>
	/// Index of the next event not yet activated; it only moves forward.
	/// </summary>
	protected int current;
	protected Random rand_num;
	protected GameplayScreen game;

	public int next_level;
	protected int boss_time;
	public bool boss_spawned;
    

	public Level(GameplayScreen game) {
	    rand_num = new Random();
	    this.game = game;
	    this.events = new Event[0];
	    current = 0;
	    active_events = new List<Event>();
	    remove_events = new List<Event>();
	    link_targets = new Dictionary<string, Ship>();
	    this.boss_spawned = false;
	}

	/// <summary>
	/// Recurses once per event whose start frame has been reached. Events above the game's
	/// difficulty are skipped, but the cursor still moves past them so they are never reconsidered.
	/// </summary>
	protected void add_active_events(int game_time) {
	    if (current < events.Length &&
		game_time >= events[current].start_frame) {
		if(events[current].difficulty <= game.difficulty) {
		    active_events.Add(events[current]);
		}
		current ++;
		// Process EVERY event that starts at this frame
		add_active_events(game_time);
	    }
	}

	/// <summary>
	/// Removal is deferred to here because active_events cannot be changed while get_spawns is
	/// iterating over it.
	/// </summary>
	protected void remove_active_events() {
	    foreach (Event e in remove_events) {
		active_events.Remove(e);
	    }
	    remove_events.Clear();
	}

	protected List<Spawn> get_spawns(int game_time) {
	    List<Spawn> spawns = new List<Spawn>();
	    add_active_events(game_time);
	    foreach(Event event_e in active_events) {
		// An event stays active through its end frame and is retired on the first frame after it.
		if(event_e.end_frame < game_time) {
		    remove_events.Add(event_e);
		    continue;
		}
		if(event_e.spawn_over_time) {
		    // Drains every spawn the event allows on this frame, which may be zero or several.
		    while(event_e.allow_spawn()) {
			spawns.Add(event_e.get_spawn());
		    }
		} else {
		    foreach(Spawn s in event_e.spawns) {
			spawns.Add(s);
		    }
		}
	    }
	    remove_active_events();
	    return spawns;
	}
	
	public void add_enemies(int game_time) {
	    List<Spawn> spawns = get_spawns(game_time);

	    foreach(Spawn s in spawns) {
		// Apply bounds
		int x, y;
		// Random.Next excludes its upper bound, so x falls in [x, x_max); x_max of 0 or less means
		// no range.
		if(s.x_max > 0) {
		    x = rand_num.Next(s.x, s.x_max);
		} else if (s.x_aim) {
		    x = (int)game.get_player_ship().x_pos;
		} else {
		    x = s.x;
		}
		if(s.y_max > 0) {
		    y = rand_num.Next(s.y, s.y_max);
		} else {
		    y = s.y;
		}
		float angle;
		// Picks an angle uniformly between start_angle and start_angle_max, for example 1 and 3
		// with NextDouble 0.5 gives 2.
		if(Math.Abs(s.start_angle_max) > 0) {
		    angle = (s.start_angle_max - s.start_angle) *
				 (float)rand_num.NextDouble() + s.start_angle;
		} else {
		    angle = s.start_angle;
		}

		Enemy enemy;
		switch (s.ship_type) {
		    case ("EnemyDrone"):
			enemy = new EnemyDrone(game, x, y, angle);
			break;
		    case ("EnemySpinMine"):
			enemy = new EnemySpinMine(game, x, y, angle);
			break;
		    case ("EnemySpinMineRev"):
			enemy = new EnemySpinMineRev(game, x, y, angle);
			break;
		    case ("EnemyDud"):
			enemy = new EnemyDud(game, x, y, angle);
			break;
		    case ("EnemyBigDud"):
			enemy = new EnemyBigDud(game, x, y, angle);
			break;
		    case ("EnemyWobbler"):
			enemy = new EnemyWobbler(game, x, y, angle);
			break;
		    case ("EnemyPeonFollower"):
			enemy = new EnemyPeonFollower(game, x, y, angle);
			break;
		    case ("EnemyPeonWaypoint"):
			enemy = new EnemyPeonWaypoint(game, x, y, angle);
			break;
		    case ("EnemyBeamer"):
		    case ("EnemyBigBeamer"):
			enemy = new EnemyBeamer(game, x, y, angle);
			break;
		    case ("EnemyBackBeamer"):
			enemy = new EnemyBackBeamer(game, x, y, angle);
			break;
		    case ("EnemyShooter"):
			enemy = new EnemyShooter(game, x, y, angle);
			break;
		    case ("EnemyStraightShooter"):
		    	enemy = new EnemyStraightShooter(game, x, y, angle);
			break;
		    case ("EnemyPeonShooter"):
			enemy = new EnemyPeonShooter(game, x, y, angle);
			break;
		    case ("EnemyBerserkerShooter"):
			enemy = new EnemyBerserkerShooter(game, x, y, angle);
			break;
		    case ("EnemyGunship"):
			enemy = new EnemyGunship(game, x, y, angle);
			break;
		    case ("EnemyBrawler"):
			enemy = new EnemyBrawler(game, x, y, angle);
			break;
		    case ("EnemyMage"):
			enemy = new EnemyMage(game, x, y, angle);
			break;
		    case ("EnemyWarship"):
			enemy = new EnemyWarship(game, x, y, angle);
			break;
		    case ("EnemyBerserker"):
			enemy = new EnemyBerserker(game, x, y, angle);
			break;
		    case ("EnemyWizard"):
			enemy = new EnemyWizard(game, x, y, angle);
			break;
		    // Any unrecognised type name falls through to a plain peon.
		    default: // "EnemyPeon"
			enemy = new EnemyPeon(game, x, y, angle);
			break;
		}

		Ship target;
		// The target is looked up before this enemy registers its own name, so a spawn naming
		// itself links to the previous holder of that name.
		if (s.link_target != "" &&
		    link_targets.TryGetValue(s.link_target, out target)) {
		    enemy.add_link(target);
		}
		if (s.link_name != "") {
		    if (link_targets.ContainsKey(s.link_name)) {
			// A later spawn with the same name replaces the earlier one as the link target.
			link_targets[s.link_name] = enemy;
		    } else {
			link_targets.Add(s.link_name, enemy);
		    }
		}
		if (s.waypoint_repeats != 0) {
		    enemy.set_waypoints(s.waypoints, s.waypoint_offset,
					s.waypoint_repeats, s.waypoint_start);
		}
		if (s.top_speed > 0) {
		    enemy.set_speed(s.top_speed);
		} if (s.acceleration > 0) {
		    enemy.set_accel(s.acceleration);
		}
		
		game.add_enemy(enemy);
	    }
	    // Exact equality means the boss comes only if this is called on that precise frame.
	    if (game_time == boss_time) {
		add_boss();
	    }
	}

	/// <summary>
	/// Subclasses can override this to create the boss itself.
	/// </summary>
	public virtual void add_boss() {
	    boss_spawned = true;
	    game.play_music("boss");
	}
    }
}
