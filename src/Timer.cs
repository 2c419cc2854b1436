/*
 * Countdown timer driven by Time.time. Set SetTimeLimit, call StartTimer, then call Tick each
 * frame to update the elapsed and remaining seconds. TimeUp becomes true once the remaining time
 * reaches zero and stays true until the next StartTimer.
 */
using System;
using UnityEngine;

public class Timer{
	
	private float _startTime;
	private float _restTime;
	private float _timeLimit;
	private float _currentTime;
	private bool _timeUp;
	private bool _ticking = false;
	private bool _pause = false;

	public Timer(){}

	public void StartTimer(){
		Reset ();		
		_startTime = Time.time;
		_ticking = true;
	}
	
	
	public void Tick(){

		if(_pause) return;

		_currentTime = Time.time - _startTime;
		// For example, a limit of 120, a start at 10 and a Time.time of 50 give 40 seconds elapsed
		// and 80 remaining.
		_restTime = _timeLimit - (Time.time - _startTime);
		// Running out stops the timer and sets TimeUp.
		if(_restTime <= 0){
			Reset();
			_timeUp = true;
		}

	}
	
	public bool TimeUp {
		
		get {return _timeUp;}
	}

	public float SetTimeLimit{
		get{return _timeLimit;}
		set{_timeLimit = value;}
	}

	public float GetCurrentTime{
		get { return _currentTime; }
	}
	public float GetTimeRest{
		get { return _restTime; }
	}

	public bool Ticking{
		get{return _ticking;}
	}

	public void Pause(){
		_pause = true;
		_ticking = false; 
	}
	public void Resume(){
		_pause = false;
		_ticking = true; 
	}

	public void Reset(){
		_timeUp = false;
		_pause = false;
		_ticking = false;

		Debug.Log ("Timer > time up!");
	}

	public static string TimeStatusInString(float timeInSeconds)
    {
        TimeSpan ts = TimeSpan.FromSeconds(timeInSeconds);
        // Hours are dropped, so 3725 seconds prints as 02:05.
        return string.Format("{0:D2}:{1:D2}", ts.Minutes, ts.Seconds);        
    }
}
