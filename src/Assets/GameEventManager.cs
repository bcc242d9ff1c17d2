/*
 * Static hub for game start and game over events; each trigger method invokes subscribers only
 * when at least one handler is attached.
 */
using UnityEngine;

public static class GameEventManager {
	public delegate void GameEvent();
	public static event GameEvent GameStart, GameOver;
	
	public static void TriggerGameStart(){
		if ( GameStart !=null ) {
			GameStart();
		}
	}
	
	public static void TriggerGameOver(){
		if ( GameOver !=null ) {
			GameOver();
		}
	}
}
