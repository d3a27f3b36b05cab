using UnityEngine;

/// <summary>
/// Modal notice: the full-screen translucent texture is drawn before the dialog so it sits
/// underneath.
/// </summary>
public class LevelLockedDialog  
{
		/// <summary>
		/// The button_sure.
		/// </summary>
		private GUISkin button_sure;

		/// <summary>
		/// The dialog.
		/// </summary>
		private Texture2D dialog;

		/// <summary>
		/// The bg image_transparent.
		/// </summary>
		private Texture2D bg_transparent;

		/// <summary>
		/// The is shown.
		/// </summary>
		public		bool	isShown;

		/// <summary>
		/// The rect.
		/// </summary>
		private		Rect	rect;
		/// <summary>
		/// Initializes a new instance of the <see cref="LevelLockedDialog"/> class.
		/// </summary>
		public LevelLockedDialog ()
		{
				dialog						=		(Texture2D)Resources.Load("Dialogs/Dialog_Level_Locked",typeof(Texture2D));
				bg_transparent				=		(Texture2D)Resources.Load("bg_transparent",typeof(Texture2D));
				button_sure					=		(GUISkin)Resources.Load("GUISkins/Selection Screens/Button_Ok",typeof(GUISkin));
				// The dialog texture must load, or reading its width throws and the constructor
				// fails.
				rect						= 		new Rect(Screen.width/2-Utils.getX(dialog.width)/2,Screen.height/2-Utils.getY(dialog.height)/2,Utils.getX(dialog.width),Utils.getY(dialog.height));
		}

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
	public event System.Action sound_click;
		public void OnGUI()
		{
				if(isShown)
				{
						// Draw Background
						GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg_transparent);
						GUI.DrawTexture(rect,dialog);
						// Ok Button
						GUI.skin	=	button_sure;
						// Hides before raising sound_click, so the dialog is closed even when the
						// handler throws; sound_click needs a subscriber.
						if(GUI.Button(new Rect(Utils.getX(350),Utils.getY(280),Utils.getX(button_sure.button.active.background.width),Utils.getY(button_sure.button.active.background.height)),string.Empty))
						{
							Hide();
							Debug.Log("HIDE");
							sound_click();
						}
					
			}
		}
}
