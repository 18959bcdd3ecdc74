using System;

namespace EvvoDex.Hosts.Fx20 {
    class PaperUnit {
        public enum Unit { mm, inch };

        /// <summary>
        /// Values come back in declaration order, mm then inch, so a list filled from this shows mm
        /// first.
        /// </summary>
        public static Array PaperUnits {
            get {
                return Enum.GetValues(typeof(Unit));
            }
        }

        /// <summary>
        /// Anything other than inch maps to mm, including an undefined cast value.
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
        /// Unknown core unit types fall back to mm rather than throwing.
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

    }
}
