using System;
using Microsoft.Xna.Framework;

namespace Core
{
    /// <summary>
    /// Event arguments that tell which player raised the event.
    /// </summary>
    public class PlayerIndexEventArgs : EventArgs
    {
        PlayerIndex playerIndex;

        public PlayerIndexEventArgs(PlayerIndex _playerIndex)
        {
            playerIndex = _playerIndex;
        }

        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }
    }
}
