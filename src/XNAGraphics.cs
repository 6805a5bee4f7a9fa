/*
 * Bundles the device manager, content manager and sprite batch so that sprites can load textures
 * and draw through one object. The sprite batch stays null until CreateSpriteBatch runs. That call
 * needs the graphics device to exist, so it is made after construction, during content loading.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Welvetra
{
    public class XNAGraphics
    {
        protected GraphicsDeviceManager gdm;
        protected SpriteBatch sb;
        protected ContentManager cm;
        public XNAGraphics(GraphicsDeviceManager graphics, ContentManager content)
        {
            gdm = graphics;
            sb = null;
            cm = content;
        }

        public void CreateSpriteBatch()
        {
            sb = new SpriteBatch(graphics.GraphicsDevice);
        }

        public GraphicsDeviceManager graphics
        {
            get
            {
                return gdm;
            }
        }

        public SpriteBatch spritebatch
        {
            get
            {
                return sb;
            }
        }
        public ContentManager content
        {
            get
            {
                return cm;
            }
        }









    }
}
