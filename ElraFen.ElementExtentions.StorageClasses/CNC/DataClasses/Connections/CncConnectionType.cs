namespace ElraFen.ElementExtentions.StorageClasses.CNC.DataClasses.Connections;

/// <summary>
/// INVALID is declared first, so it has the value 0 and is what default(CncConnectionType) and any
/// unassigned field of this type hold. Such items are meant to produce no text output. The other
/// members are numbered in declaration order, so inserting or reordering members changes the
/// numbers of all those after it. Any code that stores or compares these values as integers would
/// then read different connection types.
/// </summary>
public enum CncConnectionType
{
    /// <summary>
    /// Do not produce and text output with appended value for invalid items
    /// </summary>
    INVALID,

    /// <summary>
    /// PLY END BULK HEAD
    /// </summary>
    SBE_PEL,

    /// <summary>
    /// PLY PART NOT BULK END
    /// </summary>
    SBE_PEN,

    /// <summary>
    /// RISER END BULK HEAD
    /// </summary>
    STE_PEL,

    /// <summary>
    /// RISER NOT BULK END
    /// </summary>
    STE_PEN,

    /// <summary>
    /// PLY END BULK LINE
    /// </summary>
    SBE_PML,

    /// <summary>
    /// PLY PART
    /// </summary>
    SBE_PMN,

    /// <summary>
    /// RISER END ON A BULK LINE
    /// </summary>
    STE_PML,

    /// <summary>
    /// REGULAR RISER PEN
    /// </summary>
    STE_PMN,

    /// <summary>
    /// STUD CONNECT STANDARD PLY END BULK HEAD
    /// </summary>
    SM_PSEL,

    /// <summary>
    /// STUD CONNECT STANDARD PLY PART NOT BULK END
    /// </summary>
    SM_PSEN,

    /// <summary>
    /// STUD CONNECT STANDARD PLY PART
    /// </summary>
    SM_PEEL,

    /// <summary>
    /// STUD CONNECT STANDARD PLY END BULK LINE
    /// </summary>
    SM_PEEN,

    /// <summary>
    /// STUD CONNECT STANDARD RISER END BULK HEAD
    /// </summary>
    SM_SSEL,

    /// <summary>
    /// STUD CONNECT STANDARD RISER NOT BULK END
    /// </summary>
    SM_SSEN,

    /// <summary>
    /// STUD CONNECT STANDARD RISER END BULK LINE
    /// </summary>
    SM_SEEL,

    /// <summary>
    /// STUD CONNECT STANDARD RISER PEN
    /// </summary>
    SM_SEEN,

    /// <summary>
    /// STUD CONNECT STANDARD END BULK LINE
    /// </summary>
    SM_PML,

    /// <summary>
    /// STUD CONNECT STANDARD PLY PEN
    /// </summary>
    SM_PMN,

    /// <summary>
    /// STUD CONNECT STANDARD RISER END BULK LINE
    /// </summary>
    SM_SML,

    /// <summary>
    /// STUD CONNECT STANDARD REGULAR RISER PEN
    /// </summary>
    SM_SMN,

    /// <summary>
    /// LOG CUTTING TOP HALF
    /// </summary>
    LOG_HCT,

    /// <summary>
    /// LOG CUTTING BOTTOM HALF
    /// </summary>
    LOG_HCB,

    /// <summary>
    /// WHOLE LOG TOP
    /// </summary>
    LOG_FCT,

    /// <summary>
    /// WHOLE LOG BOTTOM
    /// </summary>
    LOG_FCB,

    /// <summary>
    /// EES
    /// </summary>
    EESS,

    /// <summary>
    /// EEPP
    /// </summary>
    EEPP,

    // EEPS (IS THE SAME AS A PEN SECTION)
    /// <summary>
    /// HSG CONNECTION
    /// </summary>
    PE_PE,

    /// <summary>
    /// CTS SECTION
    /// </summary>
    LOG_CTS,

    /// <summary>
    /// CTE SECTION
    /// </summary>
    LOG_CTE,
}
