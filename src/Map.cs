/*
 * Holds a tile grid read from a text file and applies each tile's effect to the car. LoadContent
 * fills map with one list of ints per file line. playerCollisionShizzle is called once per frame:
 * it counts down the remaining time, finds the 36-pixel cell under the car's centre, and from that
 * cell's code changes car.speed, plays sounds and sets flags such as dood, levelgehaald and
 * spelverloren. Draw paints each cell with the texture whose number matches its code. Both methods
 * index map directly, so LoadContent must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;

namespace WindowsGame2
{
    class Map
    {

        public bool DOOD
        {
            get { return dood; }
            set { dood = value; }
        }
        /// <summary>
        /// Seconds a spike trap (code 27) keeps the car slowed; it is loaded into the shared timer.
        /// </summary>
        private const float TIMERTRAP = 2f;
        public int LEVENS
        {
            get { return levens; }
            set { levens = value; }
        }
        public bool LEVELGEHAALD
        {
            get { return levelgehaald; }
            set { levelgehaald = value; }
        }
        public int LEVEL
        {
            get { return level; }
            set { level = value; }
        }

        /// <summary>
        /// Seconds a speed bonus (code 18) lasts; it shares the timer field with the trap.
        /// </summary>
        private const float TIMERSPEED = 2f;
        /// <summary>
        /// Remaining level time in seconds, counted down by playerCollisionShizzle. It starts at 0
        /// and is only changed through TIJDOVER, so it must be set before the first collision call,
        /// or the game is flagged lost on that call.
        /// </summary>
        private float tijdover;

        public float TIJDOVER
        {
            get { return tijdover; }
            set { tijdover = value; }
        }
        /// <summary>
        /// Tile codes indexed as map[y][x], with one inner list per file line; codes 0 to 27 have
        /// textures in Draw.
        /// </summary>
        private List<List<int>> map = new List<List<int>>();
        /// <summary>
        /// Row buffer for LoadContent. After each line it is handed to map and replaced with a new
        /// list, so rows never share storage.
        /// </summary>
        private List<int> tempMap = new List<int>();

        private bool dood = false;
        /// <summary>
        /// playerCollisionShizzle only sets this once tijdover reaches 0 and never clears it.
        /// </summary>
        public bool spelverloren = false;
        public bool SPELVERLOREN
        {
            get { return spelverloren; }
            set { spelverloren = value; }
        }

        bool levelgehaald = false;

        /// <summary>
        /// Speed bonus and trap exclude each other: stepping on code 18 or 27 clears the other flag
        /// before loading the shared timer.
        /// </summary>
        bool speedBonus = false;

        bool trap = false;

        /// <summary>
        /// Starts at 2 and rises by one on every call made while the car is on a finish cell.
        /// </summary>
        int level = 2;
        int levens = 3;

        /// <summary>
        /// Shared countdown for whichever of speedBonus or trap is active. It only runs down on
        /// terrain cells (codes 0, 1, 3, 14, 15, 16), so standing on any other cell pauses the
        /// effect.
        /// </summary>
        float timer = 0;

        /// <summary>
        /// The game argument is not stored or used.
        /// </summary>
        public Map(torvovo.Game1 game)
        {
            
        }

        /// <summary>
        /// Replaces the grid with the file's contents. Each line must hold integers separated by
        /// single spaces; an empty line or a double space yields an empty token, which makes
        /// int.Parse throw FormatException.
        /// </summary>
        public void LoadContent(string filename)
        {
            // Clearing first lets a new level's file replace the old grid instead of being
            // appended to it.
            map.Clear();
            
            // Read the file line by line
            using (StreamReader sr = new StreamReader(filename))
            {

                while (!sr.EndOfStream)
                {
                    // Trailing spaces are trimmed because Split would otherwise yield a final
                    // empty string that int.Parse rejects.
                    string line = sr.ReadLine().TrimEnd(' ');
                    string[] tmp = line.Split(' ');

                    for (int i = 0; i < tmp.Length; i++)
                        tempMap.Add(int.Parse(tmp[i]));
                    map.Add(tempMap);
                    tempMap = new List<int>();
                }
            }
        }


        /// <summary>
        /// Runs once per frame with the car's current rectangle. Each check is a separate if on the
        /// same cell code, and Car.Update uses the speed written here as pixels per second.
        /// </summary>
        public void playerCollisionShizzle(GameTime gameTime, Car car, Geluid crash, Geluid bonus, Geluid sirene, Geluid fence, Geluid splash, Geluid spike)
        {
            // Speelveld krijgt timer mee
            float mapTimer = (float)gameTime.ElapsedGameTime.TotalSeconds;
            
            // Example: at 60 frames per second each call subtracts about 0.0167, so a tijdover of
            // 30 runs out after roughly 1800 frames.
            tijdover -= mapTimer;

            if (tijdover <= 0)
            {
                spelverloren = true;
            }


            int x, y;

            // The car's rectangle is centred on carPosition, so this gives the grid cell under the
            // car's centre; a centre at (100, 80) gives x = 2, y = 2.
            x = car.rectangle.Center.X / 36;
            y = car.rectangle.Center.Y / 36;

            // Probleem met rand geoplost
            y = Math.Max(0, Math.Min(y, map.Count - 1));
            // Clamping keeps off-grid positions on the border cells: a centre X of -40 gives -1
            // and becomes 0, and 2000 on a 30-column grid gives 55 and becomes 29. The column
            // count comes from the first row, so every row needs at least that many entries.
            x = Math.Max(0, Math.Min(x, map[0].Count - 1));

            // SPEED HILL
            if(map[y][x] == 0)
            {

                // Speed bonus heeft hogere speed
                if (speedBonus)
                {
                    // Slow terrain (code 0) sets 450 with a bonus, 175 while trapped and 250
                    // otherwise. When the countdown reaches 0 the bonus ends and timer is reset to
                    // TIMERSPEED.
                    float speedTimer = (float)gameTime.ElapsedGameTime.TotalSeconds;
                    timer -= speedTimer;
                    car.speed = 450;
                    if (timer <= 0)
                    {
                        speedBonus = false;
                        timer = TIMERSPEED;
                    }
                }

                // SPEED HILL
                else
                {
                    car.speed = 250;
                }

                // This check comes after the bonus block. If the bonus expired this frame, the
                // else-if below then restores the base speed of 250 instead of leaving 450.
                if (trap)
                {
                    float trapTimer = (float)gameTime.ElapsedGameTime.TotalSeconds;
                    timer -= trapTimer;
                    car.speed = 175;
                    if (timer <= 0)
                    {
                        trap = false;
                        timer = TIMERTRAP;
                    }
                }

                // SPEED HILL
                else if (!speedBonus)
                {
                    car.speed = 250;
                }
                
            }

            // Fast terrain follows the same scheme as code 0: 700 under a bonus, 350 while trapped
            // and 500 otherwise.
            if (map[y][x] == 1 || map[y][x] == 3 || map[y][x] == 14 || map[y][x] == 15)
            {
                // Speed bonus heeft hogere speed
                if (speedBonus)
                {
                    float speedTimer = (float)gameTime.ElapsedGameTime.TotalSeconds;
                    timer -= speedTimer;
                    car.speed = 700;
                    if (timer <= 0)
                    {
                        speedBonus = false;
                        timer = TIMERSPEED;
                    }
                }

                //ACTION LANDSCAPE
                else
                {
                    car.speed = 500;
                }

                if (trap)
                {
                    float trapTimer = (float)gameTime.ElapsedGameTime.TotalSeconds;
                    timer -= trapTimer;
                    car.speed = 350;
                    if (timer <= 0)
                    {
                        trap = false;
                        timer = TIMERTRAP;
                    }
                }

                else if (!speedBonus)
                {
                    car.speed = 500;
                }
            }

            // CRASH
            if (map[y][x] == 4 || 
                map[y][x] == 5 || 
                map[y][x] == 6 ||
                map[y][x] == 7 ||
                map[y][x] == 8 ||
                map[y][x] == 9 ||
                map[y][x] == 10 ||
                map[y][x] == 11 ||
                map[y][x] == 12 ||
                map[y][x] == 13 ||
                map[y][x] == 17)
            {
                // Stops the car. It can still leave the cell, because Car.Update reverses at a
                // fixed 200 pixels per second whatever speed holds. Geluid's cooldown keeps the
                // crash sound from repeating every frame.
                if (car.speed >= 0)
                {
                    car.speed = 0;
                    crash.Play(gameTime);
                }
            }

            // FENCE
            if (map[y][x] == 16)
            {
                // Fence cells slow the car rather than stop it: 500 with a bonus, 250 while
                // trapped, 350 otherwise.
                fence.Play(gameTime);

                // Speed bonus heeft hogere speed
                if (speedBonus)
                {
                    float speedTimer = (float)gameTime.ElapsedGameTime.TotalSeconds;
                    timer -= speedTimer;
                    car.speed = 500;
                    if (timer <= 0)
                    {
                        speedBonus = false;
                        timer = TIMERSPEED;
                    }
                }

                else
                {
                    car.speed = 350;
                }

                if (trap)
                {
                    float trapTimer = (float)gameTime.ElapsedGameTime.TotalSeconds;
                    timer -= trapTimer;
                    car.speed = 250;
                    if (timer <= 0)
                    {
                        trap = false;
                        timer = TIMERTRAP;
                    }
                }

                else if (!speedBonus)
                {
                    car.speed = 350;
                }
            }

            // Each frame on this cell restarts the 2-second timer, so the bonus lasts TIMERSPEED
            // after the car leaves, counted only on terrain cells.
            if (map[y][x] == 18)
            {
                trap = false;
                bonus.Play(gameTime);
                speedBonus = true;
                timer = TIMERSPEED;
            }

            // Finish cells raise level and restore full health. This runs on every call while the
            // car is on such a cell, so level rises once per frame spent there.
            if (map[y][x] == 19 || map[y][x] == 20)
            {
                level++;
                levelgehaald = true;
                car.HEALTH = 100;
            }

            if (map[y][x] == 21 ||
                map[y][x] == 22 ||
                map[y][x] == 23 ||
                map[y][x] == 24)
            {
                // Codes 21 to 24 stop the car like a crash and also play the siren.
                if (car.speed >= 0)
                {
                    car.speed = 0;
                    crash.Play(gameTime);
                    sirene.Play(gameTime);
                }
            }

            // Water cells take a life and set dood; levens drops again on every call made while
            // the car stays on the cell.
            if (map[y][x] == 25 || map[y][x] == 26)
            {
                splash.Play(gameTime);
                levens--;
                dood = true;
            }

            // Clears the bonus and restarts the 2-second slow-down on each frame spent on the
            // cell.
            if (map[y][x] == 27)
            {
                speedBonus = false;
                spike.Play(gameTime);
                trap = true;
                timer = TIMERTRAP;
            }


        }

        /// <summary>
        /// The first two texture parameters come in the order 1, then 0, so callers must match that
        /// order.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Texture2D mapTexture1,
                                                  Texture2D mapTexture0,
                                                  Texture2D mapTexture2,
                                                  Texture2D mapTexture3,
                                                  Texture2D mapTexture4,
                                                  Texture2D mapTexture5,
                                                  Texture2D mapTexture6,

                                                  Texture2D mapTexture7,
                                                  Texture2D mapTexture8,
                                                  Texture2D mapTexture9,
                                                  Texture2D mapTexture10,
                                                  Texture2D mapTexture11,
                                                  Texture2D mapTexture12,
                                                  Texture2D mapTexture13,

                                                  Texture2D mapTexture14,
                                                  Texture2D mapTexture15,
                                                  Texture2D mapTexture16,
                                                  Texture2D mapTexture17,
                                                  Texture2D mapTexture18,
                                                  Texture2D mapTexture19,
                                                  Texture2D mapTexture20,

                                                  Texture2D mapTexture21,
                                                  Texture2D mapTexture22,
                                                  Texture2D mapTexture23,
                                                  Texture2D mapTexture24,
                                                  Texture2D mapTexture25,
                                                  Texture2D mapTexture26,
                                                  Texture2D mapTexture27
            )
        {
            // Each cell is drawn at its column and row times its texture's own size, while
            // collision uses a fixed 36-pixel cell. The textures must therefore be 36 by 36 for
            // the picture to line up with the collision grid. Codes outside 0 to 27 draw nothing,
            // and code 2 is drawn but has no effect in playerCollisionShizzle.
            for (int y = 0; y < map.Count; y++)
                for (int x = 0; x < map[y].Count; x++)
                {
                    if (map[y][x] == 1)
                        spriteBatch.Draw(mapTexture1, new Vector2(x * mapTexture1.Width, y * mapTexture1.Height), Color.White);

                    if (map[y][x] == 0)
                        spriteBatch.Draw(mapTexture0, new Vector2(x * mapTexture0.Width, y * mapTexture0.Height), Color.White);

                    if (map[y][x] == 2)
                        spriteBatch.Draw(mapTexture2, new Vector2(x * mapTexture2.Width, y * mapTexture2.Height), Color.White);

                    if (map[y][x] == 3)
                        spriteBatch.Draw(mapTexture3, new Vector2(x * mapTexture3.Width, y * mapTexture3.Height), Color.White);

                    if (map[y][x] == 4)
                        spriteBatch.Draw(mapTexture4, new Vector2(x * mapTexture4.Width, y * mapTexture4.Height), Color.White);

                    if (map[y][x] == 5)
                        spriteBatch.Draw(mapTexture5, new Vector2(x * mapTexture5.Width, y * mapTexture5.Height), Color.White);

                    if (map[y][x] == 6)
                        spriteBatch.Draw(mapTexture6, new Vector2(x * mapTexture6.Width, y * mapTexture6.Height), Color.White);

                    if (map[y][x] == 7)
                        spriteBatch.Draw(mapTexture7, new Vector2(x * mapTexture7.Width, y * mapTexture7.Height), Color.White);

                    if (map[y][x] == 8)
                        spriteBatch.Draw(mapTexture8, new Vector2(x * mapTexture8.Width, y * mapTexture8.Height), Color.White);

                    if (map[y][x] == 9)
                        spriteBatch.Draw(mapTexture9, new Vector2(x * mapTexture9.Width, y * mapTexture9.Height), Color.White);

                    if (map[y][x] == 10)
                        spriteBatch.Draw(mapTexture10, new Vector2(x * mapTexture10.Width, y * mapTexture10.Height), Color.White);

                    if (map[y][x] == 11)
                        spriteBatch.Draw(mapTexture11, new Vector2(x * mapTexture11.Width, y * mapTexture11.Height), Color.White);

                    if (map[y][x] == 12)
                        spriteBatch.Draw(mapTexture12, new Vector2(x * mapTexture12.Width, y * mapTexture12.Height), Color.White);

                    if (map[y][x] == 13)
                        spriteBatch.Draw(mapTexture13, new Vector2(x * mapTexture13.Width, y * mapTexture13.Height), Color.White);

                    if (map[y][x] == 14)
                        spriteBatch.Draw(mapTexture14, new Vector2(x * mapTexture14.Width, y * mapTexture14.Height), Color.White);

                    if (map[y][x] == 15)
                        spriteBatch.Draw(mapTexture15, new Vector2(x * mapTexture15.Width, y * mapTexture15.Height), Color.White);

                    if (map[y][x] == 16)
                        spriteBatch.Draw(mapTexture16, new Vector2(x * mapTexture16.Width, y * mapTexture16.Height), Color.White);

                    if (map[y][x] == 17)
                        spriteBatch.Draw(mapTexture17, new Vector2(x * mapTexture17.Width, y * mapTexture17.Height), Color.White);

                    if (map[y][x] == 18)
                        spriteBatch.Draw(mapTexture18, new Vector2(x * mapTexture18.Width, y * mapTexture18.Height), Color.White);

                    if (map[y][x] == 19)
                        spriteBatch.Draw(mapTexture19, new Vector2(x * mapTexture19.Width, y * mapTexture19.Height), Color.White);

                    if (map[y][x] == 20)
                        spriteBatch.Draw(mapTexture20, new Vector2(x * mapTexture20.Width, y * mapTexture20.Height), Color.White);

                    if (map[y][x] == 21)
                        spriteBatch.Draw(mapTexture21, new Vector2(x * mapTexture21.Width, y * mapTexture21.Height), Color.White);

                    if (map[y][x] == 22)
                        spriteBatch.Draw(mapTexture22, new Vector2(x * mapTexture22.Width, y * mapTexture22.Height), Color.White);

                    if (map[y][x] == 23)
                        spriteBatch.Draw(mapTexture23, new Vector2(x * mapTexture23.Width, y * mapTexture23.Height), Color.White);

                    if (map[y][x] == 24)
                        spriteBatch.Draw(mapTexture24, new Vector2(x * mapTexture24.Width, y * mapTexture24.Height), Color.White);

                    if (map[y][x] == 25)
                        spriteBatch.Draw(mapTexture25, new Vector2(x * mapTexture25.Width, y * mapTexture25.Height), Color.White);

                    if (map[y][x] == 26)
                        spriteBatch.Draw(mapTexture26, new Vector2(x * mapTexture26.Width, y * mapTexture26.Height), Color.White);

                    if (map[y][x] == 27)
                        spriteBatch.Draw(mapTexture27, new Vector2(x * mapTexture27.Width, y * mapTexture27.Height), Color.White);



                }

        }
    }
}
