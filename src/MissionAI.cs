/*
 * Runs the scripted steps of each mission. Start sets up cameras, control panels and objects for
 * the mission chosen in the inspector. MissionDone is called once per finished objective; it
 * advances a private step counter and shows the next briefing, up to GameManager.LevelComplete.
 * Camera changes go through SwitchToRCC_Camera or SwitchToFreeLookCam, each of which turns one of
 * car_cam and free_cam off and the other on. Briefing text goes to LevelManager.MissionBrf, and
 * the static isCarControlsActive flag is rewritten on most transitions.
 */
using UnityEngine;
using DG.Tweening;
using UnityStandardAssets.Cameras;

public class MissionAI : MonoBehaviour {

	/// <summary>
	/// Chosen per scene in the inspector, and both Start and MissionDone branch on it. MissionDone
	/// has no case for Mission11 to Mission13, so calls for those missions change nothing.
	/// </summary>
	public enum Mission {

		Mission1,Mission2,Mission3,Mission4,Mission5,Mission6,Mission7,Mission8,Mission9,Mission10,
		Mission11,Mission12,Mission13
	}

	public Mission mission;

	public GameObject car_cam;

	public GameObject free_cam;

	public GameObject rcc_ControlButtons;

	public GameObject percentage;

	[Header ("Only for Mission 2")]
	public GameObject towerCraneControls;

	public GameObject pillerPlacing;

	public GameObject wallPLacing;

	public GameObject wall;

	/// <summary>
	/// Counts MissionDone calls for the running mission. It starts at 0, so the first call handles
	/// case 1. Fields under one mission header are also used by other missions, for example wall,
	/// mobileTowerCraneControls and towerCraneControls.
	/// </summary>
	private int currentcount;


	[Header ("Only for Mission 3")]
	public GameObject arrowsTillStadium;
	public GameObject praking1;


	[Header ("Only for Mission 4")]

	public GameObject arrowL7;

	public GameObject highlighterL7;

	[Header ("Only for Mission 5")]

	public GameObject forkLifter;

	public GameObject mobileCrane;

	public GameObject forkLifterControls;

	public GameObject mobileCraneControls;

	public GameObject wallPlacingPlace;

	public GameObject wallArrow;

	[Header ("Only for Mission 6")]

	public GameObject chairPlacing;

	public GameObject parking;

	public GameObject loader;

	public GameObject mobileTowerCraneControls;

	public GameObject mobileTowerCrane;

	public GameObject towerCrane;


	[Header ("Only for Mission 7")]

	public GameObject front1Anim;

	public GameObject front1Pickable;

	public GameObject front2Anim;

	public GameObject front2Pickable;

	public GameObject front3Anim;

	public GameObject front3Pickable;

	[Header ("Only for Mission 8")]

	public GameObject rightButton;
	public GameObject leftButton;
	public GameObject raceButton;
	public GameObject humanControls;

	[Header ("Only for Mission 10")]

	public GameObject chairButton;

	[Header ("Only for Mission 11")]

	public GameObject perfumeButton;

	[Header ("Only for Mission 12")]

	public GameObject shoeButton;


	[Header ("Only for Mission 13")]

	public GameObject mobileButton;

	/// <summary>
	/// Static, so the value outlives this component and scene loads. Every case in Start assigns
	/// it, so a new mission never runs with the previous one's value.
	/// </summary>
	public static bool isCarControlsActive=true;

	void Start () {

		switch (mission) {
		case Mission.Mission1:
			isCarControlsActive = true;
			SwitchToRCC_Camera (GameObject.FindGameObjectWithTag ("MainPlayer").transform, 10, 6f);
			ShowMissionBriefing ("Steer crane to the construction place.");
			wall.SetActive (false);
			break;
		case Mission.Mission2:
			rcc_ControlButtons.SetActive (true);
			isCarControlsActive = true;
			SwitchToRCC_Camera (GameObject.FindGameObjectWithTag ("MainPlayer").transform, 0.5f, 1f);
			ShowMissionBriefing ("Floor texture");
			percentage.SetActive (true);

			break;
		case Mission.Mission3:
			isCarControlsActive = true;
			SwitchToRCC_Camera (GameObject.FindGameObjectWithTag ("MainPlayer").transform, 5, 3f);
			ShowMissionBriefing ("Drive concrete mixer to construction place.");
			break;
		case Mission.Mission4:
			towerCraneControls.SetActive (false);
			rcc_ControlButtons.SetActive (true);
			isCarControlsActive = true;
			arrowL7.SetActive (false);
			highlighterL7.SetActive (false);
			SwitchToRCC_Camera (GameObject.FindGameObjectWithTag ("MainPlayer").transform, 15, 6f);
			ShowMissionBriefing ("Steer to construction place.");
			break;

		case Mission.Mission5:
			mobileCrane.SetActive (true);
			mobileCraneControls.SetActive (true);
			isCarControlsActive = true;
			SwitchToFreeLookCam (GameObject.FindGameObjectWithTag ("MainPlayer").transform, 12, -89.6f);
			ShowMissionBriefing ("Pick stairs");
			break;
		case Mission.Mission6:
			// The loader is untagged and its car controller disabled. MissionDone step 2 gives
			// control back and step 3 takes it away again.
			loader.transform.tag = "Untagged";
			isCarControlsActive = false;
			rcc_ControlButtons.SetActive (false);
			mobileTowerCrane.SetActive (true);
			mobileTowerCraneControls.SetActive (true);
			SwitchToFreeLookCam (GameObject.FindGameObjectWithTag ("Hook").transform, 15, -180f);
			ShowMissionBriefing ("pick pillars using mobile crane.");
			loader.GetComponent<RCC_CarControllerV3> ().canControl = false;
			towerCrane.SetActive (false);
			towerCraneControls.SetActive (false);
			break;
		case Mission.Mission7:
			rcc_ControlButtons.SetActive (false);
			isCarControlsActive = false;
			mobileTowerCrane.SetActive (true);
			mobileTowerCraneControls.SetActive (true);
			front1Pickable.SetActive (true);
			SwitchToFreeLookCam (GameObject.FindGameObjectWithTag ("MainPlayer").transform, 15, 50f);
			ShowMissionBriefing ("Pick the front part.");
			break;
		case Mission.Mission8:
			SwitchToFreeLookCam (GameObject.FindGameObjectWithTag ("MainPlayer").transform, 1, 1.5f);
			isCarControlsActive = false;
			rcc_ControlButtons.SetActive (false);
			humanControls.SetActive (true);
			percentage.SetActive (false);
			ShowMissionBriefing ("Pick bricks");
			break;

		// Missions 9 to 13 turn both cameras off and hide the driving buttons. Missions 10 to 13
		// then show a single action button instead.
		case Mission.Mission9:
			car_cam.SetActive (false);
			free_cam.SetActive (false);
			percentage.SetActive (false);
			isCarControlsActive = false;
			rcc_ControlButtons.SetActive (false);
			ShowMissionBriefing ("pick and drop on highlighter");
			// Only level 10 brings back the percentage display that was hidden a few lines above.
			if (Preferences.Instance.Level == 10) {
				percentage.SetActive (true);
			}
			break;
		
		case Mission.Mission10:
			car_cam.SetActive (false);
			free_cam.SetActive (false);
			percentage.SetActive (false);
			isCarControlsActive = false;
			rcc_ControlButtons.SetActive (false);
			ShowMissionBriefing ("press Chair button for Cinema chair");
			// Tweening the scale to its current value changes nothing visible. It acts as an
			// 18-second timer before the chair button appears.
			transform.DOScale (transform.localScale, 18).OnComplete (delegate {
				chairButton.SetActive (true);
			});
			break;
		case Mission.Mission11:
			car_cam.SetActive (false);
			free_cam.SetActive (false);
			percentage.SetActive (false);
			isCarControlsActive = false;
			rcc_ControlButtons.SetActive (false);
			ShowMissionBriefing ("press Perfume button to place them");
			perfumeButton.SetActive (true);	
			break;

		case Mission.Mission12:
			car_cam.SetActive (false);
			free_cam.SetActive (false);
			percentage.SetActive (false);
			isCarControlsActive = false;
			rcc_ControlButtons.SetActive (false);
			ShowMissionBriefing ("press shoe button");
			shoeButton.SetActive (true);
			break;

		case Mission.Mission13:
			car_cam.SetActive (false);
			free_cam.SetActive (false);
			percentage.SetActive (false);
			isCarControlsActive = false;
			rcc_ControlButtons.SetActive (false);
			ShowMissionBriefing ("press button to make shop");
			mobileButton.SetActive (true);	
			break;
		}
	}



	/// <summary>
	/// For most missions, currentcount is incremented and the new value picks the step. Calls
	/// beyond the last handled step change only the counter. For example, Mission1 takes three
	/// calls: the first moves to the hook camera and shows the wall, the second shows wallPLacing,
	/// and the third completes the level.
	/// </summary>
	public void MissionDone(){
		
		switch(mission){
		case Mission.Mission1:
			currentcount++;
			print("MISSION 1 DONE CURRENT "+currentcount);
			switch(currentcount){
			case 1:
				SwitchToFreeLookCam (GameObject.FindGameObjectWithTag ("Hook").transform, 10, 15f);
				ShowMissionBriefing ("Pick walls using mobile crane");
				wall.SetActive (true);
				mobileTowerCraneControls.SetActive (true);
				isCarControlsActive = false;
				rcc_ControlButtons.SetActive (false);
				wall.SetActive (true);
				break;
			case 2:
				ShowMissionBriefing ("place walls on highlighted area");
				wallPLacing.SetActive (true);
				break;
			case 3:
				FindObjectOfType<GameManager> ().LevelComplete ();
				break;
			}
			break;
		case Mission.Mission2:
			currentcount++;
			// On every call, before the step switch, Mission2 points the free camera back at
			// MainPlayer at distance 15.
			free_cam.GetComponent<FreeLookCam> ().SetTarget( GameObject.FindGameObjectWithTag ("MainPlayer").transform);
			free_cam.GetComponent<ProtectCameraFromWallClip> ().closestDistance = 15;
			switch(currentcount){
			case 1:
				ShowMissionBriefing ("place pillars on highlighted area");
				pillerPlacing.SetActive (true);
				break;
			case 2:
				ShowMissionBriefing ("pick walls of stadium");
				// Resets HookPick's static once and picked flags before the wall pick step begins.
				HookPick.once = true;
				HookPick.picked = false;
				wall.SetActive (true);
				break;
			case 3:
				ShowMissionBriefing ("place walls on highlighted area");
				wallPLacing.SetActive (true);
				break;
			case 4:
				towerCraneControls.SetActive (false);
				FindObjectOfType<GameManager> ().LevelComplete ();
				break;
			}
			print ("Mission Done ");
			break;
		case Mission.Mission3:
			currentcount++;
			switch(currentcount){
			case 1:
				ShowMissionBriefing ("Press button to unload concrete");
				rcc_ControlButtons.SetActive (false);
				isCarControlsActive = false;
				break;
			case 2:
				FindObjectOfType<GameManager> ().LevelComplete ();
				break;
			}
			break;
		case Mission.Mission4:
			currentcount++;
			print ("Mission 4 Done count " + currentcount);
			switch(currentcount){
			case 1:
				ShowMissionBriefing ("Pick roof from Loader.");
				isCarControlsActive = false;
				rcc_ControlButtons.SetActive (false);
				towerCrane.SetActive (true);
				towerCraneControls.SetActive (true);
				arrowL7.SetActive (true);
				SwitchToFreeLookCam (GameObject.FindGameObjectWithTag ("Hook").transform, 10, 45f);
				break;
			case 2:
				highlighterL7.SetActive (true);
				// _Roof_Arrow is found by name among this object's direct children; step 3 hides
				// it again.
				transform.FindChild ("_Roof_Arrow").gameObject.SetActive (true);
				ShowMissionBriefing ("place on highlighted place");
				break;
			case 3:
				print ("Extra count");
				towerCraneControls.SetActive (false);
				transform.FindChild ("_Roof_Arrow").gameObject.SetActive (false);
				// Schedules the fourth call on its own after 30 seconds. Count 3 then waits, count
				// 4 follows and completes the level without any outside trigger.
				Invoke ("MissionDone", 30f);
				break;
			case 4:
				FindObjectOfType<GameManager> ().LevelComplete ();
				break;
			}
			break;
			case Mission.Mission5:
			currentcount++;
			print ("Current Count Mission 5 " + currentcount);
			switch(currentcount){
			case 1:
				ShowMissionBriefing ("Place On highlighted area.");
				break;
			case 2:
				ShowMissionBriefing ("Pick next stairs");
				break;
			case 3:
				ShowMissionBriefing ("place on highlighted place");
				break;
			case 4:
				FindObjectOfType<GameManager> ().LevelComplete ();
				break;
			}
			break;
		case Mission.Mission6:
			currentcount++;
			switch(currentcount){
			case 1:
				ShowMissionBriefing ("Place pillers in loader");
				break;
			case 2:
				mobileTowerCraneControls.SetActive (false);
				ShowMissionBriefing ("steer loader to construction place");
				loader.GetComponent<RCC_CarControllerV3> ().canControl = true;
				rcc_ControlButtons.SetActive (true);
				isCarControlsActive = true;
				towerCrane.SetActive (true);
				SwitchToRCC_Camera (loader.transform, 10, 5f);
				// Uses the same scale-to-itself timer: the parking briefing replaces the steering
				// one 7 seconds later.
				transform.DOScale (transform.localScale, 7).OnComplete (delegate {
					ShowMissionBriefing ("park loader on highlited place");
				});
				break;
			case 3:
				rcc_ControlButtons.SetActive (false);
				isCarControlsActive = false;
				loader.GetComponent<RCC_CarControllerV3> ().canControl = false;
				// The loader's _Arrow child stays visible while the piller is picked and is hidden
				// in step 4.
				loader.transform.FindChild ("_Arrow").gameObject.SetActive (true);
				mobileTowerCrane.SetActive (false);
				towerCraneControls.SetActive (true);
				SwitchToFreeLookCam (GameObject.FindGameObjectWithTag ("Hook").transform, 15, 8f);
				ShowMissionBriefing ("Pick piller from loader");
				break;
			case 4:
				loader.transform.FindChild ("_Arrow").gameObject.SetActive (false);
				chairPlacing.SetActive (true);
				ShowMissionBriefing ("Place piller on highlighted place");
				break;
			case 5:

			towerCraneControls.SetActive (false);

				FindObjectOfType<GameManager> ().LevelComplete ();
				break;
			}
			print ("Mission Done ");
			break;
		case Mission.Mission7:
			// Steps alternate between placing and picking. Odd steps start the placing animation
			// for front parts 1 to 3, even steps enable the next pickable part, and the sixth call
			// completes the level. front1Pickable is already enabled in Start.
			currentcount++;
			switch(currentcount){
			case 1:
				front1Anim.SetActive (true);
				ShowMissionBriefing ("place on highlighted area.");
				break;
			case 2:
				front2Pickable.SetActive (true);
				ShowMissionBriefing ("pick front part with crane");
				break;
			case 3:
				front2Anim.SetActive (true);
				ShowMissionBriefing ("place on highlighted area.");
				break;
			case 4:
				front3Pickable.SetActive (true);
				ShowMissionBriefing ("pick front part with crane");
				break;
			case 5:
				front3Anim.SetActive (true);
				ShowMissionBriefing ("place on highlighted area.");
				break;
			case 6:
				FindObjectOfType<GameManager> ().LevelComplete ();
				break;
			}
			print ("Mission Done ");
			break;
		case Mission.Mission8:
			currentcount++;
			switch(currentcount){
			case 1:
				ShowMissionBriefing ("fix on hilighted place.");
				break;
			case 2:
				// The second Mission8 call schedules the third, and with it level completion, 80
				// seconds later.
				Invoke ("MissionDone", 80);
				break;
			case 3:
				FindObjectOfType<GameManager> ().LevelComplete ();
				break;
			}
			break;
		case Mission.Mission9:
			currentcount++;
			// Mission9 shows no per-step briefing; only the call that brings currentcount to 4
			// completes the level.
			if (currentcount == 4) {
				FindObjectOfType<GameManager> ().LevelComplete ();
			}
			break;
		
		case Mission.Mission10:
			// Mission10 leaves currentcount alone, and each call just hides the chair button.
			chairButton.SetActive (false);
			print("Mission 10 Done ");
			break;
		}
	}




	/// <summary>
	/// Searches for LevelManager on every call, so a LevelManager must exist in the scene or the
	/// null result throws.
	/// </summary>
	public void ShowMissionBriefing (string t)
	{
		FindObjectOfType<LevelManager> ().MissionBrf (t);
	}


	/// <summary>
	/// free_cam is turned off first. The angle argument is written to RCC_Camera's TPSHeight, so it
	/// sets height, not a rotation.
	/// </summary>
	public void SwitchToRCC_Camera(Transform player,float dis,float angle){
		free_cam.SetActive (false);
		car_cam.SetActive (true);
		car_cam.GetComponent<RCC_Camera> ()._playerCar = player;
		car_cam.GetComponent<RCC_Camera> ().TPSDistance = dis;
		car_cam.GetComponent<RCC_Camera> ().TPSHeight = angle;

	}


	/// <summary>
	/// car_cam is turned off first. dis becomes the wall-clip script's closestDistance and angle
	/// becomes FreeLookCam's m_LookAngle, for example -180 in Mission6.
	/// </summary>
	public void SwitchToFreeLookCam(Transform player,float dis,float angle){
		car_cam.SetActive (false);
		free_cam.SetActive (true);
		free_cam.GetComponent<FreeLookCam> ().SetTarget( player);
		free_cam.GetComponent<ProtectCameraFromWallClip> ().closestDistance = dis;
		free_cam.GetComponent<FreeLookCam> ().m_LookAngle = angle;
	}

}
