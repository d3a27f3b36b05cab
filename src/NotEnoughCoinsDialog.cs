using UnityEngine;

/// <summary>
/// Notice dismissed only by its own Ok button; it raises no event, so callers cannot tell when it
/// closes.
/// </summary>
public class NotEnoughCoinsDialog  
{
		/// <summary>
		/// The button_ok.
		/// </summary>
		private GUISkin button_ok;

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
		/// Initializes a new instance of the <see cref="NotEnoughCoinsDialog"/> class.
		/// </summary>
		public NotEnoughCoinsDialog ()
		{
				dialog						=		(Texture2D)Resources.Load("Dialogs/Dialog_Not_Enough_Coins",typeof(Texture2D));
				bg_transparent				=		(Texture2D)Resources.Load("bg_transparent",typeof(Texture2D));
				button_ok					=		(GUISkin)Resources.Load("GUISkins/Selection Screens/Button_Ok",typeof(GUISkin));
				// A missing dialog texture leaves rect all zero, so only the backdrop and button
				// appear.
				if(dialog != null)
						rect				= 		new Rect(Screen.width/2-Utils.getX(dialog.width)/2,Screen.height/2-Utils.getY(dialog.height)/2,Utils.getX(dialog.width),Utils.getY(dialog.height));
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
		public void OnGUI()
		{
				if(isShown)
				{
						// Draw Background
						GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg_transparent);
						GUI.DrawTexture(rect,dialog);
						// Ok Button
						GUI.skin	=	button_ok;
						// Centred on the screen width like the cash notice, but one row lower at
						// design y 305.
						if(GUI.Button(new Rect(Screen.width/2-Utils.getX(button_ok.button.active.background.width)/2,Utils.getY(305),Utils.getX(button_ok.button.active.background.width),Utils.getY(button_ok.button.active.background.height)),string.Empty))
								Hide();
				
			}
		}
}
