/*
 * Gives UI buttons one handler per scene. Each handler passes a scene name to
 * LoadingEkrani.LevelYukle, then sets Time.timeScale back to 1 and unpauses the AudioListener so a
 * paused game resumes in the new scene. birkez lets only the first call on an instance act; later
 * calls do nothing.
 */
using UnityEngine;

[System.Serializable]
public class LoadedLevelJava : MonoBehaviour
{
	public bool birkez = true;

	public void LoadLevelMenu()
	{
		if (birkez) {
			LoadingEkrani.LevelYukle ("Menu");
			Time.timeScale = 1;
			AudioListener.pause = false;
			birkez = false;
		}
		
	}

	public void LoadLevelRestart()
	{
		if (birkez) {
			// Application.loadedLevelName is the active scene's name, so this reloads the current
			// scene.
			LoadingEkrani.LevelYukle (Application.loadedLevelName);
			Time.timeScale = 1;
			AudioListener.pause = false;
			birkez = false;
		}
	}

     public void LoadLevelGarage()
	{
		if (birkez) {
			LoadingEkrani.LevelYukle ("Garage");
			Time.timeScale = 1;
			AudioListener.pause = false;
			birkez = false;
		}
	}

     public void LoadLevelCity()
	{
		if (birkez) {
			LoadingEkrani.LevelYukle ("City");
			Time.timeScale = 1;
			AudioListener.pause = false;
			birkez = false;
		}
	}

     public void LoadLevelSnowy()
	{
		if (birkez) {
			LoadingEkrani.LevelYukle ("Snowy");
			Time.timeScale = 1;
			AudioListener.pause = false;
			birkez = false;
		}
	}

     public void LoadLevelValley()
	{
		if (birkez) {
			LoadingEkrani.LevelYukle ("Valley");
			Time.timeScale = 1;
			AudioListener.pause = false;
			birkez = false;
		}
	}

     public void LoadLevelArena()
	{
		if (birkez) {
			LoadingEkrani.LevelYukle ("Arena");
			Time.timeScale = 1;
			AudioListener.pause = false;
			birkez = false;
		}
	}
	 public void LoadLevelDesert()
	{
		if (birkez) {
			LoadingEkrani.LevelYukle ("Desert");
			Time.timeScale = 1;
			AudioListener.pause = false;
			birkez = false;
		}
	}
	 public void LoadLevelRacing()
	{
		if (birkez) {
			LoadingEkrani.LevelYukle ("Racing");
			Time.timeScale = 1;
			AudioListener.pause = false;
			birkez = false;
		}
	}
   
	 

     public  void Exit() {
        // Application.Quit has no effect inside the editor.
        Application.Quit();
        }

}
