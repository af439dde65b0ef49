using System;

namespace Gaia.FullSerializer {
    /// <summary>
    /// Defines an extendable interface for serializers. This mirrors the serialization callbacks provided by Silverlight and .NET.
    /// </summary>
    public interface fsISerializationCallbacks {
        void OnBeforeSerialize(Type storageType);
        /// <summary>
        /// Data is passed by ref so the callback can edit or replace the fsData.
        /// </summary>
        void OnAfterSerialize(Type storageType, ref fsData data);

        /// <summary>
        /// Also by ref, so the input can be changed before it is read.
        /// </summary>
        void OnBeforeDeserialize(Type storageType, ref fsData data);
        void OnAfterDeserialize(Type storageType);
    }
}
