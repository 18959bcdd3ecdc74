/*
 * Maps a two-value local unit enum to and from the core UnitType, falling back to millimetres in
 * both directions, and stores the chosen unit by name in the profile. ToSelectedUnit reads that
 * setting on each call and rescales a cloned paper's width and height from the paper's own unit.
 */
using System;

namespace EvvoDex.Hosts.Fx20 {
    public class PaperUnit {
        public enum Unit { mm, inch };

        /// <summary>
        /// Values come back ordered by underlying value, so mm comes before inch.
        /// </summary>
        public static Array PaperUnits {
            get {
                return Enum.GetValues(typeof(Unit));
            }
        }

        /// <summary>
        /// Any value other than inch, including an undefined cast, yields Millimeter.
        /// </summary>
        public static EvvoDex.Core.Common.UnitType ConvertTo(Unit unit) {
            EvvoDex.Core.Common.UnitType unitType = EvvoDex.Core.Common.UnitType.Millimeter;

            switch (unit) {
                case Unit.inch :
                    unitType = EvvoDex.Core.Common.UnitType.Inch;
                break;

                case Unit.mm :
                break;
            }

            return unitType;
        }

        /// <summary>
        /// Any UnitType other than Inch falls back to mm.
        /// </summary>
        public static Unit ConvertTo(EvvoDex.Core.Common.UnitType unitType) {
            Unit unit = Unit.mm;

            switch (unitType) {
                case EvvoDex.Core.Common.UnitType.Inch :
                    unit = Unit.inch;
                break;

                case EvvoDex.Core.Common.UnitType.Millimeter :
                break;
            }

            return unit;
        }

        /// <summary>
        /// 環境設定で選ばれた用紙の単位．プロファイル「Config」の「PaperUnit」に単位名で保存され，
        /// inch 以外（未設定を含む）は mm．
        /// </summary>
        public static Unit Selected {
            get {
                object name = EvvoDex.Documents.RegistryTool.GetProfileObject("Config", "PaperUnit", null);
                // The comparison is case-sensitive, so a missing entry, a non-string or "Inch" all
                // read as mm.
                return Unit.inch.ToString().Equals(name) ? Unit.inch : Unit.mm;
            }
            set {
                EvvoDex.Documents.RegistryTool.WriteProfileObject("Config", "PaperUnit", value.ToString());
            }
        }

        /// <summary>
        /// 用紙を環境設定の単位に換算した写しを返します．
        /// </summary>
        public static EvvoDex.Core.Papers.Paper ToSelectedUnit(EvvoDex.Core.Papers.Paper paper) {
            EvvoDex.Core.Common.UnitType unitType = ConvertTo(Selected);
            EvvoDex.Core.Papers.Paper ret = paper.Clone();
            ret.Unit = unitType;
            // The source is always the original paper's unit, so setting ret.Unit first does not
            // affect the conversion.
            ret.Width = EvvoDex.Core.Common.UnitTypeConverter.ToValue(unitType, paper.Unit, paper.Width);
            ret.Height = EvvoDex.Core.Common.UnitTypeConverter.ToValue(unitType, paper.Unit, paper.Height);
            return ret;
        }

    }
}
