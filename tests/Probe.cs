using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Welvetra
{
    /// <summary>
    /// Runs a new game as Program.Main does, with this component added: after each of the game's
    /// updates it calls the test's step until that returns false; after each draw, and Paint if
    /// set, it keeps the screen, and exits once the step is done, so the screen shows the end.
    /// </summary>
    class Probe : DrawableGameComponent
    {
        // Games are neither disposed nor finalized while the tests run: on MonoGame DesktopGL
        // either crashes the games that the process makes after.
        static readonly List<Welvetra> kept = new List<Welvetra>();
        public readonly new Welvetra Game;
        readonly Func<Probe, bool> step;
        public int Updates;
        bool done;
        public GameTime Time;
        public Action Paint;
        public readonly Color[] Screen = new Color[1280 * 720];

        Probe(Welvetra game, Func<Probe, bool> step) : base(game)
        {
            Game = game;
            this.step = step;
        }

        public static Probe Run(Func<Probe, bool> step)
        {
            Probe probe = new Probe(new Welvetra(), step);
            kept.Add(probe.Game);
            probe.Game.Components.Add(probe);
            probe.Game.Run();
            Hold();
            return probe;
        }

        public override void Update(GameTime gameTime)
        {
            Updates++;
            Time = gameTime;
            done = done || !step(this);
        }

        public override void Draw(GameTime gameTime)
        {
            Paint?.Invoke();
            GraphicsDevice.GetBackBufferData(Screen);
            if (done)
                Game.Exit();
        }

        public Color At(int x, int y) { return Screen[y * 1280 + x]; }

        static FieldInfo Field(Type type, string name) { return type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic); }
        public XNAGraphics XnaGraphics { get { return (XNAGraphics)Field(typeof(Welvetra), "xnagraphics").GetValue(Game); } }
        public XNAAnimSprite Bill { get { return (XNAAnimSprite)Field(typeof(Welvetra), "bill").GetValue(Game); } }
        public float X
        {
            get { return ((Vector2)Field(typeof(Welvetra), "position").GetValue(Game)).X; }
            set
            {
                Vector2 position = (Vector2)Field(typeof(Welvetra), "position").GetValue(Game);
                position.X = value;
                Field(typeof(Welvetra), "position").SetValue(Game, position);
            }
        }

        /// <summary>Sets MonoGame's keyboard state to these keys held, as its SDL window does.</summary>
        public static void Hold(params Keys[] keys)
        {
            List<Keys> held = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            held.Clear();
            held.AddRange(keys);
        }

        /// <summary>
        /// Gives the sprite a copy of its sheet in which frame i has a white column at its own
        /// x = i, so that the frame drawn and its mirroring can be read off the screen.
        /// </summary>
        public void Mark(XNASprite sprite)
        {
            Color[] data = new Color[256 * 64];
            sprite.texture.GetData(data);
            for (int i = 0; i < 4; i++)
                for (int y = 0; y < 64; y++)
                    data[y * 256 + i * 65] = Color.White;
            Texture2D marked = new Texture2D(GraphicsDevice, 256, 64);
            marked.SetData(data);
            Field(typeof(XNASprite), "tex").SetValue(sprite, marked);
        }
    }
}
