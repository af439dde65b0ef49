using System;

namespace Gaia.FullSerializer {
    /// <summary>
    /// There are different types of fsData elements, which this enum lists.
    /// </summary>
    public enum fsDataType {
        Array,
        Object,
        Double,
        /// <summary>
        /// Int64 and UInt64 are split so unsigned values beyond the Int64 range still fit.
        /// </summary>
        Int64,
        UInt64,
        Boolean,
        String,
        Null
    }
}
