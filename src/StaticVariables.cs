/*
 * Holds game-wide state as static fields that any script reads and writes directly; the values
 * persist across scene loads and change only where code assigns them.
 */
using UnityEngine;

public class StaticVariables
 {
	//music options
	public static bool soundsEnabled = true;
	public static bool soundBool = true;
	public static bool musicBool = true;

     public static bool isHorseMoving, isHorseDead, game_Pause;
     public static bool isHorseAnimatingJumporRearUp;
     public static bool isStandAnimRunning;
     public static bool isGameComplete;
     public static bool settingButton;
     public static int mScore;
    public static int mHealth = 100;
    public static int score_increment = 5;
    public static int health_decrement = 10;
    public static bool isPointers = true;
    public static int ColliderCounter;
    public static int CrossHurdle;
    public static int CarrotCount;
    public static int TreeCount;
    public static int MaxLevels = 10;
    /// <summary>
    /// LevelController matches this against the loaded scene name, so scenes L1 to L10 need it set
    /// to 1 to 10.
    /// </summary>
    public static int currentLevel = 1;
    public static int unlockedLevel = 1;
    public static int wolfNumber = 1;
 }
