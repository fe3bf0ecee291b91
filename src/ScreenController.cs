/*
 * Records each shown screen in a static list, which persists across scene loads and grows with
 * every showScreen call. Back stops the game through the MainController on the same GameObject,
 * then loads scene 0.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class ScreenController : MonoBehaviour {


	private bool firstStart = true ;
    public GameObject gameMenu;

    private int countGames;
    public static List<Enums.ScreenState> screens = new List<Enums.ScreenState>(); 
	public static ScreenController instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {

      }

    public void showScreen(Enums.ScreenState currentScreen)
    {
        screens.Add(currentScreen);
        firstStart = false;
    }

	public void Back () {
		GetComponent <MainController>().Reset ();
		SoundController.Instance.Play ("click", false);
		//когда переходим в меню, очишаем логику игры
		SceneManager.LoadScene (0);
		AdMobController.Instance.SceneLoading ();
	}

}
