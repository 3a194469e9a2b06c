/*
 * A clickable button sized to one eighth of the viewport in each direction. Update must run each
 * frame: it rebuilds the hit rectangle from position, pulses the alpha while the mouse is over the
 * button, and sets isClicked on the frame the left button goes down there.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WindowsGame2
{
    class Menu
    {
        private Texture2D texture;
        private Vector2 position;
        private Rectangle rectangle;
        public Vector2 size;
        private Color colour = new Color(255, 255, 255, 255);
        public bool isClicked = false;
        private bool down;
        private MouseState LastMouseState;

        private MouseState CurrentMouseState;

        public Menu(Texture2D newTexture, GraphicsDevice graphics)
        {
            texture = newTexture;

            size = new Vector2(graphics.Viewport.Width / 8, graphics.Viewport.Height / 8);

        }

        public void Update(MouseState mouse)
        {

            // Keeping the previous state lets the check below fire only on the released-to-pressed
            // edge, not on every frame the button is held.
            LastMouseState = CurrentMouseState;

            CurrentMouseState = Mouse.GetState();

            // setPosition only takes effect here, so Draw uses the rectangle from the last Update;
            // before the first Update that rectangle is empty.
            rectangle = new Rectangle((int)position.X, (int)position.Y, (int)size.X, (int)size.Y);

            Rectangle mouseRectangle = new Rectangle(mouse.X, mouse.Y, 1, 1);

            //knipperen van de buttons
            if (mouseRectangle.Intersects(rectangle))
            {
                //fireworks effect
                if (colour.A == 255) down = false;
                // Alpha moves in steps of 3, and 255 is 85 such steps, so it reaches 0 and 255
                // exactly; these equality checks depend on that.
                if (colour.A == 0) down = true;

                if (down == true)
                    colour.A += 3;
                else
                    colour.A -= 3;
                if (LastMouseState.LeftButton == ButtonState.Released && CurrentMouseState.LeftButton == ButtonState.Pressed)
                {
                    isClicked = true;
                }
                else
                {
                    isClicked = false;
                }
            }
            else
            {
                if (colour.A < 255)
                {
                    colour.A += 3;
                    isClicked = false;
                }
            }
        }
        public void setPosition(Vector2 newPosition)
        {
            position = newPosition;
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, rectangle, colour);
        }
    }
}
