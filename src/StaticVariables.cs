/// <summary>
/// State shared by the scripts and kept across scene loads. resetValues puts the per-level values
/// back to a level's start; soundsEnabled and currentLevel are left as they are.
/// </summary>
public class StaticVariables {
	public static float mHealth = 100f;
	public static int NoofAnimalsDied;
	public static bool TigerAttack;
	public static bool isDeathAppear;
	public static bool CrocodileHealth = true;
	public static bool soundsEnabled = true;
	public static int score;
	public static bool game_Pause;
	public static int currentLevel;

	public static void resetValues(){
		mHealth = 100f;
		NoofAnimalsDied = 0;
		TigerAttack = false;
		isDeathAppear = false;
		CrocodileHealth = true;
		score = 0;
		game_Pause = false;
	}
}
