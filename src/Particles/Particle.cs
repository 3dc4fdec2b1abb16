/*
 * Simulates short-lived point particles and draws them, with a particle-quality option that
 * changes how they behave. Helper.OptParticules selects the mode: 3 turns particles off, 2 spawns
 * a third as many, and 0 paints each expired particle permanently into the level's background
 * pixel array. The generator methods add particles to the engine's list, and Update advances or
 * retires them each frame. Draw renders whatever is left, using each particle's own size and
 * colour.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace PjtJeu.Classe.Particles
{
    /// <summary>
    /// A single particle
    /// </summary>
    public class Particle
    {
        /// <summary>
        /// Particle Texture
        /// </summary>
        public Texture2D Texture { get; set; }
        /// <summary>
        /// Current Position of the Particle
        /// </summary>
        public Vector2 Position { get; set; }
        /// <summary>
        /// Velocity of this particle
        /// </summary>
        public Vector2 Velocity { get; set; }
        /// <summary>
        /// Speed of this particle
        /// </summary>
        public float Speed { get; set; }
        /// <summary>
        /// Color of the particle
        /// </summary>
        public Color Color { get; set; }
        /// <summary>
        /// Size of the Paricle
        /// </summary>
        public float Size { get; set; }
        /// <summary>
        /// Time (in frame) to live
        /// </summary>
        public int TTL { get; set; }

        /// <summary>
        /// Lifetime at creation, kept after TTL starts counting down.
        /// </summary>
        public int TTLMax { get; set; }

        public Rectangle sourceRectangle;
        public Vector2 origin;

        public Particle(Texture2D texture, Vector2 position, Vector2 velocity,
            Color color, float size, int ttl, float speed)
        {
            Texture = texture;
            Position = position;
            Velocity = velocity;
            Color = color;
            Size = size;
            TTL = ttl;
            TTLMax = ttl;
            Speed = speed;
            // The source rectangle covers the whole texture. The origin is its centre, found by
            // integer division, so a 5-pixel texture gives origin 2.
            sourceRectangle = new Rectangle(0, 0, Texture.Width, Texture.Height);
            origin = new Vector2(Texture.Width/2, Texture.Height/2);
        }

        /// <summary>
        /// Update the Particle
        /// </summary>
        public void Update(Level level)
        {
            //Remove TTL
            TTL--;
            
            // TTL is decremented before the speed decay, so the divisor is the frames left after
            // this one.
            Position += Velocity * Speed;
            // Speed shrinks by a share equal to one over the remaining frames. For example, speed
            // 6 with TTL 3 becomes 4, and the particle slows as its life runs out.
            Speed -= Speed / (TTL);
        }

        /// <summary>
        /// Draw the Particle
        /// </summary>
        /// <param name="spriteBatch">Drawing Helper</param>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Texture, Position,sourceRectangle, Color, 0, origin, Size, SpriteEffects.None, 0);
        }
    }

    /// <summary>
    /// Particle Engine
    /// </summary>
    public class ParticleEngine {


        /// <summary>
        /// Per-engine generator for directions, speeds and lifetimes. Sizes come from Helper.Random
        /// instead.
        /// </summary>
        private Random random;
        public List<Particle> particles;
        public List<Particle> stoppedParticles;
        private Texture2D texture;

        private Level level;

        private Microsoft.Xna.Framework.Content.ContentManager content;

        public ParticleEngine(Level level, Microsoft.Xna.Framework.Content.ContentManager content, Texture2D texture, Vector2 location)
        {
            this.texture = texture;
            this.particles = new List<Particle>();
            this.stoppedParticles = new List<Particle>();
            random = new Random();
            this.level = level;
            this.content = content;
        }

        /// <summary>
        /// Set when any particle expires in mode 0 during this Update, so the background is written
        /// back once per frame rather than once per particle.
        /// </summary>
        bool oneIsStopped = false;
        /// <summary>
        /// Update All Particles
        /// </summary>
        public void Update()
        {
            if (Helper.OptParticules != 3)
            {
                Color[] backgroundColorData = level.backgroundColorData;
                int Width = Helper.GetWindowWidth();
                int Height = Helper.GetWindowHeight();
                foreach (Particle particle in particles)
                {
                    // In mode 0 an expired particle is not removed straight away. Its pixels are
                    // first blended into the background copy.
                    if (Helper.OptParticules == 0)
                    {
                        if (particle.TTL <= 0)
                        {
                            
                            oneIsStopped = true;
                            int particlePositionX = (int)particle.Position.X;
                            int particlePositionY = (int)particle.Position.Y;


                            // Only particles whose top-left pixel lies strictly inside the window
                            // are painted.
                            if (particlePositionX < Width && particlePositionY < Height && particlePositionX > 0 && particlePositionY > 0)
                            {
                                for (int y = 0; y < particle.Size; y++)
                                {
                                    for (int x = 0; x < particle.Size; x++)
                                    {
                                        // The index is row-major with the window width as stride,
                                        // so pixel (3, 2) in an 800-wide window is 3 + 2*800 =
                                        // 1603.
                                        int indexPixel = particlePositionX + x + (particlePositionY + y) * Width;
                                        if (indexPixel < backgroundColorData.Length && indexPixel > 0)
                                        {
                                            // Transparent background pixels take the particle
                                            // colour outright. Opaque ones are averaged with it,
                                            // so red 200 over red 100 becomes 150. Alpha is left
                                            // unchanged.
                                            if (backgroundColorData[indexPixel].A == 0)
                                            {
                                                backgroundColorData[indexPixel].R = particle.Color.R;
                                                backgroundColorData[indexPixel].G = particle.Color.G;
                                                backgroundColorData[indexPixel].B = particle.Color.B;
                                            }
                                            else
                                            {
                                                backgroundColorData[indexPixel].R = (byte)((particle.Color.R + backgroundColorData[indexPixel].R) / 2);
                                                backgroundColorData[indexPixel].G = (byte)((particle.Color.G + backgroundColorData[indexPixel].G) / 2);
                                                backgroundColorData[indexPixel].B = (byte)((particle.Color.B + backgroundColorData[indexPixel].B) / 2);
                                            }
                                        }

                                    }
                                }
                            }
                            
                        }
                        else
                        { particle.Update(level); }
                    }
                    else
                    {
                        particle.Update(level);
                    }
                }
                // In modes 1 and 2, expired particles are dropped here every frame without being
                // painted.
                if(Helper.OptParticules != 0)
                {
                    //Remove the Particle from list
                    particles.RemoveAll((x) => x.TTL <= 0);
                }
                if(oneIsStopped)
                {
                    oneIsStopped = false;

                    // The modified array is handed back to the level only in mode 0, and only when
                    // at least one particle expired this frame.
                    if (Helper.OptParticules == 0)
                        level.SetColorOnBackground(backgroundColorData);

                    particles.RemoveAll((x) => x.TTL <= 0);
                    return;
                }
            }
            else
            {
                // Mode 3 discards any live particles, including those created before the option
                // changed.
                particles.Clear();
            }
        }

        /// <summary>
        /// Generate Multiple particles
        /// </summary>
        /// <param name="_position">Origin of the particle</param>
        /// <param name="numberOfParticle">number of particle</param>
        /// <param name="_color">Color of the particle</param>
        /// <param name="angle">Heading of the particle, between this angle and this angle -- ※ RADIAN</param>
        public void GenerateHitParticle(Vector2 _position, int numberOfParticle, Color _color, float angle)
        {
            // Each channel loses a third of its value, using integer division, so 255 becomes 170.
            // This is done before the mode check.
            _color.R -= (byte)(_color.R/3);
            _color.G -= (byte)(_color.G / 3);
            _color.B -= (byte)(_color.B / 3);
            
            if (Helper.OptParticules != 3)
            {
                if (Helper.OptParticules == 2)
                    numberOfParticle = numberOfParticle / 3;
                for (int i = 0; i < numberOfParticle; i++)
                {
                    // Speed falls in [0.3, 10.3).
                    float speed = (float)((random.NextDouble() * (10) + 0.3));
                    // X and Y come from two separate random angles, each within π/6 of the
                    // heading. The resulting vector therefore need not have unit length. Size is 1
                    // to 4 and TTL is 20 to 59 frames.
                    Particle particle = new Particle(texture, _position, new Vector2(Helper.RadianToVector2(angle + (float)(random.NextDouble() * (Math.PI / 3) + (-(Math.PI / 6)))).X, Helper.RadianToVector2(angle + (float)(random.NextDouble() * (Math.PI / 3) + (-(Math.PI / 6)))).Y), _color, Helper.Random.Next(1, 5), 20 + random.Next(40), speed);
                    particles.Add(particle);
                }
            }
        }
        /// <summary>
        /// Generate Multiple particles
        /// </summary>
        /// <param name="_position">Origin of the particle</param>
        /// <param name="numberOfParticle">number of particle</param>
        /// <param name="_color">Color of the particle</param>
        public void GenerateExplosionsParticle(Vector2 _position, int numberOfParticle, Color _color, bool hasShockWave = false,float speedMax = 7f, int baseTTL = 10, int sizeMax = 7)
        {
            _color.R -= (byte)(_color.R / 3);
            _color.G -= (byte)(_color.G / 3);
            _color.B -= (byte)(_color.B / 3);

            if (Helper.OptParticules != 3)
            {
                if (Helper.OptParticules == 2)
                    numberOfParticle = numberOfParticle / 3;
                for (int i = 0; i < numberOfParticle; i++)
                {
                    // Speed falls in [0, speedMax).
                    float speed = (float)((random.NextDouble() * speedMax));
                    // The direction is uniform over the full circle. Size runs from 1 to sizeMax -
                    // 1 because Next's upper bound is exclusive. TTL runs from baseTTL to baseTTL
                    // + 19.
                    Particle particle = new Particle(texture, _position, Helper.RadianToVector2((float)(random.NextDouble() * (2 * Math.PI))), _color, Helper.Random.Next(1,sizeMax), baseTTL + random.Next(20), speed);
                    particles.Add(particle);
                }
            }
        }
        /// <summary>
        /// Draw all particles
        /// </summary>
        /// <param name="spriteBatch">Drawing Helper</param>
        public void Draw(SpriteBatch spriteBatch)
        {
            // Draws every particle still in the list, including mode-0 particles that have expired
            // but not yet been removed.
            for (int index = 0; index < particles.Count; index ++)
                particles[index].Draw(spriteBatch);
        }
    }
}
