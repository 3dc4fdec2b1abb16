using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PjtJeu.Classe.GameObjects
{
    /// <summary>
    /// Lightning bolt ("Foudre"): a jagged line of nbSegments segments from depart to arrivee. Its
    /// hit box is the straight band of the given width (largeur) along the bolt; it hurts what it crosses
    /// once and fades out after dureeDeVie ms.
    /// </summary>
    public class Foudre : Ammunition
    {
        public int dureeDeVie = 400;
        private double tempsDebut = -1;
        private float epaisseur;
        private List<Vector2> points = new List<Vector2>();
        private Texture2D demiCercle;
        private Texture2D segment;
        private Color couleurDepart;

        public Foudre(Level level, ContentManager content, Vector2 depart, Vector2 arrivee, float angle, int nbSegments, int epaisseur, int largeur)
            : base(level, content, Helper.textures["GameObject/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Foudre/Pixel"], 1, largeur, Math.Max(1, (int)Vector2.Distance(depart, arrivee)), 0, Vector2.One, 0)
        {
            string dossier = "GameObject/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Foudre/";
            demiCercle = Helper.textures[dossier + "Half Circle"];
            segment = Helper.textures[dossier + "Lightning Segment"];
            this.epaisseur = epaisseur;
            Position = (depart + arrivee) / 2;
            // The hit box stands up at angle 0, so it is turned onto the line from depart to
            // arrivee.
            Vector2 direction = arrivee - depart;
            Angle = (float)Math.Atan2(direction.Y, direction.X) + MathHelper.PiOver2;
            delaiEntreDegats = dureeDeVie;
            soundShoot = Helper.GetFoudreSound();
            couleurDepart = Color;

            // Each inner point is moved sideways at random, by at most a fifth of a segment.
            Vector2 normale = direction == Vector2.Zero ? Vector2.Zero : Vector2.Normalize(new Vector2(-direction.Y, direction.X));
            float ecartMax = direction.Length() / Math.Max(1, nbSegments) / 5;
            points.Add(depart);
            for (int i = 1; i < nbSegments; i++)
            {
                float ecart = (float)(Helper.Random.NextDouble() * 2 - 1) * ecartMax;
                points.Add(depart + direction * i / nbSegments + normale * ecart);
            }
            points.Add(arrivee);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (tempsDebut == -1)
            {
                tempsDebut = tempsActuel;
            }
            float restant = (float)(dureeDeVie - (tempsActuel - tempsDebut)) / dureeDeVie;
            Color = couleurDepart * MathHelper.Clamp(restant, 0, 1);
            if (restant <= 0)
            {
                toBeDeleted = true;
            }
        }

        /// <summary>
        /// Each segment is the segment texture stretched between two points, with a half circle
        /// at both ends to round the joints.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            float echelleEpaisseur = epaisseur * 8f / segment.Height;
            Vector2 origineDemiCercle = new Vector2(demiCercle.Width, demiCercle.Height / 2f);
            Vector2 origineSegment = new Vector2(0, segment.Height / 2f);
            for (int i = 0; i < points.Count - 1; i++)
            {
                Vector2 tangente = points[i + 1] - points[i];
                float rotation = (float)Math.Atan2(tangente.Y, tangente.X);
                spriteBatch.Draw(segment, points[i], null, Color, rotation, origineSegment, new Vector2(tangente.Length() / segment.Width, echelleEpaisseur), SpriteEffects.None, 0f);
                spriteBatch.Draw(demiCercle, points[i], null, Color, rotation, origineDemiCercle, echelleEpaisseur * segment.Height / demiCercle.Height, SpriteEffects.None, 0f);
                spriteBatch.Draw(demiCercle, points[i + 1], null, Color, rotation + MathHelper.Pi, origineDemiCercle, echelleEpaisseur * segment.Height / demiCercle.Height, SpriteEffects.None, 0f);
            }
        }
    }
}
