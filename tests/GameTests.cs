using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Welvetra
{
    public class GameTests
    {
        [Fact]
        public void StartShowsSkyGroundAndBillStandingMirroredOnTheBand()
        {
            string title = null;
            Rectangle window = Rectangle.Empty;
            Probe probe = Probe.Run(p =>
            {
                if (p.Updates == 2)
                    p.Mark(p.Bill);
                title = p.Game.Window.Title;
                window = p.Game.Window.ClientBounds;
                return p.Updates < 5;
            });

            Assert.Equal("Welvetra v0.2.0", title);
            Assert.Equal(new Point(1280, 720), window.Size);
            Assert.Equal(Color.CornflowerBlue, probe.At(0, 0));
            Assert.Equal(Color.CornflowerBlue, probe.At(1279, 591));
            Assert.Equal(Color.Green, probe.At(0, 592));
            Assert.Equal(Color.Green, probe.At(1279, 719));
            // Bill fills x 608 to 671 and y 528 to 591, frame 0 mirrored: its marker at the right.
            Color body = probe.At(608, 528);
            Assert.NotEqual(Color.CornflowerBlue, body);
            Assert.Equal(body, probe.At(670, 591));
            Assert.Equal(Color.White, probe.At(671, 560));
            Assert.Equal(Color.CornflowerBlue, probe.At(607, 560));
            Assert.Equal(Color.CornflowerBlue, probe.At(672, 560));
            Assert.Equal(Color.CornflowerBlue, probe.At(640, 527));
            Assert.Equal(Color.Green, probe.At(640, 592));
        }

        [Fact]
        public void RightArrowWalksBillRightUnmirrored()
        {
            Probe probe = Walk(Keys.Right, Globals.LEFT, 2);
            Assert.Equal(Color.White, probe.At((int)probe.X, 560));
            Assert.NotEqual(Color.White, probe.At((int)probe.X + 63, 560));
        }

        [Fact]
        public void LeftArrowWalksBillLeftMirrored()
        {
            Probe probe = Walk(Keys.Left, Globals.RIGHT, -2);
            Assert.Equal(Color.White, probe.At((int)probe.X + 63, 560));
            Assert.NotEqual(Color.White, probe.At((int)probe.X, 560));
        }

        /// <summary>
        /// Holds the key down through X while the game runs, from Bill facing the other way, and
        /// checks every update that saw it held: one step of the given pixels, and a frame step
        /// (3 wrapping to 0) exactly when more than 50 ms of game time passed since the last.
        /// Then the key is let go and Bill stands on frame 0, as the screen shows at the end.
        /// </summary>
        static Probe Walk(Keys key, int facing, int step)
        {
            List<(float x, int frame, double ms)> walk = new List<(float, int, double)>();
            Probe probe = Probe.Run(p =>
            {
                if (p.Updates == 2)
                {
                    p.Mark(p.Bill);
                    p.Bill.direction = facing;
                }
                // Pressed again until the game sees it, in case its window was not yet mapped.
                if (p.Updates % 10 == 2 && walk.Count == 0)
                    Xdotool("mousemove 640 360 keydown " + key);
                bool held = Keyboard.GetState().IsKeyDown(key);
                if (held)
                    walk.Add((p.X, p.Bill.CurrentFrame, p.Time.TotalGameTime.TotalMilliseconds));
                if (walk.Count == 24 && held)
                    Xdotool("keyup " + key);
                return walk.Count < 24 || held;
            });

            Assert.Equal(608 + step, walk[0].x);
            double last = 0;
            int frame = 0;
            bool wrapped = false;
            foreach (var (x, f, ms) in walk)
            {
                if (ms - last > 50)
                {
                    wrapped |= frame == 3;
                    frame = (frame + 1) % 4;
                    last = ms;
                }
                Assert.Equal(frame, f);
            }
            Assert.True(wrapped);
            for (int i = 1; i < walk.Count; i++)
                Assert.Equal(walk[i - 1].x + step, walk[i].x);
            Assert.Equal(0, probe.Bill.CurrentFrame);
            return probe;
        }

        static void Xdotool(string args)
        {
            Process.Start("xdotool", args).WaitForExit();
        }

        [Fact]
        public void BillWrapsPastEitherEdgeToTheOther()
        {
            var cases = new (Keys key, float from, float to)[]
            {
                (Keys.Right, 1281, -62), (Keys.Right, 1280, 1282),
                (Keys.Left, -65, 1278), (Keys.Left, -64, -66),
            };
            List<float> seen = new List<float>();
            Probe.Run(p =>
            {
                if (p.Updates > 2)
                    seen.Add(p.X);
                if (p.Updates - 2 == cases.Length)
                    return false;
                if (p.Updates >= 2)
                {
                    Probe.Hold(cases[p.Updates - 2].key);
                    p.X = cases[p.Updates - 2].from;
                }
                return true;
            });
            Assert.Equal(Array.ConvertAll(cases, c => c.to), seen.ToArray());
        }

        [Fact]
        public void NoArrowStandsOnFrameZeroAndRightWinsOverLeft()
        {
            List<(float x, int frame, int dir)> seen = new List<(float, int, int)>();
            Probe.Run(p =>
            {
                if (p.Updates == 2)
                {
                    p.X = 100;
                    p.Bill.CurrentFrame = 2;
                }
                if (p.Updates == 3)
                {
                    seen.Add((p.X, p.Bill.CurrentFrame, p.Bill.direction));
                    Probe.Hold(Keys.Left, Keys.Right);
                }
                if (p.Updates == 4)
                    seen.Add((p.X, p.Bill.CurrentFrame, p.Bill.direction));
                return p.Updates < 4;
            });
            Assert.Equal((100f, 0, Globals.LEFT), seen[0]);
            Assert.Equal(102f, seen[1].x);
            Assert.Equal(Globals.RIGHT, seen[1].dir);
        }

        [Fact]
        public void ExitEndsTheRunWithTheContentUnloaded()
        {
            // The Back button's branch calls Exit; no gamepad can be pressed here, so the probe
            // calls it at the first update and the way out is followed.
            Probe probe = Probe.Run(p => false);
            Assert.True(probe.Bill.texture.IsDisposed);
        }
    }
}
