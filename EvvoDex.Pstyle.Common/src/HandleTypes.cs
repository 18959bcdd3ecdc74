/*
 * Names the eight resize handles of a bounding box, each the 0x10000 base bit plus its own low
 * bit, with compass names as aliases of the same values.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Security;

namespace EvvoDex.Pstyle.Common
{
    public enum HandleTypes
    {
        Bounds = 0x10000,
        BoundsLeft = 0x10001,
        BoundsTop = 0x10002,
        BoundsRight = 0x10004,
        BoundsBottom = 0x10008,
        /// <summary>
        /// Corner bits are separate from the edge bits: BoundsTop | BoundsLeft is 0x10003, not
        /// BoundsTopLeft's 0x10010.
        /// </summary>
        BoundsTopLeft = 0x10010,
        BoundsTopRight = 0x10020,
        BoundsBottomLeft = 0x10040,
        BoundsBottomRight = 0x10080,
        // 方位名（TypeAlign のリサイズ）
        North = BoundsTop, South = BoundsBottom, West = BoundsLeft, East = BoundsRight,
        NorthWest = BoundsTopLeft, NorthEast = BoundsTopRight, SouthWest = BoundsBottomLeft, SouthEast = BoundsBottomRight
    }
}
