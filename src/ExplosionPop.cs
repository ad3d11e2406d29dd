/*
 * Small pop explosion: a 60 by 60 animation with origin (32, 32), tinted to half brightness and
 * played once by the Explosion base.
 */
using Microsoft.Xna.Framework;

namespace EchoSpace
{

    public class ExplosionPop : Explosion
    {

        public ExplosionPop(GameplayScreen parent, float x_start, float y_start) 
            : base(parent, x_start, y_start)
        {
            width = 60 + width_jitter;
            height = 60 + height_jitter;
            center = new Vector2(32, 32);
           

            animation = new AnimatedTexture(center, facing);
            animation.load(parent.Content, "pop", 5, 2, true);

            animation_color = new Color(0.5f, 0.5f, 0.5f, 0f);
        }

    }
}
