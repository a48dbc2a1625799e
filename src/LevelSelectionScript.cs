/*
 * Runs the level menu. It seeds the saved unlock count at 1 on first run, shows lock overlays from
 * that count onward, and loads a chosen unlocked level by scene index.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {
	public Transform[] Levels;
	private RaycastHit hit;
	int CurrentlevelNumber;
	int unlocklevel;
	[HideInInspector]
	public int i;
	public Transform[] locks;
	public GameObject BackButton;
	public AudioClip touch;
	public GameObject Loading;
	int selectedLevel=0;
	
	// Use this for initialization
	void Start () {
		if( Application.platform== RuntimePlatform.Android){AdsTest.ShowLeadboltIntertestial();}
		
		if(PlayerPrefs.GetInt("levels",0)==0){
			PlayerPrefs.SetInt("levels",1);
		}
		
		
		unlocklevel=PlayerPrefs.GetInt("levels");
		SetLock();
		selectedLevel=0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void CheckLevelIslocked(int level ){
		
		audio.PlayOneShot(touch);
		// Levels count from 0 and the unlock count starts at 1, so with levels=1 only level 0
		// passes. The scene index is level+4, so level 2 loads scene 6 and saves 6 under "level".
		if(level<unlocklevel){
			PlayerPrefs.SetInt("level",level+4 );
				PlayerPrefs.Save();
				Loading.SetActive(true);
				Application.LoadLevel(level+4);
			
			
		}
	}
	public void  SetLock(){
		for(int i= unlocklevel;i<locks.Length;i++){
			
			locks[i].gameObject.SetActive(true);
		}
	}
public void selectLevel(){
		
		for( i=0;i<Levels.Length;i++){
		selectedLevel=i;
			CheckLevelIslocked(selectedLevel);
		   	break;


			}
		}
	public void backButton(){
		audio.PlayOneShot(touch);
		Application.LoadLevel(Application.loadedLevel-1);
	}
	}
