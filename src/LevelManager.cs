/*
 * Static store for the last level's name, shared across scene loads; it is null until setLastLevel
 * is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class LevelManager
{
	public static void setLastLevel(string level){
		lastLevel = level;
	}

	public static string getLastLevel(){
		return lastLevel;
	}

	private static string lastLevel;


	public static void changeToPreviousLvl()
	{
		Application.LoadLevel(lastLevel);
	}

}
