/// <summary>
/// Three enumerations: action kinds passed to AndroidTool ad calls, plane height stages, and plane
/// states.
/// </summary>
public enum AndroidToolEnum
{
    None = 0,
    Cloth = 1,
    Model = 2,
    Level = 3,
    Free = 4,
    UnLockAirPlane = 5,
}

public enum PLANE_HEIGHT_STATE
{
    GROUND = 0,
    READY = 1,
    LOW_AIR = 2,
    HEIGHT_AIR = 3,
}

public enum PLANE_STATE
{
    FLOOR = 0,
    FLY = 1,
    CRASH = 2,
}
