using UnityEngine;

/// <summary>
/// Level timer measured from Time.timeSinceLevelLoad, subtracting time spent paused.
/// </summary>
public class Timer : MonoBehaviour
{
	double start = -1;
	double startTime = -1 ;
	double seconds = -1;

	bool isStarted;
	
	double start_paused_seconds = -1;
	double paused_seconds = -1;
	bool isPaused;
	
	float timeDelay;
	
	public void reset()
	{
		isStarted = false;
		
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		
		start = Time.timeSinceLevelLoad;
		startTime = 0 ;
	}
	
	// method for starting the timer
	public void Start()
	{
		// reset already sets isStarted false, so it must run before isStarted is set true.
		reset();
		
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}
	
	// method for pausing the timer
	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	// Methof for resuming the timer
	public void resume()
	{
		isPaused = false;
		// Adds each pause span; e.g. paused at 10 s and resumed at 14 s adds 4 s.
		paused_seconds  += Time.timeSinceLevelLoad - start_paused_seconds;
	}
	
	//method for giving the time to increment or decrement with an interval
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}
	
	//method for incrementing the time
	public void Increment(float t)
	{
		// Moving start later shortens elapsed time; if start passes the current time, the timer
		// resets rather than going negative.
		start += t;
		if (start > Time.timeSinceLevelLoad)
		{
			reset();
		}
	}
	
	//method for decrementing the time
	public void Decrement(float t)
	{
		// A start before the level loaded only means more time has gone.
		start -= t;
	}
	
	// method for getting the integers time
	public int GetElapsedTime()
	{
		// While paused the last computed value is returned, freezing the display.
		if(!isPaused)
		{
			seconds = Time.timeSinceLevelLoad - start  - paused_seconds;
			return (int)seconds;
		}
		else
		{
			return (int)seconds;
		}
		
	}
	
	// method for getting the fraction seconds
	public float GetElapsedSeconds()
	{
		if(!isPaused)
		{
			seconds = Time.timeSinceLevelLoad - start  - paused_seconds;
			return (float)seconds;
		}
		else
		{	
			return (float)seconds;
		}
	}
	
	// method for toggling the time...this will return true or false at a given interval
	public bool Toggle()
	{
		if(!isPaused)
		{
			seconds = Time.timeSinceLevelLoad - start  - paused_seconds;
			// Fires once each timeDelay seconds of unpaused time, then rebases on the current
			// elapsed value.
			if(seconds - startTime >= timeDelay)
			{
				startTime = seconds;
				return true;
			}
			else
				return false;
		}
		else
			return false;
	}
}
