/*
 * A health stat whose maximum is fixed at the starting value, while value changes.
 */
namespace PjtJeu.Classe.Statistiques
{
    public class Sante : Statistique
    {
        public float santeMax;
        public Sante(float _value) : base(_value)
        {
            this.santeMax = _value;
        }
    }
}
