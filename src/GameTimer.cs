/*
 * Runs a gameplay countdown and draws it as a shrinking bar. StartTime sets start to
 * Time.timeSinceLevelLoad, and Pause and Resume add each paused span to paused_seconds, so elapsed
 * time is now minus start minus paused time. Each OnGUI pass narrows the bar by that elapsed time.
 * It then asks Toggle whether the duration has run out, and the first time it has, ends the game
 * through the GamePlay object. SetTimeDuration must run before counting, since it sets both the
 * limit and the shrink rate.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour
{
	private double start = -1.0;
	private double startTime = -1.0;
	
	private double seconds = -1.0;
	private double start_paused_seconds = -1.0;
	private double paused_seconds = -1.0;
	
	private bool isStarted = false;
	public bool isPaused = false;
	
	private float timeDelay;
	private float offsetx;
	
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;
	
	private Rect timebar_rect;
	void Awake()
	{
		this.texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock", typeof(Texture2D));
		this.texture_gameplay_timebar = (Texture2D)Resources.Load("GamePlay/timebar", typeof(Texture2D));
		this.texture_gameplay_timerbar_back = (Texture2D)Resources.Load("GamePlay/timebar_back", typeof(Texture2D));
		this.timebar_rect = new Rect(Utils.getX(520f), Utils.getY(24f), Utils.getX(texture_gameplay_timebar.width), Utils.getX(texture_gameplay_timebar.height));
	}
	public void ResetTime()
	{
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	
	}
	void OnGUI ()
	{
		GUI.depth = 2;
		
		DrawBackground(513, 17, texture_gameplay_timerbar_back, -5, -5);
		DrawTimeBarBackground(528, 20, texture_gameplay_timebar, -5, -5);
		DrawBackground(460, 0, texture_gameplay_timebar_clock, -10, -10);
		
		if(Toggle() && !GamePlayScript.isGameOver)
		{
			GamePlayScript.isGameOver = true;
			GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 3);
		}
	}
	
	void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
	{
		// offsetY is a percent of the height: with height 40 and offsetY -5 the drawn height is
		// getY(38).
		offsetY = texture_.height * (offsetY / 100f);
		
		GUI.DrawTexture(new Rect(Utils.getX(x), Utils.getY(y), Utils.getX(texture_.width), Utils.getY(texture_.height + offsetY)), texture_);
	}
	
	void DrawTimeBarBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
	{
		offsetX = Utils.getX(texture_.width) * (offsetX / 100f);
		offsetY = Utils.getY(texture_.height) * (offsetY / 100f);

		// Outside these states the rect keeps its last width, so the bar freezes while paused or
		// after game over.
		if(!isPaused && !GamePlayScript.isGameOver && isStarted)
		{
			// With texture width 200 and a 50-second duration, offsetx is 4, so the width is
			// getX(200) minus getX(4) for each elapsed second.
			timebar_rect.width = Utils.getX(texture_gameplay_timebar.width) - (Utils.getX(offsetx) * (float)(Time.timeSinceLevelLoad - start - paused_seconds));
		}
		
		GUI.DrawTexture(timebar_rect, texture_);
	}
	
	public void reset()
	{
		ResetTime();

		isStarted = false;
		this.isPaused = false;
		this.start_paused_seconds = 0.0;
		this.paused_seconds = 0.0;
	
		this.start = Time.timeSinceLevelLoad;
		
		this.startTime = 0.0;
	}
	
	public void StartTime()
	{
		reset();
		
		this.startTime = 0.0;
		this.start = Time.timeSinceLevelLoad;
		isStarted = true;
	}
	
	public void Pause()
	{
		this.start_paused_seconds = Time.timeSinceLevelLoad;
		this.isPaused = true;
	}
	
	public void Resume()
	{
		this.isPaused = false;
		// Adds the length of this pause, which relies on Pause having recorded
		// start_paused_seconds first.
		this.paused_seconds += Time.timeSinceLevelLoad - this.start_paused_seconds;
	
	}
	
	public void SetTimeDuration(float t)
	{
		this.timeDelay = t;
		// Bar width per second of duration, the rate at which the bar shrinks.
		this.offsetx = (this.texture_gameplay_timebar.width / this.timeDelay);
	}
	
	public void Increment(float t)
	{
		this.start += t;
		// Pushing start past the current time would make the elapsed time negative, so the timer
		// restarts instead, still running.
		if (this.start > Time.timeSinceLevelLoad)
		{
			this.StartTime();
		}
	}
	
	public void Decrement(float t)
	{
		// A start before the level loaded only means more time has gone; the bar keeps shrinking.
		this.start -= t;
	}
	
	public int GetElapsedTime()
	{
		// While paused, seconds keeps its value from before the pause, so the reading stays
		// frozen.
		if(!this.isPaused)
			this.seconds = (Time.timeSinceLevelLoad - this.start - paused_seconds);
		return (int)this.seconds;
	}
	
	public bool Toggle()
	{
		if(!this.isPaused)
			this.seconds = (Time.timeSinceLevelLoad - this.start - paused_seconds);
		// startTime holds the seconds at the last firing, so with a 50-second limit this returns
		// true at 50 and not again until about 100.
		if (!this.isPaused && this.seconds - this.startTime >= this.timeDelay)
		{
			this.startTime = this.seconds;
			return true;
		}
		return false;
	}
}
