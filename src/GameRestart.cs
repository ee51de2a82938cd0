/*
 * Clicking this object's collider sends the UIManager found on the object named UI back to the
 * START state.
 */
using UnityEngine;

public class GameRestart : MonoBehaviour 
{
	private UIManager m_UIManager;

	void Start () 
	{
		m_UIManager = GameObject.Find("UI").GetComponent<UIManager>();
	}

	void OnMouseDown()
	{
		m_UIManager.ChangeGameState(GameState.START);//return to start game
	}
}
