/*
 * Checks how XNASprite and XNAAnimSprite draw and step frames, each test inside a game run by
 * Probe. The first test builds marked sprites at the second update and gives Probe a Paint action,
 * so their drawing lands in the screen Probe keeps after each draw. Each frame's white marker
 * column shows which frame was drawn and whether it was mirrored. The second test makes all its
 * checks in the first update, then ends the run.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace Welvetra
{
    public class SpriteTests
    {
        [Fact]
        public void SpritesDrawTheWholeSheetOrOneFrameMirroredByDirection()
        {
            Probe probe = Probe.Run(p =>
            {
                if (p.Updates == 2)
                {
                    XNASprite whole = new XNASprite(p.XnaGraphics, "Graphics\\Bill");
                    XNAAnimSprite anim = new XNAAnimSprite(p.XnaGraphics, "Graphics\\Bill");
                    p.Mark(whole);
                    p.Mark(anim);
                    anim.CurrentFrame = 2;
                    // Paint sets direction before each anim draw, so both facings of the same
                    // frame show in one screen.
                    p.Paint = () =>
                    {
                        p.XnaGraphics.spritebatch.Begin();
                        whole.Draw(new Vector2(0, 0));
                        anim.direction = Globals.RIGHT;
                        anim.Draw(new Vector2(0, 100));
                        anim.direction = Globals.LEFT;
                        anim.Draw(new Vector2(100, 100));
                        p.XnaGraphics.spritebatch.End();
                    };
                }
                return p.Updates < 5;
            });

            // The whole sheet, mirrored (dir starts LEFT): frame i's marker at 255 - 65i.
            Assert.NotEqual(Color.CornflowerBlue, probe.At(255, 63));
            // 256 and 64 lie just past the sheet's 256 by 64 pixels, so the whole sheet is drawn
            // at its own size.
            Assert.Equal(Color.CornflowerBlue, probe.At(256, 32));
            Assert.Equal(Color.CornflowerBlue, probe.At(32, 64));
            for (int i = 0; i < 4; i++)
                Assert.Equal(Color.White, probe.At(255 - 65 * i, 32));
            Assert.NotEqual(Color.White, probe.At(0, 32));
            // Frame 2 alone, facing right at x 0 and mirrored at x 100.
            Assert.Equal(Color.White, probe.At(2, 132));
            Assert.NotEqual(Color.White, probe.At(61, 132));
            Assert.Equal(Color.CornflowerBlue, probe.At(64, 132));
            // Mirrored, frame 2's marker at x 2 moves to 100 + 63 - 2 = 161.
            Assert.Equal(Color.White, probe.At(161, 132));
            Assert.NotEqual(Color.White, probe.At(102, 132));
        }

        [Fact]
        public void FramesStepAndWrapAndOutOfRangeValuesAreIgnored()
        {
            Probe.Run(p =>
            {
                XNAAnimSprite anim = new XNAAnimSprite(p.XnaGraphics, "Graphics\\Bill");
                anim.CurrentFrame = 3;
                anim.NextFrame();
                Assert.Equal(0, anim.CurrentFrame);
                anim.NextFrame();
                Assert.Equal(1, anim.CurrentFrame);

                anim.CurrentFrame = 4;
                anim.CurrentFrame = -1;
                // Frames 4 and -1 and anims 1 and -1 are each rejected, leaving frame 1 and anim
                // 0.
                anim.CurrentAnim = 1;
                anim.CurrentAnim = -1;
                Assert.Equal(1, anim.CurrentFrame);
                Assert.Equal(0, anim.CurrentAnim);

                // More than 50 ms since the last step, one step at most per call.
                int[] expected = { 1, 2, 2, 3, 0 };
                // The 50 ms call leaves frame 1, 50.5 steps, 100.5 is only 50 later so holds, then
                // 400 and 451 each step, 3 wrapping to 0.
                double[] ms = { 50, 50.5, 100.5, 400, 451 };
                for (int i = 0; i < ms.Length; i++)
                {
                    anim.NextFrameDelay(new GameTime(TimeSpan.FromMilliseconds(ms[i]), TimeSpan.Zero));
                    Assert.Equal(expected[i], anim.CurrentFrame);
                }
                return false;
            });
        }
    }
}
