namespace torvovo
{
    static class Program
    {
        // Startpunt van het spel
        static void Main()
        {
            // The using block disposes the game once Run returns after the game exits.
            using (Game1 game = new Game1())
                game.Run();
        }
    }
}
