using System.Collections.Generic;
using System.Xml.Serialization;

namespace PjtJeu.Classe
{
    
    /// <remarks> Structure enregistrant les sauvegardes </remarks>
    [XmlInclude(typeof(SaveGameData))]
    public struct SaveGameData
    {
        /// <value>Volume des particules</value>
        public int OptParticules;
        /// <value>Volume de la musique</value>
        public int OptVolumeMusique;
        /// <value>Volume des bruitages</value>
        public int OptVolumeBruitage;
        /// <value>Affichage plein écran</value>
        public bool PleinEcran;
        /// <value>Palette des images</value>
        public int Palette;
        /// <value>Palette des sons</value>
        public int PaletteSonore;
        /// <value>
        /// Liste des trophés possédés
        ///</value>
        public List<bool> LstAchevement;
        /// <value>
        /// Score maximal du joueur
        ///</value>
        public int ScoreMaximal;
        /// <value>Langue du jeu</value>
        public int Langue;
    }
}
