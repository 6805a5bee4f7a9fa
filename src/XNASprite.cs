/*
 * Loads one texture by content name and draws it through the shared sprite batch, either whole or
 * through a source rectangle. It is mirrored horizontally whenever direction differs from
 * init_dir, which is set to Globals.RIGHT.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
namespace Welvetra
{
    public class XNASprite
    {
        protected XNAGraphics xnag;
        protected Texture2D tex;
        public int dir;
        protected int init_dir;
        public XNASprite(XNAGraphics xnagraphics, string filename)
        {
            xnag = xnagraphics;
            tex = xnagraphics.content.Load<Texture2D>(filename);
            init_dir = Globals.RIGHT;

        }
        public virtual void Draw(Vector2 position)
           
        {
            // A null source rectangle makes SpriteBatch draw the whole texture.
            Draw(position, null);
        }
        /// <summary>
        /// Must be called between the sprite batch's Begin and End.
        /// </summary>
        public virtual void Draw(Vector2 position, Rectangle? sourcerect)
        {
            // dir defaults to 0, which is Globals.LEFT, while init_dir is RIGHT, so a new sprite
            // draws flipped until direction is set to RIGHT.
            if (dir == init_dir)
            {
                xnag.spritebatch.Draw(texture,position,sourcerect,Color.White,0.0f,Vector2.Zero,1.0f,SpriteEffects.None,0.0f);
            }
            else
            {
                xnag.spritebatch.Draw(texture,position,sourcerect,Color.White,0.0f,Vector2.Zero,1.0f,SpriteEffects.FlipHorizontally,0.0f);
            }
        }
        public XNAGraphics xnagraphics
        {
            get
            {
                return xnag;
            }
        }
        public Texture2D texture
        {
            get
            {
                return tex;
            }
        }
        public int direction
        {
            get
            {
                return dir;
            }
            set
            {
                dir=value;
            }
        }

            
    }
}
