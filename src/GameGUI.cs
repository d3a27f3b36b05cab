using UnityEngine;

/// <summary>
/// Heads-up display holding the pause button; it is disabled while the game is paused or over.
/// </summary>
public class GameGUI 
{
		/// <summary>
		/// The skin_gameplay_button_pause.
		/// </summary>
		public GUISkin skin_gameplay_button_pause;

		/// <summary>
		/// The texture_gameplay_field_coin.
		/// </summary>
		public Texture2D texture_gameplay_field_coin;

		/// <summary>
		/// The texture_gameplay_field_cash.
		/// </summary>
		public Texture2D texture_gameplay_field_cash;

		/// <summary>
		/// The timer offsetX.
		/// </summary>
		public int timer_offsetX = 0;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="GameGUI"/> class.
		/// </summary>
		public GameGUI ()
		{
				skin_gameplay_button_pause	=		(GUISkin)Resources.Load("GUISkins/Game Play/Button_Pause",typeof(GUISkin));

		}
		
		public event	OnClickEvent	MainMenu_Button_Pause_OnClick;
		public delegate void OnClickEvent ();

		/// <summary>
		/// Raises the GUI event.
		/// </summary>
		public void OnGUI()
		{
				if	(GamePlayScript.isGamePaused || GamePlayScript.isGameOver)
						GUI.enabled = false;
				else
						GUI.enabled = true;
										
				// Pause Button
				if (DrawButton(Utils.getX(745),Utils.getY(40),skin_gameplay_button_pause,-10,-10))
						MainMenu_Button_Pause_OnClick();
		
				// Turned back on so later GUI code drawn in the same pass is not left disabled.
				GUI.enabled = true;
		}
		
		/// <summary>
		/// Draws the button.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="skin_">The skin_.</param>
		private bool DrawButton(float x, float y ,GUISkin skin_)
		{
				GUI.skin = skin_;
				return GUI.Button(new Rect( x, y, skin_.button.normal.background.width, skin_.button.normal.background.height ),string.Empty);
		}
		
		/// <summary>
		/// Draws the background.
		/// </summary>
		private void DrawBackground(float x,float y,Texture2D texture_ )
		{
				GUI.DrawTexture(new Rect(x,y,texture_.width,texture_.height),texture_);
		}
		
		/// <summary>
		/// Draws the button.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="skin_">The skin_.</param>
		/// <param name="offsetX">off set X.</param>
		/// <param name="offsetY">off set Y.</param>
		private bool DrawButton(float x, float y ,GUISkin skin_ , float offsetX, float offsetY)
		{
				// Offsets are percentages of the skin's background size. An offset of -10 on a
				// 100-pixel background gives 90 before scaling, so the pause button is drawn at
				// 90% size.
				offsetX =	skin_.button.normal.background.width * (offsetX / 100);
				offsetY = 	skin_.button.normal.background.height * (offsetY / 100);

				GUI.skin = skin_;
				return GUI.Button(new Rect( x, y, Utils.getX(skin_.button.normal.background.width+offsetX), Utils.getY(skin_.button.normal.background.height+offsetY) ),string.Empty);
		}
		
		/// <summary>
		/// Draws the background.
		/// </summary>
		private void DrawBackground(float x,float y,Texture2D texture_ , float offsetX , float offsetY)
		{
				// Uses the same percentage rule as the button overload; an offset of 0 keeps the
				// texture's own size, scaled by Utils.
				offsetX =	texture_.width * (offsetX / 100);
				offsetY = 	texture_.height * (offsetY / 100);

				
				GUI.DrawTexture(new Rect(x,y,Utils.getX(texture_.width+offsetX),Utils.getY(texture_.height+offsetY)),texture_);
		}
}
