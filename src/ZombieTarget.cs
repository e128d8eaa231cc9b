/*
 * Watches the kill count in Status. Once it reaches ZombiesTarget, it waits 2 seconds and loads
 * the level-complete scene, or the game-win scene on level 8.
 */
using UnityEngine;
using System.Collections;

public class ZombieTarget : MonoBehaviour {
	public int ZombiesTarget;
	
	private bool lvlCompleteBool,gameWinBool;
		
	// Use this for initialization
	void Start () {
		lvlCompleteBool = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The two flags keep a second coroutine from starting during the 2-second wait.
		if(ZombiesTarget <= Status.zombieCount && !lvlCompleteBool && !gameWinBool ){
			if(Status.currentlevel != 8 ){
				lvlCompleteBool = true;
				StartCoroutine(wait());
			}else{
				print("Game win.....");
				gameWinBool = true;
				StartCoroutine(wait());
			}
		}
	}
	IEnumerator wait(){
		yield return new WaitForSeconds(2);
		
		if(lvlCompleteBool){
			Application.LoadLevel("LevelCompletePage");
			lvlCompleteBool = false;
		}
		if(gameWinBool){
			Application.LoadLevel("GameWinPage");
			gameWinBool = false;
		}
	}
}
