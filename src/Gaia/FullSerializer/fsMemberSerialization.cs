namespace Gaia.FullSerializer {
    /// <summary>
    /// Picks how members are chosen for serialization; [fsProperty] matters in OptIn, [fsIgnore] in
    /// OptOut.
    /// </summary>
    public enum fsMemberSerialization {
        /// <summary>
        /// Serialize anything that is marked as [fsProperty] fields. Anything that is not explicitly opted in is ignored. This
        /// is the preferred mode of operation.
        /// </summary>
        OptIn,

        /// <summary>
        /// Serialize all public fields and properties. Anything that is marked as [fsIgnore] are ignored.
        /// </summary>
        OptOut,

        /// <summary>
        /// Use the default configuration, per the fsConfig.Default_Member_Serialization property.
        /// </summary>
        Default
    }
}
