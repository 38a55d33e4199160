using Microsoft.Xna.Framework;

namespace Core.Component
{
    /// <summary>
    /// An interface for classes that will be holding a loop
    /// </summary>
    internal interface IUpdateable
    {
        /// <summary>
        /// Update
        /// </summary>
        /// <param name="gameTime">Contains time values releative to the current game</param>
        void Update(GameTime gameTime);
    }
}
