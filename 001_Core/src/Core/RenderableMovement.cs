/*
 * Holds a movement's type, target position and speed values as public fields. The default
 * constructor leaves the movement RT_STATIONARY, with a zero position and zero speeds.
 */
using Microsoft.Xna.Framework;

namespace Core
{
    /*  Where a Renderable moves to, and how fast
     */
    public class RenderableMovement
    {
        public RENDERABLE_MOVEMENT_TYPE RenderableMovementType = RENDERABLE_MOVEMENT_TYPE.RT_STATIONARY;
        public Vector2 position;
        public float velocity;
        public float max_velocity;
        public float velocity_change;

        public RenderableMovement()
        {
        }

        public RenderableMovement(RENDERABLE_MOVEMENT_TYPE type, Vector2 _position, float _velocity, float _max_velocity, float _velocity_change)
        {
            RenderableMovementType = type;
            position = _position;
            velocity = _velocity;
            max_velocity = _max_velocity;
            velocity_change = _velocity_change;
        }
    }
}
