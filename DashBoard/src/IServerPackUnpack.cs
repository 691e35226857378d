namespace DashBoard
{
    /// <summary>
    /// A value sent to and read back from the server as one packed string. OptionalSource is what
    /// the value needs to read itself back, usually its DataManagerProject.
    /// </summary>
    public interface IServerPackUnpack
    {
        string PackString();
        void UnpackString(string source, object OptionalSource);
    }
}
