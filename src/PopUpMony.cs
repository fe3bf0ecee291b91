using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup that offers a rewarded ad; the in-game version pauses time until it is closed.
/// </summary>
public class PopUpMony : MonoBehaviour {
	public Button do_;
	public Button close_;
	public static PopUpMony inst;
	void Awake()
	{
		inst = this;
	}
	public string tempName;
	public GameObject StatObj;
	public Text DescripText;
	void Start () {
		do_.onClick.AddListener (delegate() {
			SoundController.Instance.Play ("click", false);
			// The close button sets timeScale back to 1 itself; on Yes, ShowUnityAd does it after the ad.
			ShowUnityAd.inst.ShowAd(tempName, rewardType.mony);
			StatObj.SetActive(false);
		});
		close_.onClick.AddListener(delegate () {
			Time.timeScale = 1f;
			SoundController.Instance.Play ("click", false);
			StatObj.SetActive(false);
		});
	}

	//initialize method
	//this method takes text from localization
	//and shows the popup.
	public void Init(string name, string  l18nKey) {
		DescripText.text = Localization.inst.GetString(l18nKey);
		tempName = name;
		StatObj.SetActive (true);
	}
	public void PlusInit () {
		SoundController.Instance.Play ("click", false);
		DescripText.text = Localization.inst.GetString("ShowAdDescSpecPlus");
		// " + " is the reward name passed to ShowAd for the plus offer.
		tempName = " + ";
		StatObj.SetActive (true);
	}
	public void PlusInitInGame () {
		// Pauses the game while the popup is open.
		Time.timeScale = 0f;
		SoundController.Instance.Play ("click", false);
		DescripText.text = Localization.inst.GetString("ShowAdDescSpecPlus");
		tempName = " + ";
		StatObj.SetActive (true);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
