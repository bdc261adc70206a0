/*
 * Enumerates the selectable CNC targets; None is one of the entries, not a default.
 */
namespace ElraFen.ElementExtentions.StorageClasses.CNC.DataClasses;

public enum CncType
{
    Metroll,
    Howick,
    SimpleLog,
    HowickMetroll,
    HowickMetrollLog,
    /// <summary>
    /// None sits mid-list with value 5, so an unset CncType is Metroll (0), and later entries count
    /// on from 6.
    /// </summary>
    None,
    PinacleX5,
    HundeggerSC1,
    HundeggerBvx21,
    RandekCutSawSPL728,
    BTLX,
    WUP,
    CDT4,
    BTL,
    BtlCltPanels,
    MetCon,
    ScotSim,
    HowickV2,
    RoyalAMS_XL206,
    BvxCltPanels,
    Pinnacle,
    EasyFrameEstiFrame,
    SpidaCncMachine,
    KnudsonKfsT1420,
    MiTekEhxIN4HornetSaw,
    Arkitech,
    EasyFrameEzx,
}
