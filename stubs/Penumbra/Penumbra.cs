// Stand-in for the Penumbra 2D lighting library (not served here): it keeps the lights and hulls the game hands it and draws no lighting.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Penumbra
{
    public enum ShadowType
    {
        Solid,
        Illuminated,
        Occluded
    }

    public class PenumbraComponent
    {
        public Color AmbientColor { get; set; } = Color.DarkSlateGray;
        public Matrix Transform { get; set; } = Matrix.Identity;
        public List<Light> Lights { get; } = new List<Light>();
        public List<Hull> Hulls { get; } = new List<Hull>();
        public bool ToBeReseted { get; set; }
        /// <summary>Null until Initialize, as in the library.</summary>
        public PenumbraEngine _engine;

        public PenumbraComponent(Game game)
        {
        }

        public void Initialize()
        {
            _engine = new PenumbraEngine(this);
        }

        /// <summary>
        /// In this stub BeginDraw and Draw do nothing, so the scene is drawn straight to the back
        /// buffer with no light or shadow; in Penumbra, BeginDraw redirects drawing into its own
        /// render target and Draw renders the lit result.
        /// </summary>
        public void BeginDraw()
        {
        }

        public void Draw(GameTime gameTime)
        {
        }

        public void ResetMemory()
        {
            _engine?.ResetMemory();
        }
    }

    public class PenumbraEngine
    {
        private readonly PenumbraComponent component;
        public ShadowRenderer ShadowRenderer { get; } = new ShadowRenderer();

        public PenumbraEngine(PenumbraComponent component)
        {
            this.component = component;
        }

        public void ResetMemory()
        {
            component.Lights.Clear();
            component.Hulls.Clear();
            ShadowRenderer.ClearDico();
        }
    }

    public class ShadowRenderer
    {
        public void ClearDico()
        {
        }
    }

    public abstract class Light : IDisposable
    {
        public Vector2 Position { get; set; }
        public Vector2 Scale { get; set; } = Vector2.One;
        public float Rotation { get; set; }
        public Color Color { get; set; } = Color.White;
        public float Intensity { get; set; } = 1f;
        public float Radius { get; set; } = 1f;
        public bool Enabled { get; set; } = true;
        public bool CastsShadows { get; set; } = true;
        public ShadowType ShadowType { get; set; } = ShadowType.Solid;

        public void Dispose()
        {
        }
    }

    public class PointLight : Light
    {
    }

    public class Spotlight : Light
    {
    }

    public class TexturedLight : Light
    {
        public Texture2D Texture { get; }

        public TexturedLight(Texture2D texture)
        {
            Texture = texture;
        }
    }

    public class Hull
    {
        public List<Vector2> Points { get; } = new List<Vector2>();
        public bool Enabled { get; set; } = true;

        public Hull(params Vector2[] points)
        {
            Points.AddRange(points);
        }
    }
}
