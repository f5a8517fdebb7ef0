/// <summary>
/// Game state shared between the menu and gameplay scenes.
/// </summary>
public class GameConstants
{
    public static int currentModeNumber;

    public static int currentLevelNumber;

    public static int TotalEnemy;

    public static int EnemyCount;

    public static bool IsControl;

    public static bool Isfail;

    public static bool IsHome;

    public static bool IsPause;

    public static bool IsDefault;

    public static bool IsRodBack;

    public static bool IsMode;

    public static bool IsRodNext;

    public static bool IsSetting;
}
