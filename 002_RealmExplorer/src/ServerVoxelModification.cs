/// <summary>
/// One voxel edit queued on the server: the block UID, the voxel inside it, the new values, how to
/// apply them and the object that made it. ProcessorID 0 is a plain voxel edit; n selects generator
/// n - 1.
/// </summary>
public struct ServerVoxelModification
{
    public VoxelModificationType ModType;
    public ushort UID;
    public ushort x;
    public ushort y;
    public ushort z;
    public byte Type;
    public float Volume;
    public uint TObject;
    public byte ProcessorID;
}
