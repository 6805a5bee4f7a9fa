namespace Welvetra
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // using disposes the game and its graphics resources when Run returns after Exit.
            using (Welvetra game = new Welvetra())
            {
                game.Run();
            }
        }
    }
}
