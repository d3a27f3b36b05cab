using UnityEngine;

/// <summary>
/// Plain class, not a MonoBehaviour: its OnGUI runs only when the owner calls it each GUI pass, and
/// nothing is drawn while isShown is false.
/// </summary>
public class GamePauseDialog
{
		/// <summary>
		/// The button_restart.
		/// </summary>
		private GUISkin button_restart;

		/// <summary>
		/// The button_mainmenu.
		/// </summary>
		private GUISkin button_mainmenu;

		/// <summary>
		/// The button_resume.
		/// </summary>
		private GUISkin button_resume;

		/// <summary>
		/// The dialog.
		/// </summary>
		private Texture2D dialog;

		/// <summary>
		/// The is shown.
		/// </summary>
		public		bool	isShown;

		/// <summary>
		/// The rect.
		/// </summary>
		private		Rect	rect;

		/// <summary>
		/// Initializes a new instance of the <see cref="GamePauseDialog"/> class.
		/// </summary>
		public GamePauseDialog 	()
		{
				dialog						=		(Texture2D)Resources.Load("Dialogs/Dialog_Pause",typeof(Texture2D));
				button_restart				=		(GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart",typeof(GUISkin));
				button_mainmenu				=		(GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu",typeof(GUISkin));
				button_resume				=		(GUISkin)Resources.Load("GUISkins/Game Play/Button_Resume",typeof(GUISkin));
				// Centres the scaled dialog on screen. The size is fixed here, so a later change
				// of screen resolution leaves the dialog off centre until a new instance is made.
				rect 						= 		new Rect(Screen.width/2-Utils.getX(dialog.width)/2,Screen.height/2-Utils.getY(dialog.height)/2,Utils.getX(dialog.width),Utils.getY(dialog.height));
		}

		public event OnClickEvent Button_Restart_OnClick;
		public event OnClickEvent Button_MainMenu_OnClick;
		public event OnClickEvent Button_Resume_OnClick;
		public delegate void OnClickEvent ();

		/// <summary>
		/// Show this instance.
		/// </summary>
		public void Show ()
		{
				isShown=true;
		}
		/// <summary>
		/// Hide this instance.
		/// </summary>
		public void Hide ()
		{		
				isShown=false;
		}
		/// <summary>
		/// Each click raises its event directly, so every event needs a subscriber or the click
		/// throws.
		/// </summary>
		public void OnGUI()
		{
				if(isShown)
				{


					// Draw Dialog
					GUI.DrawTexture(rect,dialog);
					// Main Menu Button
					GUI.skin	=	button_mainmenu;
					// Button positions are design coordinates passed through Utils.getX/getY; the
					// size comes from the active-state background of the skin.
					if(GUI.Button(new Rect(Utils.getX(205),Utils.getY(240),Utils.getX(button_mainmenu.button.active.background.width),Utils.getY(button_mainmenu.button.active.background.height)),string.Empty))
							Button_MainMenu_OnClick();
					// Restart Level Button
					GUI.skin	=	button_restart;
					if(GUI.Button(new Rect(Utils.getX(335),Utils.getY(240),Utils.getX(button_restart.button.active.background.width),Utils.getY(button_restart.button.active.background.height)),string.Empty))
							Button_Restart_OnClick();
					
					// Resume Button
					GUI.skin	=	button_resume;
					if(GUI.Button(new Rect(Utils.getX(470),Utils.getY(240),Utils.getX(button_resume.button.active.background.width),Utils.getY(button_resume.button.active.background.height)),string.Empty))
							Button_Resume_OnClick();
				
			}
		}
}
