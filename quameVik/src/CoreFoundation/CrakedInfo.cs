namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Unknow is -1 and zero is unnamed, so an unset CrakedInfo matches no member.
    /// </summary>
    public enum CrakedInfo
    {
        Unknow = -1,
        /// <summary>
        /// 已越狱
        /// </summary>
        Craked = 1,
        /// <summary>
        /// 未越狱
        /// </summary>
        UnCraked = 2,
    }
}
