using System;
using System.ComponentModel;

namespace VelvaRix.Model
{
    /// <summary>
    /// It contains all enumerator definition required for the program.
    /// </summary>
    public class Enums : Attribute
    {
        // Enum to know if it is Mill, turn or Mill-Turn
        public enum TypeMillTurn
        {
            /// <summary>
            /// Unknown is 0, so an unset field of this type defaults to it.
            /// </summary>
            Unknown,
            Mill,
            Turn
        }

        // Enum to know the CribType
        public enum CribType
        {
            /// <summary>
            /// Unknow is 0 and is the default for a crib whose type was never detected.
            /// </summary>
            Unknow, Mill, Turn, MillTurn
        }

        // Status of the Tool or Holder XML, if was capable to read the data
        public enum XMLStatus
        {
            /// <summary>
            /// OK is 0, so a new tool or holder counts as read until a constructor catches an
            /// error.
            /// </summary>
            OK, Error
        }

        // Status on the crib in relation to the CW DB
        public enum CribStatus
        {
            /// <summary>
            /// Unknown is 0 and is the state of a new crib before it is compared with the database.
            /// </summary>
            Unknown,
            NewCrib,
            SavedInDb,
            Changed,
            Error
        }

        // Status on the Assembly containing the Tool and Holder, the references are all linked.
        // It is an assembly.
        public enum AssemblyStatus
        {
            /// <summary>
            /// Description gives the text to display; Active is applied to every value here as
            /// false.
            /// </summary>
            [Description("Unknown")]
            [Active(false)]
            Unknow,
            [Description("New Assembly")]
            [Active(false)]
            NewAssembly,
            [Description("Assembly Exists in CWDB")]
            [Active(false)]
            SavedInCWDB,
            [Description("Assembly Changed")]
            [Active(false)]
            AssemblyChanged,
            [Description("Bad data or not DataField in XML")]
            [Active(false)]
            Error
        }

        // All the tool list types from WindowsTool that the program could support
        public enum ToolType
        {
            /// <summary>
            /// Numbers are explicit and not in order, so casts from stored integers keep working;
            /// do not renumber. Only values with Active(true) are marked as supported.
            /// </summary>
            [Description("Bore")]
            [Active(false)]
            Bore = 1000,
            [Description("Drill")]
            [Active(true)]
            Drill = 111,
            [Description("Flat End Mil")]
            [Active(true)]
            MillFlatEnd = 211,
            /// <summary>
            /// Shares its description with MillFlatEnd, so a lookup by description cannot tell the
            /// two apart.
            /// </summary>
            [Description("Flat End Mil")]
            [Active(true)]
            MillFlatEndRip = 212,
            [Description("Ball End Mil")]
            [Active(true)]
            MillBallEnd = 213,
            [Description("Hog Nose Mill")]
            [Active(true)]
            MillHogNose = 1002,
            [Description("Ream")]
            [Active(false)]
            Ream = 1003,
            [Description("Tap Cutting")]
            [Active(false)]
            TapCutting = 1004,
            [Description("Tap Rolling")]
            [Active(false)]
            TapRolling = 1005,
            /// <summary>
            /// This value is 10070, out of the 10xx run the other values follow.
            /// </summary>
            [Description("Corner Round")]
            [Active(false)]
            CornerRound = 10070,
            [Description("Center Drill")]
            [Active(false)]
            CenterDrill = 1006,
            [Description("Taper End Mill")]
            [Active(false)]
            TaperEndMill = 1007,
            [Description("Taper Ball Nose Mill")]
            [Active(false)]
            TaperBallNoseMill = 1008,
            [Description("Taper Hog Nose Mill")]
            [Active(false)]
            TaperHogNoseMill = 1009,
            [Description("Counter Sink")]
            [Active(false)]
            CounterSink = 1010,
            [Description("Spot Drill Sink")]
            [Active(false)]
            SpotDrill = 1029,
            [Description("Single Point Thread Mill")]
            [Active(false)]
            SinglePointThreadMill = 1011,
            [Description("Multi Point Thread Mill")]
            [Active(false)]
            MultiPointThreadMill = 1012,
            [Description("Dovetail")]
            [Active(false)]
            DoveTail = 1013,
            [Description("Keyway")]
            [Active(false)]
            Keyway = 1014,
            [Description("User defined mill")]
            [Active(false)]
            MillUserDefined = 1015,
            [Description("Insert Holder")]
            [Active(false)]
            InsertHolder = 1016,
            [Description("Lillipop")]
            [Active(false)]
            Lollipop = 1017,
            [Description("Face Mil")]
            [Active(false)]
            MillFace = 1018,
            [Description("Probe Tool")]
            [Active(false)]
            ProbeTool = 1019,
            [Description("Turn Diamond")]
            [Active(false)]
            TurnDiamond = 1020,
            [Description("Turn Groove")]
            [Active(false)]
            TurnGroove = 1021,
            [Description("Turn Thread")]
            [Active(false)]
            TurnThread = 1022,
            [Description("Turn Triangle")]
            [Active(false)]
            TurnTriangle = 1023,
            [Description("User defined")]
            [Active(false)]
            TurnSquare = 1024,
            [Description("User defined")]
            [Active(false)]
            TurnTrigonal = 1025,
            [Description("User defined")]
            [Active(false)]
            TurnHexagon = 1026,
            [Description("User defined")]
            [Active(false)]
            TurnRound = 1027,
            [Description("User defined")]
            [Active(false)]
            TurnUserDefined = 1028,
            /// <summary>
            /// Unknown is 0, so an unset or unmatched cast ends up here.
            /// </summary>
            [Description("Unknown")]
            [Active(false)]
            Unknown = 0
        }

        // Status for saving to the DB
        public enum DBSaveStatus
        {
            /// <summary>
            /// NoSave is 0, the default before any save has been tried.
            /// </summary>
            NoSave, NoDataInXML, MoreThanOneRecord, NotSaved, OK, Failed
        }

        // Status of the retrieving of records from DB.
        public enum DBReadStatus
        {
            /// <summary>
            /// NotRead is 0, the default before any read has been tried.
            /// </summary>
            NotRead, OK, NotFoundInDB, Error
        }

        // List can be a single list or a whole machine list. Machine will also try to detect the crib.
        public enum ListType
        {
            Unknow, List, Machine
        }

        // If it can't import tools list for some special reason, will add error to the list property
        public enum ListStatus
        {
            /// <summary>
            /// OK is 0, so a new list is OK until an error is recorded.
            /// </summary>
            OK, Error
        }
    }
}
