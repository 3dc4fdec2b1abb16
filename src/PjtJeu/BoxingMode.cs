/*
 * Boxing modes: bars above and below, or bars at the sides.
 */
namespace PjtJeu
{
    public enum BoxingMode
    {
        Letterbox,
        Pillarbox
    }
}
