namespace quameVik.CoreFoundation{
    /// <summary>
    /// Values are implicit: System 0, User 1, Internal 2, Any 3.
    /// </summary>
    public enum ApplicationType {
		System,
		User,
		Internal,
		Any
	}
}
