/*
 * Enumerates CNC operations; an unset value defaults to Dimple (0), not NONE (10).
 */
namespace ElraFen.ElementExtentions.StorageClasses.CNC.DataClasses;

public enum CncCommand
{
    Dimple,
    Swage,
    End_Truss,
    Lip_Cut,
    Notch,
    Straight_Cut,
    K,
    V,
    A,
    P,
    NONE,
}
