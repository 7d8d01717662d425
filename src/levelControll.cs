/*
 * Runs one race. Awake spawns the player's chosen car under this object and tells the scene its
 * control type. Start holds every car still through a countdown, and the per-frame methods keep a
 * shadowed HUD showing lap, speed, and either position or time left. Other objects report back by
 * message: fcPlayerPos and fcWrongWay set fields, and MainLoopCount, broadcast by the lap counter,
 * ends the race after the last lap. Finishing picks a result texture, may save progress through
 * saveTrackState, freezes time and shows the end menu, whose clicked buttons LateUpdate turns into
 * a scene load.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class levelControll : MonoBehaviour
{
	public GUISkin skin;
	public GUISkin skinFont2;
	public Font fontWhite1;
	public Font fontBlack2;
	public float gameControllType = 1;
	public bool timeRace;
	public float timeRaceSeconds = 60;
	public float timeToStart;
	public int maxNumberLoops;
	public int numberLoop = 1;
	public Transform playerStartPosition;
	public GameObject[] cars;
	public Texture2D pauseButtonTexture;
	public Texture2D wrongWayTexture;
	public Texture2D[] startCountTextures;
	public Texture2D startCountTexture;
	public Texture2D[] endRaceTextures;
	public Texture2D endRaceTexture;
	public bool endTimeTrigger;
	public int playerPosition;
	public int selectedCar;
	public GameObject spawnCar;
	public bool wrongWay;
	public GameObject[] endMenuPlanes;
	public bool endMenuOn;
	public int playerSpeed;
	public bool canContinueNextrace;
	public int selectedCarrier;
	public bool inLoading;
	public GameObject textLapWhite;
	public GameObject textLapBlack;
	public GameObject textSpeedWhite;
	public GameObject texSpeedBlack;
	public GameObject textPosWhite;
	public GameObject texPosBlack;
	public float speedCoeficient = 2f;
	public bool driftMap;
	
	public virtual void Awake()
	{
		// Hides every end-menu plane and its children before the race; LateUpdate turns the needed
		// ones back on once endMenuOn is set.
		fcDisableAllMenuObject();
		// The saved index picks the prefab from cars, so it must be below cars.Length; 0 is used
		// when nothing has been saved.
		selectedCar = PlayerPrefs.GetInt("carToLoadData", 0);
		spawnCar = (GameObject)Instantiate(cars[selectedCar], playerStartPosition.transform.position, playerStartPosition.transform.rotation);
		spawnCar.transform.position = playerStartPosition.position;
		spawnCar.transform.rotation = playerStartPosition.rotation;
		spawnCar.transform.parent = transform;
		gameControllType = PlayerPrefs.GetInt("carControllTypeData");
		spawnCar.SendMessage("setControllType", gameControllType);
		transform.root.BroadcastMessage("atachtPlayerCar", spawnCar);
		if (driftMap)
		{
			transform.root.BroadcastMessage("fcDriftMap", true);
		}
		// Unity appends "(Clone)" to instantiated objects, so these checks match prefab names:
		// tuned prefabs get 2.2, stock ones 2, and any other car keeps the current
		// speedCoeficient.
		if (spawnCar.gameObject.name == "stock_coyote_player(Clone)" || spawnCar.gameObject.name == "stock_talon_player(Clone)" || spawnCar.gameObject.name == "stock_jackal_player(Clone)")
		{
			speedCoeficient = 2f;
		}
		if (spawnCar.gameObject.name == "stock_falcon_player(Clone)" || spawnCar.gameObject.name == "stock_goshawk_player(Clone)" || spawnCar.gameObject.name == "stock_panthera_player(Clone)")
		{
			speedCoeficient = 2f;
		}
		if (spawnCar.gameObject.name == "tuned_coyote_player(Clone)" || spawnCar.gameObject.name == "tuned_talon_player(Clone)" || spawnCar.gameObject.name == "tuned_jackal_player(Clone)")
		{
			speedCoeficient = 2.2f;
		}
		if (spawnCar.gameObject.name == "tuned_falcon_player(Clone)" || spawnCar.gameObject.name == "tuned_goshawk_player(Clone)" || spawnCar.gameObject.name == "tuned_panthera_player(Clone)")
		{
			speedCoeficient = 2.2f;
		}
	}
	
	/// <summary>
	/// Shows each of the first four countdown textures for one second, then clears the field so
	/// OnGUI stops drawing it; startCountTextures needs at least four entries.
	/// </summary>
	public virtual IEnumerator fcStartCountTextures()
	{
		startCountTexture = startCountTextures[0];
		yield return new WaitForSeconds(1f);
		startCountTexture = startCountTextures[1];
		yield return new WaitForSeconds(1f);
		startCountTexture = startCountTextures[2];
		yield return new WaitForSeconds(1f);
		startCountTexture = startCountTextures[3];
		yield return new WaitForSeconds(1f);
		startCountTexture = null;
	}
	
	/// <summary>
	/// Builds the HUD before drawIngametexts starts refreshing it every 0.1 s, blocks movement by
	/// broadcast until timeToStart seconds pass, and only then starts a time race's Countdown,
	/// whose first call comes one second later.
	/// </summary>
	public virtual IEnumerator Start()
	{
		createIngameText();
		StartCoroutine(dealayCameraMove());
		InvokeRepeating("drawIngametexts", 0f, 0.1f);
		selectedCarrier = PlayerPrefs.GetInt("selectedCarrierData", 0);
		StartCoroutine(fcStartCountTextures());
		transform.root.BroadcastMessage("startCanMove", false);
		yield return new WaitForSeconds(timeToStart);
		transform.root.BroadcastMessage("startCanMove", true);
		if (timeRace)
		{
			InvokeRepeating("Countdown", 1f, 0.1f);
		}
	}
	
	public virtual IEnumerator dealayCameraMove()
	{
		yield return new WaitForSeconds(0.15f);
		transform.root.BroadcastMessage("fcCanCamMove");
	}
	
	public virtual void OnGUI()
	{
		GUI.skin = skin;
		// Nothing is drawn while time is frozen or the end menu is up; the pause button appears
		// only when gameControllType is non-zero.
		if (Time.timeScale != 0 && !endMenuOn)
		{
			if (gameControllType != 0)
			{
				if (GUI.Button(new Rect(Screen.width - 35, 0f, 35f, 35f), pauseButtonTexture))
				{
					transform.root.BroadcastMessage("fcPaused");
				}
			}
			if (startCountTexture != null)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), startCountTexture, ScaleMode.ScaleToFit);
			}
			if (wrongWay)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), wrongWayTexture, ScaleMode.StretchToFill);
			}
		}
	}
	
	/// <summary>
	/// Each HUD line is a white and black GUIText pair that must get the same text; when the end
	/// menu is on, both are blanked to a space.
	/// </summary>
	public virtual void drawIngametexts()
	{
		if (!endMenuOn)
		{
			textLapWhite.guiText.text = "LAP " + numberLoop + "/" + maxNumberLoops;
			textLapBlack.guiText.text = "LAP " + numberLoop + "/" + maxNumberLoops;
			textSpeedWhite.guiText.text = "SPEED " + playerSpeed + " " + "MPH";
			texSpeedBlack.guiText.text = "SPEED " + playerSpeed + " " + "MPH";
		}
		else
		{
			textLapWhite.guiText.text = " ";
			textLapBlack.guiText.text = " ";
			textSpeedWhite.guiText.text = " ";
			texSpeedBlack.guiText.text = " ";
		}
	}
	
	public virtual void FixedUpdate()
	{
		// Position is shown out of a fixed 4; a time race shows the remaining Countdown time
		// through FormatTime instead.
		if (!endMenuOn)
		{
			if (!timeRace)
			{
				textPosWhite.guiText.text = "POS " + playerPosition + "/" + "4";
				texPosBlack.guiText.text = "POS " + playerPosition + "/" + "4";
			}
			else
			{
				textPosWhite.guiText.text = "TIME LEFT: " + FormatTime(timeRaceSeconds);
				texPosBlack.guiText.text = "TIME LEFT: " + FormatTime(timeRaceSeconds);
			}
		}
		else
		{
			textLapWhite.guiText.text = " ";
			textLapBlack.guiText.text = " ";
			textPosWhite.guiText.text = " ";
			texPosBlack.guiText.text = " ";
		}
	}
	
	public virtual void Update()
	{
		// Rigidbody speed is scaled and truncated, e.g. a magnitude of 30 with speedCoeficient 2.2
		// gives 66 on the HUD.
		playerSpeed = (int)(spawnCar.transform.rigidbody.velocity.magnitude * speedCoeficient);
	}
	
	/// <summary>
	/// Runs only while the end menu is up. Planes 0 and 2 are shown every frame and plane 1 only
	/// when the race may continue. A left click is raycast from the main camera, and the hit
	/// collider's name picks the button.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (endMenuOn)
		{
			endMenuPlanes[0].active = true;
			if (canContinueNextrace)
			{
				endMenuPlanes[1].active = true;
			}
			else
			{
				endMenuPlanes[1].active = false;
			}
			endMenuPlanes[2].active = true;
			if (Input.GetMouseButtonDown(0))
			{
				inLoading = true;
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit = default(RaycastHit);
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.collider.transform.name == "mainMenuEnd")
					{
						// MainLoopCount froze time with timeScale 0, so time is restored before
						// any scene change.
						Time.timeScale = 1f;
						// The loading scene reads LevelToLoadData; level 1 is the main menu.
						PlayerPrefs.SetInt("LevelToLoadData", 1);
						Application.LoadLevel("loadingLevel");
					}
					if (hit.collider.transform.name == "restartEnd")
					{
						Time.timeScale = 1f;
						Application.LoadLevel(Application.loadedLevelName);
					}
					if (hit.collider.transform.name == "nextRaceEnd")
					{
						Time.timeScale = 1f;
						// The next race is the level saveTrackState stored.
						PlayerPrefs.SetInt("LevelToLoadData", PlayerPrefs.GetInt("NextLevelData"));
						Application.LoadLevel("loadingLevel");
					}
				}
			}
		}
	}
	
	public virtual void fcPlayerPos(int _playerPos)
	{
		playerPosition = _playerPos;
	}
	
	public virtual void fcWrongWay(bool _wrongWay)
	{
		wrongWay = _wrongWay;
	}
	
	/// <summary>
	/// Broadcast by roundCountMain for each completed lap. Only the call that moves numberLoop to
	/// maxNumberLoops + 1 ends the race, and the counter then steps back so the HUD keeps the final
	/// lap. For example, with 3 laps it goes from 3 to 4 and back to 3.
	/// </summary>
	public virtual IEnumerator MainLoopCount()
	{
		numberLoop++;
		if (numberLoop == maxNumberLoops + 1)
		{
			canContinueNextrace = false;
			if (numberLoop > maxNumberLoops)
			{
				numberLoop--;
			}
			if (timeRace)
			{
				// A time race is won if the finish comes before Countdown reaches zero, which uses
				// endRaceTextures[4]; otherwise [5] is shown and nothing is saved.
				if (!(timeRaceSeconds <= 0))
				{
					endRaceTexture = endRaceTextures[4];
					// With selectedCarrier 1, finishing loaded level 10 or 30 in time swaps in a
					// texture from Resources and writes unlockedCarsData.
					if (selectedCarrier == 1)
					{
						if (Application.loadedLevel == 10 || Application.loadedLevel == 30)
						{
							endRaceTexture = (Texture2D)Resources.Load("GUITextures/endRaceInTimea");
						}
						if (Application.loadedLevel == 10)
						{
							PlayerPrefs.SetInt("unlockedCarsData", 5);
						}
						if (Application.loadedLevel == 30)
						{
							PlayerPrefs.SetInt("unlockedCarsData", 11);
						}
					}
					saveTrackState();
					canContinueNextrace = true;
				}
				else
				{
					endRaceTexture = endRaceTextures[5];
				}
			}
			if (!timeRace)
			{
				// Only first place saves progress and allows the next race. Places 2 to 4 map to
				// endRaceTextures[1] to [3], and any other position leaves endRaceTexture
				// unchanged.
				if (playerPosition == 1)
				{
					endRaceTexture = endRaceTextures[0];
					saveTrackState();
					canContinueNextrace = true;
					if (selectedCarrier == 1)
					{
						if (Application.loadedLevel == 20)
						{
							endRaceTexture = (Texture2D)Resources.Load("GUITextures/endRaceScreen1a");
						}
						if (Application.loadedLevel == 20)
						{
							PlayerPrefs.SetInt("unlockedCarsData", 8);
						}
					}
				}
				if (playerPosition == 2)
				{
					endRaceTexture = endRaceTextures[1];
				}
				if (playerPosition == 3)
				{
					endRaceTexture = endRaceTextures[2];
				}
				if (playerPosition == 4)
				{
					endRaceTexture = endRaceTextures[3];
				}
			}
			// Audio pauses at once, but the end menu appears only after 0.37 s; time still runs
			// here, so the wait completes before timeScale is set to 0.
			AudioListener.pause = true;
			yield return new WaitForSeconds(0.37f);
			endMenuOn = true;
			endMenuPlanes[3].active = true;
			endMenuPlanes[3].renderer.material.mainTexture = endRaceTexture;
			textLapWhite.guiText.text = " ";
			textLapBlack.guiText.text = " ";
			textSpeedWhite.guiText.text = " ";
			texSpeedBlack.guiText.text = " ";
			textPosWhite.guiText.text = " ";
			texPosBlack.guiText.text = " ";
			transform.root.BroadcastMessage("endRaceCamera");
			Time.timeScale = 0f;
		}
	}
	
	/// <summary>
	/// Splits time into minutes, seconds and tenths, each printed with two digits. For example,
	/// 75.36 gives 75 whole seconds, so minutes 01 and seconds 15, and 753 tenths mod 10 gives 3:
	/// "01 15 03".
	/// </summary>
	public virtual string FormatTime(float time)
	{
		int totalSeconds = (int)time;
		int minutes = totalSeconds / 60;
		int seconds = totalSeconds % 60;
		int tenths = (int)(time * 10f);
		tenths %= 10;
		return string.Format("{0:00} {1:00} {2:00}", minutes, seconds, tenths);
	}
	
	public virtual void fcDisableAllMenuObject()
	{
		int i = 0;
		while (i < endMenuPlanes.Length)
		{
			endMenuPlanes[i].gameObject.SetActiveRecursively(false);
			i++;
		}
	}
	
	/// <summary>
	/// Invoked every 0.1 s in a time race. At or below 0.2 the repeat is cancelled and the value is
	/// clamped to 0. For example, 0.25 steps to 0.15, then the next call stops at 0 without
	/// subtracting again.
	/// </summary>
	public virtual void Countdown()
	{
		if (!(timeRaceSeconds > 0.2f))
		{
			CancelInvoke("Countdown");
			timeRaceSeconds = 0f;
		}
		if (timeRaceSeconds != 0f)
		{
			timeRaceSeconds -= 0.1f;
		}
	}
	
	/// <summary>
	/// Places the six HUD texts in viewport coordinates: lap at the top left, speed at 0.4 across,
	/// and position or time one line lower. Each black copy gets a (1, -1) pixel offset as a shadow
	/// of its white text.
	/// </summary>
	public virtual void createIngameText()
	{
		textLapWhite = new GameObject("textLapWhite");
		textLapWhite.AddComponent(typeof(GUIText));
		textLapWhite.transform.position = new Vector3(0.01f, 0.99f, textLapWhite.transform.position.z);
		textLapWhite.guiText.font = fontWhite1;
		textLapBlack = new GameObject("textLapBlack");
		textLapBlack.AddComponent(typeof(GUIText));
		textLapBlack.transform.position = new Vector3(0.01f, 0.99f, textLapBlack.transform.position.z);
		textLapBlack.guiText.font = fontBlack2;
		textLapBlack.guiText.pixelOffset = new Vector2(1f, -1f);
		textSpeedWhite = new GameObject("textSpeedWhite");
		textSpeedWhite.AddComponent(typeof(GUIText));
		textSpeedWhite.transform.position = new Vector3(0.4f, 0.99f, textSpeedWhite.transform.position.z);
		textSpeedWhite.guiText.font = fontWhite1;
		texSpeedBlack = new GameObject("texSpeedBlack");
		texSpeedBlack.AddComponent(typeof(GUIText));
		texSpeedBlack.transform.position = new Vector3(0.4f, 0.99f, texSpeedBlack.transform.position.z);
		texSpeedBlack.guiText.font = fontBlack2;
		texSpeedBlack.guiText.pixelOffset = new Vector2(1f, -1f);
		textPosWhite = new GameObject("textPosWhite");
		textPosWhite.AddComponent(typeof(GUIText));
		textPosWhite.transform.position = new Vector3(0.01f, 0.95f, textPosWhite.transform.position.z);
		textPosWhite.guiText.font = fontWhite1;
		texPosBlack = new GameObject("texPosBlack");
		texPosBlack.AddComponent(typeof(GUIText));
		texPosBlack.transform.position = new Vector3(0.01f, 0.95f, texPosBlack.transform.position.z);
		texPosBlack.guiText.font = fontBlack2;
		texPosBlack.guiText.pixelOffset = new Vector2(1f, -1f);
	}
	
	/// <summary>
	/// Writes NextLevelData, which the nextRaceEnd button loads. From level levelCount - 2 upward
	/// it is always 1. With selectedCarrier 0, the next level is offered only if loadedLevel - 1 is
	/// below unlockedMapsData; for example, level 3 with 2 unlocked gives 1. With selectedCarrier
	/// 1, only the first win on a level raises unlockedMapsData and points to the next level.
	/// </summary>
	public virtual void saveTrackState()
	{
		int unlockedMaps = PlayerPrefs.GetInt("unlockedMapsData", 0);
		int alreadyPlayed = PlayerPrefs.GetInt(Application.loadedLevelName + "isAlreadyPlayedData", 0);
		if (Application.loadedLevel < Application.levelCount - 2)
		{
			if (selectedCarrier == 0)
			{
				if (Application.loadedLevel - 1 < unlockedMaps)
				{
					PlayerPrefs.SetInt("NextLevelData", Application.loadedLevel + 1);
				}
				else
				{
					PlayerPrefs.SetInt("NextLevelData", 1);
				}
			}
			if (selectedCarrier == 1)
			{
				if (alreadyPlayed == 0)
				{
					PlayerPrefs.SetInt(Application.loadedLevelName + "isAlreadyPlayedData", 1);
					PlayerPrefs.SetInt("unlockedMapsData", unlockedMaps + 1);
					PlayerPrefs.SetInt("mapArrayIndexCarrierData", unlockedMaps + 1);
					PlayerPrefs.SetInt("NextLevelData", Application.loadedLevel + 1);
				}
			}
		}
		else
		{
			PlayerPrefs.SetInt("NextLevelData", 1);
		}
	}
}
