/// <summary>
/// Two enums choosing how collision groups are defined and shape points supplied.
/// </summary>
public enum CollisionGroupDef
{
    None,
    PresetFile,
    Manually
}

public enum FSShapePointInput
{
    Vector2List,
    Transform
};
