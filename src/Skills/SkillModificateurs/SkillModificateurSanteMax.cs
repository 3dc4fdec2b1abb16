/*
 * A modifier that raises the player's maximum health each time it is equipped, up to its cap.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace PjtJeu.Classe.Skills.SkillModificateurs
{
    public class SkillModificateurSanteMax : SkillModificateur
    {
        public SkillModificateurSanteMax(ContentManager content, Level level, string texture, int _cout, string _name, int _modificationValue, string _nomAffichage, string _description,int cumulable) : base(content, level, texture, _cout, _name, _modificationValue, _nomAffichage, _description, cumulable)
        {
        }

        public override void Equip()
        {
            // base.Equip increments the equip count. santeMax then rises by the base value, and
            // the negated value is passed to SubitDegat, the same call the health modifier uses.
            base.Equip();
            level.player.sante.santeMax += baseModificationValue;
            level.player.SubitDegat(-baseModificationValue);
        }
    }
}
