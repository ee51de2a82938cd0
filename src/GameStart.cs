/*
 * Clicking this object's collider switches the UIManager on the object named UI into the GAME
 * state.
 */
using UnityEngine;

public class GameStart : MonoBehaviour 
{
	private UIManager m_UIManager;

	void Start () 
	{
		m_UIManager = GameObject.Find("UI").GetComponent<UIManager>();
	}
	
	 void OnMouseDown()
	{
		//start game
		m_UIManager.ChangeGameState(GameState.GAME);
	}
}
