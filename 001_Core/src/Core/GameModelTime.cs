/*
 * Tracks each frame's elapsed time in two ways. ElapsedTimeInMilliseconds follows the real frame,
 * while ElapsedGameTimeInMilliseconds reads 0 whenever Update is told the game is inactive, so
 * game logic that uses it stands still.
 */
using Microsoft.Xna.Framework;

namespace Core
{
    public class GameModelTime
    {
        public GameTime gameTime;
        public int ElapsedGameTimeInMilliseconds = 0;
        public int ElapsedTimeInMilliseconds = 0;

        public GameModelTime()
        {
            ElapsedGameTimeInMilliseconds = 0;
        }

        public void Reset()
        {
            ElapsedGameTimeInMilliseconds = 0;
            ElapsedTimeInMilliseconds = 0;
        }

        public void Update(GameTime _gameTime, bool active)
        {
            gameTime = _gameTime;
            if (active)
            {
                // Truncated to whole milliseconds, so a 16.7 ms frame counts as 16.
                ElapsedGameTimeInMilliseconds = (int)gameTime.ElapsedGameTime.TotalMilliseconds;
            }
            else
            {
                ElapsedGameTimeInMilliseconds = 0;
            }
            ElapsedTimeInMilliseconds = (int)gameTime.ElapsedGameTime.TotalMilliseconds;

        }

    }
}
