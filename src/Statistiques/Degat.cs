/*
 * Holds a damage range and rolls an integer amount inside it when asked, or reports no damage
 * while hitting is switched off.
 */
using System;
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe.Statistiques
{
    public class Degat : Statistique
    {
        public float minValue, maxValue;
        public bool canTouch = true;

        public Degat(float _minvalue, float _maxValue) : base(0)
        {
            this.minValue = _minvalue;
            this.maxValue = _maxValue;
            this.canTouch = true;
        }

        public int? GetDommage()
        {
            // Null, not zero, means no hit. The bounds are truncated to int before the roll, so
            // 2.9 acts as 2.
            if (!this.canTouch) return null;
            return Helper.Random.Next((int)this.minValue, (int)this.maxValue);
        }

        public Degat Clone()
        {
            return new Degat(this.minValue, this.maxValue);
        }

    }
}
