/// <summary>
/// Which face of the ground an object stands on: TOP on a ground point (the default of objects
/// read without a HeightSide), BOTTOM hanging from a ceiling.
/// </summary>
public enum HeightSides
{
    TOP,
    BOTTOM
}

/// <summary>
/// Kind of a palette voxel; OPAQUE is the default.
/// </summary>
public enum VoxelTypes
{
    OPAQUE,
    FLUID
}

/// <summary>
/// How a voxel edit is applied. Sent as a byte between client and server.
/// </summary>
public enum VoxelModificationType : byte
{
    SET_TYPE = 0,
    SET_VOLUME = 1,
    ADD_VOLUME = 2,
    REMOVE_VOLUME = 3,
    SET_TYPE_SET_VOLUME = 4,
    SET_TYPE_ADD_VOLUME = 5,
    SET_TYPE_REMOVE_VOLUME = 6
}

/// <summary>
/// Grass rendering kinds (client only).
/// </summary>
public enum GrassTypes
{
}

/// <summary>
/// Level of detail kinds (client only).
/// </summary>
public enum LodTypes
{
    None
}
