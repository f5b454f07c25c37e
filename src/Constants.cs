/// <summary>
/// Values shared by the scripts: one tile is metric wide, tiles stand at height zero, and Tic lets
/// controls, aiming and energy run.
/// </summary>
public static class Constants
{
    public const float metric = 1f;       // Size of one tile
    public const float zero = 0f;         // Height of the tiles
    public static bool Tic = true;        // Flag that lets the controls run
}
