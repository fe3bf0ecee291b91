/*
 * Turns the player's pedal, lever and steering input into a throttle value (speed) and a steering
 * value (direction), and feeds them to the selected car's Move on every physics step. Awake sets
 * the static instance and points the follow camera at the car. Start finds the control images
 * under the game menu and restores the saved control mode, then calls setCar. setCar builds the
 * cabin dials, resets the controls and starts the two-second engine crank. Only after that does
 * isStarted let FixedUpdate run, so no input is handled while the UI references are still missing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;

public class MainController : MonoBehaviour {

	public CameraFolowTarger cameraFollow;

	public GameObject cameraIn;

	public GameObject map1;

	public List<CarController> Cars;

	 /// <summary>
	 /// Holds the interior view of the selected car (cabin object, speed and rev needles, inner
	 /// wheel); built in setCar and read by rotateArrows and ChangeCam.
	 /// </summary>
	 private Car.Cabin currentCar;
	[HideInInspector]
	public int choose{ get { return GlobalObserver.inst.bearNumber; } }



	// переменные для кнопок
	private Image buttonEngine;
	private Image buttonWheel;
	private Image buttonAcc;
	private Image buttonArrow;
	private Image buttonLever;
	private GameObject iconSteer;
	private GameObject iconWheel;

	[HideInInspector]
	public bool engineOn = false;
	bool reverse = false;    //передний\задний
	bool brake = false;    //тормозить
	bool gas = false;    //газовать
	bool left = false;    //влево
	bool right = false;    //вправо

	public Sprite engineOnSprite;
	public Sprite engineOffSprite;
	public Sprite wheelOnSprite;
	public Sprite wheelOffSprite;
	public Sprite accOnSprite;
	public Sprite accOffSprite;
	public Sprite arrowOnSprite;
	public Sprite arrowOffSprite;
	public Sprite leverDSprite;
	public Sprite leverRSprite;


	bool isStarted;

	public static MainController instance;

	/// <summary>
	/// GlobalObserver.inst.carNumber must be a valid index into Cars; the same number picks the
	/// matching "cabin" object in setCar.
	/// </summary>
	public CarController car { get { return Cars [GlobalObserver.inst.carNumber]; } }

	/// <summary>
	/// Sets instance before any Start runs, so other scripts can read MainController.instance.car
	/// from their own Start (Pointer does).
	/// </summary>
	void Awake(){
		instance = this;


		AdMobController.Instance.SceneLoading ();
		map1.SetActive (true);

		cameraFollow.target = car.gameObject.transform;
	}

	void Start () {

		SoundController.Instance.Play ("ambient", false);

		// присвоить кнопки к перемемным
		buttonEngine = SFun.getChildGameObject(ScreenController.instance.gameMenu, "engine")        		.GetComponent<Image>();
		buttonWheel = SFun.getChildGameObject(ScreenController.instance.gameMenu, "icon_wheel")        		.GetComponent<Image>();
		buttonAcc = SFun.getChildGameObject(ScreenController.instance.gameMenu, "icon_acc")        		.GetComponent<Image>();
		buttonArrow = SFun.getChildGameObject(ScreenController.instance.gameMenu, "icon_arrows")        		.GetComponent<Image>();
		buttonLever = SFun.getChildGameObject(ScreenController.instance.gameMenu, "lever")        		.GetComponent<Image>();
		iconSteer = SFun.getChildGameObject(ScreenController.instance.gameMenu, "icons_steer"); 
		iconWheel = SFun.getChildGameObject(ScreenController.instance.gameMenu, "wheel"); 
		iconWheel.SetActive (false);
		iconSteer.SetActive (false);
		// GetInt returns 0 for a missing key, so 0 means no mode was saved yet; 3 (arrows) is
		// stored and the field's default Arrows is kept.
		if (PlayerPrefs.GetInt("drivetype") == 0) {
			PlayerPrefs.SetInt("drivetype", 3);
		}		
		else {
			// Codes 1, 2 and 3 map to Wheel, Acc and Arrows, the same codes ChangeType writes; any
			// other stored value keeps the default Arrows.
			switch (PlayerPrefs.GetInt ("drivetype")) {
			case 1:
				driveType = Enums.DriveType.Wheel; 
				break;
			case 2:
				driveType = Enums.DriveType.Acc;	
				break;
			case 3:
				driveType = Enums.DriveType.Arrows;	
				break;
			default: break;
			}
		}

		setCar ();
	}

	private Enums.DriveType driveType = Enums.DriveType.Arrows;

	/// <summary>
	/// Can be called again to restart with the current car: it reactivates the car, rebuilds the
	/// cabin from "cabin" plus carNumber, and reapplies the control mode.
	/// </summary>
	public void setCar(){
		car.gameObject.SetActive(true);

		// установить опции управления с того, что пользователь выбрал последний заход в игру
		currentCar = new Car.Cabin ();
		// The gameMenu comes from a ScreenController on this same GameObject, so both components
		// must share it.
		currentCar.cabin = SFun.getChildGameObject (GetComponent<ScreenController>().gameMenu, "cabin"+GlobalObserver.inst.carNumber);
		currentCar.cabin.SetActive (false);
		currentCar.speedArrow = SFun.getChildGameObject (currentCar.cabin, "speed_arrow");
		currentCar.tahoArrow = SFun.getChildGameObject (currentCar.cabin, "taho_arrow");
		currentCar.wheel = SFun.getChildGameObject (currentCar.cabin, "wheel_inner");
		rotateArrows ();

		GetComponent<ScreenController> ().showScreen (Enums.ScreenState.GameScreen);
		
		// обнуление параметров управления
		engineOn = false;
		reverse = false;
		// ChangeType also zeroes speed and direction, writes the mode back to PlayerPrefs and
		// plays a click.
		switch(driveType){
		case Enums.DriveType.Acc:ChangeType(2);break;
		case Enums.DriveType.Arrows: ChangeType(3);break;
		case Enums.DriveType.Wheel: ChangeType(1);break;
		default: break;
		}
		buttonLever.sprite = leverDSprite;

		//set Camera
		GetComponent<Camera> ().enabled = true;
		cameraIn.SetActive (false);
		//кидаем задержку камеры, а то машина уезжает далеко вперёд, камера за ней не успевает и машина убегает за пределы экрана
		cameraFollow.turnSpeed = 100f;
		cameraFollow.moveSpeed = 100f;
		// engineOn was just cleared, so this takes the start branch and cranks for two seconds,
		// unless a crank coroutine is already running, in which case nothing happens.
		CheckEnngine ();
		
		// разрешить управлению работать
		isStarted = true;
	}


	/// <summary>
	/// Only sets the brake flag that FixedUpdate reads; the tyre sound plays only when the engine
	/// is on and the car moves faster than 1 unit either way.
	/// </summary>
	public void StopDown()
	{
		SoundController.Instance.Play ("pedal", false);
		brake = true;
		if (engineOn && Mathf.Abs (car.CurrentSpeed) > 1f) 
		{
			SoundController.Instance.Play ("brakes", false);
		}

		// фары стоп загораются
		car.StopLightHandl (true);
	}

	public void StopUp()
	{
		SoundController.Instance.Play ("pedal", false);
		brake = false; 

		// фары стоп выключаются
		car.StopLightHandl(false);
	}


	// при нажатии на кнопку двигателя, двигатель переключается с вкл на выкл и наоборот
	public void CheckEnngine()
	{
		// Turning off zeroes speed and direction at once, so FixedUpdate's engine-off branch then
		// passes zeros to Move. Turning on starts the crank only if none is running. The button
		// shows "on" at once, but engineOn stays false until the crank ends, so a press during the
		// crank is ignored.
		if (engineOn) {
			SoundController.Instance.Play ("engineOff", false);
			buttonEngine.sprite = engineOffSprite;
			engineOn = false;
			speed = 0f;
			direction = 0f;
		} else {
			if(startEngineCor == null){
				SoundController.Instance.Play ("engineOn", false);
				startEngineCor = startEngine (2f);
				StartCoroutine (startEngineCor);
				buttonEngine.sprite = engineOnSprite;
			}
		}
	}

	//при нажатии кнопки, переключается с Д на Р и обратно
	public void CheckLever()
	{
		SoundController.Instance.Play ("transmission_d", false);
		// Only flips the flag. FixedUpdate then clamps speed to the new sign's range once gas is
		// held: forward speed 0.6 snaps to 0 on the first reverse-gas step.
		if (reverse) {
			buttonLever.sprite = leverDSprite;
			reverse = false;

		} else {
			reverse = true;
			buttonLever.sprite = leverRSprite;
		}
	}
		

	public void GasDown()
	{
		SoundController.Instance.Play ("pedal", false);
		gas = true;
	}
	public void GasUp()
	{
		SoundController.Instance.Play ("pedal", false);
		gas = false;
	}

	public void LeftDown()
	{
		left = true;
	}
	public void LeftUp()
	{
		left = false;
	}

	public void RightDown()
	{
		right = true;
	}
	public void RightUp()
	{
		right = false;
	}

	/// <summary>
	/// Non-null only while the engine is cranking; it blocks a second crank and lets Reset stop the
	/// running one.
	/// </summary>
	private IEnumerator startEngineCor;

	private IEnumerator startEngine (float time) {

		yield return new WaitForSeconds(time);
		engineOn = true;
		// Cleared before the camera is set, so the next off/on cycle can start a new crank.
		startEngineCor = null;
		// Picks the same follow speeds ChangeCam uses: 100/100 for the cabin view, 7/60 for the
		// outside view.
		if (currentCar.cabin.activeSelf) {
			cameraFollow.turnSpeed = 100f;
			cameraFollow.moveSpeed = 100f;
		} else {
			cameraFollow.turnSpeed = 7f;
			cameraFollow.moveSpeed = 60f;
		}
	}

	void Update(){
		// Back resets this controller and loads scene 0.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			GetComponent<ScreenController> ().Back ();
		}
	}



    /// <summary>
    /// Throttle in [-1, 1]: positive drives forward, negative in reverse; it accumulates over steps
    /// instead of being set directly.
    /// </summary>
    float speed = 0f;    //переменная газа
    /// <summary>
    /// Steering in [-1, 1]: negative is left, positive is right.
    /// </summary>
    float direction = 0f;    //переменная руля

	void FixedUpdate () {
		
		if (!isStarted) 
			return; // если стата не стартовала, то Update не работает

		
		// With the engine off the car still gets Move each step with the held values. These are
		// zero after CheckEnngine turns the engine off. The call is skipped while Reset has the
		// car inactive.
		if (!engineOn) {
			if (car.gameObject.activeSelf) {
				car.Move (direction, speed);
			}
			return;
		}

		// Reverse lights and sound are tied to holding gas in reverse, not just to the lever
		// position.
		if (reverse == true && gas == true) {
			
			// фары заднего хода включаются
			car.Backlighthandl (true);
			SoundController.Instance.PlayNotPlaying ("reverse", true);
		} else {
			car.Backlighthandl (false);
			SoundController.Instance.Stop ("reverse");
		}
		//расчет скорости
		if (!reverse) {
			if (gas == true && engineOn) {
				speed += Time.deltaTime * speedConst;
				speed = Mathf.Clamp01 (speed);
			} else if (brake == true) {
				speed -= Time.deltaTime * speedConst * 5f;
				if (car.CurrentSpeed <= 0f) {
					speed = Mathf.Clamp01 (speed);
				}
			} else { 
				speed -= Time.deltaTime * speedConst * 2f;
				speed = Mathf.Clamp01 (speed);
			}
		} else {
			if (gas == true && engineOn) {
				speed -= Time.deltaTime * speedConst;
				speed = Mathf.Clamp (speed, -1f, 0f);
			} else if (brake == true) {
				speed += Time.deltaTime * speedConst * 5f;
				if (car.CurrentSpeed >= 0f) {
					speed = 0f;
				}
			} else { 
				speed += Time.deltaTime * speedConst * 2f;
				speed = Mathf.Clamp (speed, -1f, 0f);
			}
		}

		//расчет руля
		switch(driveType){
		// Tilt mode uses twice the device's sideways acceleration as steering, with no clamping
		// here.
		case Enums.DriveType.Acc: direction = Input.acceleration.x*2f;
			break;
		case Enums.DriveType.Arrows: 
			// Held arrows move steering at 4 × speedConst = 1.2 per second toward the held side;
			// released, it returns toward 0 at the same rate. Pressing left while steering right
			// clamps to 0 at once instead of sweeping through.
			if (left == true) {
				direction -= Time.deltaTime * speedConst * 4f;
				direction = Mathf.Clamp (direction, -1f, 0f);
			} else if (right == true) {
				direction += Time.deltaTime * speedConst * 4f;
				direction = Mathf.Clamp01 (direction);
			} else if(direction>0){
				direction -= Time.deltaTime * speedConst * 4f;
				direction = Mathf.Clamp01 (direction);
			}else { 
				direction += Time.deltaTime * speedConst * 4f;
				direction = Mathf.Clamp (direction, -1f, 0f);
			}
			break;
		case Enums.DriveType.Wheel: 
			// Reads the touch wheel's angle scaled to [-1, 1] (±180 degrees).
			direction = iconWheel.GetComponent<Wheel>().GetRotationNorm();
			break;
		default: break;
		}

		//управление с клавиатуры в редакторе
		if (Application.isEditor) {
			direction  = Input.GetAxis("Horizontal");
			if (engineOn) {
				speed = Input.GetAxis ("Vertical");
			}
		}
		//метод движения
		car.Move (direction, speed);
		//отрисовка стрелок
		if (currentCar != null) {
			rotateArrows ();
		}
	}
	//скорость
	public float speedConst = 0.3f;

	public void beepButton() {
		SoundController.Instance.Play ("horn", false);
	}

	/// <summary>
	/// Called by ScreenController.Back before the menu loads. It zeroes the input, puts the car
	/// back through ResetPosition (only if it is active), deactivates it and stops every sound. It
	/// also cancels the crank coroutine and clears its reference, so CheckEnngine can start again
	/// later.
	/// </summary>
	public void Reset() {
		direction = 0f;
		speed = 0f;
		if (car.gameObject.activeSelf) {
			car.GetComponent<ResetPosition> ().Reset ();
		}
		car.gameObject.SetActive (false);
		SoundController.Instance.AllStop ();
		engineOn = false;
		if (currentCar != null) {
			rotateArrows ();
			currentCar.cabin.SetActive (false);
		}
		SoundManager.instance.StopAll ();
		if (startEngineCor != null) {
			StopCoroutine (startEngineCor);
		}
		startEngineCor = null;
		StopAllCoroutines ();
	}

	// отрисовка стрелок
	private void rotateArrows(){
		int startRotation = 150;
		if (currentCar.speedArrow != null) {
			currentCar.speedArrow.transform.rotation = Quaternion.Euler (0, 0, startRotation - Mathf.Abs(car.CurrentSpeed)*5);
		}
		if (currentCar.tahoArrow != null) {
			currentCar.tahoArrow.transform.rotation = Quaternion.Euler (0, 0, startRotation - car.RevsFactor*200);
		}
		if (currentCar.wheel != null) {
			currentCar.wheel.transform.rotation = Quaternion.Euler (0, 0, -direction*180);
		}
	}

	public void ChangeCam () {
		SoundController.Instance.Play ("click", false);
		// Entering the cabin turns off this object's Camera, enables cameraIn and hides the car's
		// "car_body" child; leaving reverses all three and restores the slower outside follow
		// speeds.
		if(!currentCar.cabin.activeSelf)
		{
			currentCar.cabin.SetActive (true);
			GetComponent<Camera> ().enabled = false ;
			cameraFollow.turnSpeed = 100f;
			cameraFollow.moveSpeed = 100f;
			cameraIn.SetActive (true);
			SFun.getChildGameObject (car.gameObject, "car_body").SetActive(false);
		}
		else
		{
			currentCar.cabin.SetActive (false);
			GetComponent<Camera> ().enabled = true ;
			cameraIn.SetActive (false);
			cameraFollow.turnSpeed = 7f;
			cameraFollow.moveSpeed = 60f;
			SFun.getChildGameObject (car.gameObject, "car_body").SetActive(true);
		}
	}

	//метод при нажатии на одну из кнопок выбора дрива обнуляет все кнопки и включает выбранную 
	public void ChangeType (int i) {
		buttonWheel.sprite = wheelOffSprite;
		buttonAcc.sprite = accOffSprite;
		buttonArrow.sprite = arrowOffSprite;
		iconWheel.SetActive (false);
		iconSteer.SetActive (false);
		SoundController.Instance.Play ("click", false);
		speed = 0f;
		direction = 0f;
		PlayerPrefs.SetInt("drivetype",i);
		switch (i) {
		case 1: 
			iconWheel.SetActive (true);
			buttonWheel.sprite = wheelOnSprite;
			driveType = Enums.DriveType.Wheel; 
			break;
		case 2:
			buttonAcc.sprite = accOnSprite;
			driveType = Enums.DriveType.Acc;	
			break;
		case 3:
			iconSteer.SetActive (true);
			buttonArrow.sprite = arrowOnSprite;
			driveType = Enums.DriveType.Arrows;	
			break;
		default: break;
		}

	}
}
