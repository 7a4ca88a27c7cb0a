// Stand-in for the Unity player's executable: one command a line from standard input (README.md lists them).
using System;

namespace Player
{
    public static class Program
    {
        public static void Main()
        {
            var player = new UnityPlayer();
            Console.Write(player.Run(string.Empty));
            string line;
            while (!player.Quit && (line = Console.ReadLine()) != null)
                Console.Write(player.Run(line));
        }
    }
}
