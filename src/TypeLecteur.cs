/*
 * Plain data holder with no logic. Its public integers are paired as Debut/Fin values for Site,
 * Distributeur, Badge, two parity ranges and NumeroLecteur, plus NombreBits, Parites and four
 * NumeroLecteur values; their meaning is set by whatever code fills them.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
    public class TypeLecteur
    {
        public int Type;
        public int NombreBits;
        public int DebutSite;
        public int FinSite;
        public int DebutDistributeur;
        public int FinDistributeur;
        public int DebutBadge;
        public int FinBadge;
        public int Parites;
        public int DebutParite1;
        public int FinParite1;
        public int DebutParite2;
        public int FinParite2;
        public int DebutNumeroLecteur;
        public int FinNumeroLecteur;
        public int NumeroLecteur1;
        public int NumeroLecteur2;
        public int NumeroLecteur3;
        public int NumeroLecteur4;
    }
}
