/*
 * Defines a level whose boss_spawned is already true and whose add_boss does nothing, with
 * next_level set to 4 and boss_time to -1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace EchoSpace {
    public class LevelWin : Level {
        public LevelWin(GameplayScreen game) : base(game) {
            boss_time = -1;
            next_level = 4;
            boss_spawned = true;
        }
        public override void add_boss() {
            // This level just wins
        }
    }
}
