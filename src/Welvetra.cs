#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace Welvetra
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Welvetra : Microsoft.Xna.Framework.Game
    {

        GraphicsDeviceManager graphics;
        Microsoft.Xna.Framework.Content.ContentManager content;
        XNAGraphics xnagraphics;

        XNAAnimSprite bill;
        Vector2 position;
        RasterizerState scissor = new RasterizerState { ScissorTestEnable = true };

        public Welvetra()
        {
            graphics = new GraphicsDeviceManager(this);
            content = new Microsoft.Xna.Framework.Content.ContentManager(Services);
            graphics.PreferredBackBufferWidth = Globals.SCREENWIDTH;
            graphics.PreferredBackBufferHeight = Globals.SCREENHEIGHT;
            Window.Title = "Welvetra v" + Globals.VERSION;
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // 608 = 1280/2 - 32 centres the 64-pixel-wide sprite, and 528 = 720 - 192 puts its
            // 64-pixel-high frame bottom at 592, the top of the green strip drawn in Draw.
            position = new Vector2(Globals.SCREENWIDTH / 2 - 32, Globals.SCREENHEIGHT - 192);

        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            LoadGraphicsContent(true);
        }

        protected void LoadGraphicsContent(bool loadAllContent)
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            if (loadAllContent)
            {
                // The sprite batch can only be created once the graphics device exists, so this is
                // done here rather than in the constructor.
                xnagraphics = new XNAGraphics(graphics, content);
                xnagraphics.CreateSpriteBatch();
                // The sprite loads its texture through the content manager, so xnagraphics must be
                // built first.
                bill = new XNAAnimSprite(xnagraphics, "Graphics\\Bill");
            }
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            UnloadGraphicsContent(true);
        }

        protected void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                // This releases everything loaded through this content manager, including the
                // sprite texture.
                content.Unload();


            }
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {

            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();

            
            // With neither arrow held, the sprite shows frame 0 and does not move. If both are
            // held, Right is checked first and wins.
            if ((Keyboard.GetState().IsKeyUp(Keys.Right))&&(Keyboard.GetState().IsKeyUp(Keys.Left)))
                {
                    bill.CurrentFrame=0;
                }
                else if(Keyboard.GetState().IsKeyDown(Keys.Right))
                {
                    if(bill.direction==Globals.LEFT)
                       {
                          bill.direction = Globals.RIGHT;
                       }
                    // This advances the walk cycle only when the frame delay has passed, so
                    // walking speed and animation rate are independent.
                    bill.NextFrameDelay(gameTime);
                    // Past the right edge the sprite restarts fully off-screen on the left,
                    // then moves to -62 on the same update.
                    if(position.X > Globals.SCREENWIDTH)
                    {
                        position.X = -64;
                    }
                    position.X = position.X + 2;
                }
                else if(Keyboard.GetState().IsKeyDown(Keys.Left))
                {
                    if(bill.direction == Globals.RIGHT)
                       {
                          bill.direction = Globals.LEFT;
                       }
                    bill.NextFrameDelay(gameTime);
                    // Past the left edge it restarts at 1280, then moves to 1278, just inside the
                    // right edge.
                    if(position.X < -64)
                    {
                        position.X = Globals.SCREENWIDTH;
                    }
                    // The step is 2 pixels per update and does not depend on elapsed time.
                    position.X = position.X - 2;


                }


            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.CornflowerBlue);
            // This rectangle starts 128 pixels above the bottom, so only the ground band is
            // cleared to green over the blue.
            Rectangle ground = new Rectangle(0, Globals.SCREENHEIGHT-128, Globals.SCREENWIDTH, Globals.SCREENHEIGHT);
            // MonoGame has no Clear with rectangles: it clears the viewport's bounds while the
            // scissor test is on, so the viewport is set to the rectangle and then put back.
            Viewport screen = graphics.GraphicsDevice.Viewport;
            graphics.GraphicsDevice.RasterizerState = scissor;
            graphics.GraphicsDevice.Viewport = new Viewport(ground);
            graphics.GraphicsDevice.Clear(ClearOptions.Target, Color.Green, 0, 0);
            graphics.GraphicsDevice.Viewport = screen;

            xnagraphics.spritebatch.Begin();
            // Draw must stay between Begin and End of the same batch.
            bill.Draw(position);
            xnagraphics.spritebatch.End();
            
            


            
            
            
            
            
            
            base.Draw(gameTime);
        }
    }
}
