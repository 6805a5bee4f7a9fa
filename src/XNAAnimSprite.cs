/*
 * Animates a sprite by cutting one texture into 64×64 frames and stepping through them on a
 * game-time timer. The constructor builds one sequence of four frames, 50 ms apart. Draw passes
 * the current frame's rectangle to the base sprite's draw, so only that region of the texture
 * appears. NextFrameDelay advances at most one frame per call and wraps from the last frame to the
 * first. The CurrentAnim and CurrentFrame setters ignore out-of-range values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
namespace Welvetra
{
    public class Frame
    {
        // rectangle defines clipping rectangle
        public Rectangle rect;
        public Frame()
        {

        }
    }

    public class Sequence
    {
        // animation sequences
        public Frame[] frame;
        // delay in ms before next frame
        public int delay;
        public Sequence()
        {
        }
    }

    public class XNAAnimSprite : XNASprite
    {
        // sequence of frames to run
        // current_anim, current_frame
        // 0, 0 to 3
        protected Sequence[] anim;
        protected int current_anim;
        protected int current_frame;
        // for delay
        private double lasttime;

        public XNAAnimSprite(XNAGraphics xnagraphics, string filename)
            : base(xnagraphics, filename)
        {
            // allocate 1 animation sequence [0]
            anim = new Sequence[1];
            // 4 frames

            anim[0] = new Sequence();
            anim[0].delay = 50;
            anim[0].frame = new Frame[4];
            for (int i = 0; i < 4; i++)
            {
                anim[0].frame[i] = new Frame();
                // Frame i starts at x = i*64, so frames 0 to 3 sit side by side at x 0, 64, 128
                // and 192 along the top row.
                anim[0].frame[i].rect =  new Rectangle(i * 64, 0, 64, 64);
                         



            }
            // indicator for current anim_frame
            current_anim = 0;
            current_frame = 0;
            lasttime = 0;
        }

        public override void Draw(Vector2 position)
        {

            base.Draw(position, anim[current_anim].frame[current_frame].rect);

        }


        public void NextFrame()
        {
            // if there is another frame in poss
            if (current_frame < anim[current_anim].frame.Length - 1)
            {
                current_frame++;
            }
            else
            {
                // back to 1st frame
                current_frame = 0;
            }
        }

        public void NextFrameDelay(GameTime time)
        {
            // A frame advances only when more than delay ms have passed since the last advance.
            // For example, with lasttime 100 and delay 50, a call at 150 waits and a call at 151
            // advances. Because lasttime starts at 0, the first call after 50 ms advances at once.
            if (time.TotalGameTime.TotalMilliseconds - lasttime > anim[current_anim].delay)
            {
                if (current_frame < anim[current_anim].frame.Length - 1)
                {
                    current_frame++;
                }
                else
                {
                    // back to 1st frame
                    current_frame = 0;
                }
                // Setting lasttime to the current time, not to lasttime plus delay, drops any
                // extra elapsed time, so a long update still advances only one frame.
                lasttime = time.TotalGameTime.TotalMilliseconds;
            }


        }



        public int CurrentAnim
        {
            get
            {
                return current_anim;
            }
            set
            {
                // Values outside the sequence array leave current_anim unchanged.
                if (value >= 0 && value < anim.Length)
                {
                    current_anim = value;
                }
            }
        }

        public int CurrentFrame
        {
            get
            {
                return current_frame;
            }
            set
            {
                // Bounds are checked against the current sequence's frame count; the game sets 0
                // here to show the standing frame.
                if (value >= 0 && value < anim[current_anim].frame.Length)
                {
                    current_frame = value;
                }
            }
        }


    }
}
