namespace ObraRo.Serialization
{
	/// <summary>
	/// A value sent to and read from the server as one packed string.
	/// </summary>
	public interface IServerPackUnpack
	{
		string PackString();
		void UnpackString(string source, object OptionalSource);
	}
}
