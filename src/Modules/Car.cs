using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WindowsGame2
{
    /// <summary>
    /// carPosition is the car's centre. rectangle is the unrotated texture box centred on that
    /// point.
    /// </summary>
    class Car
    {
        private Texture2D texture;
        public Rectangle rectangle;
        public Vector2 carPosition = new Vector2();
        public int carPositionx, carPositiony;

        public int speed = 500;
        private int health = 100;
        public int HEALTH
        {
            get { return health; }
            set { health = value; }
        }
        private float carRotation = 0f;
        public float CARROTATION
        {
            get { return carRotation; }
            set { carRotation = value; }
        }


        public Car(Texture2D newTexture, Vector2 newPosition, int newHealth)
        {
            texture = newTexture;
            carPosition = newPosition;
            health = newHealth;
            // Starts with newPosition as the top-left corner; Update re-centres the box on it.
            rectangle = new Rectangle((int)carPosition.X, (int)carPosition.Y, texture.Width, texture.Height);
        }

        public void Update(GameTime gameTime, Geluid effect)
        {

            KeyboardState state = Keyboard.GetState();

            // zo hard kan een auto rijden
            int carSpeed = (int)(speed * gameTime.ElapsedGameTime.TotalSeconds);
            // Both distances are truncated to whole pixels per frame. At a 1/60 s frame, speed 500
            // gives 8 px (480 px/s) and reverse gives 3 px (180 px/s). Reverse ignores speed, so
            // the car can still back out after a crash sets speed to 0.
            int carSpeedReverse = (int)(200 * gameTime.ElapsedGameTime.TotalSeconds);

            // Richting van de auto draaien
            // In feite is de rotatie om het middelpunt van de auto, waardoor de auto om zijn middelpunt draait
            if (state.IsKeyDown(Keys.Left))
                carRotation -= (float)(1.5f * gameTime.ElapsedGameTime.TotalSeconds);
            else if (state.IsKeyDown(Keys.Right))
                carRotation += (float)(1.5f * gameTime.ElapsedGameTime.TotalSeconds);

            // Auto richting geven
            // Auto zit met zijn middelpunt op het midden van het scherm
            if (state.IsKeyDown(Keys.Up))
            {
                // Angle 0 points right, and with y pointing down a positive angle turns clockwise
                // on screen. Turning runs at 1.5 rad/s, and Left wins if both keys are held.
                carPosition.X += (float)(carSpeed * System.Math.Cos(carRotation));
                carPosition.Y += (float)(carSpeed * System.Math.Sin(carRotation));
            }

            // Omgekeerde richting van de auto
            if (state.IsKeyDown(Keys.Down))
            {
                carPosition.X -= (float)(carSpeedReverse * System.Math.Cos(carRotation));
                carPosition.Y -= (float)(carSpeedReverse * System.Math.Sin(carRotation));
            }

            if (state.IsKeyDown(Keys.Space))
            {
                effect.Play(gameTime);
            }

            carPositionx = (int)carPosition.X;
            carPositiony = (int)carPosition.Y;

            // met de rectangle de collision logic maken, de auto wordt om carPosition getekend
            rectangle.X = (int)carPosition.X - rectangle.Width / 2;
            // The box does not rotate with carRotation, so collisions use the unrotated texture
            // bounds.
            rectangle.Y = (int)carPosition.Y - rectangle.Height / 2;

        }
        public void Draw(SpriteBatch spriteBatch)
        {
            // textuur tekenen
            spriteBatch.Draw(texture,
                     new Rectangle((int)carPosition.X,
                        (int)carPosition.Y,
                        texture.Width,
                        texture.Height),
                     new Rectangle(0, 0, texture.Width, texture.Height),
                     Color.White,
                     carRotation,
                     new Vector2(texture.Width / 2, texture.Height / 2),
                     SpriteEffects.None, 0);
        }
    }
}
