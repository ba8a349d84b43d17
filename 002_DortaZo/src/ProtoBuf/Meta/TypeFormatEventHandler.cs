namespace ProtoBuf.Meta
{
	/// <summary>
	/// Delegate type used to perform type-formatting functions
	/// </summary>
	public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
