/*
 * Tracks whether a game is running with two flags that StartGame and EndGame flip. EndGame also
 * raises onGameEnd for subscribers. LoadGameLevel only logs.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public delegate void GameEndDelegate();
    public event GameEndDelegate onGameEnd;

	public bool gameStarted { get; private set; }
	public bool gameEnded { get; private set; }

	void Awake ()
	{
		gameStarted = false;
		gameEnded = false;
	}

	void Update ()
	{
		if (!gameStarted) {
			return;
		}

	}

	public void LoadGameLevel(int levelIdx)
	{
		Debug.Log ("GameManager > LoadGameLevel(" + levelIdx + ")");
	}

	public void StartGame()
	{
		Debug.Log ("GameManager > StartGame");
		gameStarted = true;
		gameEnded = false;
	}

	public void EndGame()
	{
		Debug.Log ("GameManager > EndGame");
		// The flags change before the event fires, so handlers already see gameEnded as true.
		gameStarted = false;
		gameEnded = true;

        //fire the event
        if (onGameEnd != null) onGameEnd();
	}

}
