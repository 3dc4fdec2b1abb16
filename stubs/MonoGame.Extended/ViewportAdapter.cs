// Small replacement for MonoGame.Extended's ViewportAdapter (not served here): the part that Game1's adapters use.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MonoGame.Extended.ViewportAdapters
{
    public abstract class ViewportAdapter
    {
        protected ViewportAdapter(GraphicsDevice graphicsDevice)
        {
            GraphicsDevice = graphicsDevice;
        }

        public GraphicsDevice GraphicsDevice { get; }
        /// <summary>The virtual-size viewport.</summary>
        public Viewport Viewport => new Viewport(0, 0, ViewportWidth, ViewportHeight);
        public abstract int VirtualWidth { get; }
        public abstract int VirtualHeight { get; }
        public abstract int ViewportWidth { get; }
        public abstract int ViewportHeight { get; }
        public abstract Matrix GetScaleMatrix();
    }
}
