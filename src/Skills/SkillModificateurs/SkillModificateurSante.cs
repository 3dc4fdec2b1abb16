/*
 * A stackable modifier that adds health each time it is equipped, with a cap of 9999.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace PjtJeu.Classe.Skills.SkillModificateurs
{
    public class SkillModificateurSante : SkillModificateur
    {
        public SkillModificateurSante(ContentManager content, Level level, string texture, int _cout, string _name, int _modificationValue, string _nomAffichage, string _description) : base(content, level, texture, _cout, _name, _modificationValue, _nomAffichage, _description, 9999)
        {
        }

        public override void Equip()
        {
            // Passes the negated base value to SubitDegat. This override does not call base.Equip,
            // so nbFoisEquipe is not incremented here.
            level.player.SubitDegat(-baseModificationValue);
        }
    }
}
