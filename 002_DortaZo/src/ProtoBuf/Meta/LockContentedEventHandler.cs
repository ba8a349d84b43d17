namespace ProtoBuf.Meta
{
	/// <summary>
	/// Event-type raised when a lock is contended
	/// </summary>
	public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
}
