/*
 * The constructor sets the back buffer to the window size, installs a synchronization context and
 * creates the Penumbra lighting component, and Initialize then builds the World, a boxing viewport
 * adapter and the camera. Each Update keeps the mouse on screen in full screen, runs posted
 * continuations, rebuilds the lighting component when it asks to be reset, updates the world and
 * turns the static quantityToShake into camera shake. Draw renders the world under lighting, then
 * draws the interface and cursor unlit, both through the camera matrix. The viewport adapters and
 * the synchronization context it uses are defined here too.
 */
using Microsoft.Xna.Framework;
using MonoGame;
using Microsoft.Xna.Framework.Graphics;
using PjtJeu.Classe;
using Penumbra;
using Microsoft.Xna.Framework.Input;
using MonoGame.Extended;
using MonoGame.Extended.ViewportAdapters;

namespace PjtJeu
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    /// 
    public class Game1 : Game
    {
        public PenumbraComponent penumbra;
        private Matrix globalTransformation;
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Texture2D cursorTex;

        /// <summary>
        /// Shake strength gathered during a frame; Update turns it into a random camera offset of
        /// up to half its value per axis and then sets it back to 0.
        /// </summary>
        public static double quantityToShake;

        private Vector2 cursorPos;
        private Classe.Camera2D _camera;
        private Classe.World world;

        private Vector2 baseScreenSize = new Vector2(Helper.GetWindowWidth(), Helper.GetWindowHeight());
        public BoxingViewportAdapter viewportAdapter;
        private readonly GameSynchronizationContext synchronizationContext = new GameSynchronizationContext();

        public Game1()
        {
            GameJoltAPI.Settings.GameID = "GAME_ID_PLACEHOLDER";
            GameJoltAPI.Settings.GameKey = "GAME_KEY_PLACEHOLDER";
            graphics = new GraphicsDeviceManager(this);
            graphics.HardwareModeSwitch = true;
            graphics.PreferMultiSampling = true;
            graphics.PreferredBackBufferWidth = Helper.GetWindowWidth();
            graphics.PreferredBackBufferHeight = Helper.GetWindowHeight();
            graphics.ApplyChanges();

            Content.RootDirectory = "Content";
            // Continuations scheduled from the game thread (the kamikaze sprites) come back to it.
            System.Threading.SynchronizationContext.SetSynchronizationContext(synchronizationContext);
            Helper.Random = new System.Random();

            penumbra = new PenumbraComponent(this);
            penumbra.AmbientColor = new Color(new Vector3(0.5f));
            Services.AddService<PenumbraComponent>(penumbra);
        }

        protected override void Initialize()
        {
            Helper.initContent(Content);
            world = new World(this, Content, graphics, penumbra);

            Window.Position = new Point(0, 0);
            Helper.Random = new System.Random();

            base.Initialize();

            // Created after base.Initialize, which has already run LoadContent; the handler
            // re-boxes the viewport whenever the window is resized.
            viewportAdapter = new BoxingViewportAdapter(GraphicsDevice, Helper.GetWindowWidth(), Helper.GetWindowHeight());
            Window.ClientSizeChanged += (s, e) =>
            {
                viewportAdapter.OnClientSizeChanged();
            };

            _camera = new Classe.Camera2D(viewportAdapter.Viewport);

            // Ensures the folder chain under the user's Personal folder exists; CreateDirectory
            // does nothing for a folder that is already there.
            System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal, System.Environment.SpecialFolderOption.DoNotVerify) + "/My Games/");
            System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal, System.Environment.SpecialFolderOption.DoNotVerify) + "/My Games/Red Aleph/");
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            cursorTex = Content.Load<Texture2D>("cursor");

            // If the back buffer matches the base size, both factors are 1 and the lighting
            // transform is the identity.
            float scaleX = GraphicsDevice.PresentationParameters.BackBufferWidth / baseScreenSize.X;
            float scaleY = GraphicsDevice.PresentationParameters.BackBufferHeight / baseScreenSize.Y;
            globalTransformation = Matrix.CreateScale(new Vector3(scaleX, scaleY, 1));

            penumbra.Initialize();
            penumbra.Transform = globalTransformation;
        }

        protected override void UnloadContent()
        {

        }

        protected override void Update(GameTime gameTime)
        {
            // In full screen the cursor is clamped to 0..width and 0..height; each check reads the
            // mouse again, so the next check sees any earlier correction.
            if (graphics.IsFullScreen && Mouse.GetState().X < 0)
            {
                Mouse.SetPosition(0, Mouse.GetState().Y);
            }
            if (graphics.IsFullScreen && Mouse.GetState().X > Helper.GetWindowWidth())
            {
                Mouse.SetPosition(Helper.GetWindowWidth(), Mouse.GetState().Y);
            }

            if (graphics.IsFullScreen && Mouse.GetState().Y < 0)
            {
                Mouse.SetPosition(Mouse.GetState().X, 0);
            }
            if (graphics.IsFullScreen && Mouse.GetState().Y > Helper.GetWindowHeight())
            {
                Mouse.SetPosition(Mouse.GetState().X, Helper.GetWindowHeight());
            }

            // Continuations posted since the last frame run here, before the world updates, so
            // their results are seen this frame.
            synchronizationContext.RunPosted();

            Helper.onceRandomColor = false;

            MouseState mState = Mouse.GetState();
            cursorPos = new Vector2(mState.X, mState.Y);

            if (IsActive)
            {
                // The lighting component is rebuilt only while the game is active and not paused.
                // The sprite batch is recreated, the ambient color is carried over, the old
                // component's memory is released, and a new component is initialized with the same
                // transform and handed to the world.
                if (penumbra.ToBeReseted && !world.IsPaused)
                {
                    spriteBatch.Dispose();
                    spriteBatch = null;
                    spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
                    var lastColor = penumbra.AmbientColor;
                    penumbra.ToBeReseted = false;
                    penumbra.ResetMemory();
                    penumbra = null;
                    System.GC.Collect();
                    penumbra = new PenumbraComponent(this);
                    penumbra.AmbientColor = lastColor;
                    penumbra.Initialize();
                    penumbra.Transform = globalTransformation;
                    penumbra.ToBeReseted = false;

                    world.setPenumbra(this.penumbra);
                }

                world.UpdateAll(gameTime);

                world.setPenumbra(this.penumbra);
                // Each axis gets a uniform offset in −q/2..q/2, so quantityToShake = 10 gives
                // −5..5; because it is cleared afterwards, shake must be added again each frame to
                // last.
                _camera.Position += new Vector2((float)(Helper.Random.NextDouble() * quantityToShake - quantityToShake / 2d), (float)(Helper.Random.NextDouble() * quantityToShake - quantityToShake / 2d));
                quantityToShake = 0;
                _camera.Update();
                base.Update(gameTime);
            }
            else
            {
                // While the window is inactive, a running level is paused and the time spent is
                // added to World.totalPausedGame in milliseconds.
                if (world != null && world.level != null)
                {
                    world.IsPaused = true;
                    World.totalPausedGame += gameTime.ElapsedGameTime.TotalMilliseconds;
                }
            }
        }

        protected override void Draw(GameTime gameTime)
        {
            // BeginDraw comes before Clear so that the world is drawn into Penumbra's target;
            // penumbra.Draw then lights it.
            penumbra.BeginDraw();

            GraphicsDevice.Clear(Color.Black);

            var transformMatrix = _camera.GetViewMatrix();

            var rasterizerState = new RasterizerState { MultiSampleAntiAlias = true };
            spriteBatch.Begin(SpriteSortMode.Deferred, samplerState: SamplerState.AnisotropicWrap, rasterizerState: rasterizerState, transformMatrix: transformMatrix);
            world.DrawAllVisual(spriteBatch);
            spriteBatch.End();
            penumbra.Draw(gameTime);

            // The interface and cursor are drawn after lighting, so they are not shaded, and they
            // use point sampling instead of anisotropic.
            spriteBatch.Begin(SpriteSortMode.Deferred, samplerState: SamplerState.PointWrap, rasterizerState: rasterizerState, transformMatrix: transformMatrix);

            world.DrawInterface(spriteBatch);

            if (Helper.palette == 6)
            {
                // The cursor is centered on the mouse position and moves with the camera's shake,
                // since it uses the same matrix.
                spriteBatch.Draw(cursorTex, cursorPos, null, Color.White, 0f, new Vector2(cursorTex.Width / 2, cursorTex.Height / 2), Vector2.One, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.Draw(cursorTex, cursorPos, null, Helper.GetPlayerColor(), 0f, new Vector2(cursorTex.Width / 2, cursorTex.Height / 2), Vector2.One, SpriteEffects.None, 0f);
            }
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }

    public class ScalingViewportAdapter : ViewportAdapter
    {
        private readonly int _virtualWidth;
        private readonly int _virtualHeight;

        public ScalingViewportAdapter(GraphicsDevice graphicsDevice, int virtualWidth, int virtualHeight)
            : base(graphicsDevice)
        {
            _virtualWidth = virtualWidth;
            _virtualHeight = virtualHeight;
        }

        /// <summary>
        /// Viewport sizes report the virtual size, so code reading the adapter's viewport sees the
        /// virtual resolution.
        /// </summary>
        public override int VirtualWidth => _virtualWidth;
        public override int VirtualHeight => _virtualHeight;
        public override int ViewportWidth => _virtualWidth;
        public override int ViewportHeight => _virtualHeight;

        public override Matrix GetScaleMatrix()
        {
            // Window size over virtual size; an adapter built from the window size, as in Game1,
            // gets a scale of 1.
            var scaleX = (float)Helper.GetWindowWidth() / VirtualWidth;
            var scaleY = (float)Helper.GetWindowHeight() / VirtualHeight;
            return Matrix.CreateScale(scaleX, scaleY, 1);
        }
    }

    public class BoxingViewportAdapter : ScalingViewportAdapter
    {
        public BoxingViewportAdapter(GraphicsDevice graphicsDevice, int virtualWidth, int virtualHeight)
            : base(graphicsDevice, virtualWidth, virtualHeight)
        {
        }

        public BoxingMode BoxingMode { get; private set; }

        public void OnClientSizeChanged()
        {
            var viewport = GraphicsDevice.Viewport;
            // Fits the virtual aspect ratio into the device viewport and centers it. For a 1920 ×
            // 1080 virtual size and a 2560 × 1080 viewport, height = 2560 / 1.78 + 0.5 ≈ 1440 >
            // 1080, so it pillarboxes to 1920 × 1080 at x = 320; a 1920 × 1200 viewport keeps 1920
            // × 1080 and letterboxes at y = 60.
            var ratio = (float)VirtualWidth / VirtualHeight;
            var width = viewport.Width;
            var height = (int)(width / ratio + 0.5f);

            if (height > viewport.Height)
            {
                // pillarbox
                BoxingMode = BoxingMode.Pillarbox;
                height = viewport.Height;
                width = (int)(height * ratio + 0.5f);
            }
            else
            {
                // letterbox
                BoxingMode = BoxingMode.Letterbox;
            }

            var x = viewport.Width / 2 - width / 2;
            var y = viewport.Height / 2 - height / 2;
            GraphicsDevice.Viewport = new Viewport(x, y, width, height);
        }
    }

    /// <summary>
    /// Runs what is posted to it on the game thread, at the start of each Update, as the window
    /// message loop of the Windows build did.
    /// </summary>
    public class GameSynchronizationContext : System.Threading.SynchronizationContext
    {
        private readonly System.Collections.Concurrent.ConcurrentQueue<System.Action> posted = new System.Collections.Concurrent.ConcurrentQueue<System.Action>();

        public override void Post(System.Threading.SendOrPostCallback d, object state)
        {
            // Post may be called from any thread; the concurrent queue lets it enqueue while the
            // game thread drains.
            posted.Enqueue(() => d(state));
        }

        public void RunPosted()
        {
            // Drains until empty, so an action posted by a running action also runs in the same
            // call.
            while (posted.TryDequeue(out System.Action action))
            {
                action();
            }
        }
    }
}
