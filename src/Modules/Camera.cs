/*
 * Builds a view matrix that only scrolls horizontally. It puts carPosition.X plus half the car's
 * width at screen x 400, and the vertical offset stays 0.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WindowsGame2
{
    class Camera
    {

        public Matrix transform;
        Viewport view;
        Vector2 centre;

        public Camera(Viewport newView)
        {

            view = newView;
        }

        public void Update(GameTime gameTime, Car player)
        {

            centre = new Vector2(player.carPosition.X + player.rectangle.Width / 2 - 400, 0);
            transform = Matrix.CreateScale(new Vector3(1, 1, 0)) * Matrix.CreateTranslation(new Vector3(-centre.X, -centre.Y, 0));
        }

    }
}
