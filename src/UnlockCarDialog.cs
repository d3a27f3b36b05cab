using UnityEngine;

/// <summary>
/// Vehicle unlock confirmation. Both choices only raise events; hiding and any purchase belong to
/// the handlers.
/// </summary>
public class UnlockCarDialog  
{
		/// <summary>
		/// The button_yes.
		/// </summary>
		private GUISkin button_yes;

		/// <summary>
		/// The button_no.
		/// </summary>
		private GUISkin button_no;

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
		/// Initializes a new instance of the <see cref="UnlockCarDialog"/> class.
		/// </summary>
		public UnlockCarDialog ()
		{
				dialog						=		(Texture2D)Resources.Load("Dialogs/Dialog_Unlock",typeof(Texture2D));
				bg_transparent				=		(Texture2D)Resources.Load("bg_transparent",typeof(Texture2D));
				button_yes					=		(GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes",typeof(GUISkin));
				button_no					=		(GUISkin)Resources.Load("GUISkins/Game Play/Button_No",typeof(GUISkin));
				// Throws during construction if the unlock texture is missing.
				rect 						= 		new Rect(Screen.width/2-Utils.getX(dialog.width)/2,Screen.height/2-Utils.getY(dialog.height)/2,Utils.getX(dialog.width),Utils.getY(dialog.height));

		}

		public event OnClickEvent UnlockCar_Yes_OnClick;
		public event OnClickEvent UnlockCar_No_OnClick;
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
						// Yes Button
						GUI.skin	=	button_yes;
						// Yes is on the right at 450 and No on the left at 240; the positions are
						// in design coordinates.
						if(GUI.Button(new Rect(Utils.getX(450),Utils.getY(270),Utils.getX(button_yes.button.active.background.width),Utils.getY(button_yes.button.active.background.height)),string.Empty))
						{
								UnlockCar_Yes_OnClick();
						}
						// No Button
						GUI.skin	=	button_no;
						// Both events must have subscribers, or the click throws a null reference.
						if(GUI.Button(new Rect(Utils.getX(240),Utils.getY(270),Utils.getX(button_no.button.active.background.width),Utils.getY(button_no.button.active.background.height)),string.Empty))
						{
								UnlockCar_No_OnClick();
						}
					
			}
		}
}
