/*
 * Takes montant from the target character's health on its first call and shows it as floating
 * text. Once its owner collides, it gives the same amount back and shows "+montant" in the
 * target's colour. The behaviour marks itself toBeDeleted on that return, so the refund happens
 * once.
 */
using Microsoft.Xna.Framework;
using System;

namespace PjtJeu.Classe
{
    public class Vampirique : ComportementMovable
    {
        int montant;
        bool santePrelevee;
        Level level;

        public Vampirique(Character _target, int montant, Level _level) : base(_target)
        {
            this.montant = montant;
            this.level = _level;
        }

        public override ComportementMovable Clone()
        {
            // santePrelevee is not copied, so a clone drains again on its first tick.
            return new Vampirique((Character)target, montant, level);
        }

        public override Movable Agir(Movable self, GameTime gameTime)
        {
            // Runs only once per instance; santePrelevee is never reset.
            if (!santePrelevee)
            {
                ((Character)target).sante.value -= montant;
                santePrelevee = true;

                FloatingText temp = new FloatingText(level, montant.ToString(), true, 1);
                Random rnd = new Random();
                // The text lands within 10 pixels either way of the target on each axis.
                Vector2 pos = target.Position;
                pos.X += (float)rnd.NextDouble() * 20 - 10;
                pos.Y += (float)rnd.NextDouble() * 20 - 10;
                temp.Position = pos;
                temp.Color = Color.White;
                level.AddFloatingText(temp);
            }

            // The collision is read on the owner, self, while the health change goes to target.
            if (self.IsColliding && !toBeDeleted)
            {
                toBeDeleted = true;
                ((Character)target).sante.value += montant;

                FloatingText temp = new FloatingText(level, (-montant).ToString(), true, 1);
                Random rnd = new Random();
                Vector2 pos = target.Position;
                pos.X += (float)rnd.NextDouble() * 20 - 10;
                pos.Y += (float)rnd.NextDouble() * 20 - 10;
                temp.Position = pos;
                // The text passed to the constructor is replaced: montant 15 ends up as "+15".
                temp.Text = montant.ToString();
                temp.Color = target.Color;
                temp.Text = "+" + temp.Text;
                level.AddFloatingText(temp);
            }

            return self;
        }
    }
}
