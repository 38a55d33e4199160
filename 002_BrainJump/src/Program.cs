using System;
using Core;

namespace BrainJump
{
    static class Program
    {
        /// <summary>
        /// Starts Brain Jump, or Brain Jump 2 when the first argument is 2.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            int gameVersion = (args.Length > 0 && args[0] == "2") ? (int)VERSION_BRAIN_JUMP.VBJ_BRAINJUMP_2 : (int)VERSION_BRAIN_JUMP.VBJ_BRAINJUMP_1;

            using (Game1 game = new Game1(gameVersion))
            {
                game.Run();
            }
        }
    }
}
