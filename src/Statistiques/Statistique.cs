/*
 * Abstract base for character stats, holding a single float value.
 */
namespace PjtJeu.Classe.Statistiques
{
    public abstract class Statistique
    {
        public float value;

        public Statistique(float _value)
        {
            this.value = _value;
        }
    }
}
