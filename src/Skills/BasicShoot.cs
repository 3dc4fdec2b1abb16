/*
 * Builds every projectile and side effect of the basic shot from the upgrade list it registers.
 * The constructor fills the inherited modificateurs list once. Shoot then reads that list on every
 * trigger to derive the damage range, bullet count and reload time. It hands the main volley to
 * genererLesTirs and appends chance-based extras, including lightning through genererLaFoudre,
 * ducks, mines, shock waves and an earthquake. Some extras are not returned but queued as
 * ShootAllies behaviours on level.player, which releases them later. Shoot and genererLesTirs
 * share the ammunitionTex field, so the texture Shoot picks is the one genererLesTirs draws with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Skills.SkillModificateurs;
using PjtJeu.Classe.Statistiques;


namespace PjtJeu.Classe.Skills
{
    /// <summary>
    /// Représente la compétence de tir de base.
    /// </summary>
    public class BasicShoot : Skill
    {
        /// <summary>
        /// Texture permettant de modifier l'apparence de la munition.
        /// </summary>
        public Texture2D ammunitionTex;
        /// <summary>
        /// Permet de calculer les pourcentages de modifications sur la vitesse de tours
        /// </summary>
        private int percentModificatorShootSpeed;

        /// <summary>
        /// Construit un objet de type BasicShoot
        /// </summary>
        /// <param name="content">Le ContentManager permettant de charger le contenu.</param>
        /// <param name="level">Le niveau actuel.</param>
        /// <param name="reloadTime">Le temps de rechargement pour cette comptétence.</param>
        public BasicShoot(ContentManager content, Level level, int reloadTime, string nom, string description) : base(content, level, reloadTime, nom,description)
        {
            // Shoot and genererLesTirs look entries up by nameCode with First, which throws when
            // nothing matches, so every name they query must stay registered here. The Rotation
            // name appears on two entries, and the code counts or sums both.
            modificateurs.Add(new SkillModificateur(content, level, "Icones/DegatsMax50", 7, "DegatMax", 50, "Skill_DegatMaxTitre", "Skill_DegatMax", 6));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Degats25", 7, "Degats", 25, "Skill_DegatTitre", "Skill_Degat", 6));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/vitesserechargement", 5, "VitesseRechargement", 10, "Skill_VitesseRechargeTitre", "Skill_VitesseRecharge", 10));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/vitessePlus", 3, "Vitesse", 1, "Skill_VitesseTitre", "Skill_Vitesse", 5));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/petitCanard", 20, "Canard", 1, "Skill_CanardTitre", "Skill_Canard", 5));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/grosCanard", 20, "GrosCanard", 1, "Skill_GrosCanardTitre", "Skill_GrosCanard", 3));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/MissilePlus", 15, "MissileCompanion", 3, "Skill_MissileCompagnionTitre", "Skill_MissileCompagnion", 5));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Foudre", 30, "Foudre", 1, "Skill_FoudreTitre", "Skill_Foudre", 5));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Seisme", 15, "Seisme", 2, "Skill_SeismeTitre", "Skill_Seisme", 3));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Mine", 15, "Mine", 10, "Skill_MineTitre", "Skill_Mine", 3));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Serpent", 7, "Serpent", 1, "Skill_SerpentTitre", "Skill_Serpent", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/un", 7, "Projectile", 1, "Skill_ProjectileTitre", "Skill_Projectile", 9));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/transperce", 20, "Transperce", 0, "Skill_TransperceTitre", "Skill_Transperce", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/feu", 30, "Trainee de feu", 1, "Skill_FeuTitre", "Skill_Feu", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/panpan", 13, "BalleShoot", 1, "Skill_BalleTireBalleTitre", "Skill_BalleTireBalle", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Circulaire", 5, "Circulaire", 1, "Skill_CirculaireTitre", "Skill_Circulaire", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/rafale", 18, "Rafale", 1, "Skill_RafaleTitre", "Skill_Rafale", 5));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/diametralementOppose", 6, "Oppose", 3, "Skill_OpposeTitre", "Skill_Oppose", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/ExplosionBalle", 15, "ExplosionDeBalle", 1, "Skill_ExplosionBalleTitre", "Skill_ExplosionBalle", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Missile", 15, "Missile", 3, "Skill_MissileTitre", "Skill_Missile", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/grosse", 10, "Gros", 2, "Skill_GrosTitre", "Skill_Gros", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Vampirique", 20, "Vampirique", 10, "Skill_VampireTitre", "Skill_Vampire", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Gauche", 15, "Rotation", -1, "Skill_RotationGaucheTitre", "Skill_RotationGauche", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Droite", 15, "Rotation", 1, "Skill_RotationDroiteTitre", "Skill_RotationDroite", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Stop", 15, "Stop", 1, "Skill_StopTitre", "Skill_Stop", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Boomerang", 15, "Boomerang", 1, "Skill_BoomerangTitre", "Skill_Boomerang", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Loterie", 15, "Loterie", 1, "Skill_LoterieTitre", "Skill_Loterie", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/InstantKill", 15, "InstantKill", 2, "Skill_KillTitre", "Skill_Kill", 5));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Superpuissance", 15, "Superpuissance", 5, "Skill_SuperpuissanceTitre", "Skill_Superpuissance", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/TirCoin", 15, "TirDeCoin", 1, "Skill_TirCoinTitre", "Skill_TirCoin", 1));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/Jugement", 15, "Jugement", 1, "Skill_JugementTitre", "Skill_Jugement", 3));
            modificateurs.Add(new SkillModificateur(content, level, "Icones/ondeDeChoc", 15, "OndeDeChoc", 1, "Skill_OndeDeChocTitre", "Skill_OndeDeChoc", 3));

            // Starting bullet texture, keyed by the current palette. Shoot replaces it on every
            // call, depending on Gros, before genererLesTirs reads it.
            ammunitionTex = Helper.textures["GameObject/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/BasicShoot/balle"];
        }


        /// <summary>
        /// Permet de tirer.
        /// </summary>
        /// <param name="level">Le niveau actuel.</param>
        /// <param name="content">Le ContentManager.</param>
        /// <param name="position">La position de laquelle le tir part.</param>
        /// <param name="angle">L'angle du tir.</param>
        /// <param name="gameTime">Le GameTime.</param>
        /// <returns>Liste des GameObjects.</returns>
        public override List<GameObject> Shoot(Level level, ContentManager content, Vector2 position, float angle, GameTime gameTime)
        {
            
            List<ComportementMovable> lstComportementMovable;
            int minDegat;
            int maxDegat;
            int nbBalles;

            // Behaviours collected here are cloned onto each main bullet by genererLesTirs, so
            // each bullet gets its own Clone() result rather than this list's instance.
            lstComportementMovable = new List<ComportementMovable>();
            // The base range is 30 to 75. Degats values are added to both ends and DegatMax values
            // only to the top. For example, Degats summing to 25 and DegatMax to 50 give 55 to
            // 150.
            minDegat = 30 + modificateurs.Where(x => x.nameCode == "Degats").Sum(y => y.modificationValue);
            maxDegat = 75 + modificateurs.Where(x => x.nameCode == "DegatMax").Sum(y => y.modificationValue) + modificateurs.Where(x => x.nameCode == "Degats").Sum(y => y.modificationValue);
            nbBalles = 1;
            // The reload is reset to 600 on every shot before the percentage is applied at the
            // end, so the adjustments below never compound across shots.
            gestionRechargement.tpsRechargement = 600;

            // Reset for the same reason. VitesseRechargement values lower the percentage and so
            // shorten the reload.
            percentModificatorShootSpeed = 0;
            percentModificatorShootSpeed -= modificateurs.Where(x => x.nameCode == "VitesseRechargement").Sum(y => y.modificationValue);
            // Gros swaps to the large bullet texture and adds a flat 30. The else branch restores
            // the normal texture; without it the field would keep the large sprite after Gros is
            // removed.
            if (modificateurs.Count(x => x.nameCode == "Gros" && x.nbFoisEquipe != 0) != 0)
            {
                ammunitionTex = Helper.textures["GameObject/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/BasicShoot/balleG"];
                minDegat += 30;
                maxDegat += 30;
            }
            else
            {
                ammunitionTex = Helper.textures["GameObject/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/BasicShoot/balle"];

            }
            // Each equipped Rotation entry adds 50, so with both left and right equipped the bonus
            // is 100.
            if (modificateurs.Count(x => x.nameCode == "Rotation" && x.nbFoisEquipe != 0) > 0)
            {
                minDegat += 50 * modificateurs.Count(x => x.nameCode == "Rotation" && x.nbFoisEquipe != 0);
                maxDegat += 50 * modificateurs.Count(x => x.nameCode == "Rotation" && x.nbFoisEquipe != 0);
            }
            // Flat bonus for Serpent. It is applied before the Projectile division below, so it
            // shrinks along with the rest of the range.
            if (modificateurs.Count(x => x.nameCode == "Serpent" && x.nbFoisEquipe != 0) != 0)
            {
                minDegat += 20;
                maxDegat += 20;
            }

            // Each Projectile upgrade divides the range by 1.2 with truncation, after the flat
            // bonuses and before the multipliers. For example, min 30 becomes 25 and then 20 after
            // two upgrades (30 / 1.2 = 25, 25 / 1.2 ≈ 20.8).
            for (int i = 0; i < modificateurs.First(x => x.nameCode == "Projectile").nbFoisEquipe; i++)
            {
                minDegat = (int)(minDegat / 1.2f);
                maxDegat = (int)(maxDegat / 1.2f);
            }

            // Vampirique attaches a Vampirique behaviour, later copied to each bullet, and triples
            // damage. Because this comes after the division, it multiplies the already reduced
            // range.
            if (modificateurs.Count(x => x.nameCode == "Vampirique" && x.nbFoisEquipe != 0) != 0)
            {
                lstComportementMovable.Add(new Vampirique(level.player, 10, level));
                minDegat *= 3;
                maxDegat *= 3;
            }
            // Superpuissance multiplies damage by 5; the base reload is also multiplied by 5
            // further down.
            if (modificateurs.Count(x => x.nameCode == "Superpuissance" && x.nbFoisEquipe != 0) > 0)
            {
                minDegat *= 5;
                maxDegat *= 5;

            }
            // RageDeVaincre is read from the player's own upgrades, not this skill's. With n
            // equipped entries, the factor is (1 + 0.2n) minus the health ratio divided by (7 −
            // 2n). For n = 1, full health gives 1.2 − 1/5 = 1.0 and zero health gives 1.2.
            if (level.player.modificateurs.Where(x => x.nameCode == "RageDeVaincre" && x.nbFoisEquipe != 0).Count() != 0)
            {
                float multi = level.player.modificateurs.Where(x => x.nameCode == "RageDeVaincre" && x.nbFoisEquipe != 0).Count();
                float multDegat = 1 + multi * 0.2f;
                float denominateur = 7 - multi * 2;
                float multFinal = multDegat - (level.player.sante.value / level.player.sante.santeMax) / denominateur;
                // Rounded, then cast back to int, so at n = 1 and full health the range is
                // unchanged.
                minDegat = (int)Math.Round(minDegat * multFinal);
                maxDegat = (int)Math.Round(maxDegat * multFinal);
            }
            // Missile halves damage with integer division and adds 100 to the percentage, which
            // doubles the base reload. genererLesTirs gives the bullets a homing behaviour in
            // return.
            if (modificateurs.Count(x => x.nameCode == "Missile" && x.nbFoisEquipe != 0) > 0)
            {
                minDegat /= 2;
                maxDegat /= 2;
                percentModificatorShootSpeed += 100;
            }
            // The bullet count is 1 plus the summed Projectile values.
            nbBalles += modificateurs.Where(x => x.nameCode == "Projectile").Sum(y => y.modificationValue);
            // By precedence this is (20 × nbBalles) − 1, so a single bullet adds 19 percent and
            // three bullets add 59.
            percentModificatorShootSpeed += 20 * nbBalles - 1;



            // Piercing adds 100 to the reload percentage, and BalleShoot adds 200 just below.
            if (modificateurs.First(x => x.nameCode == "Transperce").nbFoisEquipe > 0)
            {
                percentModificatorShootSpeed += 100;
            }
            if (modificateurs.First(x => x.nameCode == "BalleShoot").nbFoisEquipe != 0)
            {
                percentModificatorShootSpeed += 200;
            }
            if (modificateurs.Count(x => x.nameCode == "Superpuissance" && x.nbFoisEquipe != 0) > 0)
            {
                gestionRechargement.tpsRechargement *= 5;
            }
            // Applies the accumulated percentage to the base. For example, base 600 with no
            // Superpuissance, one bullet and VitesseRechargement summing to 10 gives −10 + 19 = 9,
            // so 600 + 600 × 9 / 100 = 654.
            gestionRechargement.tpsRechargement = gestionRechargement.tpsRechargement + gestionRechargement.tpsRechargement * percentModificatorShootSpeed / 100;


            // Main volley. Everything below either moves these objects or appends extras to the
            // same list.
            List<GameObject> lstGameObject = new List<GameObject>();
            lstGameObject.AddRange(genererLesTirs(level, content, position, minDegat, maxDegat, lstComportementMovable, gameTime, angle, nbBalles));


            //TIRDECOIN
            bool tirDeCoin = false;
            // TirDeCoin moves each main bullet to a random window corner; Next(0, 4) yields 0 to
            // 3. The new angle keeps the bullet's spread offset from the aim angle and adds the
            // direction from that corner to the current mouse position.
            if (modificateurs.First(x => x.nameCode == "TirDeCoin").nbFoisEquipe > 0)
            {
                tirDeCoin = true;
                foreach (GameObject obj in lstGameObject)
                {
                    Vector2 destination = Vector2.Zero;
                    switch (Helper.Random.Next(0, 4))
                    {
                        case 0:
                            destination = new Vector2(0, 0);
                            break;
                        case 1:
                            destination = new Vector2(Helper.GetWindowWidth(), 0);
                            break;
                        case 2:
                            destination = new Vector2(0, Helper.GetWindowHeight());
                            break;
                        case 3:
                            destination = new Vector2(Helper.GetWindowWidth(), Helper.GetWindowHeight());
                            break;
                    }
                    obj.Position = destination;
                    obj.Angle = obj.Angle - angle + Helper.Vector2ToRadian(new Vector2(Mouse.GetState().Position.X, Mouse.GetState().Position.Y) - destination);
                }


            }

            //RAFALE
            if (modificateurs.First(x => x.nameCode == "Rafale").nbFoisEquipe > 0)
            {
                // Rafale adds modificationValue extra volleys, and none of them are returned. Each
                // bullet is wrapped in a ShootAllies on level.player, passed 100 × (i + 1) twice,
                // so the first extra volley gets 100 and the second 200. The tirDeCoin flag set
                // above makes these volleys start from corners too.
                for (int i = 0; i < modificateurs.First(x => x.nameCode == "Rafale").modificationValue; ++i)
                {
                    foreach (GameObject OneGameObject in genererLesTirs(level, content, position, minDegat, maxDegat, lstComportementMovable, gameTime, angle, nbBalles))
                    {
                        if (tirDeCoin)
                        {
                            Vector2 destination = Vector2.Zero;
                            switch (Helper.Random.Next(0, 4))
                            {
                                case 0:
                                    destination = new Vector2(0, 0);
                                    break;
                                case 1:
                                    destination = new Vector2(Helper.GetWindowWidth(), 0);
                                    break;
                                case 2:
                                    destination = new Vector2(0, Helper.GetWindowHeight());
                                    break;
                                case 3:
                                    destination = new Vector2(Helper.GetWindowWidth(), Helper.GetWindowHeight());
                                    break;
                            }
                            OneGameObject.Position = destination;
                            OneGameObject.Angle = OneGameObject.Angle - angle + Helper.Vector2ToRadian(new Vector2(Mouse.GetState().Position.X, Mouse.GetState().Position.Y) - destination);

                        }
                        // The angle argument is only the bullet's offset from the aim angle, and
                        // !tirDeCoin flips that flag when bullets start from a corner.
                        level.player.lstComportementMovable.Add(new Comportement.ShootAllies(level.player, OneGameObject, new Statistiques.GestionRechargement(10000, 100, 1), 100 * (i + 1), 100 * (i + 1), false, true, OneGameObject.Angle - angle, !tirDeCoin, true));
                    }
                }
            }


            //FOUDRE

            for (int i = 0; i < modificateurs.First(x => x.nameCode == "Foudre").nbFoisEquipe; ++i)
            {
                // Next(1, 100) returns 1 to 99, so each Foudre upgrade has a 10 in 99 chance. The
                // bolt uses a fixed 1 to 100 damage and no extra behaviours, not the range
                // computed above.
                if (Helper.Random.Next(1, 100) < 11)
                {
                    lstGameObject.AddRange(genererLaFoudre(level, content, position, 1, 100, new List<ComportementMovable>(), gameTime, angle, 1));
                }
            }

            //CANARD
            for (int i = 0; i < modificateurs.First(x => x.nameCode == "Canard").nbFoisEquipe; ++i)
            {
                // Same roll pattern, 6 in 99 per Canard upgrade. The small duck is aimed between
                // −10° and +9° of the shot.
                if (Helper.Random.Next(1, 100) < 7)
                {
                    GameObjects.Canard canard = new GameObjects.Canard(level, content, new Vector2(1, 1));
                    canard.Position = position;
                    canard.Angle = angle + (float)Helper.DegreeToRadian(Helper.Random.Next(-10, 10));

                    lstGameObject.Add(canard);
                }
            }

            //GROSCANARD
            for (int i = 0; i < modificateurs.First(x => x.nameCode == "GrosCanard").nbFoisEquipe; ++i)
            {
                // 2 in 99 per GrosCanard upgrade. The only difference from the small duck is
                // Vector2(2, 2) in place of (1, 1).
                if (Helper.Random.Next(1, 100) < 3)
                {
                    GameObjects.Canard canard = new GameObjects.Canard(level, content, new Vector2(2, 2));
                    canard.Position = position;
                    canard.Angle = angle + (float)Helper.DegreeToRadian(Helper.Random.Next(-10, 10));

                    lstGameObject.Add(canard);
                }
            }

            //MISSILE COMPAGNON
            for (int i = 0; i < modificateurs.First(x => x.nameCode == "MissileCompanion").nbFoisEquipe; ++i)
            {
                // Companion missiles have no roll: each upgrade always queues one missile. It
                // carries two RegarderEnnemyProche behaviours, dies on collision, deals 20 to 40
                // and starts in a random direction from −180° to +179°.
                GameObjects.Balle balle = new GameObjects.Balle(level, content, Helper.textures["GameObject/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/missile"], 1, 6, 15, 6,
                    new Vector2(1, 1), 15);
                balle.lstComportementMovable.Add(new ComportementMovables.Avancer());
                balle.lstComportementMovable.Add(new RegarderEnnemyProche(level, 0, 5, 200, 200, true, true));
                balle.lstComportementMovable.Add(new RegarderEnnemyProche(level, 0, 1));

                balle.lstComportementMovable.Add(new Comportement.MourirQuandCollision());
                balle.Position = position;
                balle.degat.minValue = 20;
                balle.degat.maxValue = 40;
                balle.Angle = angle + (float)Helper.DegreeToRadian(Helper.Random.Next(-180, 180));

                // The missile goes onto the player's behaviour list instead of the returned list,
                // with null as the first argument. The 50 × i + 1 argument differs per missile: 1,
                // 51 and 101 for three upgrades.
                level.player.lstComportementMovable.Add(new Comportement.ShootAllies(null, balle, new Statistiques.GestionRechargement(5000, 5000, 1), 20, 50 * i + 1, false, true, balle.Angle, true, true));

            }
            //SEISME
            for (int i = 0; i < modificateurs.First(x => x.nameCode == "Seisme").nbFoisEquipe; ++i)
            {
                // Each Seisme upgrade rolls 1 to 99 against its modificationValue, so a value of 2
                // succeeds only on a roll of 1.
                if (Helper.Random.Next(1, 100) < modificateurs.First(x => x.nameCode == "Seisme").modificationValue)
                {
                    Helper.PlaySoundEffect(Helper.GetSeismeSound(), true);
                    foreach (Ennemy ennemy in level.lstEnnemies)
                    {
                        // Damage falls off linearly with distance from the shot origin, measured
                        // against the window diagonal. For example, a 1920×1080 window has a
                        // diagonal of about 2202.9, so an enemy 300 px away takes (int)1902.9 / 12
                        // = 158.
                        double diagonale = Math.Sqrt((Helper.GetWindowHeight() * Helper.GetWindowHeight()) + (Helper.GetWindowWidth() * Helper.GetWindowWidth()));

                        ennemy.SubitDegat(((int)(diagonale - Vector2.Distance(position, ennemy.Position))) / 12);
                    }
                    // Each successful roll adds to the global shake counter, so several upgrades
                    // triggering together stack.
                    Game1.quantityToShake += 70;
                }
            }

            //TIR DIAMETRALEMENT OPPOSE
            if (modificateurs.First(x => x.nameCode == "Oppose").nbFoisEquipe != 0)
            {
                // Oppose fires one extra bullet straight behind the shot. It only gets Avancer,
                // with no collision-death behaviour and without the damage range computed above.
                GameObject obj = new GameObjects.Balle(level, content, ammunitionTex, 1, ammunitionTex.Width, ammunitionTex.Height, 7f,
                            new Vector2(1, 1), position, 5);
                obj.lstComportementMovable.Add(new ComportementMovables.Avancer());
                obj.Angle = angle + (float)Math.PI;

                lstGameObject.Add(obj);
            }

            //JUGEMENT DERNIER
            if (modificateurs.First(x => x.nameCode == "Jugement").nbFoisEquipe != 0)
            {
                // On success, one bullet is made per enemy whose runtime type name is not Mur.
                // RegarderEnnemyPredictif steers each bullet at its own target, and each deals 50
                // to 100.
                if (Helper.Random.Next(1, 100) < modificateurs.First(x => x.nameCode == "Jugement").modificationValue)
                {
                    foreach (Ennemy ennemy in level.lstEnnemies.Where(x => x.GetType().Name.Equals("Mur") == false))
                    {
                        GameObject obj = new GameObjects.Balle(level, content, ammunitionTex, 1, ammunitionTex.Width, ammunitionTex.Height, 7f,
                            new Vector2(1, 1), position, 5);
                        obj.lstComportementMovable.Add(new ComportementMovables.Avancer());
                        obj.lstComportementMovable.Add(new Comportement.MourirQuandCollision());
                        obj.lstComportementMovable.Add(new RegarderEnnemyPredictif(ennemy, 360, obj.vitesseDeplacement, 1, 1, true, true));
                        obj.degat.minValue = 50;
                        obj.degat.maxValue = 100;
                        lstGameObject.Add(obj);
                    }
                }
            }

            //MINE
            if (modificateurs.Count(x => x.nameCode == "Mine" && x.nbFoisEquipe != 0) > 0)
            {
                if (Helper.Random.Next(1, 100) < modificateurs.First(x => x.nameCode == "Mine").modificationValue)
                {
                    // Mines already on the field are counted by texture name across
                    // level.lstGameObject, and no new one is placed once there are 10. With a Mine
                    // value of 10, the roll succeeds 9 times in 99.
                    if (level.lstGameObject.Count(x => x.Texture != null && x.Texture.Name.Equals("GameObject/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/disque")) < 10)
                    { 
                        // A spinning disc with a fixed 100 damage that dies on collision. Unlike
                        // the bullets, it gets no Avancer behaviour.
                        GameObjects.Balle balle = new GameObjects.Balle(level, content, Helper.textures["GameObject/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/disque"], 1, 63, 63, 0,
                            new Vector2(1, 1), 50);
                        balle.Position = position;
                        balle.Angle = angle + (float)Helper.DegreeToRadian(Helper.Random.Next(-10, 10));
                        balle.lstComportementMovable.Add(new Comportement.MourirQuandCollision());
                        balle.lstComportementMovable.Add(new ComportementMovables.Rotation(0.1f));
                        balle.degat.minValue = 100;
                        balle.degat.maxValue = 100;
                        lstGameObject.Add(balle);
                    }
                }
            }
            //ONDE DE CHOC

            if (modificateurs.First(x => x.nameCode == "OndeDeChoc").nbFoisEquipe > 0)
            {
                // 10 in 99 chance of a wave built from the rectangle texture. The wave's width
                // slot is 50 + 25n and its damage 5 + 10n for n upgrades, so n = 2 gives width 100
                // and 25 damage.
                if (Helper.Random.Next(1, 100) < 10)
                {
                    GameObject obj = new GameObjects.Balle(level, content, Helper.loadContent(content, "rectangle"), 1, 50 + 25 * modificateurs.First(x => x.nameCode == "OndeDeChoc").nbFoisEquipe, 5, 1.5f,
                    new Vector2(1, 1), position, 85);
                    obj.lstComportementMovable.Add(new ComportementMovables.Avancer());
                    obj.degat.minValue = 5 + 10 * modificateurs.First(x => x.nameCode == "OndeDeChoc").nbFoisEquipe;
                    obj.degat.maxValue = 5 + 10 * modificateurs.First(x => x.nameCode == "OndeDeChoc").nbFoisEquipe;
                    obj.Angle = angle;
                    lstGameObject.Add(obj);
                }
            }



            // Only the main volley and the immediate extras are returned. Rafale volleys and
            // companion missiles travel through the player's behaviour list, and BalleShoot side
            // shots through each bullet's list.
            return lstGameObject;
        }

        /// <summary>
        /// Permet de générer une foudre.
        /// </summary>
        /// <param name="level">Le niveau actuel.</param>
        /// <param name="content">Le ContentManager.</param>
        /// <param name="position">La potion de laquelle le tir part.</param>
        /// <param name="minDegat">Le minimum de dégat.</param>
        /// <param name="maxDegat">Le maximum de dégat.</param>
        /// <param name="lstComportementMovable">La liste des comportements.</param>
        /// <param name="gameTime">Le GameTime.</param>
        /// <param name="angle">L'angle du tire.</param>
        /// <param name="nbBalles">Le nombre de projectiles envoyés.</param>
        /// <returns>Liste des GameObjects.</returns>
        public List<GameObject> genererLaFoudre(Level level, ContentManager content, Vector2 position, int minDegat, int maxDegat, List<ComportementMovable> lstComportementMovable,GameTime gameTime, float angle, int nbBalles)
        {
            List<GameObject> lstGameObject = new List<GameObject>();

            percentModificatorShootSpeed += 30;

            // Makes one bolt per nbBalles. Each bolt runs from the player's position, not the
            // position argument, to the mouse position shifted by up to ±10 × nbBalles pixels on
            // each axis.
            for (int i = 0; i < nbBalles; i++)
            {
                int largeur = 30;
                GameObjects.Foudre foudre = new GameObjects.Foudre(level, content, level.player.Position, new Vector2(Mouse.GetState().Position.X + Helper.Random.Next(-nbBalles * 10,nbBalles * 10), Mouse.GetState().Position.Y + Helper.Random.Next(-nbBalles * 10,nbBalles * 10)), angle, 20, 1, largeur);
                // The bolt's list is replaced and filled with clones, so it shares no behaviour
                // instances with the caller's list.
                foudre.lstComportementMovable = new List<ComportementMovable>();
                foreach (ComportementMovable com in lstComportementMovable)
                {
                    foudre.lstComportementMovable.Add(com.Clone());
                }
                foudre.Angle = angle;
                foudre.degat.minValue = minDegat;
                foudre.degat.maxValue = maxDegat;
                // Each bolt adds 5 to the screen shake and emits ten hit particles angled a
                // quarter turn back from the bolt's angle.
                Game1.quantityToShake += 5;
                level.particleEngine.GenerateHitParticle(foudre.Position, 10, foudre.Color, (float)(foudre.Angle - (Math.PI / 2)));
                lstGameObject.Add(foudre);
            }

            return lstGameObject;
        }

        /// <summary>
        /// Génère les différents projectile en fonction des compétences d'améliorations de l'objet.
        /// </summary>
        /// <param name="level">Le niveau actuel.</param>
        /// <param name="content">Le ContentManager.</param>
        /// <param name="position">La position de laquelle le tire part.</param>
        /// <param name="minDegat">Le minimum de dégats.</param>
        /// <param name="maxDegat">Le maximum de dégats.</param>
        /// <param name="lstComportementMovable">Liste des comportements.</param>
        /// <param name="gameTime">Le GameTime.</param>
        /// <param name="angle">L'angle du tir.</param>
        /// <param name="nbBalles">Le nombre de projectiles envoyés.</param>
        /// <param name="balleShoot">Permet de savoir si le tir vient du joueur ou bien d'un allié.</param>
        /// <returns>Liste des GameObjects.</returns>
        public List<GameObject> genererLesTirs(Level level, ContentManager content, Vector2 position, int minDegat, int maxDegat, List<ComportementMovable> lstComportementMovable, GameTime gameTime, float angle, int nbBalles, bool balleShoot = true)
        {
            // Collects the Ennemy018 instances by exact runtime type name, so subclasses do not
            // match. Tirer is called on them once this volley is built.
            List<Ennemy018> lstEnnemyPtiBateau = new List<Ennemy018>();
            foreach (Ennemy ennemy in level.lstEnnemies)
            {
                if (ennemy.GetType().Name == "Ennemy018")
                {
                    lstEnnemyPtiBateau.Add((Ennemy018)ennemy);
                }
            }

            List<GameObject> lstGameObject = new List<GameObject>();

            // Each bullet starts as a fresh Balle with the current ammunitionTex, and behaviours
            // are layered on per upgrade. The list order follows the blocks below, except where
            // Insert(0, …) puts a behaviour first.
            for (int i = 0; i < nbBalles; i++)
            {
                GameObject obj = new GameObjects.Balle(level, content, ammunitionTex, 1, ammunitionTex.Width, ammunitionTex.Height, 7f,
                    new Vector2(1, 1), position, 5);
                obj.lstComportementMovable = new List<ComportementMovable>();
                
                foreach (ComportementMovable comport in lstComportementMovable)
                {
                    obj.lstComportementMovable.Add(comport.Clone());
                }

                // Loterie adds a Rotation with arguments drawn per bullet (10–19 and 500–1199), so
                // bullets in one volley differ.
                if (modificateurs.First(x => x.nameCode == "Loterie").nbFoisEquipe > 0)
                {
                    obj.lstComportementMovable.Add(new ComportementMovables.Rotation(Helper.Random.Next(10,20),Helper.Random.Next(500,1200),20, true, true));
                }

                // Homing for Missile, paired with the damage halving and the reload increase in
                // Shoot.
                if (modificateurs.Count(x => x.nameCode == "Missile" && x.nbFoisEquipe != 0) > 0)
                {
                    obj.lstComportementMovable.Add(new RegarderEnnemyProche(level, 0, 1.5));
                }

                if (modificateurs.Count(x => x.nameCode == "Rotation" && x.nbFoisEquipe != 0) > 0)
                {
                    // The summed Rotation values are divided by 100, so a value of 1 becomes 0.01.
                    obj.lstComportementMovable.Add(new ComportementMovables.Rotation(modificateurs.Where(x => x.nameCode == "Rotation").Sum(y => y.modificationValue) / 100f));
                }
                if (modificateurs.Count(x => x.nameCode == "Boomerang" && x.nbFoisEquipe != 0) > 0)
                {
                    // Boomerang adds a π Rotation with 1000 passed twice.
                    obj.lstComportementMovable.Add(new ComportementMovables.Rotation((float)Math.PI, 1000, 1000, false, true));
                }
                if (modificateurs.Count(x => x.nameCode == "Serpent" && x.nbFoisEquipe != 0) != 0)
                {
                    // Serpent stacks three Rotation behaviours with alternating signs (−0.1, +0.1,
                    // −0.1) and differing 150/300 arguments and flags.
                    obj.lstComportementMovable.Add(new ComportementMovables.Rotation(-0.1f, 150, 300, true, true));
                    obj.lstComportementMovable.Add(new ComportementMovables.Rotation(0.1f, 300, 300, true, false));
                    obj.lstComportementMovable.Add(new ComportementMovables.Rotation(-0.1f, 300, 300, false, false));
                }
                // Exactly one Avancer is added: the parameterised one for Stop, otherwise the
                // default.
                if (modificateurs.First(x => x.nameCode == "Stop").nbFoisEquipe > 0)
                {
                    obj.lstComportementMovable.Add(new ComportementMovables.Avancer(500, 250, true, false));


                }
                else
                {
                    obj.lstComportementMovable.Add(new ComportementMovables.Avancer());
                }

                // Without Transperce, bullets get MourirQuandCollision; with it, no such behaviour
                // is added, which is why Transperce raises the reload percentage in Shoot.
                if (modificateurs.First(x => x.nameCode == "Transperce").nbFoisEquipe == 0)
                {
                    obj.lstComportementMovable.Add(new Comportement.MourirQuandCollision());
                }
                obj.Angle = angle;
                // Vitesse values are added directly to the speed the Balle constructor set.
                obj.vitesseDeplacement += modificateurs.Where(x => x.nameCode == "Vitesse").Sum(y => y.modificationValue);
                obj.degat.minValue = minDegat;
                obj.degat.maxValue = maxDegat;
                // InstantKill rolls Next(0, 1000), which gives 0 to 999, against its value. A
                // value of 2 therefore sets 999999 damage on 2 in 1000 bullets.
                if (modificateurs.Where(x => x.nameCode == "InstantKill" && x.nbFoisEquipe != 0).Count() != 0)
                {
                    if (Helper.Random.Next(0, 1000) < modificateurs.First(x => x.nameCode == "InstantKill").modificationValue)
                    {
                        obj.degat.minValue = 999999;
                        obj.degat.maxValue = 999999;
                    }
                }
                if (modificateurs.First(x => x.nameCode == "Trainee de feu").nbFoisEquipe != 0)
                {
                    // Inserted at index 0, so the Flamme-spawning behaviour comes before the
                    // movement and collision behaviours already added.
                    obj.lstComportementMovable.Insert(0, new Comportement.ShootAlliesWhenColliding(level.player, new GameObjects.Flamme(level, content, 4, 50, 50, 0,
                    new Vector2(1,1), level.player.Position, 120), new Statistiques.GestionRechargement(1, 1, 1)));
                }

                if (modificateurs.First(x => x.nameCode == "ExplosionDeBalle").nbFoisEquipe != 0)
                {
                    // ExplosionDeBalle prepares three bullets aimed behind, behind −45° and behind
                    // +45° relative to the shot. Each is held by a ShootAlliesWhenColliding
                    // inserted at the front of the list.
                    GameObject obj1 = new GameObjects.Balle(level, content, ammunitionTex, 1, ammunitionTex.Width, ammunitionTex.Height, 7f,
                            new Vector2(1, 1), position, 5);
                    obj1.lstComportementMovable.Add(new ComportementMovables.Avancer());
                    obj1.Angle = angle + (float)Math.PI; 
                    GameObject obj2 = new GameObjects.Balle(level, content, ammunitionTex, 1, ammunitionTex.Width, ammunitionTex.Height, 7f,
                            new Vector2(1, 1), position, 5);
                    obj2.lstComportementMovable.Add(new ComportementMovables.Avancer());
                    obj2.Angle = angle + (float)Math.PI - (float)Math.PI / 4;
                    GameObject obj3 = new GameObjects.Balle(level, content, ammunitionTex, 1, ammunitionTex.Width, ammunitionTex.Height, 7f,
                            new Vector2(1, 1), position, 5);
                    obj3.lstComportementMovable.Add(new ComportementMovables.Avancer());
                    obj3.Angle = angle + (float)Math.PI + (float)Math.PI / 4;
                    obj.lstComportementMovable.Insert(0, new Comportement.ShootAlliesWhenColliding(level.player, obj1, new Statistiques.GestionRechargement(1, 1, 1)));
                    obj.lstComportementMovable.Insert(0, new Comportement.ShootAlliesWhenColliding(level.player, obj2, new Statistiques.GestionRechargement(1, 1, 1)));
                    obj.lstComportementMovable.Insert(0, new Comportement.ShootAlliesWhenColliding(level.player, obj3, new Statistiques.GestionRechargement(1, 1, 1)));

                }
                //CIRCULAIRE
                if (nbBalles > 1)
                {
                    // Spreading applies only with more than one bullet, so a single bullet keeps
                    // the aim angle exactly.
                    if (modificateurs.First(x => x.nameCode == "Circulaire").nbFoisEquipe != 0)
                    {
                        // Bullets are spread evenly around a full circle: 7 bullets give about
                        // 51.4° each.
                        float stepForBullet = 360f / nbBalles;
                        // Bullet i is turned by i steps, so bullet 0 keeps the aim angle.
                        obj.Angle = obj.Angle + (float)Helper.DegreeToRadian(stepForBullet) * i;
                    }
                    else
                    {
                        // Without Circulaire, each bullet gets a random offset in [−nbBalles,
                        // +nbBalles) degrees, for example within ±3° for three bullets.
                        obj.Angle = obj.Angle + (float)Helper.DegreeToRadian(Helper.Random.NextDouble() * 2 * nbBalles - nbBalles);
                    }
                }

                //PROJECTILE CONTROLER
                if (modificateurs.First(x => x.nameCode == "BalleShoot").nbFoisEquipe != 0 && balleShoot)
                {
                    // BalleShoot gives each bullet two ShootAllies firing at ±π/2 to it, and is
                    // skipped when balleShoot is false. Each side has its own GestionRechargement
                    // whose tpsRechargement is set to 50000 after construction.
                    GameObject balleShootDroite = new GameObjects.Balle(level, content, ammunitionTex, 1, ammunitionTex.Width, ammunitionTex.Height, 7f,
                                new Vector2(1, 1), position, 5);
                    GameObject balleShootGauche = new GameObjects.Balle(level, content, ammunitionTex, 1, ammunitionTex.Width, ammunitionTex.Height, 7f,
                            new Vector2(1, 1), position, 5);
                    balleShootDroite.lstComportementMovable.Add(new ComportementMovables.Avancer());
                    balleShootGauche.lstComportementMovable.Add(new ComportementMovables.Avancer());

                    GestionRechargement gestionRechargementDroite = new GestionRechargement(1, 250, 5);
                    gestionRechargementDroite.tpsRechargement = 50000;
                    GestionRechargement gestionRechargementGauche = new GestionRechargement(1, 250, 5);
                    gestionRechargementGauche.tpsRechargement = 50000;

                    obj.lstComportementMovable.Add(new Comportement.ShootAllies(level.player, balleShootDroite, gestionRechargementDroite, 250, 250, true, false, (float)(Math.PI / 2), true, true));
                    obj.lstComportementMovable.Add(new Comportement.ShootAllies(level.player, balleShootGauche, gestionRechargementGauche, 250, 250, false, false, -(float)(Math.PI / 2), true, true));
                }
                // Each bullet adds 2 to the screen shake and emits ten hit particles at the shot
                // origin.
                Game1.quantityToShake += 2;
                level.particleEngine.GenerateHitParticle(obj.Position, 10, obj.Color, (float)(obj.Angle - (Math.PI / 2)));
                lstGameObject.Add(obj);
            }
            foreach (Ennemy018 bateau in lstEnnemyPtiBateau)
            {
                // Tirer is called on every captured Ennemy018 with the Rafale equip count and the
                // bullet count. The Rafale loop in Shoot calls this method again, so these calls
                // repeat for each extra volley. Last throws if no Rafale entry exists.
                bateau.Tirer(modificateurs.Last(x => x.nameCode == "Rafale").nbFoisEquipe, nbBalles);
            }


            return lstGameObject;
        }
    }
}
