/*
 * Main menu: keeps the screen from sleeping, asks for webcam permission, and wires four buttons.
 * The play button loads the scene with build index 1; the other three open the URLs held in the
 * public string fields. Escape quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class MainMenuControll : MonoBehaviour {
	public Button _Do;
	public Button _More;
	public Button _PrivPolice;
	public Button _rate;
	public string URL_PrivatePolice = "this is URL on Priv police";
	public string URL_Rate = "this is URL on rate up";

	public string UTL_MoreGames = "market://search?q=pub:SelteMex";

	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 
		// this is screen sleep set to no.
		Application.RequestUserAuthorization(UserAuthorization.WebCam);
		//разрешение на использовани веб камеры
		_Do.onClick.AddListener(delegate(){
			SoundController.Instance.Play ("click", false);
			// ScreenController.Back returns from the game by loading index 0, so the menu and game
			// scenes must stay at these build indices.
			SceneManager.LoadScene (1);
			AdMobController.Instance.SceneLoading ();
		});
	_More.onClick.AddListener(delegate(){
			SoundController.Instance.Play ("click", false);
			Application.OpenURL (UTL_MoreGames);
		});
	
	_PrivPolice.onClick.AddListener
	(delegate(){
			SoundController.Instance.Play ("click", false);
			Application.OpenURL (URL_PrivatePolice);
		});
	
	_rate.onClick.AddListener 
	(delegate(){
			SoundController.Instance.Play ("click", false);
			Application.OpenURL (URL_Rate);
		});
		
	}
	void Update(){
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.Quit ();
		}
	}
	
}
