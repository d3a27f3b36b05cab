using UnityEngine;

/// <summary>
/// Single Ok notice with a translucent full-screen backdrop.
/// </summary>
public class NotEnoughCashDialog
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
		/// Initializes a new instance of the <see cref="NotEnoughCashDialog"/> class.
		/// </summary>
		public NotEnoughCashDialog ()
		{
				dialog						=		(Texture2D)Resources.Load("Dialogs/Dialog_Not_Enough_Cash",typeof(Texture2D));
				bg_transparent				=		(Texture2D)Resources.Load("bg_transparent",typeof(Texture2D));
				button_sure					=		(GUISkin)Resources.Load("GUISkins/Selection Screens/Button_Ok",typeof(GUISkin));
				rect						= 		new Rect(Screen.width/2-Utils.getX(dialog.width)/2,Screen.height/2-Utils.getY(dialog.height)/2,Utils.getX(dialog.width),Utils.getY(dialog.height));
		}

		public event OnClickEvent NoCash_Button_Ok_OnClick;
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
		public void OnGUI()
		{
				if(isShown)
				{
						// Draw Background
						GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg_transparent);
						GUI.DrawTexture(rect,dialog);
						// Ok Button
						GUI.skin	=	button_sure;
						// Horizontally centred from the real screen width, not a design x, so it
						// stays in the middle at any resolution.
						if(GUI.Button(new Rect(Screen.width/2-Utils.getX(button_sure.button.active.background.width)/2,Utils.getY(260),Utils.getX(button_sure.button.active.background.width),Utils.getY(button_sure.button.active.background.height)),string.Empty))
						{
								// Hides before raising the event, so a handler that shows the
								// dialog again keeps it open.
								Hide();
								NoCash_Button_Ok_OnClick();
						}
					
			}
		}
}
