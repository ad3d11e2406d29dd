/*
 * Named constants shared across the game. Difficulty and EnemyBehavior give several names to the
 * same underlying values, and ParticleColor and ParticleSize carry explicit numbers rather than
 * the default sequence.
 */
namespace EchoSpace {
    public enum ScreenState {
          TransitionOn,
          Active,
          TransitionOff,
          Hidden,
      }

    public enum ExplosionType
    {
        ExplosionRed,
        ExplosionRedSmall,
        ExplosionGreen,
        ExplosionGreenSmall,
        ExplosionBlue,
        ExplosionBlueSmall


    }

    public enum ParticleColor
    {
        blue = 0,
        green = 6,
        purple = 12,
        red = 18


    }

    public enum ParticleSize
    {
        small = 0,
        big = 3

    }

    /// <summary>
    /// standard and normal have the same value as easy, and hard the same as expert, so comparisons
    /// cannot tell the aliases apart.
    /// </summary>
    public enum Difficulty {
        easy,
        advanced,
        expert,
        standard = easy,
        normal = easy,
        hard = expert
    }

    public enum EnemyBehavior {

        face_angle,
        face_shoot_target,
        face_link,
        ram_target,
        waypoints,
        bounce_off_walls,

        wobble,
        shoot_target,
        /// <summary>
        /// straight and move_forward are the same value as face_angle.
        /// </summary>
        straight = face_angle,
        move_forward = face_angle

    }

}
