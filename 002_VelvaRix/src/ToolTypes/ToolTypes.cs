/*
 * Keeps a fixed table of tool types, each pairing a numeric CwID, a string XmlID, a ToolType enum
 * value, a mill or turn kind and a display name. The lookup methods scan that table for the first
 * entry matching a CwID, an XmlID or an enum value. Each returns the matching entry's enum value,
 * mill or turn kind or CwID. A miss returns Unknown or 0. Several entries share a CwID, XmlID or
 * enum value, so the order of TypeList decides which entry a lookup returns.
 */
using static VelvaRix.Model.Enums;
using System.Linq;
using System.Collections.Generic;

namespace VelvaRix.ToolTypes
{
    public static class ToolTypes
    {
        /// <summary>
        /// Static fields are initialized in textual order, so these entries must stay above
        /// TypeList; otherwise the list would be filled with nulls.
        /// </summary>
        private static ToolType Bore = new ToolType() {CwID=1, XmlID= "131", Type= VelvaRix.Model.Enums.ToolType.Bore, MillTurnType = TypeMillTurn.Mill, Name="Bore"};
        private static ToolType Drill = new ToolType() { CwID = 2, XmlID = "111", Type = VelvaRix.Model.Enums.ToolType.Drill, MillTurnType = TypeMillTurn.Mill, Name = "Drill" };
        private static ToolType CounterSink = new ToolType() { CwID = 14, XmlID = "422", Type = VelvaRix.Model.Enums.ToolType.CounterSink, MillTurnType = TypeMillTurn.Mill, Name = "Counter Sink" };
        /// <summary>
        /// SpotDrill has the same CwID 14 as CounterSink, which comes earlier in TypeList, so
        /// GetToolTypeFromCWID(14) returns CounterSink.
        /// </summary>
        private static ToolType SpotDrill = new ToolType() { CwID = 14, XmlID = "112", Type = VelvaRix.Model.Enums.ToolType.SpotDrill, MillTurnType = TypeMillTurn.Mill, Name = "Spot Drill" };
        private static ToolType CenterDrill = new ToolType() { CwID = 10, XmlID = "114", Type = VelvaRix.Model.Enums.ToolType.CenterDrill, MillTurnType = TypeMillTurn.Mill, Name = "Center Drill" };
        private static ToolType Ream = new ToolType() { CwID = 6, XmlID = "411", Type = VelvaRix.Model.Enums.ToolType.Ream, MillTurnType = TypeMillTurn.Mill, Name = "Ream" };
        private static ToolType FlatEndMill = new ToolType() { CwID = 3, XmlID = "211", Type = VelvaRix.Model.Enums.ToolType.MillFlatEnd, MillTurnType = TypeMillTurn.Mill, Name = "Flat End Mill" };
        private static ToolType FlatEndMillRip = new ToolType() { CwID = 3, XmlID = "212", Type = VelvaRix.Model.Enums.ToolType.MillFlatEndRip, MillTurnType = TypeMillTurn.Mill, Name = "Flat End Mill Ripper" };
        private static ToolType BallEndMill = new ToolType() { CwID = 4, XmlID = "213", Type = VelvaRix.Model.Enums.ToolType.MillBallEnd, MillTurnType = TypeMillTurn.Mill, Name = "Flat Ball Mill" };
        private static ToolType BullEndMill = new ToolType() { CwID = 5, XmlID = "217", Type = VelvaRix.Model.Enums.ToolType.MillHogNose, MillTurnType = TypeMillTurn.Mill, Name = "Bull nNose Mill" };
        private static ToolType FaceMill = new ToolType() { CwID = 22, XmlID = "221", Type = VelvaRix.Model.Enums.ToolType.MillFace, MillTurnType = TypeMillTurn.Mill, Name = "Face Mill" };
        /// <summary>
        /// FlatEndTaper, BallEndTaper and HogNoseTaper all use XmlID "215", so
        /// GetToolTypeFromXMLID("215") returns TaperEndMill.
        /// </summary>
        private static ToolType FlatEndTaper = new ToolType() { CwID = 11, XmlID = "215", Type = VelvaRix.Model.Enums.ToolType.TaperEndMill, MillTurnType = TypeMillTurn.Mill, Name = "Flat End Taper" };
        private static ToolType BallEndTaper = new ToolType() { CwID = 12, XmlID = "215", Type = VelvaRix.Model.Enums.ToolType.TaperBallNoseMill, MillTurnType = TypeMillTurn.Mill, Name = "Ball End Taper" };
        private static ToolType HogNoseTaper = new ToolType() { CwID = 13, XmlID = "215", Type = VelvaRix.Model.Enums.ToolType.TaperHogNoseMill, MillTurnType = TypeMillTurn.Mill, Name = "Hog Nose Taper" };
        private static ToolType CornerRound = new ToolType() { CwID = 9, XmlID = "218", Type = VelvaRix.Model.Enums.ToolType.CornerRound, MillTurnType = TypeMillTurn.Mill, Name = "Corner Round" };
        private static ToolType DoveTail = new ToolType() { CwID = 17, XmlID = "214", Type = VelvaRix.Model.Enums.ToolType.DoveTail, MillTurnType = TypeMillTurn.Mill, Name = "Dove Tail" };
        private static ToolType KeyWay = new ToolType() { CwID = 18, XmlID = "216", Type = VelvaRix.Model.Enums.ToolType.Keyway, MillTurnType = TypeMillTurn.Mill, Name = "KeyWay" };
        private static ToolType LoliPop = new ToolType() { CwID = 21, XmlID = "219", Type = VelvaRix.Model.Enums.ToolType.Lollipop, MillTurnType = TypeMillTurn.Mill, Name = "Lolipop" };
        private static ToolType ThreadSP = new ToolType() { CwID = 15, XmlID = "322", Type = VelvaRix.Model.Enums.ToolType.SinglePointThreadMill, MillTurnType = TypeMillTurn.Mill, Name = "Thread SP" };
        private static ToolType ThreadMP = new ToolType() { CwID = 16, XmlID = "321", Type = VelvaRix.Model.Enums.ToolType.MultiPointThreadMill, MillTurnType = TypeMillTurn.Mill, Name = "Thread MP" };
        /// <summary>
        /// TapCutting and TapCutting2 carry the same enum value under XmlIDs "311" and "312". Both
        /// XmlIDs map to TapCutting, and GetCWTypeID(TapCutting) returns 7.
        /// </summary>
        private static ToolType TapCutting = new ToolType() { CwID = 7, XmlID = "311", Type = VelvaRix.Model.Enums.ToolType.TapCutting, MillTurnType = TypeMillTurn.Mill, Name = "Tap Cutting" };
        private static ToolType TapCutting2 = new ToolType() { CwID = 7, XmlID = "312", Type = VelvaRix.Model.Enums.ToolType.TapCutting, MillTurnType = TypeMillTurn.Mill, Name = "Tap Cutting2" };
        /// <summary>
        /// TurnDiamond has the same CwID 1 as Bore, so a CwID lookup of 1 returns Bore, and a CwID
        /// cannot tell this turn tool from a mill tool.
        /// </summary>
        private static ToolType TurnDiamond = new ToolType() { CwID = 1, XmlID = "61A", Type = VelvaRix.Model.Enums.ToolType.TurnDiamond, MillTurnType = TypeMillTurn.Turn, Name = "Diamond Insert" };

        /// <summary>
        /// The order of this list decides which entry a lookup returns when several entries match.
        /// </summary>
        private static List<ToolType> TypeList = new List<ToolType>()
        {
            Bore,Drill, CounterSink, SpotDrill, CenterDrill, Ream,
            FlatEndMill, FlatEndMillRip, BallEndMill, BullEndMill, FaceMill, FlatEndTaper, BallEndTaper, HogNoseTaper,
            CornerRound, DoveTail, KeyWay, LoliPop, ThreadSP, ThreadMP, TapCutting, TapCutting2, TurnDiamond
        };

        /// <summary>
        /// Compares XmlID with ordinal, case-sensitive string equality, so "61a" misses "61A" and
        /// returns Unknown, and so does a null argument.
        /// </summary>
        public static VelvaRix.Model.Enums.ToolType GetToolTypeFromXMLID(string xmlType)
        {
            var listx = TypeList.Where(x => x.XmlID == xmlType).ToList();
            if (listx == null || listx.Count == 0)
            {
                return VelvaRix.Model.Enums.ToolType.Unknown;
            }
            if (listx.Count == 1)
            {
                return listx.First().Type;
            }

            // With several matches, the first in TypeList order is returned, just as for a single
            // match.
            if (listx.Count > 1)
            {
                return listx.First().Type;
            }
            return VelvaRix.Model.Enums.ToolType.Unknown;
        }

        /// <summary>
        /// Example: 7 matches both tap entries and returns TapCutting; 99 matches nothing and
        /// returns Unknown.
        /// </summary>
        public static VelvaRix.Model.Enums.ToolType GetToolTypeFromCWID(int cwType)
        {
            var listx = TypeList.Where(x => x.CwID == cwType).ToList();
            if (listx == null || listx.Count == 0)
            {
                return VelvaRix.Model.Enums.ToolType.Unknown;
            }
            if (listx.Count == 1)
            {
                return listx.First().Type;
            }

            if (listx.Count > 1)
            {
                return listx.First().Type;
            }
            return VelvaRix.Model.Enums.ToolType.Unknown;
        }

        /// <summary>
        /// Example: "61A" returns Turn, "211" returns Mill, and an unlisted ID returns
        /// TypeMillTurn.Unknown.
        /// </summary>
        public static VelvaRix.Model.Enums.TypeMillTurn GetMillTurnToolTypeFromXMLID(string xmlType)
        {
            var listx = TypeList.Where(x => x.XmlID == xmlType).ToList();
            if (listx == null || listx.Count == 0)
            {
                return VelvaRix.Model.Enums.TypeMillTurn.Unknown;
            }
            if (listx.Count == 1)
            {
                return listx.First().MillTurnType;
            }

            if (listx.Count > 1)
            {
                return listx.First().MillTurnType;
            }
            return VelvaRix.Model.Enums.TypeMillTurn.Unknown;
        }

        /// <summary>
        /// Returns 0 for any enum value absent from TypeList, including ToolType.Unknown. Callers
        /// must treat 0 as "not found", because no entry has CwID 0.
        /// </summary>
        public static int GetCWTypeID(VelvaRix.Model.Enums.ToolType type)
        {
            var listx = TypeList.Where(x => x.Type == type).ToList();
            if (listx == null || listx.Count == 0)
            {
                return 0;
            }
            if (listx.Count == 1)
            {
                return listx.First().CwID;
            }

            if (listx.Count > 1)
            {
                return listx.First().CwID;
            }
            return 0;
        }
    }
}
