using UnityEngine;

[System.Serializable]
public class mainMenu : MonoBehaviour {
	
	public int platformType;
	public int levelToLoad;
	public int mapIndex;
	public int carToLoad;
	public int playgroudMap;
	public int gameDone;

	public GameObject[] menuParts;
	
	public GameObject[] carGroup1;
	public GameObject[] carGroup2;
	public GameObject[] carGroup3;
	public int carGroup1Index;
	public int carGroup2Index;
	public int carGroup3Index;
	
	public GameObject[] mapGroup1;
	public GameObject[] mapGroup2;
	public GameObject[] mapGroup3;
	public int mapGroup1Index;
	public int mapGroup2Index;
	public int mapGroup3Index;
	
	
	public int mapGroupType; //which map to select
	public int carGroupType; //which car to select
	public int carGroupType1Active;
	public int carGroupType2Active;
	public int carGroupType3Active;
	
	//LOKICA
	public int[] races;
	public int raceIndex;
	public TextMesh ifLockedMapText;
	public bool mapLocked;
	public int[] completedMaps;
	
	
	
	public bool carLocked;
	public TextMesh ifCarLockedText;
	public int[] carList;
	
	public AudioListener audioListener;
	public int mute;
	public int firstOn;
	
	public int skinIndex;		//set through setCarTextureIndex (int _index){skinIndex = _index;}
	
	public int fromIngameMainMenu;
    private float startTime = 0.1f;
	private float savedTimeScale;
	private object pauseFilter;
	public Page currentPage;
	public virtual void  setCarTextureIndex ( int _index  )   {skinIndex = _index;}	
	//Funtion to load specific car's skin. At the beginning all new cars have their default skin.
    public virtual void  Awake (   ){
    	// The flag is cleared right after reading, so only the first menu load after the in-game
    	// menu jumps straight to track selection.
    	fromIngameMainMenu = PlayerPrefs.GetInt("EndInGameMenuData",0);
		PlayerPrefs.SetInt("EndInGameMenuData",0);
		
		skinIndex = PlayerPrefs.GetInt("skinIndexData",0);

		gameDone = PlayerPrefs.GetInt("gameDoneData",0);
		
		Screen.showCursor = true;
    	
    }
	
	//Funtion to start main menu , one game session.
	public virtual void  Start (   ){
    	// firstOnData is 0 only on the very first run; it is set to 1 here, but the local firstOn
    	// keeps 0 for the rest of this Start.
    	firstOn = PlayerPrefs.GetInt("firstOnData",0);
    	
    	if(firstOn == 0)
    		PlayerPrefs.SetInt("firstOnData",1);
    	
		// Restores the last chosen level so fcIsMapLocked has a valid index before any map is
		// picked.
		levelToLoad = PlayerPrefs.GetInt("mapIndexData",0);
		
		DisableAllMenuParts ();
		// Resets time scale in case the previous scene left the game paused at 0.
		Time.timeScale = 1.0f;		
		currentPage = Page.Main;
		DisableAllMenuParts ();
		ActiveMenuParts (0);	//(0) - Active only title of game,possible defer to another track  etc
       	
       	//to mute or on all sounds
       	mute = PlayerPrefs.GetInt("MuteData",0);
       	
       	// Any nonzero MuteData counts as muted; volume is set as well as pause so both stay in
       	// step.
       	if(mute == 0){
       		AudioListener.pause = false;
			AudioListener.volume = 1;
		}
		else{
			AudioListener.pause = true;
			AudioListener.volume = 0;
		}
		
		// Stores the inspector platform value for other scenes to read.
		PlayerPrefs.SetInt("platformTypeData",platformType);
		
		//resseting the progress or not
		if(firstOn == 1)
		{
			// On later runs saved progress replaces the inspector arrays; on the first run the
			// inspector defaults are written out as the starting progress.
			races = PlayerPrefsX.GetIntArray("racesData");
			carList = PlayerPrefsX.GetIntArray("carListData"); 
		}
		else{
			PlayerPrefsX.SetIntArray("racesData",races);
			PlayerPrefsX.SetIntArray("carListData",carList);
		}
		
		
		
		
		// Must come after races and carList are loaded, since the track page reads them.
		if(fromIngameMainMenu == 1)
			fcFromMainMenuIngame();
		
		//Loading progress maps
		completedMaps = PlayerPrefsX.GetIntArray("completedMaps",0,14); //variable with all maps 
		
		//Jezeli grasz po raz pierwszy to odblokuj troche samochodow
		unlockRightCars(); // Potrzebne
    }
	
	//Function to open select tack page after scene loaded.
	public virtual void  fcFromMainMenuIngame (   ){

		// Clears whatever Start enabled before showing the track group page.
		DisableAllMenuParts ();
		currentPage = Page.selectTrack;
		DisableAllMenuParts ();
		ActiveMenuParts (1);		// ( 1 ) - choose map group 
		ActiveMenuParts (2);		//(2) - default elements: Back button , title

		// Restores the last map group and per-group positions saved when a map was chosen.
		mapGroupType = PlayerPrefs.GetInt("DatamapGroupType");
		mapGroup1Index = PlayerPrefs.GetInt("DataMapGroup1Index");
		mapGroup2Index = PlayerPrefs.GetInt("DataMapGroup2Index");
		mapGroup3Index = PlayerPrefs.GetInt("DataMapGroup3Index");
    }
	
	// Function unlock cars in specific group depend on level we win.
	public virtual void  unlockRightCars (   ){
		// Clears all six car flags first, so only the group matching mapIndex stays unlocked; cars
		// from other groups become locked.
		disableAllCarsToSelect();
		
		// Maps 0 to 4 give group 0 (cars 0 and 1), 5 to 9 group 1 (cars 2 to 4), 10 to 13 group 2
		// (car 5). Any other mapIndex leaves every car locked and carGroupType unchanged.
		if(mapIndex == 0 || mapIndex == 1 || mapIndex == 2 || mapIndex == 3 || mapIndex == 4)
		{
			carGroupType = 0;
			carList[0] = 1;//odblokuj pickup truck
			carList[1] = 1;//odblokuj Garbage Truck
		}
		
		if(mapIndex == 5 || mapIndex == 6 || mapIndex == 7 || mapIndex == 8 || mapIndex == 9)
		{
			carGroupType = 1;
			carList[2] = 1;
			carList[3] = 1;
			carList[4] = 1;
		}

		if(mapIndex == 10 || mapIndex == 11 || mapIndex == 12 || mapIndex == 13)
		{
			carGroupType = 2;
			carList[5] = 1;
			
		}
		// Resets the saved group 1 car position to 0 while the other group positions keep their
		// saved values.
		PlayerPrefs.SetInt("carGroupTypeData",carGroupType);
		PlayerPrefs.SetInt("carGroup1IndexData",0);
		// Persists the new car flags so the car select page and later sessions see them.
		PlayerPrefsX.SetIntArray("carListData", carList);
	}
	
	//Function to unlock all cars. Activated from other fuction , when game ended.
	public virtual void  allCarsUnlock (   ){
		// Only changes the array in memory; callers must save carListData themselves.
		carList[0] = 1;
		carList[1] = 1;
		carList[2] = 1;
		carList[3] = 1;
		carList[4] = 1;
		carList[5] = 1;
	}
	
	//Function to control all clicks in main menu .
	public virtual void  Update (   ){
		// All menu buttons are 3D colliders found by their GameObject name, with a ray length of
		// 100 units.
		if (Input.GetButtonDown ("Mouse0")) {
		RaycastHit hit;
		var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 100)) {
				//Click on map to change view in editor
				if (hit.collider.gameObject.name == "selectMap"){

					//Map is unblocked.
					if(!mapLocked){
					// Choosing a locked map does nothing except the playground check below.
					currentPage = Page.selectTrack;
						DisableAllMenuParts ();
						ActiveMenuParts (1);		// ( 1 ) - choose map group 
						ActiveMenuParts (2);		//(2) - default elements: Back button , title
						
						// Saves only the index of the current group, so the other groups keep
						// their earlier saved positions.
						PlayerPrefs.SetInt("DatamapGroupType",mapGroupType);
						if(mapGroupType == 0)
							PlayerPrefs.SetInt("DataMapGroup1Index",mapGroup1Index);
						if(mapGroupType == 1)
							PlayerPrefs.SetInt("DataMapGroup2Index",mapGroup2Index);
						if(mapGroupType == 2)
							PlayerPrefs.SetInt("DataMapGroup3Index",mapGroup3Index);
						
						    PlayerPrefsX.SetIntArray("racesData",races); //zapisuje wyscigi kiedy kliknelismy play
						//Loading variables to new scene - load new scene from other script
						PlayerPrefs.SetInt("LevelToLoadData",levelToLoad + 2);
						PlayerPrefs.SetInt("mapIndexData",mapIndex);
					
					// gameDone is read once in Awake; when set, every car stays unlocked instead
					// of per-group unlocks.
					if(gameDone == 0)
						unlockRightCars(); //Function to open new cars
					else
					{
						allCarsUnlock();	//Fuction to unlock all cars
						PlayerPrefsX.SetIntArray("carListData", carList);
					}
					
					}
					
					//If on playground track then always unlock all cars!
					if(playgroudMap == 1)
						allCarsUnlock();
				}
				
				// Index stops at 0 and at Length - 1, so arrows never wrap; fcIsMapLocked rechecks
				// after the new map's mapID has set levelToLoad.
				if (hit.collider.gameObject.name == "mapArrowLeft"){
					if(mapGroupType == 0){
						if(mapGroup1Index > 0){
							mapGroup1Index--; 
							selectMapGroup1(0);
						}
					}
					if(mapGroupType == 1){
						if(mapGroup2Index > 0){
							mapGroup2Index--; 
							selectMapGroup2(0);
						}
					}
					if(mapGroupType == 2){
						if(mapGroup3Index > 0){
							mapGroup3Index--; 
							selectMapGroup3(0);
						}
					}
					
					fcIsMapLocked();
				}
				
				if (hit.collider.gameObject.name == "mapArrowRight"){
					if(mapGroupType == 0){
						if(mapGroup1Index < (mapGroup1.Length - 1)){
							mapGroup1Index++;
							selectMapGroup1(0);
						}
					}
					if(mapGroupType == 1){
						if(mapGroup2Index < (mapGroup2.Length - 1))	{
							mapGroup2Index++;
							selectMapGroup2(0);
						}
					}
					if(mapGroupType == 2){
						if(mapGroup3Index < (mapGroup3.Length - 1)){
							mapGroup3Index++; 
							selectMapGroup3(0);
						}
					}
					
					fcIsMapLocked();
				}
				
				//Click on selecting city race group 
				if (hit.collider.gameObject.name == "mapPoint1"){	//Click on selecting city race group 
					currentPage= Page.selectMaps;
					mapGroupType = 0;
					playgroudMap = 0;
					DisableAllMenuParts();		
					ActiveMenuParts (13);		//(13) - menu to the map group select
					ActiveMenuParts (17);		// (17) - map arrows 
					//Reset other race groups
					selectMapGroup2(-1);
					selectMapGroup3(-1);
					
					ActiveMenuParts (2);		//(2) - default elements: Back button , title
					ActiveMenuParts (9);		//(9) - change maps in select map menu 
					// Activating the shown map fires its mapID.OnEnable, which sets levelToLoad
					// and mapIndex before the lock check below.
					selectMapGroup1(0);
				
					fcIsMapLocked();
				}
				//Click on selecting city race group 
				if (hit.collider.gameObject.name == "mapPoint2"){
					currentPage= Page.selectMaps;
					mapGroupType = 1;
					playgroudMap = 0;
					DisableAllMenuParts();		
					ActiveMenuParts (13);		//(13) - menu to the map group select
					ActiveMenuParts (17);		// (17) - map arrows 
					
					//Reset other race groups
					selectMapGroup1(-1);
					selectMapGroup3(-1);
					
					ActiveMenuParts (2);		//(2) - default elements: Back button , title
					ActiveMenuParts (9);		//(9) - change maps in select map menu 
					selectMapGroup2(0);
				
					fcIsMapLocked();
				}
				//Click on selecting city race group 
				if (hit.collider.gameObject.name == "mapPoint3"){
					currentPage= Page.selectMaps;
					mapGroupType = 2;
					playgroudMap = 0;
					DisableAllMenuParts();		
					ActiveMenuParts (13);		//(13) - menu to the map group select
					ActiveMenuParts (17);		// (17) - map arrows 
					//Reset other race groups
					selectMapGroup1(-1);
					selectMapGroup2(-1);
					
					ActiveMenuParts (2);		//(2) - default elements: Back button , title
					ActiveMenuParts (9);		//(9) - change maps in select map menu 
					selectMapGroup3(0);
				
					fcIsMapLocked();
				}
				//Click on selecting city race group 
				if (hit.collider.gameObject.name == "mapPoint4"){	//Click on selecting city race group 
					currentPage= Page.selectMaps;
					playgroudMap = 1;
					DisableAllMenuParts();		
					ActiveMenuParts (2);		//(2) - default elements: Back button , title
					ActiveMenuParts (17);		// (17) - map arrows 
					ActiveMenuParts(18); //Panel with black
					
					// Hides the completed marker, since the playground skips fcIsMapLocked.
					this.transform.root.BroadcastMessage("fcDoneRendererOff",true); //Off done renderers
				
					//Playgroud map to standard 'A-Coruna'
					mapIndex = Application.levelCount - 4;
					levelToLoad = Application.levelCount - 4;
				}
				
				//Car group selecting 
				if (hit.collider.gameObject.name == "carGroup3Select" && carGroupType3Active == 1){		//Click on selecting car group 
					carGroupType = 2;
					// Hides every car in every group before showing the first of the new group.
					disableAllCars();
					selectCarGroup3(0);
					fcIsCarLocked();
				}
				if (hit.collider.gameObject.name == "carGroup2Select" && carGroupType2Active == 1){		//Click on selecting car group 
					carGroupType = 1;
					disableAllCars();
					selectCarGroup2(0);
					fcIsCarLocked();
				}
				if (hit.collider.gameObject.name == "carGroup1Select" && carGroupType1Active == 1){		//Click on selecting car group 
					carGroupType = 0;
					disableAllCars();
					selectCarGroup1(0);
					fcIsCarLocked();
				}
				
				//Change cars in menuCars.js
				//Click on select car left arrow  
				if (hit.collider.gameObject.name == "carArrowLeft"){
					if(carGroupType == 0){
						if(carGroup1Index > 0){
							carGroup1Index--;
							selectCarGroup1(0);
						}
					}
					if(carGroupType == 1){
						if(carGroup2Index > 0){
							carGroup2Index--;
							selectCarGroup2(0);
						}
					}
					if(carGroupType == 2){
						if(carGroup3Index > 0){
							carGroup3Index--;
							selectCarGroup3(0);
						}
					}
					
					// carToLoad is set by setCarID, broadcast from elsewhere when a car shows, so
					// this must run after selecting.
					fcIsCarLocked();
				}
				//Click on select car right arrow
				if (hit.collider.gameObject.name == "carArrowRight"){
					
					if(carGroupType == 0){
						if(carGroup1Index < (carGroup1.Length - 1)){
							carGroup1Index++;
							selectCarGroup1(0);
						}
					}
					if(carGroupType == 1){
						if(carGroup2Index < (carGroup2.Length - 1))	{
							carGroup2Index++;
							selectCarGroup2(0);
						}
					}
					if(carGroupType == 2){
						if(carGroup3Index < (carGroup3.Length - 1))	{
							carGroup3Index++;
							selectCarGroup3(0);
						}
					}
					
					fcIsCarLocked();
				}
				
				//Click on button Play in the select car menu 
				if (hit.collider.gameObject.name == "PlayFromCarSelect"){		//Click on selecting car group 
					//Saving cars group and car index
					PlayerPrefs.SetInt("carGroupTypeData",carGroupType);
					PlayerPrefs.SetInt("carGroup1IndexData",carGroup1Index);
					PlayerPrefs.SetInt("carGroup2IndexData",carGroup2Index);
					PlayerPrefs.SetInt("carGroup3IndexData",carGroup3Index);
					PlayerPrefs.SetInt("carToLoadData",carToLoad);
					// Same offset of 2 as on map selection: the menu scenes come first in the
					// build list.
					PlayerPrefs.SetInt("LevelToLoadData",levelToLoad + 2);		//numerate menu maps from 0 - menu maps are first in row	
					PlayerPrefs.SetInt("mapIndexData",mapIndex);
					
					//nie chce zapisywac na mapie Z (playgroud)
					if(playgroudMap == 0)
						PlayerPrefsX.SetIntArray("carListData", carList);
					PlayerPrefs.SetInt("skinIndexData",skinIndex);
					// Loads a fixed loading scene; it reads the keys saved just above.
					fcLoadNextLevel();
				}
								
				//Click on button from Map select to car select 
				if (hit.collider.gameObject.name == "NextToCars"){
					currentPage = Page.selectCars;
					// Restores the last car group and positions; missing keys read as 0.
					carGroupType = PlayerPrefs.GetInt("carGroupTypeData");
					carGroup1Index = PlayerPrefs.GetInt("carGroup1IndexData");
					carGroup2Index = PlayerPrefs.GetInt("carGroup2IndexData");
					carGroup3Index = PlayerPrefs.GetInt("carGroup3IndexData");	//zapisywanie do playera wybranego autka
					
					DisableAllMenuParts ();
					ActiveMenuParts (2);		// (2) - default elements: Back button , title 
					ActiveMenuParts (4);		// (4) - any car
					ActiveMenuParts (5);		// (5) - arrows to change cars in current car group?
					disableAllCars();
					
					if(carGroupType == 0)
						selectCarGroup1(0);
					if(carGroupType == 1)
						selectCarGroup2(0);
					if(carGroupType == 2)
						selectCarGroup3(0);
					
					
					fcIsCarLocked();
				}

				//Click on button Options 
				if (hit.collider.gameObject.name == "Options"){
					currentPage= Page.Options;
					DisableAllMenuParts();
					ActiveMenuParts (2);		//(2) - default elements / title back 
					ActiveMenuParts (10);		//(10) - menu to game options
				}
				
				//Click on button credits
				if (hit.collider.gameObject.name == "Credits"){
					currentPage= Page.Credists;
					DisableAllMenuParts();
					ActiveMenuParts (2);		//(2) default element title back 
					ActiveMenuParts (12);		//(12) - menu to the credits
				}
				
				//Click on button play
				if (hit.collider.gameObject.name == "Play"){
					currentPage= Page.selectTrack;
					DisableAllMenuParts();		
					ActiveMenuParts (1);		// ( 1 ) - choose map group 
					ActiveMenuParts (2);		//(2) - default elements: Back button , title
					
					//loading last map selection
					mapGroupType = PlayerPrefs.GetInt("DatamapGroupType");
					mapGroup1Index = PlayerPrefs.GetInt("DataMapGroup1Index");
					mapGroup2Index = PlayerPrefs.GetInt("DataMapGroup2Index");
					mapGroup3Index = PlayerPrefs.GetInt("DataMapGroup3Index");
					// Reloads saved car flags, dropping any in-memory unlock not yet saved.
					carList = PlayerPrefsX.GetIntArray("carListData");
				}
				
				//Click on button back
				if (hit.collider.gameObject.name == "Back"){
					// Must be broadcast before the page changes, as the Options check below resets
					// it to Main.
					if(currentPage == Page.Options)
						this.transform.root.BroadcastMessage("backFromOptions");
					// Each branch changes currentPage, so the checks after it see the new page;
					// order matters.
					DisableAllMenuParts ();
					if(currentPage == Page.selectTrack){
						currentPage = Page.Main;
						ActiveMenuParts (0);		//(0) - Active only title of game,possible defer to another track  etc
					}
					if(currentPage == Page.Options){
						currentPage = Page.Main;
						ActiveMenuParts (0);		//(0) - Active only title of game,possible defer to another track  etc
					}
					if(currentPage == Page.Credists){
						currentPage = Page.Main;
						ActiveMenuParts (0);		//(0) - Active only title of game,possible defer to another track  etc
					}
					if(currentPage == Page.selectCars){					//(i) - back from car select to ( 1 ) - choose map group
						currentPage = Page.selectTrack;
						DisableAllMenuParts();		
						ActiveMenuParts (1);		// ( 1 ) - choose map group 
						ActiveMenuParts (2);		//(2) - default elements: Back button , title
					}
					
					
					if(currentPage == Page.selectMaps){				//back from map maps
						currentPage = Page.selectTrack;
						DisableAllMenuParts();		
						ActiveMenuParts (1);		// ( 1 ) - choose map group 
						ActiveMenuParts (2);		//(2) - default elements: Back button , title
					}	
				}
				
				//Click on exit button
				if (hit.collider.gameObject.name == "Exit"){
					Application.Quit();
				}
				
				
				
			}
		}
	}
	
	
	//Function to control view from camera when select car . Not used in build  game , deactivated.
	public virtual void  LateUpdate (   ){}
	
	//Function activated from unity gui button . Not used in build game,.
	public virtual void  fcSelectTrack (   ){
	}
	
	//Function activated from unity gui button . Not used in build game,.
	public virtual void  MainMenu (   ){
	}
	
	//Function to select racing level group when running once (init). Other functions deactivates them.
	public virtual void  selectMapGroup1 ( int _index ){
		int i = 0;
		for(i=0; i<mapGroup1.Length; i++)
			mapGroup1[i].SetActiveRecursively(false);
		// -1 hides every entry in the group; any other value shows only the entry at
		// mapGroup1Index, ignoring the value itself.
		if(_index != -1)
			mapGroup1[mapGroup1Index].SetActiveRecursively(true);
		

	}
	
	//Function to select city racing level group when running once (init). Other functions deactivates them.
	public virtual void  selectMapGroup2 ( int _index ){
		int i = 0;
		
		for(i=0; i<mapGroup2.Length; i++)
			mapGroup2[i].SetActiveRecursively(false);
		if(_index != -1)
			mapGroup2[mapGroup2Index].SetActiveRecursively(true);
	}
	
	//Function to select off-rad racing level group when running once (init). Other functions deactivates them.
	public virtual void  selectMapGroup3 ( int _index ){
		int i = 0;
		
		for(i=0; i<mapGroup3.Length; i++)
			mapGroup3[i].SetActiveRecursively(false);
		if(_index != -1)
			mapGroup3[mapGroup3Index].SetActiveRecursively(true);
	}
	
	//Function to select (small) car group when running once (init). Other functions deactivates them.
	public virtual void  selectCarGroup1 ( int _index ){
		int i = 0;
		for(i=0; i<carGroup1.Length; i++)
			carGroup1[i].SetActiveRecursively(false);
		if(_index != -1)
			carGroup1[carGroup1Index].SetActiveRecursively(true);
	}
	
	//Function to select average car group when running once (init). Other functions deactivates them.
	public virtual void  selectCarGroup2 ( int _index ){
		int i = 0;
		for(i=0; i<carGroup2.Length; i++)
			carGroup2[i].SetActiveRecursively(false);
		if(_index != -1)
			carGroup2[carGroup2Index].SetActiveRecursively(true);
	} 
	
	//Function to select big car group. Other functions deactivates them.
	public virtual void  selectCarGroup3 ( int _index ){
		int i = 0;
		for(i=0; i<carGroup3.Length; i++)
			carGroup3[i].SetActiveRecursively(false);
		if(_index != -1)
			carGroup3[carGroup3Index].SetActiveRecursively(true);
	}
	
	//Function to disable car - activated when changing car (imp. when changing car group)
	public virtual void  disableAllCars (   ){
		selectCarGroup1(-1);
		selectCarGroup2(-1);
		selectCarGroup3(-1);
	}
	
	//  Loading new scene  
	public virtual void  fcLoadNextLevel (   ){
		Application.LoadLevel("loadingLevel");
	}
	
	//Functions to control when program is paused or continued.
	public virtual void  PauseGame (   ){                                           	 
		     savedTimeScale = Time.timeScale;
		     Time.timeScale = 0;
		     AudioListener.pause = true;
		     currentPage = Page.Main;
		     
	}
	 
	//Function to continue program
	public virtual void  UnPauseGame (   ){
		Time.timeScale = savedTimeScale;
		AudioListener.pause = false;
		currentPage = Page.None;
	}
	
	public virtual bool  IsGamePaused (   ){
		// True only when time scale is exactly 0, as PauseGame sets it.
		return (Time.timeScale == 0);
	}
	
	
	//Activated when pausing application on android .
	public virtual void  OnApplicationPause ( bool pause   ){
		// Pauses audio only if time is already stopped; the pause flag is ignored.
		if (IsGamePaused())
			AudioListener.pause = true;
	}
	
	
	// Function to disable every part of menu. Assume that every part is now inactive.
	public virtual void  DisableAllMenuParts (   ){
		int i = 0;
		for(i=0; i<menuParts.Length; i++){
			menuParts[i].SetActiveRecursively(false);	
		}
	}
	
	//Function to enable part of menu
	public virtual void  ActiveMenuParts ( int _n  ){
		// _n must be a valid index into menuParts or this throws.
		menuParts[_n].SetActiveRecursively(true);
	}
	
	//Function to change id of the tracks
	public virtual void  setLevelID ( int _ID  ){
		// Called by mapID through BroadcastMessage whenever a map object is enabled; track id,
		// scene offset and lock index all use this one value.
		levelToLoad = _ID;
		mapIndex = _ID;
	}
	
	//Function running map
	public virtual void  fcIsMapLocked (   ){
		// levelToLoad must be below both races.Length and completedMaps.Length. Locked is checked
		// before completed, so a locked map never shows as completed.
		if(races[levelToLoad] == 0){
			ifLockedMapText.text = "Locked";
			mapLocked = true;
			this.transform.root.BroadcastMessage("fcDoneRendererOff",false);
		}else if(completedMaps[levelToLoad] == 1){
			ifLockedMapText.text = "completed";
			mapLocked = false;
			this.transform.root.BroadcastMessage("fcDoneRendererOff",true);
		}else{
			ifLockedMapText.text = " ";
			mapLocked = false;
			this.transform.root.BroadcastMessage("fcDoneRendererOff",true);
		}
	}
	
	//Function if car is locked
	public virtual void  fcIsCarLocked (   ){
		// carToLoad must be below carList.Length, six entries as used here.
		if(carList[carToLoad] == 0)
		{
			ifCarLockedText.text = "Locked";
			carLocked = true;
			this.transform.root.BroadcastMessage("fcPlayRendererOff",false);
		}
		else{
			ifCarLockedText.text = " ";
			carLocked = false;
			this.transform.root.BroadcastMessage("fcPlayRendererOff",true);
		}
	}
	
	//Function to set ID cars in main menu 
	public virtual void  setCarID ( int _ID  ){
		carToLoad = _ID;
	} 
	
	public virtual void  disableAllCarsToSelect (   ){
		carList[0] = 0;
		carList[1] = 0;
		carList[2] = 0;
		carList[3] = 0;
		carList[4] = 0;
		carList[5] = 0;
	}
	
	//Function for test hardware parameters
	public virtual void  ShowDevice (   ){
		GUILayout.Label ("Unity player version "+Application.unityVersion);
		GUILayout.Label ("Graphics: " + SystemInfo.graphicsDeviceName + " " + SystemInfo.graphicsMemorySize + "MB\n"
			+ SystemInfo.graphicsDeviceVersion + "\n" + SystemInfo.graphicsDeviceVendor);
		GUILayout.Label("Shadows: " + SystemInfo.supportsShadows);
		GUILayout.Label("Image Effects: " + SystemInfo.supportsImageEffects);
		GUILayout.Label("Render Textures: " + SystemInfo.supportsRenderTextures);
	}
	
	//Function for test Unity player version
	public virtual void  Qualities (   ){
		GUILayout.Label(QualitySettings.names[QualitySettings.GetQualityLevel()]);
	}
	
	//Function for test quality of renderer
	public virtual void  QualityControl (   ){
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Decrease")) QualitySettings.DecreaseLevel();
		if (GUILayout.Button("Increase")) QualitySettings.IncreaseLevel();
		GUILayout.EndHorizontal();
	}
	
	//Function for test volume options
	public virtual void  VolumeControl (   ){
		GUILayout.Label("Volume");
		AudioListener.volume = GUILayout.HorizontalSlider(AudioListener.volume, 0.0f, 1.0f);
	}   
	
	/// <summary>
	/// True only during the first 0.1 seconds after startup.
	/// </summary>
	public virtual bool  IsBeginning (   ){ return (Time.time < startTime);}
}
public enum Page { None, Main, Options, Credists, selectTrack, selectMaps, selectCars }
